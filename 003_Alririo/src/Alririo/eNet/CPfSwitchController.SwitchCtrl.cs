using enm_pvl_alririo;

namespace Alririo.eNet
{
    public partial class CPfSwitchController
    {
        /// <summary>
        /// The switch thread: hands the message to the host model as its command, one switch
        /// thread at a time (they take the "PfSwitchCtrl" mutex in turn).
        /// </summary>
        protected static unsafe void _SwitchCtrl(object pParam)
        {
            PROFILE_SWITCH_CTRL_PARAM param = (PROFILE_SWITCH_CTRL_PARAM)pParam;
            CPfSwitchController pThis = param.pInstance;
            _ENM_MSG msg;
            msg.dwMsgCode = (uint)param.nMsg;
            msg.nParam = 0;
            _CtrlMutex.WaitOne();
            pThis.m_nMsg = param.nMsg;
            pThis.m_pHost.Dispatch(&msg);
            _CtrlMutex.ReleaseMutex();
        }
    }
}
