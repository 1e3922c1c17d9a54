/*
 * Builds an SVG image of a barcode as XML written into an in-memory buffer. The constructor opens
 * an indented UTF-8 XmlTextWriter over a MemoryStream. Callers set Width, Height and Orientation,
 * call Begin, make drawing calls (DrawLine, FillRectangle, DrawText), call End to close elements
 * and flush, and finally call Save to copy the bytes out. Begin and End both read the orientation
 * field, so it must not change between them or the element nesting will not match.
 * ConvertHorizontal, ConvertVertical and MeasureString only compute values and never touch the
 * writer.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Xml;
using System.IO;
using barcode4net_symbol03;

#endregion

namespace barcode4net_symbol01
{
    /// <summary>
    /// Implements the drawing surface declared by barcode4net_symbol03 by writing SVG elements in
    /// pixel units instead of painting a bitmap.
    /// </summary>
    internal class SvgRenderer : barcode4net_symbol03.barcode4net_symbol03
    {
        /// <summary>
        /// The writer and buffer live as long as this object, so each instance produces one SVG
        /// document.
        /// </summary>
        public SvgRenderer(float width, float height)
        {
            this.width = width;
            this.height = height;
            stream = new MemoryStream();
            this.xmlTextWriter = new XmlTextWriter(this.stream, Encoding.UTF8);
            this.xmlTextWriter.Formatting = System.Xml.Formatting.Indented;
        }

        /// <summary>
        /// Begin reads Width and Height for the root size and the rotation offsets, so set both
        /// before calling it.
        /// </summary>
        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        public float Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Only 90, 180 and 270 produce a rotation in Begin; zero or a negative value opens no
        /// group.
        /// </summary>
        public int Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        /// <summary>
        /// MemoryStream.WriteTo copies the whole buffer whatever its position, so call this after
        /// End, whose Flush pushes pending XML into the buffer.
        /// </summary>
        public void Save(Stream outputStream)
        {
            stream.WriteTo(outputStream);
        }

        /// <summary>
        /// Opens the root svg element and leaves it open for the drawing calls that follow.
        /// </summary>
        public void Begin()
        {
            this.xmlTextWriter.WriteStartDocument();
            this.xmlTextWriter.WriteStartElement("svg");
            this.xmlTextWriter.WriteAttributeString("xmlns", "http://www.w3.org/2000/svg");
            this.xmlTextWriter.WriteAttributeString("width", XmlConvert.ToString(width) + "px");
            this.xmlTextWriter.WriteAttributeString("height", XmlConvert.ToString(height) + "px");

            // A positive value opens a g element even if no transform below matches it, because
            // End closes one whenever the orientation is positive.
            if (this.orientation > 0)
            {
                this.xmlTextWriter.WriteStartElement("g");
                // Each case rotates the content and shifts it back into view; for example, at 90
                // it rotates by -90 and moves down by the full height.
                if (this.orientation == 90)
                {
                    this.xmlTextWriter.WriteAttributeString("transform", "translate(0," + XmlConvert.ToString(height) + "px),rotate(-90)");
                }
                if (this.orientation == 180)
                {
                    this.xmlTextWriter.WriteAttributeString("transform", "translate(" + XmlConvert.ToString(width) + "px," + XmlConvert.ToString(height) + "px),rotate(-180)");
                }
                if (this.orientation == 270)
                {
                    this.xmlTextWriter.WriteAttributeString("transform", "translate(" + XmlConvert.ToString(width) + "px,0),rotate(-270)");
                }
            }
        }

        /// <summary>
        /// Closes the optional rotation group and then the root svg element, in the reverse order
        /// Begin opened them.
        /// </summary>
        public void End()
        {
            if (this.orientation > 0)
                this.xmlTextWriter.WriteEndElement();

            this.xmlTextWriter.WriteEndElement();

            this.xmlTextWriter.Flush();
        }

        /// <summary>
        /// Returns a whole number of at least 1, in 72-per-inch units, for a size given in
        /// XYDimensionUnit. For example, 0.5 inch gives 36 and 1 mm gives 2.8346, which rounds to
        /// 3.
        /// </summary>
        public float ConvertHorizontal(float value, GARSALIX.Barcode4NET.XYDimensionUnit unit)
        {
            float convertedValue = value;

            // Each unit test is a separate if rather than an else chain, but at most one can
            // match. Any other unit leaves the value unscaled before rounding.
            if (GARSALIX.Barcode4NET.XYDimensionUnit.Inch == unit)
                convertedValue = value * 72f;

            // One mil is a thousandth of an inch. 10 mil gives 0.72, which rounds to 1, and 5 mil
            // gives 0.36, which rounds to 0 and is raised to 1 below.
            if (GARSALIX.Barcode4NET.XYDimensionUnit.Mil == unit)
                convertedValue = value * 72f * 0.001f;

            if (GARSALIX.Barcode4NET.XYDimensionUnit.Millimeter == unit)
                convertedValue = value * 2.8346f;

			// Use nearest whole number. Fraction points cause blurred SVG.
			convertedValue = (float)Math.Round(convertedValue);

			// Keeps very thin bars from vanishing after rounding.
			if (convertedValue < 1)
				convertedValue = 1;

            return convertedValue;
        }

        /// <summary>
        /// Horizontal and vertical scales are the same, so this delegates.
        /// </summary>
        public float ConvertVertical(float value, GARSALIX.Barcode4NET.XYDimensionUnit unit)
        {
            return ConvertHorizontal(value, unit);
        }

        /// <summary>
        /// Estimates text size from the static widths table rather than from a real font. The
        /// height is simply the font size.
        /// </summary>
        public SizeF MeasureString(Font font, String text)
        {
            float width = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // Each entry is in thousandths of the font size. At size 10, an entry of 556 adds
                // 5.56. The character is cut to its low byte before the lookup.
                width += font.Size * widths[(byte)text[i]] / 1000f;
            }

            SizeF sizeF = new SizeF(width, font.Size);

            // Rounds a single-character width up to a whole number. 5.3 rounds to 5, which is
            // below 5.3, so it becomes 6. 5.56 rounds to 6 and stays there. Longer strings keep
            // their fractional width.
            if (text.Length == 1)
            {
                float testWidth = (float)Math.Round(width);
                if (testWidth < width)
                    testWidth = testWidth + 1;
                sizeF.Width = testWidth;
            }

            return sizeF;
        }

        /// <summary>
        /// The stroke color is written as six hex digits from R, G and B, so alpha is dropped. No
        /// stroke width is set.
        /// </summary>
        public void DrawLine(float x1, float y1, float x2, float y2, System.Drawing.Color color)
        {
            this.xmlTextWriter.WriteStartElement("line");
            this.xmlTextWriter.WriteAttributeString("x1", XmlConvert.ToString(x1) + "px");
            this.xmlTextWriter.WriteAttributeString("y1", XmlConvert.ToString(y1) + "px");
            this.xmlTextWriter.WriteAttributeString("x2", XmlConvert.ToString(x2) + "px");
            this.xmlTextWriter.WriteAttributeString("y2", XmlConvert.ToString(y2) + "px");
            this.xmlTextWriter.WriteAttributeString("stroke", string.Format("#{0:X02}{1:X02}{2:X02}", color.R, color.G, color.B));
            this.xmlTextWriter.WriteEndElement();
        }

        public void FillRectangle(float x, float y, float width, float height, System.Drawing.Color color)
        {
            // Zero-width bars and Color.Empty produce no element at all; zero height is not
            // checked.
            if (0 == width || color.IsEmpty)
                return;

            this.xmlTextWriter.WriteStartElement("rect");
            this.xmlTextWriter.WriteAttributeString("x", XmlConvert.ToString(x) + "px");
            this.xmlTextWriter.WriteAttributeString("y", XmlConvert.ToString(y) + "px");
            this.xmlTextWriter.WriteAttributeString("width", XmlConvert.ToString(width) + "px");
            this.xmlTextWriter.WriteAttributeString("height", XmlConvert.ToString(height) + "px");
            this.xmlTextWriter.WriteAttributeString("fill", string.Format("#{0:X02}{1:X02}{2:X02}", color.R, color.G, color.B));
            this.xmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// Only TopCenter and BottomCenter write anything; any other alignment draws nothing.
        /// </summary>
        public void DrawText(string text, Font font, float x, float textTop, float width,
            float height, float textWidth, barcode4net_symbol03.barcode4net_symbol01 textAlignment, System.Drawing.Color fontColor, System.Drawing.Color backColor)
        {
            float fontSize = font.Size;

            // The text is centered on x + width/2 through text-anchor middle. The optional
            // background is textWidth wide and centered the same way; with x 0, width 100 and
            // textWidth 40 it starts at 30. A hanging baseline puts the glyph tops at textTop.
            if (barcode4net_symbol03.barcode4net_symbol01.TopCenter == textAlignment)
            {
                if (!backColor.IsEmpty)
                    FillRectangle(x + width / 2 - textWidth / 2, textTop, textWidth, fontSize, backColor);

                this.xmlTextWriter.WriteStartElement("text");
                this.xmlTextWriter.WriteAttributeString("x", XmlConvert.ToString(x + width / 2) + "px");
                this.xmlTextWriter.WriteAttributeString("y", XmlConvert.ToString(textTop) + "px");
                this.xmlTextWriter.WriteAttributeString("text-anchor", "middle");
                this.xmlTextWriter.WriteAttributeString("font-size", XmlConvert.ToString(font.Size));
                this.xmlTextWriter.WriteAttributeString("dominant-baseline", "hanging");
                this.xmlTextWriter.WriteAttributeString("fill", string.Format("#{0:X02}{1:X02}{2:X02}", fontColor.R, fontColor.G, fontColor.B));
                this.xmlTextWriter.WriteString(text);
                this.xmlTextWriter.WriteEndElement();
            }

            // Here the default baseline sits at textTop + height, so the background box starts one
            // font size above it to cover the glyphs.
            if (barcode4net_symbol03.barcode4net_symbol01.BottomCenter == textAlignment)
            {
                if (!backColor.IsEmpty)
                    FillRectangle(x + width / 2 - textWidth / 2 , textTop + height - fontSize, textWidth, fontSize, backColor);

                this.xmlTextWriter.WriteStartElement("text");
                this.xmlTextWriter.WriteAttributeString("x", XmlConvert.ToString(x + width / 2) + "px");
                this.xmlTextWriter.WriteAttributeString("y", XmlConvert.ToString(textTop + height) + "px");
                this.xmlTextWriter.WriteAttributeString("text-anchor", "middle");
                this.xmlTextWriter.WriteAttributeString("font-size", XmlConvert.ToString(font.Size));
                this.xmlTextWriter.WriteAttributeString("fill", string.Format("#{0:X02}{1:X02}{2:X02}", fontColor.R, fontColor.G, fontColor.B));
                this.xmlTextWriter.WriteString(text);
                this.xmlTextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Owned by this object and shared by every drawing call; nothing here disposes it.
        /// </summary>
        XmlTextWriter xmlTextWriter;
        MemoryStream stream;

        /// <summary>
        /// Pixel size of the root element, also used for the rotation offsets in Begin.
        /// </summary>
        float width;
        float height;
        int orientation;

        /// <summary>
        /// Per-character advance widths, in thousandths of the font size, indexed by character code
        /// and used only by MeasureString.
        /// </summary>
        static float[] widths = {	278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278,
										278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 278, 355, 556, 556, 889, 667, 191,
										333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556, 556, 556,
										278, 278, 584, 584, 584, 556, 1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667,
										556, 833, 722, 778, 667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278,
										469, 556, 333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
										556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584, 350, 558, 350,
										222, 556, 333, 1000, 556, 556, 333, 1000, 667, 333, 1000, 350, 611, 350, 350, 222, 222,
										333, 333, 350, 556, 1000, 333, 1000, 500, 333, 944, 350, 500, 667, 278, 333, 556, 556, 556,
										556, 260, 556, 333, 737, 370, 556, 584, 333, 737, 333, 333, 584, 333, 333, 333, 556, 537,
										278, 333, 333, 365, 556, 834, 834, 834, 611, 667, 667, 667, 667, 667, 667, 1000, 722, 667,
										667, 667, 667, 278, 278, 278, 278, 722, 722, 778, 778, 778, 778, 778, 584, 778, 722, 722,
										722, 722, 667, 667, 611, 556, 556, 556, 556, 556, 556, 889, 500, 556, 556, 556, 556, 278,
										278, 278, 278, 556, 556, 556, 556, 556, 556, 556, 584, 611, 556, 556, 556, 556, 500, 556, 500,
										556, 333, 333, 333, 278, 500, 500, 167, 333, 222, 584, 333, 400 };
    }
}
