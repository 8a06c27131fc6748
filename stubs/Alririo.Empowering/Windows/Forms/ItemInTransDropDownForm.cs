// Stand-in for the maker's framework UI library (not the library itself): one entry of a drop-down list.
using System.Drawing;

namespace Alririo.Empowering.Windows.Forms
{
    public class ItemInTransDropDownForm
    {
        public string m_strItem;    // text of the entry
        public Bitmap m_bmPic1;     // first picture drawn before the text
        public Bitmap m_bmPic2;     // second picture drawn before the text
    }
}
