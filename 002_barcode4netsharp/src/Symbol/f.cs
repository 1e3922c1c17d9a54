/*
 * Builds a PostScript or EPS page as text commands in an in-memory buffer. Callers set size,
 * orientation and font size, then call Begin to write the header, font setup and rotation. They
 * then issue DrawLine, FillRectangle and DrawText, call End, and finally call Save to copy the
 * buffer to their stream. The drawing methods share lastColor, so setrgbcolor is written only when
 * the colour changes from one call to the next. Incoming y values grow downward and are flipped
 * against the page height, because PostScript puts the origin at the bottom left.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Globalization;
using barcode4net_symbol03;

#endregion

namespace barcode4net_symbol01
{
    internal class PostScriptRenderer : barcode4net_symbol03.barcode4net_symbol03
    {
        public PostScriptRenderer(float width, float height, float fontSize, bool isEps)
        {
            this.width = width;
            this.height = height;
            this.fontSize = fontSize;
            this.isEps = isEps;

            this.stream = new MemoryStream();
            // The same encoding serves raw writes and ToHexString, so each character of drawn text
            // becomes one byte of output.
            this.textEncoding = Encoding.GetEncoding("windows-1252"); // ASCII is too limiting.
            this.lastColor = System.Drawing.Color.Empty;
        }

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
        /// Only 90, 180 and 270 change the output, and only when set before Begin runs; any other
        /// value leaves the page unrotated.
        /// </summary>
        public int Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        public float FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        public bool IsEps
        {
            get { return isEps; }
            set { isEps = value; }
        }

        /// <summary>
        /// Write text out to the supplied stream using our encoding.
        /// </summary>
        /// <param name="stream">The Stream that the text string will be written to.</param>
        /// <param name="text">The text that will be written to the stream.</param>
        private void Write(Stream stream, string text)
        {
            byte[] bytes = textEncoding.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        public void Save(Stream outputStream)
        {
            stream.WriteTo(outputStream);
        }

        /// <summary>
        /// Must run once before any drawing. fontName is written after a slash as a literal
        /// PostScript name. Numbers use the invariant culture with at most four decimals, so the
        /// separator is a dot on any locale.
        /// </summary>
        public void Begin(string fontName)
        {
            // EPS output declares a bounding box of the rounded page size, so 100.4 by 50.6
            // becomes 0 0 100 51; plain PostScript gets only the %! marker.
            if (isEps)
                Write(stream, string.Format(CultureInfo.InvariantCulture, "%!PS-Adobe EPSF-3.0\n%%BoundingBox: 0 0 {0:0.####} {1:0.####}\n",
                    Math.Round(width), Math.Round(height)));
            else
                Write(stream, "%!\n");

            Write(stream, string.Format(CultureInfo.InvariantCulture, "gsave\n/{1} findfont {0:0.####} scalefont setfont\n1 setlinewidth\n",
                fontSize, fontName));

            // Each rotation first translates so that the rotated drawing lands back on the page.
            // For 90 degrees the origin moves right by the height, because after rotation the
            // drawing's height runs along the x axis.
            if (orientation == 90)
                Write(stream, string.Format(CultureInfo.InvariantCulture, "{0:0.####} 0 translate 90 rotate\n",
                    height));
            if (orientation == 180)
                Write(stream, string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} translate 180 rotate\n",
                    width, height));
            if (orientation == 270)
                Write(stream, string.Format(CultureInfo.InvariantCulture, "0 {0:0.####} translate 270 rotate\n",
                    width));
        }

        /// <summary>
        /// grestore closes the gsave from Begin. showpage is left out for EPS, whose output is
        /// meant to be embedded in another document.
        /// </summary>
        public void End()
        {
            Write(stream, "grestore\n");
            if (!isEps)
                Write(stream, string.Format(CultureInfo.InvariantCulture, "showpage\n",
                    fontSize));
        }

        /// <summary>
        /// Writes text as a PostScript hex string, so "AB" becomes &lt;4142&gt;. Parentheses,
        /// backslashes and bytes above 127 then need no escaping. Each byte is written as two
        /// uppercase hex digits.
        /// </summary>
        private string ToHexString(string value)
        {
            StringBuilder stringBuilder = new StringBuilder("<");
            byte[] bytes = textEncoding.GetBytes(value);

            for (int i = 0; i < bytes.Length; i++)
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}", bytes[i]); // Always hex.

            stringBuilder.Append(">");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Converts to points at 72 per inch: 0.5 inch gives 36, 10 mil gives 0.72, and 10 mm gives
        /// 28.346. Any other unit is returned unchanged.
        /// </summary>
        public float ConvertHorizontal(float value, GARSALIX.Barcode4NET.XYDimensionUnit unit)
        {
            float convertedValue = value;

            if (GARSALIX.Barcode4NET.XYDimensionUnit.Inch == unit)
                convertedValue = value * 72f;

            if (GARSALIX.Barcode4NET.XYDimensionUnit.Mil == unit)
                convertedValue = value * 72f * 0.001f;

            if (GARSALIX.Barcode4NET.XYDimensionUnit.Millimeter == unit)
                convertedValue = value * 2.8346f;

            return convertedValue;
        }

        public float ConvertVertical(float value, GARSALIX.Barcode4NET.XYDimensionUnit unit)
        {
            return ConvertHorizontal(value, unit);
        }

        /// <summary>
        /// Estimates width from the static widths table rather than from the font. Each char adds
        /// its entry times the font size over 1000, and the cast to byte means only the char's low
        /// 8 bits pick the entry. The reported height is the font size.
        /// </summary>
        public SizeF MeasureString(Font font, String text)
        {
            float width = 0;

            for (int i = 0; i < text.Length; i++)
            {
                width += font.Size * widths[(byte)text[i]] / 1000f;
            }

            SizeF sizeF = new SizeF(width, font.Size);

            // Round followed by adding 1 when Round went down acts as a ceiling for a single
            // character. At size 10, an entry of 556 gives 5.56, which becomes 6. An entry of 222
            // gives 2.22, which rounds to 2 and is bumped to 3.
            if (text.Length == 1)
            {
                float testWidth = (float)Math.Round(width);
                if (testWidth < width)
                    testWidth = testWidth + 1;
                sizeF.Width = testWidth;
            }

            return sizeF;
        }

        public void DrawLine(float x1, float y1, float x2, float y2, System.Drawing.Color color)
        {
            // Channels are scaled from 0..255 to 0..1, so 128 becomes 0.502, and alpha is dropped.
            // The result is cached in lastColor, so a run of bars in one colour writes setrgbcolor
            // only once.
            if (!color.Equals(lastColor))
            {
                lastColor = color;
                float red = lastColor.R / 255f;
                float green = lastColor.G / 255f;
                float blue = lastColor.B / 255f;

                string colorString = string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",
                    red, green, blue);

                Write(stream, colorString);
            }

            string lineText = string.Format(CultureInfo.InvariantCulture, "newpath {0:0.####} {1:0.####} moveto {2:0.####} {3:0.####} lineto stroke\n",
                x1, height - y1, x2, height - y2); //Note: bottom left is (x,y) = (0,0)

            Write(stream, lineText);
        }

        public void FillRectangle(float x, float y, float width, float height, System.Drawing.Color color)
        {
            // Zero-width rectangles and empty colours write nothing and leave lastColor unchanged.
            if (0 == width || color.IsEmpty)
                return;

            if (!color.Equals(lastColor))
            {
                lastColor = color;
                float red = lastColor.R / 255f;
                float green = lastColor.G / 255f;
                float blue = lastColor.B / 255f;

                string colorString = string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",
                    red, green, blue);

                Write(stream, colorString);
            }

            // rectfill takes the bottom-left corner, so y is flipped and then lowered by the
            // rectangle's own height. The parameter height shadows the field, which is why the
            // page height is read as this.height. Page height 100, y 10 and rectangle height 20
            // put the bottom edge at 70.
            string rectText = string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} rectfill\n",
                x, this.height - y - height, width, height); //Note: bottom left is (x,y) = (0,0)

            Write(stream, rectText);
        }

        public void DrawText(string text, Font font, float x, float textTop, float width,
            float height, float textWidth, barcode4net_symbol03.barcode4net_symbol01 textAlignment, System.Drawing.Color fontColor, System.Drawing.Color backColor)
        {
            float fontSize = font.Size;
            // The hex text is built once and used by whichever branch matches; any alignment other
            // than TopCenter or BottomCenter draws nothing.
            string encodedText = ToHexString(text);

            
                // Text starts half its width left of the area's centre, so x 0, width 100 and
                // textWidth 30 start it at 35. The baseline sits fontSize * sizeXHigh / 1000 below
                // textTop, which is 7.18 units for size 10.
                if (barcode4net_symbol03.barcode4net_symbol01.TopCenter == textAlignment)
                {
                    if (!backColor.IsEmpty)
                        FillRectangle(x + width / 2 - textWidth / 2, textTop, textWidth, fontSize, backColor);

                    // The background fill may have changed lastColor, so this check has to come
                    // after it.
                    if (!fontColor.Equals(lastColor))
                    {
                        lastColor = fontColor;
                        float red = lastColor.R / 255f;
                        float green = lastColor.G / 255f;
                        float blue = lastColor.B / 255f;

                        string setColorText = string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",
                            red, green, blue);

                        Write(stream, setColorText);
                    }

                    string showText = string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} moveto {2} show\n",
                        x + width / 2 - textWidth / 2, this.height - textTop - (font.Size * sizeXHigh / 1000f), encodedText);

                    Write(stream, showText);
                }

                // The baseline sits on the area's bottom edge, textTop + height, and the
                // background covers the last fontSize units above that edge.
                if (barcode4net_symbol03.barcode4net_symbol01.BottomCenter == textAlignment)
                {
                    if (!backColor.IsEmpty)
                        FillRectangle(x + width / 2 - textWidth / 2, textTop + height - fontSize, textWidth, fontSize, backColor);

                    if (!fontColor.Equals(lastColor))
                    {
                        lastColor = fontColor;
                        float red = lastColor.R / 255f;
                        float green = lastColor.G / 255f;
                        float blue = lastColor.B / 255f;

                        string setColorText = string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",
                            red, green, blue);

                        Write(stream, setColorText);
                    }

                    string showText = string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} moveto {2} show\n",
                        x + width / 2 - textWidth / 2, this.height - textTop - height, encodedText);

                    Write(stream, showText);
                }
        }

        MemoryStream stream;
        Encoding textEncoding;

        private System.Drawing.Color lastColor;

        float width;
        float height;
        int orientation;

        float fontSize;
        bool isEps;
        /// <summary>
        /// Offset in thousandths of the font size, used to drop the top-aligned baseline below
        /// textTop.
        /// </summary>
        static float sizeXHigh = 718;
        /// <summary>
        /// Per-character entries in thousandths of the font size, indexed by the low byte of each
        /// char.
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
