namespace GARSALIX.Barcode4NET
{
	using System;
	using System.Drawing;
	
	/// <summary>
	/// <c>NullGraphicsUtil</c> is a concrete class implementing
	/// <c>GraphicsUtil</c> that doesn't draw anything and that
	/// can be used as a dimension calculator.
	/// </summary>
	internal class NullGraphicsUtil : GraphicsUtil
	{
		/// <summary>
		/// <c>NullGraphicsUtil</c> constructor.
		/// </summary>
		public NullGraphicsUtil()
		{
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
			// Gives points only; no resolution scaling is applied. 1 inch = 72, 10 mil = 0.72, 1
			// mm = 2.8346. Pixel and unlisted units pass through unchanged.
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
			// Horizontal and vertical use the same conversion because no resolution is involved.
			return ConvertToPoints(dimension, fromUnit);
		}

		/// <summary>
		/// Get dimension measure of a string in a given font and fontsize.
		/// </summary>
		/// <param name="font">Font of string to measure</param>
		/// <param name="text">String to measure</param>
		/// <returns>Width and height of string in font points</returns>
		public SizeF MeasureText( Font font,  string text )
		{
			// A zero size means text adds nothing to the measured dimensions.
			return new SizeF(0, 0);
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
		public void DrawText(string text, Font font, float leftX, float topY, float boxWidth, float boxHeight, float textWidth, TextAlignment alignment, System.Drawing.Color foreColor, System.Drawing.Color backColor)
		{
		}

		#endregion
	}
}
