using eNetServiceInterface;
using enm_pvl_alririo;
using System.Threading;
using System.Windows.Forms;
using Wlan;

namespace Alririo.eNet
{
    internal unsafe partial class CTrayAppObj
    {
        /// <summary>
        /// WTSRegisterSessionNotification flag: notices of this session only.
        /// </summary>
        public const uint NOTIFY_FOR_THIS_SESSION = 0;

        /// <summary>
        /// Between the model's blink and blink-stop notices (read and written on the form's thread).
        /// </summary>
        protected bool m_bBlinking;

        /// <summary>
        /// The quality named for each band of GeneralFunction.WlanSignalQuality (_QUALITY0..
        /// _QUALITY6): the text of band n has id 90 + n; no text has id 91, so band 1 shares the
        /// name of band 0.
        /// </summary>
        protected static readonly _ALRIRIO_SIG_QUALITY[] _QualityOfBand = new _ALRIRIO_SIG_QUALITY[] { _ALRIRIO_SIG_QUALITY.ENET_QUAL_VERY_POOR, _ALRIRIO_SIG_QUALITY.ENET_QUAL_VERY_POOR, _ALRIRIO_SIG_QUALITY.ENET_QUAL_POOR, _ALRIRIO_SIG_QUALITY.ENET_QUAL_OK, _ALRIRIO_SIG_QUALITY.ENET_QUAL_GOOD, _ALRIRIO_SIG_QUALITY.ENET_QUAL_EXCELLENT, _ALRIRIO_SIG_QUALITY.ENET_QUAL_VERY_EXCELLENT };

        /// <summary>
        /// Creates the window (its handle is the target of the menu's notices and of the session
        /// notices, which ReleaseResources unregisters).
        /// </summary>
        public CTrayAppObj(string szCaption, HINSTANCE__* hAppInstance, CTrayAppModel pModel, eNetServiceRemotingInterface pServiceObj)
            : base(szCaption, hAppInstance, pModel, pServiceObj)
        {
            this.m_strAppRoot = GeneralFunction.GetInstallPath();
            this.m_pServiceObj = pServiceObj;
            this.m_pWlanObj = new WlanMgr();
            this.m_pMultiLangObj = new CMultiLanguage(this.m_strAppRoot);
            this.m_DispatchCmdMutex = new Mutex();
            this.m_HandleCustomMsgMutex = new Mutex();
            this.m_hMainWnd = (HWND__*)this.Handle.ToPointer();
            // The model applies the profiles through the same service.
            _ENM_MSG msg;
            msg.dwMsgCode = _ENM_MSG.ENM_CMD_SERVICE_OBJ;
            msg.nParam = 0;
            pModel.Dispatch(&msg, null, null, pServiceObj);
            if (Module1.WTSRegisterSessionNotification(this.m_hMainWnd, NOTIFY_FOR_THIS_SESSION) != 0)
            {
                if (GeneralFunction.Debug())
                {
                    GeneralFunction.writeLog("WTSRegisterSessionNotification() succeed.");
                }
            }
            else if (GeneralFunction.Debug())
            {
                GeneralFunction.writeLog("WTSRegisterSessionNotification() failed!");
            }
        }

        /// <summary>
        /// A blink tick (on a timer thread) shows the next frame on the form's thread, while the
        /// icon blinks.
        /// </summary>
        protected override void OnIconBlinkingTimer()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(this.OnIconBlinkingTimer));
                return;
            }
            if (this.m_bBlinking)
            {
                base.OnIconBlinkingTimer();
            }
        }

        /// <summary>
        /// The model's notices (pMsg is an _ENM_MSG): the icon, tip and balloon to show, the
        /// blinking, the Internet connection and the signal of the network in use. Returns 0, or -1
        /// for a code this form does not know.
        /// </summary>
        public override int Dispatch(void* pMsg, void* LPData, int* nDataSize, object WPData)
        {
            _ENM_MSG* msg = (_ENM_MSG*)pMsg;
            int nRet = 0;
            if (this.InvokeRequired && msg->dwMsgCode >= _ENM_MSG.ENM_NOTIFY_ICON && msg->dwMsgCode < _ENM_MSG.ENM_CMD_EXIT)
            {
                // A notice (0x1xx) from the model's threads is shown on the form's own thread (the
                // tray icon's balloon belongs to it), in the order the notices came.
                if (msg->dwMsgCode == _ENM_MSG.ENM_NOTIFY_BLINK_STOP)
                {
                    this.BlinkIconStop();
                }
                _ENM_MSG notice = *msg;
                string strTip = (LPData != null) ? new string((char*)LPData) : null;
                int nSize = (nDataSize != null) ? *nDataSize : (int)ToolTipIcon.Info;
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    _ENM_MSG msgOnForm = notice;
                    int nSizeOnForm = nSize;
                    fixed (char* szTip = strTip)
                    {
                        this.Dispatch(&msgOnForm, szTip, &nSizeOnForm, WPData);
                    }
                }));
                return 0;
            }
            this.m_DispatchCmdMutex.WaitOne();
            switch (msg->dwMsgCode)
            {
                case _ENM_MSG.ENM_NOTIFY_ICON:
                    string[] szBalloon = WPData as string[];
                    if (szBalloon == null)
                    {
                        this.ChangeIcon((TRAY_ICON_STAS)msg->nParam, (char*)LPData);
                        break;
                    }
                    fixed (char* szBalloonMsg = szBalloon[0], szBalloonTitle = szBalloon[1])
                    {
                        ToolTipIcon BalloonIcon = (nDataSize != null) ? (ToolTipIcon)(*nDataSize) : ToolTipIcon.Info;
                        this.ChangeIcon((TRAY_ICON_STAS)msg->nParam, (char*)LPData, szBalloonMsg, szBalloonTitle, BalloonIcon);
                    }
                    break;

                case _ENM_MSG.ENM_NOTIFY_BLINK:
                    this.m_bBlinking = true;
                    this.BlinkIcon((char*)LPData);
                    break;

                case _ENM_MSG.ENM_NOTIFY_BLINK_STOP:
                    this.m_bBlinking = false;
                    this.BlinkIconStop();
                    break;

                case _ENM_MSG.ENM_NOTIFY_INTERNET:
                    // The tip stays; the icon and the balloon tell the Internet connection.
                    string[] szInternetBalloon = (string[])WPData;
                    this.m_bInternetConnected = (TRAY_ICON_STAS)msg->nParam == TRAY_ICON_STAS.eICON_STAS_ON;
                    fixed (char* szTip = this.m_NotifyIcon.Text, szBalloonMsg = szInternetBalloon[0], szBalloonTitle = szInternetBalloon[1])
                    fixed (bool* pbInternetConnected = &this.m_bInternetConnected)
                    {
                        this.ChangeIcon(TRAY_ICON_STAS.eICON_STAS_NONE, szTip, szBalloonMsg, szBalloonTitle, ToolTipIcon.Info, this.m_bInternetConnected, pbInternetConnected);
                    }
                    break;

                case _ENM_MSG.ENM_NOTIFY_WLAN_SIGNAL:
                    char* szLevel = stackalloc char[32];
                    char* szQuality = stackalloc char[32];
                    *szLevel = '\0';
                    *szQuality = '\0';
                    this.LoadSigLevelStr(msg->nParam, szLevel, 32);
                    this.LoadQualLevelStr(_QualityOfBand[*nDataSize], szQuality, 32);
                    this.ChangeIcon(TRAY_ICON_STAS.eICON_STAS_NONE, "Connected to " + new string((char*)LPData) + "\nSignal: " + new string(szLevel) + "\nQuality: " + new string(szQuality));
                    break;

                default:
                    nRet = -1;
                    break;
            }
            this.m_DispatchCmdMutex.ReleaseMutex();
            return nRet;
        }
    }
}
