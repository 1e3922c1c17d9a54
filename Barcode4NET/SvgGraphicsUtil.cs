/*
 * Writes an SVG document into an in-memory stream through an XmlTextWriter. BeginDocument opens
 * the root element, sized in pixels, and a rotating group when the angle is non-zero. The drawing
 * methods then append line, rect and text elements that use the caller's y-down coordinates
 * directly. EndDocument closes the open elements and flushes, and Save copies the buffer out.
 * Sizes passed through ConvertToPoints are rounded to whole units of at least 1.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Text;

namespace GARSALIX.Barcode4NET {
	/// <summary>
	/// Context of the SVG painter.
	/// </summary>
	internal class SvgGraphicsUtil : GraphicsUtil
	{
		/// <summary>
		/// Widths in thousandths of the font size, looked up by the low byte of each character code
		/// and summed by MeasureText.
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
		public SvgGraphicsUtil(float width, float height)
		{
			mwidth = width;
			mheight = height;
			m_stream = new MemoryStream();
			m_writer = new XmlTextWriter(m_stream, Encoding.UTF8);
			// Indented output only adds whitespace between elements; text content is written
			// unchanged.
			m_writer.Formatting = Formatting.Indented;
		}

		#region Privat fields

		private float mwidth;
		private float mheight;
		private int mangle;
		private MemoryStream m_stream;
		private XmlTextWriter m_writer;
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
		#endregion

		#region Public methods

		public void Save(Stream stream)
		{
			m_stream.WriteTo(stream);
		}

		public void BeginDocument()
		{
			m_writer.WriteStartDocument();
			m_writer.WriteStartElement("svg");
			m_writer.WriteAttributeString("xmlns","http://www.w3.org/2000/svg");
			// Width and height come from the stored box, so SetWidth and SetHeight must be called
			// before BeginDocument.
			m_writer.WriteAttributeString("width", XmlConvert.ToString(mwidth) + "px");
			m_writer.WriteAttributeString("height", XmlConvert.ToString(mheight) + "px");

			// EndDocument tests the same condition to close this group, so Angle must not change
			// between the two calls or the elements will not balance.
			if (mangle > 0)
			{
				m_writer.WriteStartElement("g");
				if (mangle == 90)
				{
					// A negative SVG rotation turns counterclockwise on screen; shifting down by
					// the height keeps the turned drawing inside the canvas.
					m_writer.WriteAttributeString("transform","translate(0," + XmlConvert.ToString(mheight) + "),rotate(-90)");
				}
				if (mangle == 180)
				{
					m_writer.WriteAttributeString("transform","translate(" + XmlConvert.ToString(mwidth) + "," + XmlConvert.ToString(mheight) + "),rotate(-180)");
				}
				if (mangle == 270)
				{
					m_writer.WriteAttributeString("transform","translate(" + XmlConvert.ToString(mwidth) + ",0),rotate(-270)");
				}
			}
		}

		public void EndDocument()
		{
			if (mangle > 0)
			{
				m_writer.WriteEndElement();
			}
			m_writer.WriteEndElement();
			// Flush pushes the writer's buffered XML into m_stream; Save called before this may
			// copy an incomplete document.
			m_writer.Flush();
		}

		public float ConvertToPoints(float sz, XYDimensionUnit units)
		{
			float returnValue = sz;
			if (units == XYDimensionUnit.Inch)
				returnValue = sz * 72f;
			if (units == XYDimensionUnit.Mil)
				returnValue = sz * 72f * 0.001f;
			if (units == XYDimensionUnit.Millimeter)
				returnValue = sz * 2.8346f;
			// Results are rounded, and anything below 1 (zero or negative too) becomes 1; e.g. 0.2
			// mm gives 0.567, which rounds to 1, and 0.1 mil gives 0.0072, which rounds to 0 and
			// is raised to 1.
			returnValue = (float)Math.Round(returnValue);
			if (returnValue < 1)
				returnValue = 1;
			return returnValue;
		}

		public float ConvertToPointsY(float sz, XYDimensionUnit units)
		{
			return ConvertToPoints(sz,units);
		}

		public SizeF MeasureText(Font font, string textString)
		{
			float cx = 0f;
			for (int i=0; i < textString.Length; i++)
				cx += (font.Size * rc[(byte)textString[i]] )/1000f;

			SizeF size = new SizeF(cx,font.Size);
			if (textString.Length == 1)
			{
				// If its a small character stuff done here is to make sure that the "1" adjacent
				//		to the FNC1 or here in general is left and right justified correctly within
				//		its bounding rectangle
				float f = (float)Math.Round((double)cx);
				// Rounding and then adding 1 when it rounded down gives the ceiling, e.g. 5.4
				// becomes 6.
				if (f < cx)
					f += 1;
				size.Width = f;
			}
			return size;
		}

		public void DrawLine(float x1, float y1, float x2, float y2, Color color)
		{
			m_writer.WriteStartElement("line");
			m_writer.WriteAttributeString("x1",XmlConvert.ToString(x1) + "px");
			m_writer.WriteAttributeString("y1",XmlConvert.ToString(y1) + "px");
			m_writer.WriteAttributeString("x2",XmlConvert.ToString(x2) + "px");
			m_writer.WriteAttributeString("y2",XmlConvert.ToString(y2) + "px");
			// The colour is written as #RRGGBB, so alpha is dropped.
			m_writer.WriteAttributeString("stroke",String.Format("#{0:X02}{1:X02}{2:X02}",color.R,color.G,color.B));
			m_writer.WriteEndElement();
		}

		public void FillRectangle(float x, float y, float w, float h, Color color)
		{
			// A zero width or an empty colour writes no element.
			if (w == 0 || color.IsEmpty)
				return;

			m_writer.WriteStartElement("rect");
			m_writer.WriteAttributeString("x", XmlConvert.ToString(x) + "px");
			m_writer.WriteAttributeString("y", XmlConvert.ToString(y) + "px");
			m_writer.WriteAttributeString("width", XmlConvert.ToString(w) + "px");
			m_writer.WriteAttributeString("height", XmlConvert.ToString(h) + "px");
			m_writer.WriteAttributeString("fill",String.Format("#{0:X02}{1:X02}{2:X02}",color.R,color.G,color.B));
			m_writer.WriteEndElement();
		}

		public void DrawText(string text, Font font, float x, float y, float bBoundingBox, float hBoundingBox, float adjustedTextWidth,
			TextAlignment alignment, Color foreColor, Color backColor)
		{
			float apparentAscenderHeight = font.Size;

			if (alignment == TextAlignment.TopCenter)
			{
				if (!backColor.IsEmpty)
					FillRectangle(x + bBoundingBox/2f - adjustedTextWidth/2f,y,adjustedTextWidth,apparentAscenderHeight,backColor);

				// Add an SVG text element
				m_writer.WriteStartElement("text");
				// With text-anchor middle the text is centred on the box midpoint, so
				// adjustedTextWidth only sizes the background rectangle.
				m_writer.WriteAttributeString("x", XmlConvert.ToString(x + bBoundingBox/2f) + "px");
				m_writer.WriteAttributeString("y", XmlConvert.ToString(y) + "px");
				m_writer.WriteAttributeString("text-anchor", "middle");
				m_writer.WriteAttributeString("font-size", XmlConvert.ToString(font.Size));
				// A hanging baseline puts the top of the text at y, which matches the top edge of
				// the background rectangle.
				m_writer.WriteAttributeString("dominant-baseline","hanging");
				m_writer.WriteAttributeString("fill",String.Format("#{0:X02}{1:X02}{2:X02}",foreColor.R,foreColor.G,foreColor.B));
				m_writer.WriteString(text);
				m_writer.WriteEndElement();
			}

			if (alignment == TextAlignment.BottomCenter)
			{
				if (!backColor.IsEmpty)
					FillRectangle(x + bBoundingBox/2f - adjustedTextWidth/2f,y + hBoundingBox - apparentAscenderHeight ,adjustedTextWidth,apparentAscenderHeight,backColor);

				// Add an SVG text element
				m_writer.WriteStartElement("text");
				m_writer.WriteAttributeString("x", XmlConvert.ToString(x + bBoundingBox/2f) + "px");
				// Without a dominant-baseline attribute the text sits on its alphabetic baseline
				// at the bottom edge of the box.
				m_writer.WriteAttributeString("y", XmlConvert.ToString(y + hBoundingBox) + "px");
				m_writer.WriteAttributeString("text-anchor", "middle");
				m_writer.WriteAttributeString("font-size", XmlConvert.ToString(font.Size));
				m_writer.WriteAttributeString("fill",String.Format("#{0:X02}{1:X02}{2:X02}",foreColor.R,foreColor.G,foreColor.B));
				m_writer.WriteString(text);
				m_writer.WriteEndElement();
			}
		}
		#endregion
	}
}
