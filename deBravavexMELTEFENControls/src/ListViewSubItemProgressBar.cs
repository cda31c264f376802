/*
 * Paints a percentage progress bar into a ListView sub-item cell during owner drawing, taking the
 * value from the cell's own text. Each constructor stores the optional colour, font and brush,
 * then draws at once, so an instance exists only for one paint. DrawSubItem renders off-screen
 * into a cell-sized bitmap through DrawWrapper. DrawWrapper layers the filled bar, two gradient
 * shadows and a rounded highlight stroke. DrawSubItem then copies the bitmap onto the cell and
 * writes any caption on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace de.Bravavex.MELTEFEN.Controls
{
    public class ListViewSubItemProgressBar
    {

        #region PubProp

        /// <summary>
        /// Stays null unless a constructor passes a font; the first captioned draw then fills it
        /// with the sub-item's font.
        /// </summary>
        private Font _fontText = null;
        private Color COL_PROG = Color.FromArgb(0, 163, 211);
        /// <summary>
        /// Caption brush; black unless the five-argument constructor supplies one.
        /// </summary>
        private Brush _brush = Brushes.Black;

        #endregion

        #region Constructodrs

        public ListViewSubItemProgressBar(DrawListViewSubItemEventArgs e)
        {
            DrawSubItem(e, string.Empty);
        }

        public ListViewSubItemProgressBar(DrawListViewSubItemEventArgs e, Color color)
        {
            COL_PROG = color;
            DrawSubItem(e, string.Empty);
        }

        public ListViewSubItemProgressBar(DrawListViewSubItemEventArgs e, Color color, string strText)
        {
            COL_PROG = color;
            DrawSubItem(e, strText);
        }

        public ListViewSubItemProgressBar(DrawListViewSubItemEventArgs e, Color color, string strText, Font font)
        {
            _fontText = font;
            COL_PROG = color;
            DrawSubItem(e, strText);
        }

        /// <summary>
        /// Fields are assigned before DrawSubItem because the drawing reads them; setting them
        /// after the call would not affect this paint.
        /// </summary>
        public ListViewSubItemProgressBar(DrawListViewSubItemEventArgs e, Color color, string strText, Font font, Brush brush)
        {
            _fontText = font;
            _brush = brush;
            COL_PROG = color;
            DrawSubItem(e, strText);
        }

        #endregion

        #region Private Methods
        private void DrawSubItem(DrawListViewSubItemEventArgs e, string strText)
        {
            // Set only when it changes: Mono's setter repaints the list even for the same colour,
            // which would draw the cell again and again.
            Color colFore = e.Item.Selected ? Color.White : e.Item.ForeColor;
            if (e.SubItem.ForeColor != colFore)
            {
                e.SubItem.ForeColor = colFore;
            }

            double nPr = Convert.ToDouble(e.SubItem.Text);

            // The bitmap is the cell's size, drawing happens at its origin, and only rSrc is
            // copied out, so anything past the cell's width is cropped.
            Bitmap bmp = new Bitmap(Math.Max(1, e.SubItem.Bounds.Width),
             Math.Max(1, e.SubItem.Bounds.Height));

            // The Math.Max(1, ...) calls above keep the bitmap at least 1x1, since Bitmap rejects
            // a zero size.
            Graphics g = Graphics.FromImage(bmp);

            // rSrc is the cell at the bitmap origin and rDst is the same size at the cell's
            // position, so the copy is 1:1 with no scaling.
            Rectangle rSrc = new Rectangle(0, 0,
            e.SubItem.Bounds.Width, e.SubItem.Bounds.Height);

            Rectangle rDst = new Rectangle(e.SubItem.Bounds.X,
            e.SubItem.Bounds.Y,
            e.SubItem.Bounds.Width, e.SubItem.Bounds.Height);

            this.DrawWrapper(g, rSrc, nPr);

            e.Graphics.DrawImage(bmp, rDst, rSrc, GraphicsUnit.Pixel);
            g.Dispose();
            bmp.Dispose();
            // The caption is drawn after the bitmap copy so it sits over the bar, inset 2 pixels
            // from the cell's top-left.
            if (strText != string.Empty)
            {
                if (_fontText == null)
                {
                    _fontText = e.SubItem.Font;
                }
                e.Graphics.DrawString(strText, _fontText, _brush, new PointF(rDst.X + 2, rDst.Y + 2));
            }
        }

        private void DrawWrapper(Graphics g, Rectangle r, double xValue)
        {
            // This order sets the layering: the shadows go over the bar and the translucent stroke
            // over both.
            this.DrawBar(g, r, xValue);
            this.DrawBarShadows(g, r, xValue);
            this.DrawInnerStroke(g, r);
        }


        private void DrawInnerStroke(Graphics g, Rectangle r)
        {
            // Insetting by 1 and shrinking by 3 keeps the 1-pixel pen inside the bitmap; for a
            // 100x20 cell the path is (1,1,97,17).
            r.X = r.X + 1;
            r.Y = r.Y + 1;
            r.Width = r.Width - 3;
            r.Height = r.Height - 3;

            using (GraphicsPath graphicsPath = this.RoundRect(r, 2, 2, 2, 2))
            using (Pen pen = new Pen(Color.FromArgb(100, Color.White)))
                g.DrawPath(pen, graphicsPath);

        }

        private void DrawBarShadows(Graphics g, Rectangle r, double xValue)
        {
            int max = 100;
            int min = 0;

            // Left shadow is 15 pixels wide and darkest at 20% of its width.
            Rectangle rShdL = new Rectangle(1, 2, 15, r.Height - 3);
            LinearGradientBrush brushShdL = new LinearGradientBrush(rShdL, Color.White, Color.White, LinearGradientMode.Horizontal);

            ColorBlend blend = new ColorBlend(3);
            blend.Colors = new Color[] { Color.Transparent, Color.FromArgb(40, 0, 0, 0), Color.Transparent };
            blend.Positions = new float[] { 0.0f, 0.2f, 1.0f };
            brushShdL.InterpolationColors = blend;

            // The gradient was laid out from x=1, so the fill starts one pixel before it.
            rShdL.X -= 1;

            g.FillRectangle(brushShdL, rShdL);
            brushShdL.Dispose();


            Rectangle rShdR = new Rectangle(r.Width - 3, 2, 15, r.Height - 3);
            // Replaces the X given above so the shadow tracks the bar's end. For width 102 and
            // value 50, X = 51 - 14 = 37, spanning 37-52, while the bar ends at 51.
            rShdR.X = Convert.ToInt32(xValue * 1.00 / (max - min) * r.Width) - 14;
            LinearGradientBrush brushShdR = new LinearGradientBrush(rShdR, Color.Black, Color.Black, LinearGradientMode.Horizontal);

            ColorBlend blend1 = new ColorBlend(3);
            blend1.Colors = new Color[] { Color.Transparent, Color.FromArgb(40, 0, 0, 0), Color.Transparent };
            blend1.Positions = new float[] { 0.0f, 0.8f, 1.0f };
            brushShdR.InterpolationColors = blend1;

            g.FillRectangle(brushShdR, rShdR);
            brushShdR.Dispose();
        }

        private void DrawBar(Graphics g, Rectangle r, double xValue)
        {
            int max = 100;
            int min = 0;

            r.X = r.X + 1;
            r.Y = r.Y + 1;
            r.Width = r.Width - 2;
            r.Height = r.Height - 2;

            // The value is a percentage of the inner width: a 102-pixel cell has 100 inner pixels,
            // so 50 fills 50.
            r.Width = Convert.ToInt32(xValue * 1.00 / (max - min) * r.Width);

            using (SolidBrush brush = new SolidBrush(COL_PROG))
                g.FillRectangle(brush, r);
        }

        /// <summary>
        /// r1 to r4 are corner radii clockwise from top-left; each corner is a Bezier with its
        /// control points on the square corner, and the last line ends where the first curve
        /// starts. The caller disposes the path.
        /// </summary>
        private GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            float x = r.X;
            float y = r.Y;
            float width = r.Width;
            float height = r.Height;

            GraphicsPath pth = new GraphicsPath();
            pth.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            pth.AddLine(x + r1, y, x + width - r2, y);
            pth.AddBezier(x + width - r2, y, x + width, y, x + width, y + r2, x + width, y + r2);
            pth.AddLine(x + width, y + r2, x + width, y + height - r3);
            pth.AddBezier(x + width, y + height - r3, x + width, y + height, x + width - r3, y + height, x + width - r3, y + height);
            pth.AddLine(x + width - r3, y + height, x + r4, y + height);
            pth.AddBezier(x + r4, y + height, x, y + height, x, y + height - r4, x, y + height - r4);
            pth.AddLine(x, y + height - r4, x, y + r1);
            return pth;
        }

        #endregion
    }

}
