using System;
using System.Data;
using System.IO;
using System.Xml.XPath;

namespace eNet
{
    public class CMultiLang : IDisposable
    {
        /// <summary>
        /// Loads the language file eNetLanguage.xml from the install folder.
        /// </summary>
        public CMultiLang()
        {
            szMultiLanguageFilePath = Path.Combine(getInstallPath(), "eNetLanguage.xml");
            mxPathDoc = new XPathDocument(szMultiLanguageFilePath);
            mxPathNavigator = mxPathDoc.CreateNavigator();
        }

        /// <summary>
        /// Returns the text stored under the element named tag, or an empty string when the
        /// language file has no such element.
        /// </summary>
        public string getText(string tag)
        {
            XPathNavigator navText = mxPathNavigator.SelectSingleNode("//" + tag);
            if (navText != null)
            {
                return navText.Value;
            }
            return string.Empty;
        }

        public string getInstallPath()
        {
            string szInstallPath = string.Empty;

            // OpenSubKey returns null when the key is absent, so the caller gets an empty string
            // instead of an exception.
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("software\\Alririo\\Empowering Technology 2.5\\Framework\\Plugins\\eNet");
            if (regKey != null)
            {
                // GetValue returns null when the value name is missing; a value of any other
                // stored type is turned into text with ToString.
                object installPath = regKey.GetValue("InstallPath");
                if (installPath != null)
                {
                    szInstallPath = installPath.ToString();
                }
            }

            return szInstallPath;
        }

        #region IDisposable
        private string szMultiLanguageFilePath;

        private XPathDocument mxPathDoc = null;
        private XPathNavigator mxPathNavigator = null;
        private void clearXPathVariables()
        {
            mxPathDoc = null;
        }

        /// <summary>
        /// Dispose Dll
        /// </summary>
        /// <param name="blnIsDispose">Is dispose in this class?</param>
        protected virtual void Dispose(bool blnIsDispose)
        {
            // Only the explicit Dispose call drops the document reference; a call with false
            // changes nothing.
            if (blnIsDispose)
            {
                mxPathDoc = null;
            }
        }

        #region Public Dispse Method
        /// <summary>
        /// 手动调用 Dispose 方法
        /// </summary>
        public void Dispose()
        {
            // 不允许终结器运行
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion
    }
}
