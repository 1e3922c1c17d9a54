/*
 * Defines the USPS FIM symbology: a single letter A to D drawn as a fixed pattern, with no start
 * or stop symbol, no checksum and no human-readable text.
 */
namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// USPS FIM barcode symbology.
	/// </summary>
	public class USPSFIMBarcode : UnidimensionalBarcode
	{
		/// <summary>
		/// Create a new instance of USPS FIM barcode.
		/// </summary>
		public USPSFIMBarcode() : base ()
		{
		}

		public USPSFIMBarcode (string data) : base (data)
		{
		}

		protected override void Initialize()
		{
			startSymbol = stopSymbol = '\0';

			enableCheckSum = false;
			displayCheckSum = false;

			allowedSymbols = "ABCD";
			intercharacterGapSize = 0;
			requiredLength = new int [] {1};

			dataDisplayLocation = BarcodeTextLocation.None;

			//Initialize symbols
			barcodeSymbols ['A'] = new BarcodeSymbol ('A', 0, new byte [] {1, 1, 1, 5, 1, 5, 1, 1, 1});
			// Element counts differ (9, 11, 11, 13), but the entries of every pattern add up to
			// 17, e.g. A: 1+1+1+5+1+5+1+1+1.
			barcodeSymbols ['B'] = new BarcodeSymbol ('B', 1, new byte [] {1, 3, 1, 1, 1, 3, 1, 1, 1, 3, 1});
			barcodeSymbols ['C'] = new BarcodeSymbol ('C', 2, new byte [] {1, 1, 1, 3, 1, 3, 1, 3, 1, 1, 1});
			barcodeSymbols ['D'] = new BarcodeSymbol ('D', 3, new byte [] {1, 1, 1, 1, 1, 3, 1, 3, 1, 1, 1, 1, 1});
		}
	}
}
