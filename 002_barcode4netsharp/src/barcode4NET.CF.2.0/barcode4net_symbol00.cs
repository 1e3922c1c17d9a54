/*
 * Renders onto a supplied GDI+ Graphics surface and converts dimensions to device pixels using
 * horizontal and vertical resolutions from the constructor, or 96 each by default. The drawing
 * methods truncate float coordinates to whole pixels before calling Graphics. Text is measured
 * with Graphics.MeasureString and rounded. DrawText centres a caption horizontally in an area, at
 * the area's top or bottom edge, and can paint a background box behind it.
 */
using System;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    internal class Binder2 : Binder0
    {
        Graphics gr;
        float dpiX;
        float dpiY;

        public Binder2(Graphics g)
            : this(g, 96f, 96f)
        {

        }

        public Binder2(Graphics g, float dpiX, float dpiY)
        {
            gr = g;
            this.dpiX = dpiX;
            this.dpiY = dpiY;
        }

        public float ConvertToPixel(float size, XYDimensionUnit dimUnit)
        {
            return ConvertToPixelX(size, dimUnit, dpiX);
        }

        public float ConvertToPixelY(float size, XYDimensionUnit dimUnit)
        {
            return ConvertToPixelX(size, dimUnit, dpiY);
        }

        /// <summary>
        /// Converts to points first (72 per inch, 72/25.4 per millimetre), then scales points by
        /// dpi/72. For 1 inch at 96 dpi: 72 points, then 96*72/72 = 96 pixels. Pixel input forces
        /// dpi to 72, so the value comes back unchanged. Any other unit is treated as already being
        /// in points.
        /// </summary>
        float ConvertToPixelX(float size, XYDimensionUnit dimUnit, float dpi)
        {
            float displaySize = size;

            if (dimUnit == XYDimensionUnit.Inch)
                displaySize = size * 72;

            if (dimUnit == XYDimensionUnit.Mil)
                displaySize = size * 72 * 0.001f;

            if (dimUnit == XYDimensionUnit.Millimeter)
                displaySize = size * 2.8346f;

            if (dimUnit == XYDimensionUnit.Pixel)
            {
                displaySize = size;
                dpi = 72;
            }

            return dpi * displaySize / 72;
        }

        public SizeF MeasureString(Font f, string s)
        {
            SizeF size = gr.MeasureString(s, f);

            //always round the values so that they match what we would get 
            // after the pdf generation
            size = new SizeF((float)Math.Round(size.Width),
                (float)Math.Round(size.Height));

            return size;
        }

        public void Line(float x1, float y1, float x2, float y2, Color c)
        {
            Pen p = new Pen(c);
            gr.DrawLine(p, (int)x1, (int)y1, (int)x2, (int)y2);
        }

        public void FillRectangle(float x, float y, float width, float height, Color c)
        {
            // A zero width returns before a brush is created. A zero height is not checked here.
            if (width == 0)
            {
                return;
            }

            SolidBrush b = new SolidBrush(c);
            gr.FillRectangle(b, (int)x, (int)y, (int)width, (int)height);
        }

        public void DrawText(string text, Font font,
            float areaX, float areaY, float areaWidth, float areaHeight,
            float textWidth, TextAlignment align,
            Color colorFore, Color colorBack)
        {
            SolidBrush brushFore = new SolidBrush(colorFore);
            SolidBrush brushBack = null;
            if (!colorBack.IsEmpty)
                brushBack = new SolidBrush(colorBack);

            // Line height comes from measuring "Ag", which has both a capital and a descender,
            // rather than the caption itself, so top and bottom captions get the same box height.
            float textHeight = MeasureString(font, "Ag").Height;

            //top
            if (align == TextAlignment.TopCenter)
            {
                // The left edge is the area's centre minus half the text width: areaX 0, areaWidth
                // 100 and textWidth 40 give 30. Only TopCenter and BottomCenter draw anything.
                if (brushBack != null)
                    gr.FillRectangle(brushBack, (int)(areaX + areaWidth / 2 - textWidth / 2), (int)areaY, (int)textWidth, (int)textHeight);
                gr.DrawString(text, font, brushFore, areaX + areaWidth / 2 - textWidth / 2, areaY);
            }
            //bottom
            if (align == TextAlignment.BottomCenter)
            {
                if (brushBack != null)
                    gr.FillRectangle(brushBack, (int)(areaX + areaWidth / 2 - textWidth / 2), (int)(areaY + areaHeight - textHeight), (int)textWidth, (int)textHeight);
                gr.DrawString(text, font, brushFore, areaX + areaWidth / 2 - textWidth / 2, areaY + areaHeight - textHeight);
            }
        }
    }
}
