/*
 * Provides the abstract base for the tray window. The constructor builds icon file paths under the
 * install directory, records itself in the static _pInstance, and creates a threading timer wired
 * to OnIconBlinkingTimer; BlinkIcon starts that timer and BlinkIconStop parks it. The ChangeIcon
 * overloads convert native strings, map a TRAY_ICON_STAS to a status icon path, fill in a default
 * balloon icon and timeout, and pass the result on to the base form's ChangeIcon. Run starts the
 * model with the main window handle.
 */
using eNetServiceInterface;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using eNMTray;

namespace Alririo.eNet
{
    internal abstract unsafe partial class CTrayAppSkeleton : Form4TrayIcon, ICmdDispatcher
    {
        public static uint _PopupMenuTimerID;
        public static uint _IconBlink_TimerID;
        public static uint _ShellIconID;
        protected static int _bPopupMenu;
        protected static CTrayAppSkeleton _pInstance;
        protected string[] m_szBlinkIconPaths;
        protected System.Threading.Timer m_BlinkingIconTimer;
        protected int m_bIsWndRegistered;
        protected HINSTANCE__* m_hAppInstance;
        protected HWND__* m_hMainWnd;
        protected HPEN__* m_hRectPen;
        protected HICON__* m_hTrayIcon;
        protected CTrayAppModel m_pModel;
        public static int _IconBlink_TimerElapse = 500;
        protected string m_strBlinkIconTip;
        protected string[] m_szStatusIconPaths;
        protected string m_szCaption;

        protected override CreateParams CreateParams
        {
            get
            {
                // Places the window at (-150, -60) with zero width and height, so the form is
                // created but not visible on screen.
                CreateParams createParams = base.CreateParams;
                createParams.Caption = this.m_szCaption;
                createParams.X = -150;
                createParams.Y = -60;
                createParams.Height = 0;
                createParams.Width = 0;
                return createParams;
            }
        }

        /// <summary>
        /// If any step throws, bConstructed stays false and the finally disposes the base form
        /// before the exception propagates.
        /// </summary>
        public CTrayAppSkeleton(string szCaption, HINSTANCE__* hAppInstance, CTrayAppModel pModel, eNetServiceRemotingInterface pServiceObj)
        {
            bool bConstructed = false;
            try
            {
                string installPath = GeneralFunction.GetInstallPath();
                this.m_szCaption = szCaption;
                this.m_hAppInstance = hAppInstance;
                this.m_pModel = pModel;
                // Blink paths use indices 0 and 1. Status paths are indexed by casting a
                // TRAY_ICON_STAS, so any state used for a lookup must cast to 0 to 3.
                this.m_szBlinkIconPaths = new string[2];
                this.m_szStatusIconPaths = new string[4];
                this.m_szBlinkIconPaths[0] = installPath + @"\res\" + "connecting_1.ico";
                this.m_szBlinkIconPaths[1] = installPath + @"\res\" + "connecting_2.ico";
                this.m_szStatusIconPaths[0] = installPath + @"\res\" + "eNM.ico";
                this.m_szStatusIconPaths[1] = installPath + @"\res\" + "connected.ico";
                this.m_szStatusIconPaths[2] = installPath + @"\res\" + "eNM_d.ico";
                this.m_szStatusIconPaths[3] = installPath + @"\res\" + "disable.ico";
                // Assigned during construction; each new skeleton replaces this reference, so only
                // the newest instance is reachable through it.
                _pInstance = this;
                // The timer is created with no due time, so it does not fire until BlinkIcon calls
                // Change.
                this.SetBlinkingTimer(this);
                this.m_strBlinkIconTip = "Connecting...From skeleton";
                bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    base.Dispose(true);
                }
            }
        }

        public abstract int Dispatch(void* pMsg, void* LPData, int* nDataSize, object WPData);
        public abstract int Dispatch(void* pMsg, void* LPData, int* nDataSize);
        public abstract int Dispatch(void* pMsg, void* LPData);
        public abstract int Dispatch(void* pMsg);
        protected virtual void BlinkIcon(char* szTip)
        {
            // A due time of 0 fires the first tick at once, then one every _IconBlink_TimerElapse
            // ms, which is 500 by default.
            this.m_BlinkingIconTimer.Change(0, _IconBlink_TimerElapse);
            this.ChangeIcon(szTip);
        }

        protected virtual void BlinkIconStop()
        {
            // uint.MaxValue is the unsigned form of Timeout.Infinite, so this call disables the
            // timer without disposing it.
            this.m_BlinkingIconTimer.Change(uint.MaxValue, uint.MaxValue);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.m_BlinkingIconTimer.Dispose();
                base.Dispose(true);
                return;
            }
            base.Dispose(false);
        }

        protected virtual void ChangeIcon(TRAY_ICON_STAS eIconState, char* szTip, char* szBalloonMsg, char* szBalloonTitle, ToolTipIcon BalloonIcon, bool bInternetConnected, bool* pbInternetConnected)
        {
            // The BalloonIcon argument is not used. The Internet flag alone picks eICON_STAS_ON
            // with an Info balloon or eICON_STAS_OFF with an Error balloon, and
            // pbInternetConnected is never written.
            if (bInternetConnected)
            {
                this.ChangeIcon(TRAY_ICON_STAS.eICON_STAS_ON, szTip, szBalloonMsg, szBalloonTitle, ToolTipIcon.Info);
            }
            else
            {
                this.ChangeIcon(TRAY_ICON_STAS.eICON_STAS_OFF, szTip, szBalloonMsg, szBalloonTitle, ToolTipIcon.Error);
            }
        }

        protected virtual void ChangeIcon(TRAY_ICON_STAS eIconState, char* szTip, char* szBalloonMsg, char* szBalloonTitle, ToolTipIcon BalloonIcon, uint nTimeout)
        {
            // This overload has no eICON_STAS_NONE check, so eIconState must be a valid index
            // here. new string(char*) copies up to the first null character and gives an empty
            // string for a null pointer.
            string szIconPath = this.m_szStatusIconPaths[(int) eIconState];
            string strTip = new string(szTip);
            string balloonTip = new string(szBalloonMsg);
            string balloonTitle = new string(szBalloonTitle);
            this.ChangeIcon(szIconPath, strTip, balloonTip, balloonTitle, BalloonIcon, nTimeout);
        }

        protected virtual void ChangeIcon(TRAY_ICON_STAS eIconState, char* szTip, char* szBalloonMsg, char* szBalloonTitle, ToolTipIcon BalloonIcon)
        {
            this.ChangeIcon(eIconState, szTip, szBalloonMsg, szBalloonTitle, BalloonIcon, 10);
        }

        protected virtual void ChangeIcon(TRAY_ICON_STAS eIconState, char* szTip, char* szBalloonMsg, char* szBalloonTitle)
        {
            this.ChangeIcon(eIconState, szTip, szBalloonMsg, szBalloonTitle, ToolTipIcon.Info);
        }

        protected virtual void ChangeIcon(TRAY_ICON_STAS eIconState, string strTip)
        {
            string szPath = null;
            // For eICON_STAS_NONE, no array lookup is made and a null path is passed on.
            if (TRAY_ICON_STAS.eICON_STAS_NONE != eIconState)
            {
                szPath = this.m_szStatusIconPaths[(int) eIconState];
            }
            this.ChangeIcon(szPath, strTip);
        }

        protected virtual void ChangeIcon(TRAY_ICON_STAS eIconState, char* szTip)
        {
            string strTip = new string(szTip);
            this.ChangeIcon(eIconState, strTip);
        }

        protected virtual void ChangeIcon(char* szTip)
        {
            string strTip = new string(szTip);
            // Storing the tip here lets each blink tick show the same text.
            this.m_strBlinkIconTip = strTip;
            base.ChangeIcon(strTip);
        }

        protected virtual int HandleCustomMsg(uint msg, ulong wParam, long lParam, void* lParam2)
        {
            return 1;
        }

        protected virtual bool InitShellMode()
        {
            return true;
        }

        protected virtual void MenuHandler(HWND__* hwnd, ulong dwMsg)
        {
        }

        protected virtual void OnIconBlinkingTimer(char* szTip)
        {
            // Alternates the shared Module1.nBlinkIconIndex between 0 and 1, so 0 becomes 1 and 1
            // becomes 0. szTip is not used; the saved m_strBlinkIconTip is shown instead.
            Module1.nBlinkIconIndex = (Module1.nBlinkIconIndex + 1) % 2;
            this.ChangeIcon(this.m_szBlinkIconPaths[Module1.nBlinkIconIndex], this.m_strBlinkIconTip);
        }

        protected virtual void OnIconBlinkingTimer(object state)
        {
            this.OnIconBlinkingTimer();
        }

        protected virtual void OnTrayAppSkeletonTimer(uint id)
        {
        }

        protected virtual void SetBlinkingTimer(CTrayAppSkeleton pSkeleton)
        {
            // The constructor passes this as pSkeleton, so each tick goes to the object overload
            // of the same instance, which is the one that matches TimerCallback's signature.
            TimerCallback callback = new TimerCallback(pSkeleton.OnIconBlinkingTimer);
            this.m_BlinkingIconTimer = new System.Threading.Timer(callback);
        }

        public virtual int Run()
        {
            // A null model counts as success, and any nonzero result from Start becomes -3.
            if ((this.m_pModel != null) && (this.m_pModel.Start(this.m_hMainWnd) != 0))
            {
                return -3;
            }
            return 0;
        }

        protected virtual void Uninit()
        {
        }
    }
}
