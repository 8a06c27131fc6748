// Stand-in for the maker's framework UI library (not the library itself): a drop-down list form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Alririo.Empowering.Windows.Forms
{
    /// <summary>
    /// A borderless list shown under a point of the screen. Clicking an entry sets SelectedIndex,
    /// raises SelectedIndexChanged and closes the list; the list also closes when it loses focus.
    /// </summary>
    public class TransDropDownForm : Form
    {
        private const int ITEM_HEIGHT = 20;     // height of one entry
        private const int PIC_WIDTH = 16;       // room for one picture of an entry
        private const int LEFT_MARGIN = 3;

        private ItemInTransDropDownFormArray m_arrayItem;
        private int m_nPicCount;
        private int m_nSelectedIndex = -1;
        private int m_nHotIndex = -1;

        public event EventHandler SelectedIndexChanged;

        public TransDropDownForm()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer, true);
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            this.BackColor = Color.White;
        }

        /// <summary>
        /// The picked entry, -1 until one is picked.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this.m_nSelectedIndex;
            }
        }

        /// <summary>
        /// Shows items at screenPoint, width pixels wide, each entry drawn with its first
        /// nPicCount pictures before its text.
        /// </summary>
        public void Show(IWin32Window owner, ItemInTransDropDownFormArray items, Point screenPoint, int width, int nPicCount)
        {
            this.m_arrayItem = items;
            this.m_nPicCount = nPicCount;
            this.Location = screenPoint;
            this.Size = new Size(width, items.Count * ITEM_HEIGHT + 2);
            this.Show(owner);
        }

        private int IndexFromPoint(Point pt)
        {
            if (this.m_arrayItem == null || pt.X < 0 || pt.X >= this.Width || pt.Y < 1)
            {
                return -1;
            }
            int nIndex = (pt.Y - 1) / ITEM_HEIGHT;
            return nIndex < this.m_arrayItem.Count ? nIndex : -1;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.DrawRectangle(SystemPens.ControlDark, 0, 0, this.Width - 1, this.Height - 1);
            for (int i = 0; this.m_arrayItem != null && i < this.m_arrayItem.Count; ++i)
            {
                ItemInTransDropDownForm item = this.m_arrayItem[i];
                Rectangle rect = new Rectangle(1, 1 + i * ITEM_HEIGHT, this.Width - 2, ITEM_HEIGHT);
                Color colorText = this.ForeColor;
                if (i == this.m_nHotIndex)
                {
                    g.FillRectangle(SystemBrushes.Highlight, rect);
                    colorText = SystemColors.HighlightText;
                }
                int x = rect.Left + LEFT_MARGIN;
                for (int n = 0; n < this.m_nPicCount; ++n)
                {
                    Bitmap bmp = n == 0 ? item.m_bmPic1 : (n == 1 ? item.m_bmPic2 : null);
                    if (bmp != null)
                    {
                        g.DrawImage(bmp, x, rect.Top + (ITEM_HEIGHT - bmp.Height) / 2, bmp.Width, bmp.Height);
                    }
                    x += PIC_WIDTH;
                }
                Rectangle rectText = new Rectangle(x + 2, rect.Top, rect.Right - x - 2, ITEM_HEIGHT);
                TextRenderer.DrawText(g, item.m_strItem, this.Font, rectText, colorText,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int nIndex = this.IndexFromPoint(e.Location);
            if (nIndex != this.m_nHotIndex)
            {
                this.m_nHotIndex = nIndex;
                this.Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.m_nHotIndex = -1;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            int nIndex = this.IndexFromPoint(e.Location);
            if (e.Button != MouseButtons.Left || nIndex < 0)
            {
                return;
            }
            this.m_nSelectedIndex = nIndex;
            if (this.SelectedIndexChanged != null)
            {
                this.SelectedIndexChanged(this, EventArgs.Empty);
            }
            this.Close();
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            this.Close();
        }
    }
}
