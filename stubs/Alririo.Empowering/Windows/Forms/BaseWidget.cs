// Stand-in for the maker's framework UI library (not the library itself): the desktop widget form.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Alririo.Empowering.Windows.Forms
{
    /// <summary>
    /// A form that paints a cached background (built by OnPaintBackground(Graphics)) and, over it
    /// and over its child controls, the controls registered with AddPostControl.
    /// </summary>
    public class BaseWidget : Form
    {
        protected Button buttonClose;
        private ArrayList m_arrayPostControl = new ArrayList();
        private Bitmap m_bmBG;

        public BaseWidget()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer, true);

            this.buttonClose = new Button();
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.FlatStyle = FlatStyle.Flat;
            this.buttonClose.Font = new Font("Arial", 10, FontStyle.Bold, GraphicsUnit.Pixel);
            this.buttonClose.Size = new Size(20, 20);
            this.buttonClose.Text = "X";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.Controls.Add(this.buttonClose);
        }

        /// <summary>
        /// Paints over part of the widget (rectClip) after the background and the post controls.
        /// </summary>
        protected virtual void OnChildPaint(Graphics g, Rectangle rectClip)
        {
        }

        /// <summary>
        /// Paints over the whole widget after the background and the post controls.
        /// </summary>
        protected virtual void OnChildPaint(Graphics g)
        {
        }

        /// <summary>
        /// Draws the background into the cache that CreateBG builds.
        /// </summary>
        protected virtual void OnPaintBackground(Graphics g)
        {
        }

        /// <summary>
        /// Repaints the given part of the widget.
        /// </summary>
        protected void OnPaint(Rectangle rect)
        {
            this.Invalidate(rect, true);
        }

        /// <summary>
        /// Repaints the whole widget.
        /// </summary>
        protected void OnPaint()
        {
            this.Invalidate(true);
        }

        /// <summary>
        /// Rebuilds the cached background: BackColor, then OnPaintBackground(Graphics).
        /// </summary>
        protected void CreateBG()
        {
            if (this.m_bmBG != null)
            {
                this.m_bmBG.Dispose();
                this.m_bmBG = null;
            }
            Size size = this.ClientSize;
            if (size.Width <= 0 || size.Height <= 0)
            {
                return;
            }
            this.m_bmBG = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(this.m_bmBG))
            {
                g.Clear(this.BackColor);
                this.OnPaintBackground(g);
            }
        }

        /// <summary>
        /// Registers a control the widget draws itself (it is not added to Controls).
        /// </summary>
        protected void AddPostControl(Control control)
        {
            this.m_arrayPostControl.Add(control);
        }

        /// <summary>
        /// Draws a visible PictureBox's image or a visible Label's text at the control's bounds.
        /// </summary>
        protected void DrawControl(Graphics g, Control control)
        {
            if (control == null || !control.Visible)
            {
                return;
            }
            PictureBox picture = control as PictureBox;
            if (picture != null)
            {
                if (picture.Image != null)
                {
                    g.DrawImage(picture.Image, picture.Bounds);
                }
                return;
            }
            Label label = control as Label;
            if (label != null)
            {
                TextRenderer.DrawText(g, label.Text, label.Font, label.Bounds, label.ForeColor,
                                      BaseWidget.GetTextFlags(label.TextAlign));
            }
        }

        /// <summary>
        /// Draws the post controls that lie in rect.
        /// </summary>
        internal void DrawPostControls(Graphics g, Rectangle rect)
        {
            foreach (Control control in this.m_arrayPostControl)
            {
                if (control.Bounds.IntersectsWith(rect))
                {
                    this.DrawControl(g, control);
                }
            }
        }

        private static TextFormatFlags GetTextFlags(ContentAlignment align)
        {
            TextFormatFlags flags = TextFormatFlags.SingleLine;
            if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                flags |= TextFormatFlags.HorizontalCenter;
            }
            else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Right;
            }
            if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                flags |= TextFormatFlags.VerticalCenter;
            }
            else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                flags |= TextFormatFlags.Bottom;
            }
            return flags;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.m_bmBG == null)
            {
                this.CreateBG();
            }
            if (this.m_bmBG != null)
            {
                e.Graphics.DrawImageUnscaled(this.m_bmBG, 0, 0);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.DrawPostControls(e.Graphics, e.ClipRectangle);
            if (e.ClipRectangle.Contains(this.ClientRectangle))
            {
                this.OnChildPaint(e.Graphics);
            }
            else
            {
                this.OnChildPaint(e.Graphics, e.ClipRectangle);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// The pointer is over the widget's surface: the close button shows again (the widget hides
        /// it when an item is picked).
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            this.buttonClose.Visible = true;
            base.OnMouseMove(e);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
