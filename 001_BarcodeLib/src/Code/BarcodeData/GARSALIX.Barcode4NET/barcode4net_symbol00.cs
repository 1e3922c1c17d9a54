namespace GARSALIX.Barcode4NET
{
	/// <summary>Specifies the position of the HRI.</summary>
	internal enum TextPosition
	{
		/// <summary>HRI is above the barcode, centered on the barcode center.</summary>
		TopCenter = 17,
		/// <summary>HRI is below the barcode, centered on the barcode center.</summary>
		BottomCenter = 20
	}
}
