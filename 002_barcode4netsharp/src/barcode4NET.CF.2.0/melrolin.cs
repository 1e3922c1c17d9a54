/*
 * Converts units without producing any output. Sizes become points (72 per inch, 72/25.4 per
 * millimetre), and pixels and other units pass through unchanged. MeasureString always returns a
 * zero size and the drawing methods do nothing, so any layout computed with this object sees text
 * as taking no space.
 */
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    internal class Binder4 : Binder0
    {
        public Binder4()
        {
        }

        public float ConvertToPixel(float size, XYDimensionUnit dimUnit)
        {
            float displaySize = size;

            if (dimUnit == XYDimensionUnit.Inch)
                displaySize = size * 72;

            if (dimUnit == XYDimensionUnit.Mil)
                displaySize = size * 72 * 0.001f;

            if (dimUnit == XYDimensionUnit.Millimeter)
                displaySize = size * 2.8346f;            

            return displaySize;
        }

        public float ConvertToPixelY(float size, XYDimensionUnit dimUnit)
        {
            return ConvertToPixel(size, dimUnit);
        }

        public SizeF MeasureString(Font f, string s)
        {
            // A default SizeF has width and height 0.
            SizeF size = new SizeF();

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
    }
}
