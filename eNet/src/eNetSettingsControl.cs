using System;
using System.Windows.Forms;

namespace eNet
{
    /// <summary>
    /// The Settings page of the plug-in. MainControl stacks it with the other two pages.
    /// </summary>
    public class eNetSettingsControl : System.Windows.Forms.UserControl
    {
        private CMultiLang m_MultiLangObj;

        public eNetSettingsControl(CMultiLang MultiLangObj)
        {
            this.m_MultiLangObj = MultiLangObj;
        }
    }
}
