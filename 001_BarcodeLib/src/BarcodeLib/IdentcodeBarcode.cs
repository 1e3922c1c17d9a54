namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the Identcode symbology.
	/// </summary>
	public class IdentcodeBarcode : Code25InterleavedBarcode 
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <c>IdentcodeBarcode</c> class.
		/// </summary>
		public IdentcodeBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>IdentcodeBarcode</c> class.
		/// </summary>
		/// <param name="data">The Identcode data to encode.</param>
		public IdentcodeBarcode(string data):base(data) {}
		#endregion

		#region Methods
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize() 
		{
			base.Initialize();
			// Eleven data digits are required. With the generated check digit, the displayed text
			// has twelve.
			this.requiredLength = new int[] { 11 };
			this.displayCheckSum = true;
		}

		#region Checksum calculation

		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetCheckSumSymbols.
		/// </summary>
		/// <returns>The CheckSum digit(s)</returns>
		protected internal override char[] GetCheckSumSymbols() 
		{
			char[] symbols = null;

			if (data != null)
			{
				symbols = new char[1];
				int sum = 0;
				int []weight={4, 9};
				for (int i = 0; i < data.Length; i++) 
				{
					// Weights alternate 4, 9, 4, ... starting at the first digit. Each character
					// is assumed to be a digit; no other character is rejected here.
					sum = sum + ((int)data[i] - (int)'0') * weight[i % 2];
				}
				sum = sum % 10;
				// The outer modulo maps a sum that is a multiple of ten to 0 rather than 10. For
				// example, "12" gives 4 + 18 = 22, remainder 2, check digit 8.
				sum = (10 - sum) % 10;

				symbols[0] = (char)((int)'0' + sum);
			}
			return symbols;
		}
		#endregion
		#endregion

		#region Barcode symbols
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetBarcodeSymbols.
		/// </summary>
		/// <returns>The symbols representing the barcode.</returns>
		protected override string GetBarcodeSymbols()
		{
			// Forces the checksum on every time the symbols are built, whatever enableCheckSum was
			// set to.
			enableCheckSum = true;

			return base.GetBarcodeSymbols ();
		}

		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetBarcodeText.
		/// </summary>
		/// <returns>The text representing the barcode.</returns>
		protected override string GetBarcodeText()
		{
			displayCheckSum = true;
			string data2 = base.GetBarcodeText ();

			if (data2 != null)
			{
				// Needs at least twelve characters or Substring throws. For example,
				// "123456789012" becomes "12.345 678.901 2".
				data2 = data2.Substring (0, 2) + "." + data2.Substring (2, 3) + " " + data2.Substring (5, 3) + "." + data2.Substring (8, 3) + " " + data2.Substring (11, 1);
			}
			else
			{
				data2 = "";
			}

			return data2;
		}
		#endregion
	}
}
