namespace GARSALIX.Barcode4NET
{
	using System;
	using System.IO;
	using System.Text;
	using System.Globalization;
	using System.Drawing;
	
	/// <summary>
	/// <c>PdfGraphicsUtil</c> is a concrete class implementing
	/// <c>GraphicsUtil</c> for drawing into a <c>Stream</c>,
	/// in PDF format.
	/// </summary>
	internal class PdfGraphicsUtil : GraphicsUtil
	{
		private float _height;
		private float _width;
		private int _rotation;

		private MemoryStream _stream;
		private Encoding _pdfEncoding;
		private Color _streamForeColor;
		private Color _streamFillColor;

		/// <summary>
		/// Byte offsets of objects 1 to 5 and of the xref table, taken from the target stream's
		/// Position; they are right only if that stream starts empty at position 0.
		/// </summary>
		private long offset_1;
		private long offset_2;
		private long offset_3;
		private long offset_4;
		private long offset_5;
		private long offset_xref;
	
		/// <summary>
		/// <c>PdfGraphicsUtil</c> constructor.
		/// </summary>
		/// <param name="width">The symbol width in points</param>
		/// <param name="height">The symbol height in points</param>
		public PdfGraphicsUtil(float width, float height)
		{
			_width = width;
			_height = height;
			// Page content collects here while drawing and is copied into object 2 by WriteTo.
			_stream = new MemoryStream();
			// Matches the /WinAnsiEncoding of the font, so text bytes select the same glyphs.
			_pdfEncoding = Encoding.GetEncoding("windows-1252");
			_streamForeColor = Color.Empty;
			_streamFillColor = Color.Empty;
		}

		#region pdf specifics
		private void write(Stream stream, String text)
		{
			byte[] outbytes = _pdfEncoding.GetBytes(text);
			stream.Write(outbytes, 0, outbytes.Length);
		}

		// PDF file header:
		private void writeHeader(Stream stream)
		{
			this.write(stream, "%PDF-1.4\n");
			// Recommended so that FTP uploads, etc don't treat binary data as text.
			// Use PDF's method, a comment with code >128, here 0x80=128 in hex:
			this.write(stream, "%\u20AC\u20AC\u20AC\u20AC\u20AC\u20AC\u20AC\u20AC\n");
		}

		// Object 1 - only one font definition, called /Helv:
		private void writeFontObject(Stream stream)
		{
			offset_1 = stream.Position;
			// Define the one and only font to be used - call it /Helv:
			this.write(stream, "1 0 obj\n" +
				"<</Type/Font/Subtype/Type1/BaseFont/Helvetica/Encoding/WinAnsiEncoding>>\n" +
				"endobj\n");
		}
		
		// Object 2 - the graphics drawing into this stream.
		private void writeGraphics(Stream stream)
		{
			offset_2 = stream.Position;
			// /Length adds 4 for the "q " before and the " Q" after the content, both inside the
			// stream. A 100-byte content gives /Length 104.
			this.write(stream, "2 0 obj\n" +
				"<</Length " + (_stream.Length+4).ToString(CultureInfo.InvariantCulture) + ">>stream\n" +
				"q ");
			_stream.WriteTo(stream);
			this.write(stream, " Q\nendstream\nendobj\n");
		}

		// Object 3 - Definition of the page size and rotation
		private void writePageObject(Stream stream)
		{
			offset_3 = stream.Position;
			// Define the page: How big is it, what resources (fonts) does it need,
			// and where are its contents?
			String w = this._width.ToString("0.####",CultureInfo.InvariantCulture);
			String h = this._height.ToString("0.####",CultureInfo.InvariantCulture);
			// Rotation is written negated, so 90 gives /Rotate -90; PDF requires a multiple of 90.
			this.write(stream, "3 0 obj\n" +
				"<</Type/Page" +
				"/Parent 4 0 R" +
				"/Resources<</ProcSet[/PDF /Text]/Font<< /Helv 1 0 R>>>>" +
				"/MediaBox[0 0 " + w + " " + h + "]" +
				"/Contents 2 0 R" +
				"/Rotate -" + _rotation + ">>\nendobj\n");
		}

		// Object 4 - Page tree
		private void writePageTreeObject(Stream stream)
		{
			offset_4 = stream.Position;
			this.write(stream, "4 0 obj\n" +
				"<</Type/Pages" +
				"/Kids[3 0 R]" +
				"/Count 1>>\n" +
				"endobj\n");
		}

		// Object 5 - the catalog root node:
		private void writeCatalogObject(Stream stream)
		{
			offset_5 = stream.Position;
			this.write(stream, "5 0 obj\n<</Type/Catalog/Pages 4 0 R/Version /1.4 >>\nendobj\n");
		}

		// Write cross-reference to find the objects:
		private void writeXref(Stream stream)
		{
			offset_xref = stream.Position;
			this.write(stream, "xref\n");
			// Six entries: the free object 0 plus objects 1 to 5. This must agree with /Size 6 in
			// the trailer.
			this.write(stream, "0 6\n");
			this.write(stream, "0000000000 65535 f \n");
			// Each entry is exactly 20 bytes: a 10-digit offset, space, 5-digit generation, space,
			// 'n', space and LF.
			this.write(stream, offset_1.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
			this.write(stream, offset_2.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
			this.write(stream, offset_3.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
			this.write(stream, offset_4.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
			this.write(stream, offset_5.ToString("0000000000", CultureInfo.InvariantCulture) + " 00000 n \n");
		}

		// Write document trailer with a random document id
		private void writeTrailer(Stream stream)
		{
			Random random = new Random();
			StringBuilder s = new StringBuilder();
			int i;
			// 16 random bytes give 32 hex digits, used for both halves of /ID.
			for (i = 0; i < 16; i++) s.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}", random.Next(256));
			this.write(stream, "trailer\n" +
				"<</Size 6/Root 5 0 R/ID [<" + s.ToString() + "><" + s.ToString() + ">]>>\n");
		}

		// Write value of current cross references offset for PDF file viewers:
		private void writeFileClosure(Stream stream)
		{
			// offset_xref is set in writeXref, so that step must come first.
			this.write(stream, "startxref\n" + this.offset_xref + "\n%%EOF\n");
		}

		/// <summary>
		/// Export this page to a PDF document at this <c>Stream</c>.
		/// </summary>
		/// <param name="stream"><c>Stream</c> to export to</param>
		public void WriteTo(Stream stream)
		{
			// Order matters: each object records its offset as it is written, and the xref and
			// startxref need all of them.
			this.writeHeader(stream);
			this.writeFontObject(stream);
			this.writeGraphics(stream);
			this.writePageObject(stream);
			this.writePageTreeObject(stream);
			this.writeCatalogObject(stream);
			this.writeXref(stream);
			this.writeTrailer(stream);
			this.writeFileClosure(stream);
		}

		/// <summary>
		/// Add current color to pdf output stream.
		/// </summary>
		public void BeginDocument()
		{
			// Must precede any drawing, since SC and sc take three operands only once the RGB
			// color spaces are set.
			this.write(_stream,"/DeviceRGB CS /DeviceRGB cs " +  "1 w\n");
		}

		private string textToOutput(string text)
		{
			// Written as a hex string, so parentheses and backslashes need no escaping.
			StringBuilder literal = new StringBuilder("<");
			byte[] outbytes = _pdfEncoding.GetBytes(text);
			for (int i = 0; i < outbytes.Length; i++)
			{
				literal.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}", outbytes[i]);
			}
			literal.Append(">");
			return literal.ToString();
		}

		#endregion

		#region GraphicsUtil implementation
		public void SetWidth(float value) { width = value; }
		public void SetHeight(float value) { height = value; }
		public void SetRotation(int value) { rotation = value; }

		/// <summary>
		/// Symbol width in points
		/// </summary>
		public float width
		{
			get{return _width;}
			set{_width = value;}
		}

		/// <summary>
		/// Symbol height in points
		/// </summary>
		public float height
		{
			get{return _height;}
			set{_height = value;}
		}

		/// <summary>
		/// Symbol rotation in degrees
		/// </summary>
		public int rotation
		{
			get{return _rotation;}
			set{_rotation = value;}
		}

		/// <summary>
		/// Convert an X dimension to logical points units.
		/// </summary>
		/// <param name="dimension">Dimension value to be converted</param>
		/// <param name="fromUnit">Dimension unit of the value to be converted</param>
		/// <returns>X dimension in points logical units</returns>
		public float ConvertToPoints(float dimension, XYDimensionUnit fromUnit)
		{
			// 72 points per inch. A mil is 1/1000 inch, so 10 mil = 0.72 pt. 2.8346 is 72/25.4
			// points per millimetre. Other units pass through as points.
			float d = dimension;
			if (fromUnit == XYDimensionUnit.Inch)
			{
				d = dimension*72;
			}
			if (fromUnit == XYDimensionUnit.Mil)
			{
				d = dimension*72*0.001f;
			}
			if (fromUnit == XYDimensionUnit.Millimeter)
			{
				d = dimension*2.8346f;
			}
			return d;
		}
    
		/// <summary>
		/// Convert an Y dimension to logical points units.
		/// </summary>
		/// <param name="dimension">Dimension value to be converted</param>
		/// <param name="fromUnit">Dimension unit of the value to be converted</param>
		/// <returns>Y dimension in point logical units</returns>
		public float ConvertToPointsY(float dimension, XYDimensionUnit fromUnit)
		{
			return this.ConvertToPoints(dimension, fromUnit);
		}

		/// <summary>
		/// Get dimension measure of a string in a given font and fontsize.
		/// </summary>
		/// <param name="font">Font of string to measure</param>
		/// <param name="text">String to measure</param>
		/// <returns>Width and height of string in font points</returns>
		public SizeF MeasureText( Font font,  string text )
		{
			float width = 0;
			for (int i = 0; i < text.Length; ++i) 
			{
				// Widths are in 1/1000 of the font size: a 10 pt glyph of width 556 adds 5.56.
				width += (font.Size * fonthelveticaW[(Byte)text[i]])/1000;
			}
			SizeF size = new SizeF(width, font.Size);
			if (text.Length == 1)
			{
				// Round up to next point to make character fits
				float w = (float)Math.Round(width);
				if (w < width)
				{
					w++;
				}
				size.Width = w;
			}
			return size;
		}

		/// <summary>
		/// Draw a line.
		/// </summary>
		/// <param name="x1">X-coordinate of starting point</param>
		/// <param name="y1">Y-coordinate of starting point</param>
		/// <param name="x2">X-coordinate of ending point</param>
		/// <param name="y2">Y-coordinate of ending point</param>
		/// <param name="color">Line color</param>
		public void DrawLine(float x1, float y1, float x2, float y2, Color color)
		{
			// Stroke color is emitted only when it changes. Starting from Color.Empty, the first
			// real color is always written.
			if (! color.Equals(_streamForeColor))
			{
				_streamForeColor = color;
				float r = _streamForeColor.R/255f;
				float g = _streamForeColor.G/255f;
				float b = _streamForeColor.B/255f;
				string s = String.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} SC ", r, g, b);
				this.write(_stream,s);			
			}
			// PDF's origin is bottom-left, so y is flipped against the page height.
			string o = String.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ", x1, _height-y1, x2, _height-y2);
			this.write(_stream,o);
		}

		/// <summary>
		/// Draw a filled rectangle.
		/// </summary>
		/// <param name="x">X-coordinate of upper left point</param>
		/// <param name="y">Y-coordinate of upper left point</param>
		/// <param name="width">Rectangle width</param>
		/// <param name="height">Rectangle height</param>
		/// <param name="color">Fill color</param>
		public void FillRectangle(float x, float y, float width, float height, Color color)
		{
			// Zero width or an empty color draws nothing.
			if (width == 0 || color.IsEmpty) return;
			if (! color.Equals(_streamFillColor))
			{
				_streamFillColor = color;
				float r = _streamFillColor.R/255f;
				float g = _streamFillColor.G/255f;
				float b = _streamFillColor.B/255f;
				string s = String.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} sc\n", r, g, b);
				this.write(_stream,s);			
			}
			// The parameter height shadows the property, so _height is used for the flip. A page
			// height of 100, y 10 and height 20 give a lower-left y of 70.
			string o = String.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f\n", x, _height-y-height, width, height);
			this.write(_stream,o);
		}

		/// <summary>
		/// Draw text inside an horizontal box.
		/// </summary>
		/// <param name="text">Text to draw</param>
		/// <param name="font">Text Font</param>
		/// <param name="leftX">X-coordinate of upper left point</param>
		/// <param name="topY">Y-coordinate of upper left point</param>
		/// <param name="boxWidth">Box width</param>
		/// <param name="boxHeight">Box height</param>
		/// <param name="textWidth">Text width in box</param>
		/// <param name="alignment">Text alignment in box</param>
		/// <param name="foreColor">Text fore color</param>
		/// <param name="backColor">Text background color</param>
		public void DrawText(string text, Font font, float leftX, float topY, float boxWidth, float boxHeight, float textWidth, TextAlignment alignment, Color foreColor, Color backColor)
		{
			float size = font.Size;
			string s;
			string out_value = this.textToOutput(text);
			if (alignment == TextAlignment.TopCenter)
			{
				if (! backColor.IsEmpty)
				{
					this.FillRectangle(leftX + boxWidth / 2 - textWidth / 2 , topY, textWidth, size, backColor);
				}
				// The fill color is set outside q … Q, so the cached _streamFillColor still
				// matches after Q restores state.
				if (! foreColor.Equals(_streamFillColor))
				{
					_streamFillColor = foreColor;
					float r = _streamFillColor.R/255f;
					float g = _streamFillColor.G/255f;
					float b = _streamFillColor.B/255f;
					s = String.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} sc\n", r, g, b);
					this.write(_stream,s);			
				}
				// Baseline sits one cap height below the box top: 10 pt text gives 10 * 718 / 1000
				// = 7.18 below.
				s = String.Format(CultureInfo.InvariantCulture, "q BT 0 Tr 1 0 0 1 {0:0.####} {1:0.####} Tm /Helv {2:0.####} Tf {3} Tj ET Q\n", leftX + (boxWidth / 2) - (textWidth / 2), _height - topY - (font.Size * CAP_HEIGHT /1000), font.Size, out_value);
				this.write(_stream, s);
			}
			if (alignment == TextAlignment.BottomCenter)
			{
				if (! backColor.IsEmpty)
				{
					this.FillRectangle(leftX + boxWidth / 2 - textWidth / 2 , topY + boxHeight - size, textWidth, size, backColor);
				}
				if (! foreColor.Equals(_streamFillColor))
				{
					_streamFillColor = foreColor;
					float r = _streamFillColor.R/255f;
					float g = _streamFillColor.G/255f;
					float b = _streamFillColor.B/255f;
					s = String.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} sc\n", r, g, b);
					this.write(_stream,s);			
				}
				// Baseline sits on the bottom edge of the box.
				s = String.Format(CultureInfo.InvariantCulture, "q BT 0 Tr 1 0 0 1 {0:0.####} {1:0.####} Tm /Helv {2:0.####} Tf {3} Tj ET Q\n", leftX + (boxWidth / 2) - (textWidth / 2), _height - topY - boxHeight, font.Size, out_value);
				this.write(_stream, s);
			}
		}
		#endregion

		// Private fields
		static private float CAP_HEIGHT = 718; // 718 for Helvetica and 676 for Times New Roman
		/// <summary>
		/// Glyph advance widths in 1/1000 of the font size, indexed by the byte value of a
		/// character.
		/// </summary>
		static private float[] fonthelveticaW = new float[] {
			278,278,278,278,278,278,278,278,278,278,278,278,278,
			278,278,278,278,278,278,278,278,278,278,278,278,278,
			278,278,278,278,278,278,278,278,355,556,556,889,667,191,
			333,333,389,584,278,333,278,278,556,556,556,556,556,
			556,556,556,556,556,278,278,584,584,584,556,1015,667,
			667,722,722,667,611,778,722,278,500,667,556,833,722,
			778,667,778,722,667,611,722,667,944,667,667,611,278,
			278,278,469,556,333,556,556,500,556,556,278,556,556,
			222,222,500,222,833,556,556,556,556,333,500,278,556,
			500,722,500,500,500,334,260,334,584,350,
			558,350,222,556,333,1000,556,556,333,1000,667,333,1000,
			350,611,350,350,222,222,333,333,350,
			556,1000,333,1000,500,333,944,350,500,
			667,278,333,556,556,556,556,260,556,333,737,370,556,
			584,333,737,333,333,584,333,333,333,556,537,278,333,
			333,365,556,834,834,834,611,667,667,667,667,667,667,
			1000,722,667,667,667,667,278,278,278,278,722,722,778,778,
			778,778,778,584,778,722,722,722,722,667,667,611,
			556,556,556,556,556,556,889,500,556,556,556,556,278,
			278,278,278,556,556,556,556,556,556,556,584,611,556,
			556,556,556,500,556,500,
			556,333,333,333,278,500,500,167,333,222,584,333,400};
	}
}
