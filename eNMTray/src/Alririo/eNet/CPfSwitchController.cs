/*
 * Runs profile-switch requests on a background thread. PfSwitchCtrl packs the controller and a
 * message code into a PROFILE_SWITCH_CTRL_PARAM and starts _SwitchCtrl with it. Each call replaces
 * m_tSwitchCtrlProc with the newest thread, so Dispose can reach only the last one started. The
 * file also declares parameter holders that pair a CTrayAppModelObj with native pointers and flags
 * for other worker threads.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Alririo.eNet
{
    public partial class CPfSwitchController : IDisposable
    {
        public Thread m_tSwitchCtrlProc;
        /// <summary>
        /// Each instance's own handle of the named OS mutex "PfSwitchCtrl", which its constructor
        /// opens, so instances and other processes in the session synchronise on one mutex.
        /// </summary>
        protected Mutex _CtrlMutex;
        protected CTrayAppModelObj m_pHost;
        protected int m_nMsg;

        public CPfSwitchController(CTrayAppModelObj pHost)
        {
            this.m_tSwitchCtrlProc = null;
            this.m_pHost = pHost;
            // Passing false means the constructor does not take ownership of the mutex; code that
            // uses it must acquire it explicitly.
            _CtrlMutex = new Mutex(false, "PfSwitchCtrl");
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
                // The IsAlive check keeps Dispose from aborting a thread that has already
                // finished.
                if (this.m_tSwitchCtrlProc != null && this.m_tSwitchCtrlProc.IsAlive)
                {
                    this.m_tSwitchCtrlProc.Abort();
                }
                // Closes only this instance's handle; other instances keep theirs.
                _CtrlMutex.Close();
            }
        }

        public void PfSwitchCtrl(int nMsg)
        {
            PROFILE_SWITCH_CTRL_PARAM param = new PROFILE_SWITCH_CTRL_PARAM();
            param.pInstance = this;
            param.nMsg = nMsg;
            // ParameterizedThreadStart hands param over as object, so _SwitchCtrl receives it
            // untyped and must cast it back.
            this.m_tSwitchCtrlProc = new Thread(new ParameterizedThreadStart(_SwitchCtrl));
            this.m_tSwitchCtrlProc.Start(param);
        }
    }
}

public unsafe class TRAYMODEL_PF_SWITCH_PARAM
{
    public Alririo.eNet.CTrayAppModelObj pInstance;
    public ALRIRIO_ENM_PROFILE* pPf2Switch;
    public uint policy;
    public uint nSrc;
}

public unsafe class TRAYMODEL_AUTO_PF_SWITCH_PARAM
{
    public Alririo.eNet.CTrayAppModelObj pInstance;
    public int bCreateTempConnection;
}

public unsafe class TRAYMODEL_WLAN_ASSOC_PARAM
{
    public Alririo.eNet.CTrayAppModelObj pInstance;
    public byte* mac;
    public char* szSSID;
    public int bSecurity;
    public uint dwBand;
    public bool bDiagnose;
}
