// Stand-in for the maker's framework UI library (not the library itself): its drawing helper.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Alririo.Empowering.DrawingTools
{
    public static class Drawing
    {
        /// <summary>
        /// Fills rect with copies of bmp, the first one at the top-left corner of rect.
        /// </summary>
        public static void DrawTexture(Graphics g, Rectangle rect, Bitmap bmp)
        {
            using (TextureBrush brush = new TextureBrush(bmp, WrapMode.Tile))
            {
                brush.TranslateTransform(rect.X, rect.Y);
                g.FillRectangle(brush, rect);
            }
        }
    }
}
