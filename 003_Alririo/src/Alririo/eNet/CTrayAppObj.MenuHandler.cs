using enm_pvl_alririo;
using ProfileSwitch;

namespace Alririo.eNet
{
    internal unsafe partial class CTrayAppObj
    {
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
                case ENM_Notify.ENM_N_Exit:
                    msg.dwMsgCode = _ENM_MSG.ENM_CMD_EXIT;
                    this.m_pModel.Dispatch(&msg);
                    break;
            }
        }
    }
}
