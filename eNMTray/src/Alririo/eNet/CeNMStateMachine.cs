/*
 * Tracks the tray's current operating state, guarded by a static mutex that all instances share.
 * The constructor creates native events through CreateEvents, Start runs _runStateMachine on its
 * own thread with the instance as argument, and Dispose calls ReleaseResources. GetStateMessage
 * and ShowStateMessage map each known state to a short text, which one returns and the other shows
 * in a message box.
 */
using eNetServiceInterface;
using PfMgr;
using System;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Alririo.eNet
{
    public unsafe partial class CeNMStateMachine : IDisposable
    {
        /// <summary>
        /// Static, so every state machine instance shares one lock. A Mutex has thread affinity, so
        /// the thread that waits on it must be the one that releases it.
        /// </summary>
        public static Mutex m_ChangingStateMutex;
        private eNM_STATE m_state;
        public void** m_hEventArray;
        private void* m_hMakeSureStateChanged;
        private Thread m_SMThread;
        public static bool _Flag_eNMTRAY_STATE_WIRELESS_ASSOCIATION;

        public CeNMStateMachine()
        {
            this.CreateEvents();
        }

        static CeNMStateMachine()
        {
            m_ChangingStateMutex = new Mutex();
            // Cleared in the static constructor before any instance exists; every instance shares
            // this flag.
            _Flag_eNMTRAY_STATE_WIRELESS_ASSOCIATION = false;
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
                this.ReleaseResources();
            }
        }

        public eNM_STATE GetCurrentState()
        {
            // Copies m_state while holding the mutex, so the read cannot interleave with a state
            // change made under the same lock; the copy is returned after the lock is released.
            m_ChangingStateMutex.WaitOne();
            eNM_STATE eState = this.m_state;
            m_ChangingStateMutex.ReleaseMutex();
            return eState;
        }

        public string GetStateMessage()
        {
            // Reads m_state without taking the mutex; a state not listed here yields an empty
            // string.
            switch (this.m_state)
            {
                case eNM_STATE.eNMTRAY_OP_INIT:
                    return "Init State";

                case eNM_STATE.eNMTRAY_OP_WAIT:
                    return "Idle State";

                case eNM_STATE.eNMTRAY_OP_PF_SEARCH:
                    return "Pf search State";

                case eNM_STATE.eNMTRAY_OP_WIRELESS_SWITCH:
                    return "Pf switch State";

                case eNM_STATE.eNMTRAY_OP_AP_SEARCH:
                    return "search ap State";

                case eNM_STATE.eNMTRAY_OP_RESUME:
                    return "Sleep State";

                case eNM_STATE.eNMTRAY_OP_STOP:
                    return "Stop State";

                case eNM_STATE.eNMTRAY_OP_UI_OPERATING:
                    return "UI operating State";

                case eNM_STATE.eNMTRAY_OP_WIRELESS_ASSOCIATION:
                    return "wireless State";

                case eNM_STATE.eNMTRAY_OP_EXIT:
                    return "exit State";
            }
            return "";
        }

        public void ShowStateMessage()
        {
            // Shows a modal box on the calling thread and blocks until the user dismisses it; a
            // state not listed here shows nothing.
            switch (this.m_state)
            {
                case eNM_STATE.eNMTRAY_OP_INIT:
                    MessageBox.Show("Init State");
                    break;

                case eNM_STATE.eNMTRAY_OP_WAIT:
                    MessageBox.Show("Idle State");
                    break;

                case eNM_STATE.eNMTRAY_OP_PF_SEARCH:
                    MessageBox.Show("Pf search State");
                    break;

                case eNM_STATE.eNMTRAY_OP_WIRELESS_SWITCH:
                    MessageBox.Show("Pf switch State");
                    break;

                case eNM_STATE.eNMTRAY_OP_AP_SEARCH:
                    MessageBox.Show("search ap State");
                    break;

                case eNM_STATE.eNMTRAY_OP_RESUME:
                    MessageBox.Show("Sleep State");
                    break;

                case eNM_STATE.eNMTRAY_OP_STOP:
                    MessageBox.Show("Stop State");
                    break;

                case eNM_STATE.eNMTRAY_OP_UI_OPERATING:
                    MessageBox.Show("UI operating State");
                    break;

                case eNM_STATE.eNMTRAY_OP_WIRELESS_ASSOCIATION:
                    MessageBox.Show("wireless State");
                    break;

                case eNM_STATE.eNMTRAY_OP_EXIT:
                    MessageBox.Show("exit State");
                    break;
            }
        }

        public void Start()
        {
            // Each call creates a new thread and overwrites m_SMThread, so only the latest thread
            // stays referenced.
            this.m_SMThread = new Thread(new ParameterizedThreadStart(this._runStateMachine));
            this.m_SMThread.Start(this);
        }
    }
}
