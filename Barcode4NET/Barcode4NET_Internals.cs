/*
 * Internal contracts and enums shared by the symbology classes. Renderers such as the USPS
 * horizontal bars class measure text, convert units and draw only through GraphicsUtil calls.
 */
namespace GARSALIX.Barcode4NET
{
	internal interface IByteEncoder
	{
		byte[] Encode(byte[] p0);
	}

	/// <summary>
	/// Unknown is -1, outside the 0 to 6 range of the real code sets, so it never collides with one
	/// of them.
	/// </summary>
	internal enum Code128CodeSet 
	{
		Unknown = -1, 
		CodeSetA = 0, 
		CodeSetB = 1, 
		CodeSetC = 2, 
		CodeSetBFnc1 = 3, 
		CodeSetCFnc1 = 4, 
		CodeSetCShiftB = 5, 
		CodeSetCDoubleShiftB = 6
	}

	internal interface GraphicsUtil 
	{
		/// <summary>
		/// The horizontal bars renderer uses this for module width and the Y variant for bar
		/// height, passing the X dimension unit to both.
		/// </summary>
		float ConvertToPoints (float val, GARSALIX.Barcode4NET.XYDimensionUnit unit);
		float ConvertToPointsY (float val, GARSALIX.Barcode4NET.XYDimensionUnit unit);
		System.Drawing.SizeF MeasureText (System.Drawing.Font font, string text);
		void DrawLine (float x, float y, float w, float h, System.Drawing.Color color);
		void FillRectangle (float x, float y, float w, float h, System.Drawing.Color color);
		void DrawText (string text, System.Drawing.Font font, float left, float top, float width, float halfMofuleW, float deltaX, 
			TextAlignment textAlign, System.Drawing.Color foreColor, System.Drawing.Color backColor);
	}
	internal enum TextSubMode 
	{
		Alpha = 0, 
		Lower = 1, 
		Mixed = 2, 
		Punctuation = 3, 
		Byte = 4
	}
	internal enum TextAlignment 
	{
		TopCenter = 17, 
		BottomCenter = 20
	}
}
