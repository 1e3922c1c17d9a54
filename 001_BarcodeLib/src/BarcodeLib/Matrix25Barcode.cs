namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the Matrix 2 of 5 barcode symbology
	/// </summary>
	public class Matrix25Barcode : Code25Barcode
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <c>Matrix25Barcode</c> class.
		/// </summary>
		public Matrix25Barcode() {}
		/// <summary>
		/// Initializes a new instance of the <c>Matrix25Barcode</c> class.
		/// </summary>
		/// <param name="data">The Matrix 2 of 5 data to encode.</param>
		public Matrix25Barcode(string data):base(data) {}
		#endregion

		#region barcode methods
		/// <summary>
		/// Overridable. This method does the basic library settings initialization.
		/// </summary>
		protected override void Initialize()
		{
			// the library settings
			startSymbol = '\u00ff'; //start symbol
			// Start and stop share one character, so the single table entry added below serves
			// both.
			stopSymbol = '\u00ff';

			// base.Initialize is not called, so only these settings are made. No required length
			// or checksum is configured here.
			allowedSymbols = "0123456789";

			barcodeSymbols['0'] = new barcode4net_symbol081('0', 0, new byte[]{1, 1, 2, 2, 1});
			barcodeSymbols['1'] = new barcode4net_symbol081('1', 1, new byte[]{2, 1, 1, 1, 2});
			barcodeSymbols['2'] = new barcode4net_symbol081('2', 2, new byte[]{1, 2, 1, 1, 2});
			barcodeSymbols['3'] = new barcode4net_symbol081('3', 3, new byte[]{2, 2, 1, 1, 1});
			barcodeSymbols['4'] = new barcode4net_symbol081('4', 4, new byte[]{1, 1, 2, 1, 2});
			barcodeSymbols['5'] = new barcode4net_symbol081('5', 5, new byte[]{2, 1, 2, 1, 1});
			barcodeSymbols['6'] = new barcode4net_symbol081('6', 6, new byte[]{1, 2, 2, 1, 1});
			barcodeSymbols['7'] = new barcode4net_symbol081('7', 7, new byte[]{1, 1, 1, 2, 2});
			barcodeSymbols['8'] = new barcode4net_symbol081('8', 8, new byte[]{2, 1, 1, 2, 1});
			barcodeSymbols['9'] = new barcode4net_symbol081('9', 9, new byte[]{1, 2, 1, 2, 1});

			// The shared start/stop pattern has five elements like the digits, with symbol value
			// 0.
			barcodeSymbols[stopSymbol] = new barcode4net_symbol081(stopSymbol, 0, new byte[]{2, 1, 1, 1, 1});
		}
		#endregion
	}
}
