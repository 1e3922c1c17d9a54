namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the Deutsch Post: Leitcode symbology.
	/// </summary>
	public class LeitcodeBarcode : Code25InterleavedBarcode
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <c>LeitcodeBarcode</c> class.
		/// </summary>
		public LeitcodeBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>LeitcodeBarcode</c> class.
		/// </summary>
		/// <param name="data">The Deutsch Post: Leitcode data to encode.</param>
		public LeitcodeBarcode(string data):base(data) {}
		#endregion

		#region Methods
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize ();
			// Thirteen data digits are required. With the generated check digit, the displayed
			// text has fourteen.
			this.requiredLength = new int[] { 13 };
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
				int[] weight = {4, 9};
				for (int i = 0; i < data.Length; i++) 
				{
					// Weights alternate 4, 9, 4, ... from the first digit. Characters are assumed
					// to be digits.
					sum = sum + ((int)data[i] - (int)'0') * weight[i % 2];
				}
				sum = sum % 10;
				// The outer modulo maps a multiple of ten to 0. For example, "12" gives 4 + 18 =
				// 22, remainder 2, check digit 8.
				sum = (10 - sum) % 10;

				symbols[0] = (char)((int)'0' + sum);
			}
			return symbols;
		}
		#endregion

		#region Barcode symbols
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetBarcodeSymbols.
		/// </summary>
		/// <returns>The symbols representing the barcode.</returns>
		protected override string GetBarcodeSymbols()
		{
			// Forces the checksum on every time the symbols are built.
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
				// Needs at least fourteen characters or Substring throws. For example,
				// "12345678901234" becomes "12345.678 901.23 4".
				data2 = data2.Substring (0, 5) + "." + data2.Substring (5, 3) + " " + data2.Substring (8, 3) + "." + data2.Substring (11, 2) + " " + data2.Substring (13, 1);
			}
			else
			{
				data2 = "";
			}

			return data2;
		}
		#endregion

		#endregion
	}
}
