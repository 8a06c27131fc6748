using ProfileSwitch;
using System.Windows.Forms;

namespace Alririo.eNet
{
    internal abstract unsafe partial class CTrayAppSkeleton
    {
        /// <summary>
        /// One blink tick: shows the other blink frame with the kept tip.
        /// </summary>
        protected virtual void OnIconBlinkingTimer()
        {
            Module1.nBlinkIconIndex = (Module1.nBlinkIconIndex + 1) % 2;
            this.ChangeIcon(this.m_szBlinkIconPaths[Module1.nBlinkIconIndex], this.m_strBlinkIconTip);
        }

        /// <summary>
        /// The notices the menu items and mouse handlers send to this window go to MenuHandler with
        /// their ENM_Notify code.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == (int)WindowMessage.NM_NotifyMessage)
            {
                this.MenuHandler((HWND__*)m.HWnd.ToPointer(), (ulong)m.WParam.ToInt64());
                return;
            }
            base.WndProc(ref m);
        }
    }
}
