namespace GARSALIX.Barcode4NET
{
	/// <summary>Values for mode determination.</summary>
	internal enum EncodingMode
	{
		Alpha = 0x00,
		/// <summary>
		/// Later members count up from zero, so reordering them changes their numeric values.
		/// </summary>
		Lower,
		Mixed,
		Punctuation,
		Byte
	}
}
