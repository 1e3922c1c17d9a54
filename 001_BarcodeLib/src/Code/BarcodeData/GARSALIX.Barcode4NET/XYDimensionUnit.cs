namespace GARSALIX.Barcode4NET
{
	/// <summary>Units for the X dimension.</summary>
	public enum XYDimensionUnit
	{
		/// <summary>X dimension in inches.</summary>
		/// <remarks>1 inch = 25.4 millimeter</remarks>
		Inch,
		/// <summary>X dimension in mils.</summary>
		/// <remarks>1 mil = 1/1000 inch = 0.0254 millimeter</remarks>
		Mil,
		/// <summary>X dimension in millimeters.</summary>
		/// <remarks>1 millimeter = 1000 micrometer</remarks>
		Millimeter,
		/// <summary>X dimension in pixels.</summary>
		Pixel,
		/// <summary>X dimension in points.</summary>
		/// <remarks>1 point = 1/72 inch = 0.35 millimeter</remarks>
		Point
	}
}
