using System;
using System.Text;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// UPC-E barcode symbology.
	/// </summary>
	public class UPCEBarcode : EANBarcode
	{
		/// <summary>
		/// Holds one row per check digit. Each entry is added to a digit's value to choose its
		/// symbol set.
		/// </summary>
		private byte [][] parityPatterns;

		/// <summary>
		/// Create a new instance of UPC-E barcode.
		/// </summary>
		public UPCEBarcode () : base()
		{
		}

		/// <summary>
		/// Create a new instance of UPC-E barcode and assign the data.
		/// </summary>
		/// <param name="data">Data to be encoded into barcode.</param>
		public UPCEBarcode (string data) : base (data)
		{
		}

		/// <summary>
		/// Set initial barcode properties.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize ();

			separateCheckDigit = true;
			splitData = false;
			// Expects the number-system digit plus six digits. The check digit is computed from
			// the UPC-A expansion, not entered.
			requiredLength = new int [] {7};	// just to make API user safe
			
			parityPatterns = new byte [10][];
			// An entry of 16 shifts the digit to the symbol 16 above it, and 0 leaves it
			// unchanged. The check digit selects the row.
			parityPatterns [0] = new byte [] {16, 16, 16,  0,  0,  0};
			parityPatterns [1] = new byte [] {16, 16,  0, 16,  0,  0};
			parityPatterns [2] = new byte [] {16, 16,  0,  0, 16,  0};
			parityPatterns [3] = new byte [] {16, 16,  0,  0,  0, 16};
			parityPatterns [4] = new byte [] {16,  0, 16, 16,  0,  0};
			parityPatterns [5] = new byte [] {16,  0,  0, 16, 16,  0};
			parityPatterns [6] = new byte [] {16,  0,  0,  0, 16, 16};
			parityPatterns [7] = new byte [] {16,  0, 16,  0, 16,  0};
			parityPatterns [8] = new byte [] {16,  0, 16,  0,  0, 16};
			parityPatterns [9] = new byte [] {16,  0,  0, 16,  0, 16};
			
			barcodeSymbols ['\u00FF'] = new BarcodeSymbol ('\u00FF', 0, new byte [] {0, 1, 1, 1, 1, 1, 1});
		}

		/// <summary>
		/// Get the barcode text.
		/// </summary>
		/// <returns>Barcode text.</returns>
		protected override string GetBarcodeText()
		{
			// The check digit is computed on the 11-digit UPC-A expansion, not on the 7 entered
			// digits.
			string dataEncoded = Convert2UPCA (data);
			char [] sum = GetCheckSumSymbols (dataEncoded);
			string checkDigit = new string (sum);

			return data + checkDigit;
		}

		/// <summary>
		/// Get dehydrated barcode symbols.
		/// </summary>
		/// <returns>Dehydrated barcode symbols.</returns>
		protected override string GetBarcodeSymbols()
		{
			string start = startSymbol == '\0' ? "" : new string (startSymbol, 1);
			string stop = stopSymbol == '\0' ? "" : new string (stopSymbol, 1);
			string barcodeSymbols = "";

			if (data != null && data.Length > 0)
			{
				// The number-system digit is not drawn as a symbol. It is carried by the parity
				// choice in GetDataToEncode.
				barcodeSymbols = start + GetDataToEncode (data.Substring (1)) + stop;
			}

			return barcodeSymbols;
		}

		/// <summary>
		/// Get data to encode.
		/// </summary>
		/// <param name="originalData">Original input data.</param>
		/// <returns>Data to encode.</returns>
		protected override string GetDataToEncode (string originalData)
		{
			StringBuilder tmp = new StringBuilder ();
			// Uses the data field rather than originalData, because originalData lacks the
			// number-system digit.
			string dataEncoded = Convert2UPCA (data);
			char [] sum = GetCheckSumSymbols (dataEncoded);
			// Turns the check character into 0..9 for the row lookup.
			int index = sum [0] - 48;

			byte [] decoderRule = (byte []) parityPatterns [index];
			
			for (int i = 0; i < originalData.Length; i ++)
			{
				int digit = originalData [i] - 48;
				// Number system 0 uses the row as it stands. For system 1, 16 - x swaps every 16
				// and 0.
				int parity = data [0] == '0' ? decoderRule [i] : 16 - decoderRule [i];	// number system 1 uses the inverted parity pattern
				tmp.Append (Convert.ToChar (digit + parity));
			}
			
			return tmp.ToString ();
		}
		
		// Convert data to UPC-A format when generating checksum
		private string Convert2UPCA (string g)
		{
			string tmp = "";

			if (g != null && g.Length > 0)
			{
				// The seventh character picks the expansion, so g needs at least 7 characters. For
				// example, "0123450" gives "01200000345".
				if (g [6] == '0' || g [6] == '1' || g [6] == '2')
				{
					// 1st + 2nd + 7th + "0000" + 3rd + 4th + 5th
					tmp = g.Substring (1, 2) + g.Substring (6, 1) + "0000" + g.Substring (3, 3);
				}
				
				if (g [6] == '3')
				{
					// 1st + 2nd + 3rd + "00000" + 4th + 5th
					tmp = g.Substring (1, 3) + "00000" + g.Substring (4, 2);
				}
				
				if (g [6] == '4')
				{
					// 1st + 2nd + 3rd + 4th + "00000" + (5th)
					tmp = g.Substring (1, 4) + "00000" + g.Substring (5, 1);
				}
				if (g [6] == '5' || g [6] == '6' || g [6] == '7' || g [6] == '8' || g [6] == '9')
				{
					// 1st + 2nd + 3rd + 4th + 5th + "0000" + (6th)
					tmp = g.Substring (1, 5) + "0000" + g.Substring (6, 1);
				}

				// Prefixing the number-system digit gives 11 digits in every branch.
				tmp = g.Substring (0, 1) + tmp;
			}

			return tmp;
		}

		/// <summary>
		/// Validate data.
		/// </summary>
		/// <param name="rawData">Data to be encoded into barcode.</param>
		/// <returns>Result of data validation.</returns>
		protected internal override bool ValidateData (string rawData)
		{
			bool retV = base.ValidateData (rawData);

			if (retV == true)
			{
				// Accepts only number systems 0 and 1. rawData[0] is read only after the base
				// check has passed.
				if (rawData [0] != '0' && rawData [0] != '1')
				{
					retV = false;
				}
			}

			return retV;
		}
	}
}
