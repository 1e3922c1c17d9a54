namespace GARSALIX.Barcode4NET
{
	using System;
	using System.Drawing;
	
	/// <summary>
	/// <c>GdiGraphicsUtil</c> is a concrete class implementing
	/// <c>GraphicsUtil</c> for drawing on a <c>System.Drawing.Graphics</c>.
	/// </summary>
	internal class GdiGraphicsUtil : GraphicsUtil
	{
		private Graphics _graphics;
		private float _dotsPerInchH;
		private float _dotsPerInchV;
		/// <summary>
		/// <c>GdiGraphicsUtil</c> constructor.
		/// </summary>
		/// <param name="g">The graphics that will be used to draw the symbol.</param>
		public GdiGraphicsUtil(Graphics g) : this(g, g.DpiX, g.DpiY)
		{
		}

		/// <summary>
		/// <c>GdiGraphicsUtil</c> constructor.
		/// </summary>
		/// <param name="g">The graphics that will be used to draw the symbol.</param>
		/// <param name="dpiX">The horizontal resolution dots-per-inch</param>
		/// <param name="dpiY">The vertical resolution dots-per-inch</param>
		public GdiGraphicsUtil(Graphics g, float dpiX, float dpiY)
		{
			_graphics = g;
			_dotsPerInchH = dpiX;
			_dotsPerInchV = dpiY;
		}

		#region GraphicsUtil implementation

		/// <summary>
		/// Convert an X dimension to logical points units.
		/// </summary>
		/// <param name="dimension">Dimension value to be converted</param>
		/// <param name="fromUnit">Dimension unit of the value to be converted</param>
		/// <returns>X dimension in points logical units</returns>
		public float ConvertToPoints(float dimension, XYDimensionUnit fromUnit)
		{
			return dimensionToPoints(dimension, fromUnit, _dotsPerInchH);
		}
    
		/// <summary>
		/// Convert an Y dimension to logical points units.
		/// </summary>
		/// <param name="dimension">Dimension value to be converted</param>
		/// <param name="fromUnit">Dimension unit of the value to be converted</param>
		/// <returns>Y dimension in point logical units</returns>
		public float ConvertToPointsY(float dimension, XYDimensionUnit fromUnit)
		{
			return dimensionToPoints(dimension, fromUnit, _dotsPerInchV);
		}

		/// <summary>
		/// Converts to points first, then scales by resolution/72 into device dots, e.g. 0.5 inch
		/// at 96 dpi: 36 points, 96*36/72 = 48.
		/// </summary>
		private float dimensionToPoints(float dimension, XYDimensionUnit fromUnit, float resolution)
		{
			// A unit matching none of the branches below is taken as points.
			float d = dimension;
			if (fromUnit == XYDimensionUnit.Inch)
			{
				d = dimension*72;
			}
			if (fromUnit == XYDimensionUnit.Mil)
			{
				// A mil is a thousandth of an inch, so 10 mil = 0.72 points.
				d = dimension*72*0.001f;
			}
			if (fromUnit == XYDimensionUnit.Millimeter)
			{
				// 2.8346 points per millimetre (72 / 25.4).
				d = dimension*2.8346f;
			}
			if (fromUnit == XYDimensionUnit.Pixel)
			{
				d = dimension;
				// Forcing the resolution to 72 makes the final scaling a no-op, so pixels pass
				// through unchanged.
				resolution = 72;
			}
			return resolution * d / 72;
		}

		/// <summary>
		/// Get dimension measure of a string in a given font and fontsize.
		/// </summary>
		/// <param name="font">Font of string to measure</param>
		/// <param name="text">String to measure</param>
		/// <returns>Width and height of string in font points</returns>
		public SizeF MeasureText( Font font,  string text )
		{
			SizeF size = _graphics.MeasureString(text, font);
			// Rounded to whole units so layout sums do not accumulate fractions.
			size = new SizeF((float)Math.Round(size.Width), (float)Math.Round(size.Height));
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
			Pen pen = new Pen(color, 1);
			_graphics.DrawLine(pen, x1, y1, x2, y2);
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
			// A zero-width rectangle is skipped rather than drawn.
			if (width == 0) return;
			SolidBrush brush = new SolidBrush(color);
			_graphics.FillRectangle(brush, x, y, width, height);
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
		/// <param name="align">Text alignment in box</param>
		/// <param name="foreColor">Text fore color</param>
		/// <param name="backColor">Text background color</param>
		public void DrawText(string text, Font font, float leftX, float topY, float boxWidth, float boxHeight, float textWidth, TextAlignment align, System.Drawing.Color foreColor, System.Drawing.Color backColor)
		{
			SolidBrush brush = new SolidBrush(foreColor);
			SolidBrush brushBack = null;
			// An empty back color means no background box behind the text.
			if(! backColor.IsEmpty)
			{
				brushBack = new SolidBrush(backColor);
			}
			
			// "Ag" spans ascender and descender, so the background box height does not depend on
			// the actual text.
			float height = this.MeasureText(font, "Ag" ).Height;

			// Only TopCenter and BottomCenter draw anything; any other alignment leaves the box
			// empty.
			if (align == TextAlignment.TopCenter)
			{
				if(brushBack != null)
				{
					_graphics.FillRectangle(brushBack, leftX + boxWidth / 2 - textWidth / 2 , topY, textWidth, height);
				}
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				_graphics.DrawString(text, font, brush, leftX + boxWidth/2, topY, format);
			}
			if (align == TextAlignment.BottomCenter)
			{
				if(brushBack != null)
				{
					_graphics.FillRectangle(brushBack, leftX + boxWidth / 2 - textWidth / 2 , topY + boxHeight - height, textWidth, height);
				}
				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;
				// Far line alignment puts the text bottom at topY + boxHeight, the bottom edge of
				// the box.
				format.LineAlignment = StringAlignment.Far;
				_graphics.DrawString(text, font, brush, leftX + boxWidth/2, topY + boxHeight, format);
			}
		}

		#endregion
	}
}
