using System;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Postnet barcode symbology is used in USA for mail tracking.
	/// </summary>
	public class PostnetBarcode : HeightModulatedBarcode
	{
		/// <summary>
		/// Create a new instance of Postnet barcode.
		/// </summary>
		public PostnetBarcode () : base()
		{
		}

		/// <summary>
		/// Create a new instance of Postnet barcode and assign the data.
		/// </summary>
		/// <param name="data">Data to be encoded into barcode.</param>
		public PostnetBarcode (string data) : base (data)
		{
		}

		/// <summary>
		/// Set all initial barcode properties.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize ();
			// Character 42 is '*', the key of the single-entry pattern defined below, so each end
			// of the barcode gets that one bar.
			startSymbol = stopSymbol = Convert.ToChar (42);
			enableCheckSum = true;
			allowedSymbols = "0123456789";
			// Lengths exclude the check digit, which GetCheckSumSymbols appends.
			requiredLength = new int []{5, 9, 11};

			//Initialize symbols
			barcodeSymbols ['0'] = new BarcodeSymbol ('0', 0, new byte [] {2, 2, 1, 1, 1});
			barcodeSymbols ['1'] = new BarcodeSymbol ('1', 1, new byte [] {1, 1, 1, 2, 2});
			barcodeSymbols ['2'] = new BarcodeSymbol ('2', 2, new byte [] {1, 1, 2, 1, 2});
			barcodeSymbols ['3'] = new BarcodeSymbol ('3', 3, new byte [] {1, 1, 2, 2, 1});
			barcodeSymbols ['4'] = new BarcodeSymbol ('4', 4, new byte [] {1, 2, 1, 1, 2});
			barcodeSymbols ['5'] = new BarcodeSymbol ('5', 5, new byte [] {1, 2, 1, 2, 1});
			barcodeSymbols ['6'] = new BarcodeSymbol ('6', 6, new byte [] {1, 2, 2, 1, 1});
			barcodeSymbols ['7'] = new BarcodeSymbol ('7', 7, new byte [] {2, 1, 1, 1, 2});
			barcodeSymbols ['8'] = new BarcodeSymbol ('8', 8, new byte [] {2, 1, 1, 2, 1});
			barcodeSymbols ['9'] = new BarcodeSymbol ('9', 9, new byte [] {2, 1, 2, 1, 1});
			barcodeSymbols ['*'] = new BarcodeSymbol ('*', 0, new byte [] {2});
		}

		/// <summary>
		/// Get the check digit for data to be encoded.
		/// </summary>
		/// <returns>Check digit character value.</returns>
		protected internal override char [] GetCheckSumSymbols()
		{
			if (data != null && data.Length > 0)
			{
				char [] tmp = new char [1];

				int sum = 0;

				for (int i = data.Length - 1; i >= 0; i --)
				{
					// Assumes every character is one of allowedSymbols; subtracting 48 maps
					// '0'..'9' to 0..9.
					int symbol = data [i] - 48;
					sum += symbol;
				}

				// A multiple of 10 must give '0', because 10 - 0 would produce ':' instead of a
				// digit.
				if (sum % 10 == 0)
				{
					tmp [0] = '0';
				}
				else
				{
					// Example: "12345" sums to 15, and 10 - 5 gives check digit '5'.
					tmp [0] = Convert.ToChar (48 + (10 - sum % 10));
				}
				
				return tmp;
			}
			else
			{
				// Null or empty data yields no check digit, so callers must test for null.
				return null;
			}
		}
	}
}
