using System;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// SSCC-18 barcode symbology is an indicia formatted using the GS1-128 standard.
	/// </summary>
	public class SSCC18Barcode : Code128CBarcode
	{
		/// <summary>
		/// Create a new instance of SSCC-18 barcode.
		/// </summary>
		public SSCC18Barcode () : base()
		{
		}

		/// <summary>
		/// Create a new instance of SSCC-18 barcode and assign the data.
		/// </summary>
		/// <param name="data">Data to be encoded into barcode.</param>
		public SSCC18Barcode (string data) : base (data)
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
			// Takes 17 data digits. The 18th digit, the check digit, is computed.
			requiredLength = new int [] {17};
			displayCheckSum = true;
			enableCheckSum = true;
		}

		/// <summary>
		/// Get the check digit for data to be encoded.
		/// </summary>
		/// <returns>Check digit character value.</returns>
		private char [] GetCheckDigit()
		{
			// Unlike in SCC-14, this depends on enableCheckSum. GetBarcodeSymbols sets it true
			// first, so the data encoded there carries the digit.
			if (enableCheckSum && data != null && data.Length > 0)
			{
				char [] tmp = new char [1];

				int sum = 0;
				bool three = true;

				// Weights alternate 3, 1 from the rightmost digit, with '0' (48) subtracted from
				// each character.
				for (int i = data.Length - 1; i >= 0; i --)
				{
					int k = three ? 3 : 1;
					int j = data [i] - 48;
					sum += j * k;
					three = !three;
				}

				// A sum of 57 gives '3', and a multiple of 10 gives '0'.
				if (sum % 10 == 0)
				{
					tmp [0] = '0';
				}
				else
				{
					tmp [0] = Convert.ToChar (48 + (10 - sum % 10));
				}

				return tmp;
			}

			return null;
		}

		/// <summary>
		/// Get the barcode text.
		/// </summary>
		/// <returns>Barcode text with SSCC-18 format.</returns>
		protected override string GetBarcodeText()
		{
			string checkDigit = "";

			// The human-readable check digit appears only when displayCheckSum is set.
			if (displayCheckSum)
			{
				char [] tmp = GetCheckDigit ();

				if (tmp != null)
				{
					checkDigit = new string (tmp [0], 1);
				}
			}

			return "(00)" + data + checkDigit;
		}

		/// <summary>
		/// Get the data with application identifier and check digit, encoded as Code 128C pairs.
		/// </summary>
		/// <returns>Digits for the Code 128C checksum.</returns>
		protected internal override string GetDataForChecksum()
		{
			char [] tmp = GetCheckDigit ();
			// "00" plus 17 digits plus the check digit makes 20 digits, which pair evenly for Code
			// 128C.
			return "00" + data + (tmp != null ? new string (tmp [0], 1) : "");
		}

		/// <summary>
		/// Get the dehydrated barcode symbols.
		/// </summary>
		/// <returns>Dehydrated barcode symbols.</returns>
		protected override string GetBarcodeSymbols()
		{
			string start = new string (startSymbol, 1);
			string stop = new string (stopSymbol, 1);
			string fnc = new string (Convert.ToChar (240), 1);
			// Must precede GetDataForChecksum below, so that the check digit is included in the
			// encoded pairs.
			enableCheckSum = true;
			char [] sum = GetCheckSumSymbols ();
			string checkDigit = "";

			if (sum != null)
			{
				checkDigit = new string (sum [0], 1);
			}

			// Symbol order is start, character 240, data pairs, check symbol, stop.
			string barcodeSymbols = start + fnc + GetDataToEncode (GetDataForChecksum ()) + checkDigit + stop;
			return barcodeSymbols;
		}
	}
}
