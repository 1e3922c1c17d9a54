/*
 * Draws a one-letter USPS FIM pattern chosen from the letters A to D. It uses no start or stop
 * symbol, no checksum, no readable text and no gap between characters.
 */
using System.Drawing.Design;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for USPSFIMBarcode.
	/// </summary>
	public class USPSFIMBarcode : UnidimensionalBarcode
	{
		public USPSFIMBarcode() : base(){}
		public USPSFIMBarcode(string data) : base(data) {}
		
		/// <summary>
		/// Does not call base.Initialize, so all the fields below are set here. Each letter gets
		/// its own fixed bar pattern.
		/// </summary>
		protected override void Initialize()
		{
			// Reset all data
			startSymbol				= '\0'; 
			stopSymbol				= '\0';
			enableCheckSum			= false;
			displayCheckSum			= false;
			allowedSymbols			= "ABCD";
			intercharacterGapSize	= 0;
			requiredLength			= new int[] {1};

			dataDisplayLocation		= BarcodeTextLocation.None;
			barcodeSymbols['A']		= new Barcode4NETBarcodeSymbol('A', 0, 
				new byte[] {1, 1, 1, 5, 1, 5, 1, 1, 1});
			barcodeSymbols['B']		= new Barcode4NETBarcodeSymbol('B', 1, 
 				new byte[] {1, 3, 1, 1, 1, 3, 1, 1, 1, 3, 1});
			barcodeSymbols['C']		= new Barcode4NETBarcodeSymbol('C', 2, 
				new byte[] {1, 1, 1, 3, 1, 3, 1, 3, 1, 1, 1});
			barcodeSymbols['D']		= new Barcode4NETBarcodeSymbol('D', 3, 
				new byte[] {1, 1, 1, 1, 1, 3, 1, 3, 1, 1, 1, 1, 1});
		}
	}
}
