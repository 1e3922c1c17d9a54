/*
 * Builds a PostScript or EPS page in an in-memory stream. SetFontName writes the header, font
 * selection and rotation, so it has to run before any drawing call. DrawLine, FillRectangle and
 * DrawText then append path, rectfill and show operators, EndDocument closes the graphics state,
 * and Save copies the whole buffer out. Callers pass y values that grow downward; each one is
 * flipped against the stored height, because PostScript's y axis grows upward. The last colour
 * sent is kept in one shared field, so setrgbcolor is written only when the colour changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Globalization;
using System.Text;

namespace GARSALIX.Barcode4NET {

	/// <summary>
	/// Context of the PostScript painter.
	/// </summary>
	internal class PostScriptGraphicsUtil : GraphicsUtil
	{
		/// <summary>
		/// Scaled by font size / 1000 in DrawText to place the baseline of top-aligned text below
		/// the top edge of its box.
		/// </summary>
		static float CAP_HEIGHT = 718f;
		/// <summary>
		/// Widths in thousandths of the font size, looked up by the low byte of each character
		/// code; MeasureText sums them to estimate text width without a real font.
		/// </summary>
		static float[] rc = new float[]
			{
				278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,278f,355f,556f,556f,889f,667f,191f,
				333f,333f,389f,584f,278f,333f,278f,278f,556f,556f,556f,556f,556f,556f,556f,556f,556f,556f,278f,278f,584f,584f,584f,556f,1015f,667f,667f,722f,722f,667f,611f,778f,722f,278f,500f,667f,556f,833f,722f,778f,667f,778f,722f,667f,
				611f,722f,667f,944f,667f,667f,611f,278f,278f,278f,469f,556f,333f,556f,556f,500f,556f,556f,278f,556f,556f,222f,222f,500f,222f,833f,556f,556f,556f,556f,333f,500f,278f,556f,500f,722f,500f,500f,500f,334f,260f,334f,584f,350f,
				558f,350f,222f,556f,333f,1000f,556f,556f,333f,1000f,667f,333f,1000f,350f,611f,350f,350f,222f,222f,333f,333f,350f,556f,1000f,333f,1000f,500f,333f,944f,350f,500f,667f,278f,333f,556f,556f,556f,556f,260f,556f,333f,737f,370f,556f,
				584f,333f,737f,333f,333f,584f,333f,333f,333f,556f,537f,278f,333f,333f,365f,556f,834f,834f,834f,611f,667f,667f,667f,667f,667f,667f,1000f,722f,667f,667f,667f,667f,278f,278f,278f,278f,722f,722f,778f,778f,778f,778f,778f,584f,778f,722f,
				722f,722f,722f,667f,667f,611f,556f,556f,556f,556f,556f,556f,889f,500f,556f,556f,556f,556f,278f,278f,278f,278f,556f,556f,556f,556f,556f,556f,556f,584f,611f,556f,556f,556f,556f,500f,556f,500f,
				556f,333f,333f,333f,278f,500f,500f,167f,333f,222f,584f,333f,400f
			};
		/// <summary>
		/// Constructor.
		/// </summary>
		public PostScriptGraphicsUtil(float width, float height, float fontSize, bool isEps)
	{
			mwidth = width;
			mheight = height;
			mascender_height = fontSize;
			misEpsFlag = isEps;
			m_stream = new MemoryStream();
			// Every string written, including the bytes of hex text strings, is encoded with this
			// single-byte code page.
			misolatin = Encoding.GetEncoding("windows-1252");
			// Color.Empty stands for "no colour sent yet", so the first stroke or fill always
			// writes a setrgbcolor line.
			mcurrentColor = Color.Empty;
		}

		#region Privat fields

		private float mwidth;
		private float mheight;
		private int mangle;
		private float mascender_height;
		private bool misEpsFlag;
		private MemoryStream m_stream;
		private Encoding misolatin;
		private Color mcurrentColor;
		#endregion

		#region Public proprties

		public void SetWidth(float value) { bBoundingBox = value; }
		public void SetHeight(float value) { hBoundingBox = value; }
		public void SetRotation(int value) { Angle = value; }

		public float bBoundingBox 
		{ 
			get{ return mwidth; }
			set{ mwidth = value; }
		}
		public float hBoundingBox 
		{ 
			get{ return mheight; }
			set{ mheight = value; }
		}
		public int Angle 
		{ 
			get{ return mangle; }
			set{ mangle = value; }
		}
		public float ascender_height 
		{ 
			get{ return mascender_height; }
			set{ mascender_height = value; }
		}
		public bool isEps 
		{ 
			get{ return misEpsFlag; }
			set{ misEpsFlag = value; }
		}
		#endregion

		#region Public methods

		private void writeLine(Stream stream, string output)
		{
			byte[] buffer = misolatin.GetBytes(output);
			stream.Write(buffer,0,buffer.Length);
		}

		public void Save(Stream stream)
		{
			m_stream.WriteTo(stream);
		}

		public void SetFontName(string font)
		{
			// For EPS the bounding box swaps width and height when the angle is not a multiple of
			// 180; e.g. width 200, height 50, Angle 90 gives "0 0 50 200".
			if (misEpsFlag)
				writeLine(m_stream,String.Format(CultureInfo.InvariantCulture,"%!PS-Adobe-3.0 EPSF-3.0\n%%BoundingBox: 0 0 {0:0.####} {1:0.####}\n",Math.Round(mangle % 180 == 0 ? mwidth : mheight),Math.Round(mangle % 180 == 0 ? mheight : mwidth)));
			else
				writeLine(m_stream,"%!\n");

			// This gsave pairs with the grestore written by EndDocument.
			writeLine(m_stream,String.Format(CultureInfo.InvariantCulture,"gsave\n/{1} findfont {0:0.####} scalefont setfont\n1 setlinewidth\n",mascender_height,font));

			if (mangle == 90)
			{
				// Moves the origin right by the height, then turns 90 degrees counterclockwise, so
				// the turned drawing lands inside the swapped box.
				writeLine(m_stream,String.Format(CultureInfo.InvariantCulture,"{0:0.####} 0 translate 90 rotate\n",mheight));
			}
			if (mangle == 180)
			{
				writeLine(m_stream,String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} translate 180 rotate\n",mwidth,mheight));
			}
			if (mangle == 270)
			{
				writeLine(m_stream,String.Format(CultureInfo.InvariantCulture,"0 {0:0.####} translate 270 rotate\n",mwidth));
			}
		}

		public void EndDocument()
		{
			writeLine(m_stream,"grestore\n");
			if (!misEpsFlag)
			{
				// Only plain PostScript gets showpage; EPS output ends at grestore.
				writeLine(m_stream,String.Format(CultureInfo.InvariantCulture,"showpage\n",(float)mascender_height));
			}
		}

		/// <summary>
		/// Emits a PostScript hex string, so parentheses and backslashes in the text need no
		/// escaping; e.g. "A" becomes "&lt;41&gt;".
		/// </summary>
		private string get_quoted_bytestring(string str)
		{
			StringBuilder sb = new StringBuilder("<");
			byte[] buffer = misolatin.GetBytes(str);
			for (int i = 0;i < buffer.Length;i++)
			{
				sb.AppendFormat(CultureInfo.InvariantCulture,"{0:X02}",buffer[i]);
			}
			sb.Append(">");
			return sb.ToString();
		}

		public float ConvertToPoints(float sz, XYDimensionUnit units)
		{
			float returnValue = sz;
			// 72 points per inch; a mil is a thousandth of an inch, and the millimetre factor is
			// about 72/25.4. Other units pass through unchanged; e.g. 0.5 inch gives 36.
			if (units == XYDimensionUnit.Inch)
				returnValue = sz * 72f;
			if (units == XYDimensionUnit.Mil)
				returnValue = sz * 72f * 0.001f;
			if (units == XYDimensionUnit.Millimeter)
				returnValue = sz * 2.8346f;
			return returnValue;
		}

		public float ConvertToPointsY(float sz, XYDimensionUnit units)
		{
			return ConvertToPoints(sz,units);
		}

		public SizeF MeasureText(Font font, string textString)
		{
			float cx = 0f;
			// Each character adds size * width / 1000; e.g. a 10 pt font and a table width of 556
			// add 5.56.
			for (int i=0; i < textString.Length; i++)
				cx += (font.Size * rc[(byte)textString[i]] )/1000f;
			
			SizeF size = new SizeF(cx,font.Size);
			if (textString.Length == 1)
			{
				// If its a small character stuff done here is to make sure that the "1" adjacent
				//		to the FNC1 or here in general is left and right justified correctly within
				//		its bounding rectangle
				float f = (float)Math.Round((double)cx);
				// Rounding and then adding 1 when it rounded down gives the ceiling: 5.56 rounds
				// to 6 and stays 6, while 5.4 rounds to 5 and becomes 6.
				if (f < cx)
					f += 1;
				size.Width = f;
			}

			return size;
		}

		public void DrawLine(float x1, float y1, float x2, float y2, Color color)
		{
			// Skips setrgbcolor when the colour equals the one last written by any drawing method.
			if (!color.Equals(mcurrentColor))
			{
				mcurrentColor = color;
				float r = mcurrentColor.R/255f;
				float g = mcurrentColor.G/255f;
				float b = mcurrentColor.B/255f;
				string s = String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",r,g,b);
				writeLine(m_stream,s);
			}

			// Both y values are flipped against the page height; x is used unchanged.
			string str = String.Format(CultureInfo.InvariantCulture,"newpath {0:0.####} {1:0.####} moveto {2:0.####} {3:0.####} lineto stroke\n",x1,mheight - y1,x2,mheight - y2);
			writeLine(m_stream,str);
		}

		public void FillRectangle(float x, float y, float w, float h, Color color)
		{
			if (w == 0f || color.IsEmpty)
				return;

			if (!color.Equals(mcurrentColor))
			{
				mcurrentColor = color;
				float r = mcurrentColor.R/255f;
				float g = mcurrentColor.G/255f;
				float b = mcurrentColor.B/255f;
				string s = String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",r,g,b);
				writeLine(m_stream,s);
			}
			// rectfill takes the lower-left corner, so a top-down y becomes mheight - y - h; e.g.
			// height 100, y 10, h 20 gives 70.
			string str = String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} {2:0.####} {3:0.####} rectfill\n",x,mheight - y - h,w,h);
			writeLine(m_stream,str);
		}

		public void DrawText(string text, Font font, float x, float y, float bBoundingBox, float hBoundingBox, float adjustedTextWidth,
			TextAlignment alignment, Color foreColor, Color backColor)
		{
			// The background box is as tall as the font size. bBoundingBox and hBoundingBox here
			// are the parameters, not the properties of the same name.
			float apparentAscenderHeight = font.Size;
			string s;
			string str = get_quoted_bytestring(text);

			if (alignment == TextAlignment.TopCenter)
			{
				if (!backColor.IsEmpty)
					FillRectangle(x + bBoundingBox/2f - adjustedTextWidth/2f,y,adjustedTextWidth,apparentAscenderHeight,backColor);

				if (!foreColor.Equals(mcurrentColor))
				{
					mcurrentColor = foreColor;
					float r = mcurrentColor.R/255f;
					float g = mcurrentColor.G/255f;
					float b = mcurrentColor.B/255f;
					s = String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",r,g,b);
					writeLine(m_stream,s);
				}
				// The left edge centres text of adjustedTextWidth inside bBoundingBox, and the
				// baseline drops font.Size * CAP_HEIGHT / 1000 below y so the tops of capitals
				// meet y.
				s = String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} moveto {2} show\n",x + bBoundingBox/2f - adjustedTextWidth/2f,mheight - y - font.Size * CAP_HEIGHT/1000f,str);
				writeLine(m_stream,s);
			}

			if (alignment == TextAlignment.BottomCenter)
			{
				if (!backColor.IsEmpty)
					FillRectangle(x + bBoundingBox/2f - adjustedTextWidth/2f,y + hBoundingBox - apparentAscenderHeight ,adjustedTextWidth,apparentAscenderHeight,backColor);

				if (!foreColor.Equals(mcurrentColor))
				{
					mcurrentColor = foreColor;
					float r = mcurrentColor.R/255f;
					float g = mcurrentColor.G/255f;
					float b = mcurrentColor.B/255f;
					s = String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} {2:0.####} setrgbcolor\n",r,g,b);
					writeLine(m_stream,s);
				}
				// Bottom-aligned text sits with its baseline on the bottom edge of the box, y +
				// hBoundingBox, after flipping.
				s = String.Format(CultureInfo.InvariantCulture,"{0:0.####} {1:0.####} moveto {2} show\n",x + bBoundingBox/2f - adjustedTextWidth/2f,mheight - y - hBoundingBox,str);
				writeLine(m_stream,s);
			}
		}

		#endregion
	}
}
