/*
 * Builds a one-page PDF for a barcode. Drawing calls append content-stream operators to an
 * in-memory buffer, flipping y against Height and writing a colour operator only when the stroke
 * or fill colour differs from the last one written. Save writes the whole file to the caller's
 * stream in order: header, a Helvetica font object, the buffered content wrapped in q/Q, a page
 * with the stored size and rotation, the page tree, the catalog, a cross-reference table built
 * from stream positions noted before each object, and the trailer. Text widths come from a
 * built-in per-character width table rather than from a graphics device.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    internal class Binder1 : Binder0
    {
        float width;
        float height;
        int rotationAngle = 0;

        /// <summary>
        /// Content filled by ResetStream and the drawing methods and copied into object 2 by Save.
        /// Nothing here clears it.
        /// </summary>
        MemoryStream content = new MemoryStream();

        /// <summary>
        /// Used for every write, so the fixed PDF syntax and the hex-encoded text share one
        /// single-byte encoding.
        /// </summary>
        Encoding encoding = Encoding.GetEncoding("windows-1252");

        /// <summary>
        /// The last stroke and fill colours emitted. Starting at Color.Empty forces the first real
        /// colour to be written. FillRectangle and DrawText share the fill cache.
        /// </summary>
        Color colorLast = Color.Empty;
        Color colorFillLast = Color.Empty;

        /// <summary>
        /// Byte positions of objects 1 to 5 and of the xref table, taken from the output stream's
        /// Position during Save. They are written as offsets from the file start, so Save expects
        /// the stream to begin at position 0.
        /// </summary>
        long file_offset1 = 0;
        long file_offset2 = 0;
        long file_offset3 = 0;
        long file_offset4 = 0;
        long file_offset5 = 0;
        long file_offset_xref = 0;
        /// <summary>
        /// Measured in thousandths of the font size, like the width table. DrawText uses it to drop
        /// a top-aligned baseline below the area's top.
        /// </summary>
        static float glyph_Ascent = 718;
        /// <summary>
        /// Advance widths in thousandths of the font size, indexed in MeasureString by the low byte
        /// of each character.
        /// </summary>
        static float[] glyph_Widths = new float[] {
			278, 278, 278, 278, 278,
			278, 278, 278, 278, 278,
			278, 278, 278, 278, 278,
			278, 278, 278, 278, 278,
			278, 278, 278, 278, 278,
			278, 278, 278, 278, 278,
			278, 278, 278, 278, 355,
			556, 556, 889, 667, 191,
			333, 333, 389, 584, 278,
			333, 278, 278, 556, 556,
			556, 556, 556, 556, 556,
			556, 556, 556, 278, 278,
			584, 584, 584, 556, 1015,
			667, 667, 722, 722, 667,
			611, 778, 722, 278, 500,
			667, 556, 833, 722, 778,
			667, 778, 722, 667, 611,
			722, 667, 944, 667, 667,
			611, 278, 278, 278, 469,
			556, 333, 556, 556, 500,
			556, 556, 278, 556, 556,
			222, 222, 500, 222, 833,
			556, 556, 556, 556, 333,
			500, 278, 556, 500, 722,
			500, 500, 500, 334, 260,
			334, 584, 350, 558, 350,
			222, 556, 333, 1000, 556,
			556, 333, 1000, 667, 333,
			1000, 350, 611, 350, 350,
			222, 222, 333, 333, 350,
			556, 1000, 333, 1000, 500,
			333, 944, 350, 500, 667,
			278, 333, 556, 556, 556,
			556, 260, 556, 333, 737,
			370, 556, 584, 333, 737,
			333, 333, 584, 333, 333,
			333, 556, 537, 278, 333,
			333, 365, 556, 834, 834,
			834, 611, 667, 667, 667,
			667, 667, 667, 1000, 722,
			667, 667, 667, 667, 278,
			278, 278, 278, 722, 722,
			778, 778, 778, 778, 778,
			584, 778, 722, 722, 722,
			722, 667, 667, 611, 556,
			556, 556, 556, 556, 556,
			889, 500, 556, 556, 556,
			556, 278, 278, 278, 278,
			556, 556, 556, 556, 556,
			556, 556, 584, 611, 556,
			556, 556, 556, 500, 556,
			500, 556, 333, 333, 333,
			278, 500, 500, 167, 333,
			222, 584, 333, 400
		};


        public Binder1(float width, float height)
        {
            this.width = width;
            this.height = height;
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

        public int rotateAngle
        {
            get { return rotationAngle; }
            set { rotationAngle = value; }
        }

        void writeInFile(Stream f, String s)
        {
            byte[] bs = encoding.GetBytes(s);
            f.Write(bs, 0, bs.Length);
        }

        void createHeader(Stream f)
        {
            writeInFile(f, "%PDF-1.4\n");
            writeInFile(f, "%€€€€€€€€\n");
        }

        void createFontRef(Stream f)
        {
            file_offset1 = f.Position;
            writeInFile(f, "1 0 obj\n" +
                "<</Type/Font/Subtype/Type1/BaseFont/Helvetica/Encoding/WinAnsiEncoding>>\n" +
                "endobj\n");
        }

        void createContent(Stream f)
        {
            // Length is the buffered byte count plus 4, covering the "q " written before the
            // content and the " Q" after it. The newline before endstream is outside the count.
            file_offset2 = f.Position;
            writeInFile(f, "2 0 obj\n" +
                "<</Length " + (content.Length + 4).ToString(CultureInfo.InvariantCulture) + ">>stream\n" +
                "q ");
            content.WriteTo(f);
            writeInFile(f, " Q\n" +
                "endstream\n" +
                "endobj\n");
        }

        void createPage1(Stream f)
        {
            file_offset3 = f.Position;
            string width = this.width.ToString("0.####", CultureInfo.InvariantCulture);
            string height = this.height.ToString("0.####", CultureInfo.InvariantCulture);
            // The page refers to the font as /Helv, to its content as object 2 and to its parent
            // as object 4. MediaBox uses Width and Height with up to four decimals. Rotate gets a
            // leading minus, so an angle of 90 is written as /Rotate -90.
            writeInFile(f, "3 0 obj\n" +
                "<</Type/Page/Parent 4 0 R/Resources<</ProcSet[/PDF /Text]/Font<< /Helv 1 0 R>>>>" +
                "/MediaBox[0 0 " + width + " " + height + "]" +
                "/Contents 2 0 R" +
                "/Rotate -" + rotateAngle.ToString() +
                ">>\n" +
                "endobj\n");
        }

        void createPage2(Stream f)
        {
            file_offset4 = f.Position;
            writeInFile(f, "4 0 obj\n" +
                "<</Type/Pages/Kids[3 0 R]/Count 1>>\n" +
                "endobj\n");
        }

        void createCatalog(Stream f)
        {
            file_offset5 = f.Position;
            writeInFile(f, "5 0 obj\n" +
                "<</Type/Catalog/Pages 4 0 R/Version /1.4 >>\n" +
                "endobj\n");
        }

        void createXref(Stream f)
        {
            // Six entries cover object 0 (the free-list head with generation 65535) and objects 1
            // to 5. Each line keeps the fixed 20-byte entry width by using ten-digit offsets.
            file_offset_xref = f.Position;
            writeInFile(f, "xref\n");
            writeInFile(f, "0 6\n");
            writeInFile(f, "0000000000 65535 f \n");
            writeInFile(f, file_offset1.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            writeInFile(f, file_offset2.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            writeInFile(f, file_offset3.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            writeInFile(f, file_offset4.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
            writeInFile(f, file_offset5.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
        }

        void createTrailer(Stream f)
        {
            // The file identifier is 16 random bytes written as 32 hex digits and used for both
            // halves of /ID.
            Random r = new Random();
            StringBuilder id = new StringBuilder();
            for (int i = 0; i < 16; i++)
            {
                id.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}", r.Next(256));
            }

            writeInFile(f, "trailer\n" +
                "<</Size 6/Root 5 0 R/ID [<" + id.ToString() + "><" + id.ToString() + ">]>>\n");
        }

        void createStartXref(Stream f)
        {
            writeInFile(f, "startxref\n" + file_offset_xref + "\n%%EOF\n");
        }

        /// <summary>
        /// Order matters here. Each create method records its object's offset from the current
        /// position, and createXref and createStartXref read those offsets, so the objects must be
        /// written first. Drawing must be finished before this call because createContent reads the
        /// buffer's length.
        /// </summary>
        public void Save(Stream file)
        {
            createHeader(file);
            createFontRef(file);
            createContent(file);
            createPage1(file);
            createPage2(file);
            createCatalog(file);
            createXref(file);
            createTrailer(file);
            createStartXref(file);
        }

        public void ResetStream()
        {
            // Appends operators that select DeviceRGB for stroke and fill and set a line width of
            // 1. It does not clear the buffer. The three-component SC and sc operators written
            // later depend on this RGB colour space.
            writeInFile(content, "/DeviceRGB CS /DeviceRGB cs 1 w\n");
        }

        string ConvertData(string text)
        {
            // Text is written as a hex string, so parentheses and backslashes need no escaping:
            // "AB" becomes <4142>.
            StringBuilder outbuf = new StringBuilder("<");
            byte[] btext = encoding.GetBytes(text);
            for (int b = 0; b < btext.Length; b++)
            {
                outbuf.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}", btext[b]);
            }
            outbuf.Append(">");
            return outbuf.ToString();
        }

        public float ConvertToPixel(float size, XYDimensionUnit dimUnit)
        {
            // Returns PDF points (72 per inch, 72/25.4 per millimetre). Pixel and any other unit
            // pass through unchanged, so one pixel counts as one point.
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
            SizeF size = new SizeF();

            float w = 0;
            for (int i = 0; i < s.Length; i++)
            {
                // Each character adds the font size times its table width over 1000. The height is
                // simply the font size.
                w += f.Size * glyph_Widths[(byte)s[i]] / 1000;
            }

            size = new SizeF(w, f.Size);

            //bigger then one digit should be ok
            if (s.Length == 1)
            {
                // A single character's width is rounded up to a whole unit. 5.4 rounds to 5, which
                // is below 5.4, so it becomes 6. 5.56 rounds to 6 and stays. Longer strings keep
                // the fractional sum.
                float sw = (float)Math.Round(w);
                if (sw < w)
                    sw++;
                size.Width = sw;                
            }

            return size;
        }

        public void Line(float x1, float y1, float x2, float y2, Color c)
        {
            // SC sets the stroke colour. Each component is the colour byte over 255, written with
            // up to four decimals.
            if (!c.Equals(colorLast))
            {
                colorLast = c;
                float r = c.R / 255f;
                float g = c.G / 255f;
                float b = c.B / 255f;
                string line = string.Format(CultureInfo.InvariantCulture,
                    "{0:0.####} {1:0.####} {2:0.####} SC ", r, g, b);
                writeInFile(content, line);
            }

            // Moves to the first point and strokes a line to the second, with y flipped: for
            // Height 100, y1 10 becomes 90.
            string s = string.Format(CultureInfo.InvariantCulture,
                "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
                x1, Height - y1, x2, Height - y2);
            writeInFile(content, s);
        }

        public void FillRectangle(float x, float y, float width, float height, Color c)
        {
            // A zero width or an empty colour writes nothing and leaves the fill cache unchanged.
            if (width == 0 || c.IsEmpty)
            {
                return;
            }

            if (!c.Equals(colorFillLast))
            {
                colorFillLast = c;
                float r = c.R / 255f;
                float g = c.G / 255f;
                float b = c.B / 255f;
                string line = string.Format(CultureInfo.InvariantCulture,
                    "{0:0.####} {1:0.####} {2:0.####} sc\n", r, g, b);

                writeInFile(content, line);
            }

            // re takes the lower-left corner, so y becomes Height - y - height: Height 100, y 10
            // and height 20 give 70.
            string s = string.Format(CultureInfo.InvariantCulture,
                        "{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f\n", x, Height - y - height, width, height);
            writeInFile(content, s);
        }

        public void DrawText(string text, Font font,
            float x, float y, float width, float height,
            float textWidth, TextAlignment align,
            Color colorFore, Color colorBack)
        {
            float fs = font.Size;
            string line;

            string convText = ConvertData(text);

            //top
            if (align == TextAlignment.TopCenter)
            {
                // The background box is one font size tall at the caption's centred left edge. It
                // may change the fill colour, which is why the foreground check comes after it.
                if (!colorBack.IsEmpty)
                    this.FillRectangle(x + width / 2 - textWidth / 2, y, textWidth, fs, colorBack);

                if (!colorFore.Equals(colorFillLast))
                {
                    colorFillLast = colorFore;
                    float r = colorFore.R / 255f;
                    float g = colorFore.G / 255f;
                    float b = colorFore.B / 255f;
                    line = string.Format(CultureInfo.InvariantCulture,
                        "{0:0.####} {1:0.####} {2:0.####} sc\n", r, g, b);

                    writeInFile(content, line);
                }

                // Tm sets the baseline. For top alignment it sits fs*glyph_Ascent/1000 below the
                // area's top, for example 7.18 at size 10. q/Q keep the font setting local, but
                // the fill colour set before q stays in effect, which keeps colorFillLast
                // accurate.
                line = string.Format(CultureInfo.InvariantCulture,
                    "q BT 0 Tr 1 0 0 1 {0:0.####} {1:0.####} Tm " +
                    "/Helv {2:0.####} Tf {3} Tj ET Q\n",
                    x + width / 2 - textWidth / 2,
                    Height - y - fs * glyph_Ascent / 1000,
                    fs,
                    convText);
                writeInFile(content, line);
            }
            //bottom
            if (align == TextAlignment.BottomCenter)
            {
                // For bottom alignment the background box covers the last font size of the area's
                // height.
                if (!colorBack.IsEmpty)
                    this.FillRectangle(x + width / 2 - textWidth / 2, y + height - fs, textWidth, fs, colorBack);

                if (!colorFore.Equals(colorFillLast))
                {
                    colorFillLast = colorFore;
                    float r = colorFore.R / 255f;
                    float g = colorFore.G / 255f;
                    float b = colorFore.B / 255f;
                    line = string.Format(CultureInfo.InvariantCulture,
                        "{0:0.####} {1:0.####} {2:0.####} sc\n", r, g, b);

                    writeInFile(content, line);
                }

                // The baseline sits on the area's bottom edge, Height - y - height in PDF
                // coordinates.
                line = string.Format(CultureInfo.InvariantCulture,
                    "q BT 0 Tr 1 0 0 1 {0:0.####} {1:0.####} Tm " +
                    "/Helv {2:0.####} Tf {3} Tj ET Q\n",
                    x + width / 2 - textWidth / 2,
                    Height - y - height,
                    fs,
                    convText);
                writeInFile(content, line);
            }
        }
    }
}
