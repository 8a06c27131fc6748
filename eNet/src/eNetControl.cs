using System;
using System.Windows.Forms;

namespace eNet
{
    /// <summary>
    /// The eNet page of the plug-in, the one MainControl shows in front.
    /// </summary>
    public class eNetControl : System.Windows.Forms.UserControl
    {
        private CMultiLang m_MultiLangObj;
        private IntPtr m_hwdPlugin;         // the host's plug-in window
        private IntPtr m_hSettings;         // window of the Settings page
        private bool m_bWidgetAlive;        // whether the widget is running

        public eNetControl(CMultiLang MultiLangObj, IntPtr hwd_plugin, IntPtr settingsHandle, bool isWidgetAlive)
        {
            this.m_MultiLangObj = MultiLangObj;
            this.m_hwdPlugin = hwd_plugin;
            this.m_hSettings = settingsHandle;
            this.m_bWidgetAlive = isWidgetAlive;
        }
    }
}
