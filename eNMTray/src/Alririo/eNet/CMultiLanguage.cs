/*
 * Holds localized strings keyed by integer ID in a dictionary with an initial capacity of 0x39.
 * The constructor creates the dictionary and then calls LoadMultiText. AddPair turns a native tag
 * into a string and stores the text that a CMultiLang object returns for that tag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using eNet;

namespace Alririo.eNet
{
    internal unsafe partial class CMultiLanguage : IDisposable
    {
        protected Dictionary<int, string> m_MultiLangDictionary;

        public CMultiLanguage(string strAppRootPath)
        {
            this.m_MultiLangDictionary = new Dictionary<int, string>(0x39);
            this.LoadMultiText();
        }

        protected void AddPair(char* szTag, int nID, CMultiLang pMultiLang)
        {
            if (pMultiLang != null)
            {
                // Dictionary.Add throws on a repeated nID, so each ID can be registered only once;
                // a null pMultiLang skips the entry with no error.
                this.m_MultiLangDictionary.Add(nID, pMultiLang.getText(new string(szTag)));
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.m_MultiLangDictionary = null;
            }
        }
    }
}
