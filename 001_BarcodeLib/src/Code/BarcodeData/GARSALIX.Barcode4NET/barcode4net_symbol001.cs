using System.Drawing;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implementations convert X dimensions to and from pixels and draw bars, background and HRI
	/// text.
	/// </summary>
	internal interface IBarcodeRenderer
	{
		/// <summary>Converts X dimension to pixels.</summary>
		/// <param name="xDim">The X dimension in XDimensionUnit units.</param>
		/// <param name="xyDimUnit">The unit.</param>
		/// <returns>The X dimension in pixels.</returns>
		float ConvertToPixels(float xDim, XYDimensionUnit xyDimUnit);
		/// <summary>Converts X dimension from pixels to XDimensionUnit.</summary>
		/// <param name="xDim">The X dimension in pixels.</param>
		/// <param name="xyDimUnit">The unit.</param>
		/// <returns>The X dimension in XDimensionUnit unit.</returns>
		float ConvertFromPixels(float xDim, XYDimensionUnit xyDimUnit);

		SizeF MeasureText(Font font, string data);

		void DrawBar(float xPix, float yPix, float x, float y, Color color);

		void DrawBackground(float xPix, float yPix, float x, float y, Color color);

		/// <summary>
		/// Position can only be TopCenter or BottomCenter, the two TextPosition members.
		/// </summary>
		void DrawText(string data, Font font, float xPix, float yPix, float x, float y, float horizontalMargin, TextPosition position,
			Color textColor, Color backgroundColor);
	}
}
