// Stand-in for the maker's framework UI library (not the library itself): the tray's menu strip.
using System.ComponentModel;

namespace Alririo.Empowering.Windows.Forms
{
    public class ContextMenuStrip : System.Windows.Forms.ContextMenuStrip
    {
        public ContextMenuStrip(IContainer container) : base(container)
        {
        }
    }
}
