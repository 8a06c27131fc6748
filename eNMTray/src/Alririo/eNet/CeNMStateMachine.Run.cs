using PfMgr;
using System.Runtime.InteropServices;

namespace Alririo.eNet
{
    public unsafe partial class CeNMStateMachine
    {
        /// <summary>
        /// Slots of m_hEventArray: a state change is requested, the machine ends.
        /// </summary>
        public const int SM_EVT_CHANGE = 0;
        public const int SM_EVT_EXIT = 1;

        /// <summary>
        /// How long ChangeState waits for the machine's thread to take the new state.
        /// </summary>
        public const uint _StateChangeTimeout = 3000;

        private eNM_STATE m_eRequestedState;

        /// <summary>
        /// The change and exit events are auto-reset: each signal is taken by one wait of the
        /// machine's thread, which then signals m_hMakeSureStateChanged.
        /// </summary>
        private void CreateEvents()
        {
            this.m_hEventArray = (void**)Marshal.AllocHGlobal(2 * sizeof(void*));
            this.m_hEventArray[SM_EVT_CHANGE] = Module1.CreateEventW(null, 0, 0, null);
            this.m_hEventArray[SM_EVT_EXIT] = Module1.CreateEventW(null, 0, 0, null);
            this.m_hMakeSureStateChanged = Module1.CreateEventW(null, 0, 0, null);
        }

        /// <summary>
        /// Asks the machine's thread to enter eState and waits until it has. Returns false when the
        /// thread did not take it in time (not started, or already ended).
        /// </summary>
        public bool ChangeState(eNM_STATE eState)
        {
            m_ChangingStateMutex.WaitOne();
            this.m_eRequestedState = eState;
            m_ChangingStateMutex.ReleaseMutex();
            Module1.ResetEvent(this.m_hMakeSureStateChanged);
            Module1.SetEvent(this.m_hEventArray[SM_EVT_CHANGE]);
            return Module1.WaitForSingleObject(this.m_hMakeSureStateChanged, _StateChangeTimeout) == 0;
        }

        /// <summary>
        /// The machine's thread: it starts in the INIT state, then takes each requested state until
        /// the EXIT state is requested or the exit event is signalled.
        /// </summary>
        private void _runStateMachine(object pParam)
        {
            CeNMStateMachine pThis = (CeNMStateMachine)pParam;
            m_ChangingStateMutex.WaitOne();
            pThis.m_state = eNM_STATE.eNMTRAY_OP_INIT;
            m_ChangingStateMutex.ReleaseMutex();
            while (Module1.WaitForMultipleObjects(2, pThis.m_hEventArray, 0, 0xFFFFFFFF) == SM_EVT_CHANGE)
            {
                m_ChangingStateMutex.WaitOne();
                pThis.m_state = pThis.m_eRequestedState;
                m_ChangingStateMutex.ReleaseMutex();
                if (GeneralFunction.Debug())
                {
                    GeneralFunction.writeLog("State machine: " + pThis.GetStateMessage());
                }
                Module1.SetEvent(pThis.m_hMakeSureStateChanged);
                if (pThis.m_state == eNM_STATE.eNMTRAY_OP_EXIT)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Ends the machine's thread and closes its events.
        /// </summary>
        private void ReleaseResources()
        {
            if (this.m_hEventArray == null)
            {
                return;
            }
            if (this.m_SMThread != null && this.m_SMThread.IsAlive)
            {
                Module1.SetEvent(this.m_hEventArray[SM_EVT_EXIT]);
                this.m_SMThread.Join();
            }
            Module1.CloseHandle(this.m_hEventArray[SM_EVT_CHANGE]);
            Module1.CloseHandle(this.m_hEventArray[SM_EVT_EXIT]);
            Module1.CloseHandle(this.m_hMakeSureStateChanged);
            Marshal.FreeHGlobal((System.IntPtr)this.m_hEventArray);
            this.m_hEventArray = null;
        }
    }
}
