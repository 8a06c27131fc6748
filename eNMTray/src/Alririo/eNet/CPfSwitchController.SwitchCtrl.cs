using enm_pvl_alririo;

namespace Alririo.eNet
{
    public partial class CPfSwitchController
    {
        /// <summary>
        /// The switch thread: hands the message to the host model as its command, one switch
        /// thread at a time (they take the "PfSwitchCtrl" mutex in turn); when the host takes it,
        /// the mutex is held until the host signals m_hPfSwitchNextEvt (its switch has ended).
        /// </summary>
        protected static unsafe void _SwitchCtrl(object pParam)
        {
            PROFILE_SWITCH_CTRL_PARAM param = (PROFILE_SWITCH_CTRL_PARAM)pParam;
            CPfSwitchController pThis = param.pInstance;
            _ENM_MSG msg;
            msg.dwMsgCode = (uint)param.nMsg;
            msg.nParam = 0;
            pThis._CtrlMutex.WaitOne();
            pThis.m_nMsg = param.nMsg;
            Module1.ResetEvent(pThis.m_pHost.m_hPfSwitchNextEvt);
            if (pThis.m_pHost.Dispatch(&msg) == 0)
            {
                Module1.WaitForSingleObject(pThis.m_pHost.m_hPfSwitchNextEvt, 0xFFFFFFFF);
            }
            pThis._CtrlMutex.ReleaseMutex();
        }
    }
}
