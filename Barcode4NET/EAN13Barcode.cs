namespace GARSALIX.Barcode4NET
{
	/// <remarks>This class can be used to create and save EAN-13 Barcode object.</remarks>
	public class EAN13Barcode : EANBarcode
	{
		public EAN13Barcode()
		{		
		}
		public EAN13Barcode(string data) : base(data)
		{
		}

		protected override void Initialize()
		{
			// Call the base first so the values below override its defaults.
			base.Initialize();

			// Set the default value for the inherited properties from EANBarcode.
			separateCheckDigit = false;
			splitData = true;
	
			// Set the default value for the inherited properties from UnidimensionalBarcode.
			requiredLength = new int[] { 12 };

			// Define the necessary fields used to split the data for display purposes.
			groupEncodeCount = 6;
			// Six plus six covers the twelve required digits.
			groupDisplayCount = 6;
		}

	}
}
