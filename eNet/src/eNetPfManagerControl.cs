using System;
using System.Windows.Forms;

namespace eNet
{
    /// <summary>
    /// The Profile Manager page of the plug-in. It keeps the eNet page and that page's window.
    /// </summary>
    public class eNetPfManagerControl : System.Windows.Forms.UserControl
    {
        private CMultiLang m_MultiLangObj;
        private eNetControl m_eNetCtrl;
        private IntPtr m_hENet;             // window of the eNet page

        public eNetPfManagerControl(CMultiLang MultiLangObj, eNetControl eNetCtrl, IntPtr eNetHandle)
        {
            this.m_MultiLangObj = MultiLangObj;
            this.m_eNetCtrl = eNetCtrl;
            this.m_hENet = eNetHandle;
        }
    }
}
