namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the POSTNET Barcode symbology.
	/// </summary>
	public class PostnetBarcode : HeightModulatedBarcode
	{
		/// <summary>
		/// Initializes a new instance of the <c>PostnetBarcode</c> class.
		/// </summary>
		public PostnetBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>PostnetBarcode</c> class.
		/// </summary>
		/// <param name="data">The POSTNET barcode data to encode.</param>
		public PostnetBarcode(string data):base(data) {}

		#region overrride members
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize ();
			startSymbol = '*';
			stopSymbol = '*';
			enableCheckSum = true;
			allowedSymbols = "0123456789";
			// 5, 9 or 11 digits, not counting the check digit.
			requiredLength = new int[] {5, 9, 11};

			barcodeSymbols['0'] = new HeightModulatedSymbol('0', 0, new byte[]{2, 2, 1, 1, 1});
			barcodeSymbols['1'] = new HeightModulatedSymbol('1', 1, new byte[]{1, 1, 1, 2, 2});
			barcodeSymbols['2'] = new HeightModulatedSymbol('2', 2, new byte[]{1, 1, 2, 1, 2});
			barcodeSymbols['3'] = new HeightModulatedSymbol('3', 3, new byte[]{1, 1, 2, 2, 1});
			barcodeSymbols['4'] = new HeightModulatedSymbol('4', 4, new byte[]{1, 2, 1, 1, 2});
			barcodeSymbols['5'] = new HeightModulatedSymbol('5', 5, new byte[]{1, 2, 1, 2, 1});
			barcodeSymbols['6'] = new HeightModulatedSymbol('6', 6, new byte[]{1, 2, 2, 1, 1});
			barcodeSymbols['7'] = new HeightModulatedSymbol('7', 7, new byte[]{2, 1, 1, 1, 2});
			barcodeSymbols['8'] = new HeightModulatedSymbol('8', 8, new byte[]{2, 1, 1, 2, 1});
			barcodeSymbols['9'] = new HeightModulatedSymbol('9', 9, new byte[]{2, 1, 2, 1, 1});
			// The frame bar is keyed by startSymbol, which is also the stopSymbol.
			barcodeSymbols[startSymbol] = new HeightModulatedSymbol(startSymbol, 0, new byte[]{2});
		}

		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetCheckSumSymbols.
		/// </summary>
		/// <returns>The CheckSum digit(s)</returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			// Null or empty data yields no check digit.
			if (data != null && data.Length > 0)
			{
				char[] symbols = new char[1];
				int sum = 0;
				int t = 0;
		
				// Digits only: subtracting 0x30 turns '0'..'9' into 0..9.
				for(int j = data.Length-1; j >= 0; j--)
				{
					t = data[j] - 0x30;
					sum += t;
				}

				if (sum % 10 == 0)
				{ // if data to encode generates sum that is exact multiple of 10, then assume checksum character is 0
					symbols[0] = (char)0x30;
				}
				else
				{
					// Adds what brings the total to the next multiple of 10: "12345" sums to 15,
					// giving 5.
					symbols[0] = (char)(0x30 + (10 - (sum % 10)));
				}

				return symbols;
			}
			return null;
		}
		#endregion
	}
}
