using enm_pvl_alririo;
using PfMgr;
using ProfileSwitch;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Alririo.eNet
{
    internal unsafe partial class CTrayAppObj
    {
        /// <summary>
        /// Title of the framework's window, which opens the main UI on WM_ETFLAUNCH.
        /// </summary>
        public const string FRAMEWORK_WINDOW_NAME = "Alririo Empowering Technology";

        public const int WM_ETFLAUNCH = 2307;

        /// <summary>
        /// Acts on the notice a menu item or mouse handler sent (dwMsg is an ENM_Notify code): the
        /// user's commands go to the model as _ENM_MSG commands.
        /// </summary>
        protected override void MenuHandler(HWND__* hwnd, ulong dwMsg)
        {
            _ENM_MSG msg;
            msg.nParam = 0;
            switch ((ENM_Notify)dwMsg)
            {
                case ENM_Notify.ENM_N_RightMouse:
                    this.UpdateAvailableLists();
                    break;

                case ENM_Notify.ENM_N_Profile1:
                case ENM_Notify.ENM_N_Profile2:
                case ENM_Notify.ENM_N_Profile3:
                case ENM_Notify.ENM_N_Profile4:
                case ENM_Notify.ENM_N_Profile5:
                    _bUserStopFlag = false;
                    msg.dwMsgCode = _ENM_MSG.ENM_CMD_SWITCH_PF;
                    this.m_pModel.Dispatch(&msg, &this.m_AvailablePfList[(int)dwMsg - (int)ENM_Notify.ENM_N_Profile1]);
                    break;

                case ENM_Notify.ENM_N_Wlan1:
                case ENM_Notify.ENM_N_Wlan2:
                case ENM_Notify.ENM_N_Wlan3:
                case ENM_Notify.ENM_N_Wlan4:
                    _bUserStopFlag = false;
                    msg.dwMsgCode = _ENM_MSG.ENM_CMD_WLAN_ASSOC;
                    this.m_pModel.Dispatch(&msg, &this.m_AvailableWlanList[(int)dwMsg - (int)ENM_Notify.ENM_N_Wlan1]);
                    break;

                case ENM_Notify.ENM_N_WlanMore:
                    this._OpenWirelessMgr();
                    break;

                case ENM_Notify.ENM_N_UI:
                    // The framework's window opens the main UI, as the widget asks it to.
                    this.m_hMainUI = Module1.FindWindow(null, FRAMEWORK_WINDOW_NAME);
                    if (this.m_hMainUI != null)
                    {
                        Module1.PostMessage(this.m_hMainUI, WM_ETFLAUNCH, 4000, 0);
                    }
                    break;

                case ENM_Notify.ENM_N_Stop:
                    _bUserStopFlag = true;
                    msg.dwMsgCode = _ENM_MSG.ENM_CMD_STOP;
                    this.m_pModel.Dispatch(&msg);
                    break;

                case ENM_Notify.ENM_N_Disable:
                    this.ChangeIcon(TRAY_ICON_STAS.eICON_STAS_DISABLE, "Alririo eNet Management is disabled");
                    msg.dwMsgCode = _ENM_MSG.ENM_CMD_DISABLE;
                    this.m_pModel.Dispatch(&msg);
                    break;

                case ENM_Notify.ENM_N_Exit:
                    msg.dwMsgCode = _ENM_MSG.ENM_CMD_EXIT;
                    this.m_pModel.Dispatch(&msg);
                    // The icon leaves the tray (and its balloon closes) while the form's thread
                    // still runs.
                    this.m_NotifyIcon.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Before the menu shows: "Profile Switch" lists the profiles of the database and
        /// "Available Wlan" the networks in range, as the model has them, at most _MaxPfItem and
        /// _MaxWlanitem; unused items are hidden. m_AvailablePfList and m_AvailableWlanList keep
        /// what is shown, so a click knows what it picked.
        /// </summary>
        protected void UpdateAvailableLists()
        {
            ToolStripMenuItem[] pfItems = new ToolStripMenuItem[] { this.MenuProfile1, this.MenuProfile2, this.MenuProfile3, this.MenuProfile4, this.MenuProfile5 };
            ToolStripMenuItem[] wlanItems = new ToolStripMenuItem[] { this.MenuWlan1, this.MenuWlan2, this.MenuWlan3, this.MenuWlan4 };
            _ENM_MSG msg;
            msg.nParam = 0;
            if (this.m_AvailablePfList == null)
            {
                this.m_AvailablePfList = (_EMSG_BODY_SWITCH_PF_PARAM*)Marshal.AllocHGlobal(_MaxPfItem * sizeof(_EMSG_BODY_SWITCH_PF_PARAM));
            }
            if (this.m_AvailableWlanList == null)
            {
                this.m_AvailableWlanList = (_ENET_SCAN_ENTRY*)Marshal.AllocHGlobal(_MaxWlanitem * sizeof(_ENET_SCAN_ENTRY));
            }
            int nPfCount = _MaxPfItem;
            msg.dwMsgCode = _ENM_MSG.ENM_CMD_GET_PF_LIST;
            if (this.m_pModel.Dispatch(&msg, this.m_AvailablePfList, &nPfCount) != 0)
            {
                nPfCount = 0;
            }
            int nWlanCount = _MaxWlanitem;
            msg.dwMsgCode = _ENM_MSG.ENM_CMD_GET_WLAN_LIST;
            if (this.m_pModel.Dispatch(&msg, this.m_AvailableWlanList, &nWlanCount) != 0)
            {
                nWlanCount = 0;
            }
            for (int i = 0; i < pfItems.Length; i++)
            {
                pfItems[i].Visible = i < nPfCount;
                pfItems[i].Text = (i < nPfCount) ? new string(this.m_AvailablePfList[i].szPfName) : "";
            }
            for (int i = 0; i < wlanItems.Length; i++)
            {
                wlanItems[i].Visible = i < nWlanCount;
                wlanItems[i].Text = (i < nWlanCount) ? new string(this.m_AvailableWlanList[i].szSSID) : "";
            }
            // Lay the items out before the menu shows: on the first right-click they were only just made.
            this.m_eNMTrayMenu.PerformLayout();
        }
    }
}
