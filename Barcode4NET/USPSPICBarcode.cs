/*
 * Builds USPS PIC barcodes on Code 128C with a leading FNC1 from 21 or 29 digits, to which a
 * mod-10 check digit is appended. GetDataForChecksum produces that extended string. GetBarcodeText
 * splits it into spaced groups for display, and GetBarcodeSymbols encodes it and adds the symbol
 * returned by the inherited GetCheckSumSymbols before the stop.
 */
using System;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// USPS PIC barcode symbology.
	/// </summary>
	public class USPSPICBarcode : Code128CBarcode
	{
		/// <summary>
		/// Create a new instance of USPS PIC barcode.
		/// </summary>
		public USPSPICBarcode () : base()
		{
		}

		/// <summary>
		/// Create a new instance of USPS PIC barcode and assign the data.
		/// </summary>
		/// <param name="data">Data to be encoded into barcode.</param>
		public USPSPICBarcode (string data) : base (data)
		{
		}

		/// <summary>
		/// Set initial barcode properties.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize ();
			leadingFNC1 = true;
			allowedSymbols = "0123456789";
			requiredLength = new int [] {21, 29};
			displayCheckSum = true;
			enableCheckSum = true;
		}

		/// <summary>
		/// Get barcode text.
		/// </summary>
		/// <returns>Barcode text.</returns>
		protected override string GetBarcodeText()
		{
			string tData = GetDataForChecksum ();

			// For 21 digits plus the check digit (22 characters) this gives 4+4+4+4+4+2.
			if (tData.StartsWith ("91"))
			{
				return
					tData.Substring (0, 4) + " " +
					tData.Substring (4, 4) + " " +
					tData.Substring (8, 4) + " " +
					tData.Substring (12, 4) + " " +
					tData.Substring (16, 4) + " " +
					tData.Substring (20);
			}
			else if (tData.StartsWith ("420"))
			{
				// With 29 digits plus the check digit (30 characters) this gives 3+5+4+4+4+4+4+2.
				return
					tData.Substring (0, 3) + " " +
					tData.Substring (3, 5) + " " +
					tData.Substring (8, 4) + " " +
					tData.Substring (12, 4) + " " +
					tData.Substring (16, 4) + " " +
					tData.Substring (20, 4) + " " +
					tData.Substring (24, 4) + " " +
					tData.Substring (28);
			}

			// Any other prefix shows no text.
			return "";
		}

		internal protected override string GetDataForChecksum()
		{
			if (data != null)
			{
				string dataForChecksum = data;

				if (dataForChecksum.StartsWith ("420"))
				{
					// The 420 prefix and the five digits after it are left out of the sum, but the
					// returned string still contains them.
					dataForChecksum = dataForChecksum.Substring (8);
				}

				int sum1 = 0;
				int sum3 = 0;
				int i;

				for (i = 0; i < dataForChecksum.Length; i ++)
				{
					// Counting from the left, even positions are weighted 3 and odd positions 1.
					if (i % 2 == 0)
					{
						sum3 = sum3 + (3 * (dataForChecksum [i] - 48));
					}
					else
					{
						sum1 = sum1 + (dataForChecksum [i] - 48);
					}
				}

				int checkDigit = (sum1 + sum3) % 10;
				// The outer modulo turns 10 into 0. For example, "12" gives 3*1+2 = 5, and
				// (10-5)%10 = 5.
				checkDigit = (10 - checkDigit) % 10;

				return data + Convert.ToChar (checkDigit + 48);
			}
			else
			{
				return "";
			}
		}

		protected override string GetBarcodeSymbols()
		{
			// The start and stop symbols are dropped when displayStartStopSymbols is off.
			string start = startSymbol == '\0' || !displayStartStopSymbols? "" : new string (startSymbol, 1);
			string stop = stopSymbol == '\0' || !displayStartStopSymbols ? "" : new string (stopSymbol, 1);
			string fnc = new string (Convert.ToChar (240), 1);

			enableCheckSum = true;

			char [] sum = GetCheckSumSymbols ();
			
			string dataForChecksum = GetDataForChecksum ();
			// enableCheckSum is forced on just before the call, and the first checksum character
			// goes after the encoded data and before the stop.
			string barcodeSymbols = start + fnc + GetDataToEncode (dataForChecksum) + sum [0] + stop;
			
			return barcodeSymbols;
		}
	}
}
