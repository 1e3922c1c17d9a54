/*
 * Measures text without drawing anything. A 1×1 bitmap supplies a Graphics whose MeasureString
 * results are rounded, and dimensions convert to pixels using the given horizontal and vertical
 * dpi. Line, FillRectangle and DrawText are empty, so this object serves only measurement and
 * conversion. Dispose releases the graphics and the bitmap and sets both to null, so MeasureString
 * must not be called afterwards.
 */
using System;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    internal class Binder3 : Binder0, IDisposable
    {
        float dpiX;
        float dpiY;

        Bitmap bitmap;
        Graphics gr;

        public Binder3(float dpiX, float dpiY)
        {
            this.dpiX = dpiX;
            this.dpiY = dpiY;

            bitmap = new Bitmap(1, 1);
            gr = Graphics.FromImage(bitmap);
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
        /// Converts to points, then scales by dpi/72. For 10 mm at 300 dpi: 28.346 points, then
        /// 300*28.346/72 ≈ 118.1 pixels. Pixel input comes back unchanged.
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
        }

        public void FillRectangle(float x, float y, float width, float height, Color c)
        {
        }

        public void DrawText(string text, Font font,
            float areaX, float areaY, float areaWidth, float areaHeight,
            float textWidth, TextAlignment align,
            Color colorFore, Color colorBack)
        {
        }

        public void Dispose()
        {
            // The Graphics is disposed before the bitmap it was created from.
            gr.Dispose();
            gr = null;
            bitmap.Dispose();
            bitmap = null;
        }
    }
}
