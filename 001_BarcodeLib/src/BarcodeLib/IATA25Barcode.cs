namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the IATA 2 of 5 symbology
	/// </summary>
	public class IATA25Barcode : Code25Barcode
	{
		/// <summary>
		/// Initializes a new instance of the <c>IATA25Barcode</c> class.
		/// </summary>
		public IATA25Barcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>IATA25Barcode</c> class.
		/// </summary>
		/// <param name="data">The Code 2 of 5 IATA data to encode.</param>
		public IATA25Barcode(string data):base(data) {}

		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.UnidimensionalBarcode.Initialize.
		/// </summary>
		protected override void Initialize() 
		{
			// The start and stop characters lie outside the allowed digits, so their table entries
			// below never collide with data characters.
			startSymbol = '\u00fe'; //start symbol
			stopSymbol = '\u00ff';

			enableCheckSum = true;
			// Only sixteen data digits are accepted.
			requiredLength = new int[] { 16 };
			this.allowedSymbols = "0123456789";

			barcodeSymbols['0'] = new barcode4net_symbol081('0', 0, new byte[]{1, 1, 1, 1, 2, 1, 2, 1, 1});
			barcodeSymbols['1'] = new barcode4net_symbol081('1', 1, new byte[]{2, 1, 1, 1, 1, 1, 1, 1, 2});
			barcodeSymbols['2'] = new barcode4net_symbol081('2', 2, new byte[]{1, 1, 2, 1, 1, 1, 1, 1, 2});
			barcodeSymbols['3'] = new barcode4net_symbol081('3', 3, new byte[]{2, 1, 2, 1, 1, 1, 1, 1, 1});
			barcodeSymbols['4'] = new barcode4net_symbol081('4', 4, new byte[]{1, 1, 1, 1, 2, 1, 1, 1, 2});
			barcodeSymbols['5'] = new barcode4net_symbol081('5', 5, new byte[]{2, 1, 1, 1, 2, 1, 1, 1, 1});
			barcodeSymbols['6'] = new barcode4net_symbol081('6', 6, new byte[]{1, 1, 2, 1, 2, 1, 1, 1, 1});
			barcodeSymbols['7'] = new barcode4net_symbol081('7', 7, new byte[]{1, 1, 1, 1, 1, 1, 2, 1, 2});
			barcodeSymbols['8'] = new barcode4net_symbol081('8', 8, new byte[]{2, 1, 1, 1, 1, 1, 2, 1, 1});
			barcodeSymbols['9'] = new barcode4net_symbol081('9', 9, new byte[]{1, 1, 2, 1, 1, 1, 2, 1, 1});

			// Start and stop take symbol value 0 and three-element patterns, against nine elements
			// for each digit.
			barcodeSymbols[startSymbol] = new barcode4net_symbol081(startSymbol, 0, new byte[]{1, 1, 1});
			barcodeSymbols[stopSymbol] = new barcode4net_symbol081(stopSymbol, 0, new byte[]{2, 1, 1});
		}
	}
}
