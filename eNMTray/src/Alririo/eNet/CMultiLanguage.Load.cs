using System;
using eNet;

namespace Alririo.eNet
{
    internal unsafe partial class CMultiLanguage
    {
        /// <summary>
        /// Loads the texts the tray shows (signal levels and qualities) from the language file under
        /// their ids.
        /// </summary>
        protected void LoadMultiText()
        {
            string[] szTags = new string[] { "SIGNAL_LEVEL_0", "SIGNAL_LEVEL_1", "SIGNAL_LEVEL_2", "SIGNAL_LEVEL_3", "SIGNAL_LEVEL_4", "SIGNAL_LEVEL_5", "QUALITY_VERY_POOR", "QUALITY_POOR", "QUALITY_OK", "QUALITY_GOOD", "QUALITY_EXCELLENT", "QUALITY_VERY_EXCELLENT" };
            int[] nIDs = new int[] { 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 90, 92, 93, 94, 95, 96 };
            CMultiLang pMultiLang = new CMultiLang();
            for (int i = 0; i < szTags.Length; i++)
            {
                fixed (char* szTag = szTags[i])
                {
                    this.AddPair(szTag, nIDs[i], pMultiLang);
                }
            }
            pMultiLang.Dispose();
        }

        /// <summary>
        /// Copies the text of nID into the buffer of nSize chars, cut to nSize - 1 chars and
        /// null-terminated. Returns the number of chars copied, 0 for an unknown id.
        /// </summary>
        public int LoadMultiStr(int nID, char* wszMultiString, uint nSize)
        {
            string strText;
            if (nSize == 0 || !this.m_MultiLangDictionary.TryGetValue(nID, out strText) || strText == null)
            {
                return 0;
            }
            int nLen = Math.Min(strText.Length, (int)nSize - 1);
            for (int i = 0; i < nLen; i++)
            {
                wszMultiString[i] = strText[i];
            }
            wszMultiString[nLen] = '\0';
            return nLen;
        }
    }
}
