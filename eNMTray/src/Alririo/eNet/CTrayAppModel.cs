/*
 * Defines the abstract tray model that a tray window drives. Subclasses supply the four Dispatch
 * overloads and the start, stop, scan and media-status lifecycle methods. The base class only
 * stores the main UI window handle and a target ICmdDispatcher for subclasses to use. Dispose
 * follows the standard pattern, with an empty Dispose(bool) left for subclasses to override.
 */
using eNetServiceInterface;
using PfMgr;
using System;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Alririo.eNet
{
    public abstract unsafe class CTrayAppModel : ICmdDispatcher, IDisposable
    {
        public HWND__* m_hMainUIHandle;
        public ICmdDispatcher m_pTargetCmdDispatcherObj;
        public bool m_bZeroWlanInterface;

        public CTrayAppModel()
        {
            this.m_hMainUIHandle = null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// This is the widest overload; in CTrayAppObj the narrower overloads chain down to it,
        /// passing null for each argument they lack.
        /// </summary>
        public abstract int Dispatch(void* pMsg, void* LPData, int* nDataSize, object WPData);
        public abstract int Dispatch(void* pMsg, void* LPData, int* nDataSize);
        public abstract int Dispatch(void* pMsg, void* LPData);
        public abstract int Dispatch(void* pMsg);
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Always returns 0; an override can store more state or report failure through the return
        /// value.
        /// </summary>
        public virtual int SetMainUIHandle(HWND__* hMainUIHandle)
        {
            this.m_hMainUIHandle = hMainUIHandle;
            return 0;
        }

        public virtual int SetTargetCmdDispatcher(ICmdDispatcher pCmdDispatcherObj)
        {
            this.m_pTargetCmdDispatcherObj = pCmdDispatcherObj;
            return 0;
        }

        public abstract void StartCMediaStatus();
        public abstract void StartInternetWatchingProc();
        public abstract void StopInternetWatchingProc();
        public abstract int Start(HWND__* hWnd);
        public abstract void Stop();
        public abstract void StopWlanScanProcThreadWithoutCheck();
        public abstract void SuspendCMediaStatus();
        public abstract void ResumeCMediaStatus();
        public abstract void CheckAndStartWlanScanProcThread();
    }
}
