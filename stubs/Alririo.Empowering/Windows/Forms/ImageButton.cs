// Stand-in for the maker's framework UI library (not the library itself): a button drawn from images.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Alririo.Empowering.Windows.Forms
{
    /// <summary>
    /// Shows NormalImage, HoveredImage while the mouse is over it, PressedImage while the left
    /// button is held on it and DisabledImage while it is disabled.
    /// </summary>
    public class ImageButton : Control
    {
        private Image m_imgNormal;
        private Image m_imgHovered;
        private Image m_imgPressed;
        private Image m_imgDisabled;
        private bool m_bStrechable;
        private bool m_bTextVisiable = true;
        private bool m_bHovered;
        private bool m_bPressed;

        public ImageButton()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                          ControlStyles.ResizeRedraw, true);
        }

        /// <summary>
        /// true: the image is stretched over the whole button; false: drawn at its own size.
        /// </summary>
        public bool Strechable
        {
            get
            {
                return this.m_bStrechable;
            }
            set
            {
                this.m_bStrechable = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Whether Text is drawn over the image.
        /// </summary>
        public bool TextVisiable
        {
            get
            {
                return this.m_bTextVisiable;
            }
            set
            {
                this.m_bTextVisiable = value;
                this.Invalidate();
            }
        }

        public Image NormalImage
        {
            get
            {
                return this.m_imgNormal;
            }
            set
            {
                this.m_imgNormal = value;
                this.Invalidate();
            }
        }

        public Image HoveredImage
        {
            get
            {
                return this.m_imgHovered;
            }
            set
            {
                this.m_imgHovered = value;
                this.Invalidate();
            }
        }

        public Image PressedImage
        {
            get
            {
                return this.m_imgPressed;
            }
            set
            {
                this.m_imgPressed = value;
                this.Invalidate();
            }
        }

        public Image DisabledImage
        {
            get
            {
                return this.m_imgDisabled;
            }
            set
            {
                this.m_imgDisabled = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The image of the current state.
        /// </summary>
        internal Image CurrentImage
        {
            get
            {
                if (!this.Enabled)
                {
                    return this.m_imgDisabled;
                }
                if (this.m_bPressed)
                {
                    return this.m_imgPressed;
                }
                if (this.m_bHovered)
                {
                    return this.m_imgHovered;
                }
                return this.m_imgNormal;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.m_bHovered = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.m_bHovered = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.m_bPressed = true;
                this.Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.m_bPressed = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            this.Invalidate();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Image image = this.CurrentImage;
            if (image != null)
            {
                if (this.m_bStrechable)
                {
                    g.DrawImage(image, this.ClientRectangle);
                }
                else
                {
                    g.DrawImage(image, 0, 0, image.Width, image.Height);
                }
            }
            if (this.m_bTextVisiable)
            {
                TextRenderer.DrawText(g, this.Text, this.Font, this.ClientRectangle, this.ForeColor,
                                      TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }

            // The widget's post controls lying over the button are drawn on top of it.
            BaseWidget widget = this.Parent as BaseWidget;
            if (widget != null)
            {
                GraphicsState state = g.Save();
                g.TranslateTransform(-this.Left, -this.Top);
                widget.DrawPostControls(g, this.Bounds);
                g.Restore(state);
            }
            base.OnPaint(e);
        }
    }
}
