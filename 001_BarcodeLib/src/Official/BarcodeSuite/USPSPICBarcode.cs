/*
 * Builds USPS package barcodes in Code 128C from 21 or 29 digits. GetDataForChecksum appends a
 * mod-10 digit to the data. Both the grouped readable text and the encoded symbols are built from
 * that extended string, and the symbols also add the base class's check symbol.
 */
using System;
using System.Drawing.Design;


namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for USPSPICBarcode.
	/// </summary>
	public class USPSPICBarcode : Code128CBarcode
	{
		public USPSPICBarcode() : base() {}
		public USPSPICBarcode(string data) : base(data) {}
		
		protected override void Initialize()
		{
			base.Initialize();

			allowedSymbols	= "0123456789";
			requiredLength	= new int[] {21, 29};
			displayCheckSum		= true;
			enableCheckSum		= true;
		}

		protected override string GetBarcodeText()
		{
			string strData = GetDataForChecksum();
			// With the appended digit, a "91" string of 22 digits prints as five groups of four
			// followed by two. A "420" string of 30 digits prints as 3, 5, five groups of four,
			// then two. Any other prefix gives no text.
			if (strData.StartsWith("91"))
			{
				return strData.Substring(0, 4) + " " + strData.Substring(4, 4) + " "
					+ strData.Substring(8, 4) + " " + strData.Substring(12, 4) + " "
					+ strData.Substring(16, 4) + " " + strData.Substring(20);
			}
			else if (strData.StartsWith("420"))
			{
				return strData.Substring(0, 3) + " " + strData.Substring(3, 5) + " "
					+ strData.Substring(8, 4) + " " + strData.Substring(12, 4) + " "
					+ strData.Substring(16, 4) + " " + strData.Substring(20, 4) + " "
					+ strData.Substring(24, 4) + " " + strData.Substring(28);
			}

			return "";
		}

		protected internal override string GetDataForChecksum()
		{
			if (data != null)
			{
				string strData = data;
				// For "420" data, the first eight characters are skipped only in the sum. Weight 3
				// falls on even indexes, so "1234" sums 3+2+9+4 = 18 and gets '2' appended.
				if (strData.StartsWith("420"))
					strData = strData.Substring(8);

				int digitsSum = 0;
				int digitsTimesThreeSum = 0;
				for (int i = 0; i < strData.Length; i++) 
				{
					if (i % 2 == 0)
						digitsTimesThreeSum += 3 * ((int) strData[i] - ASCII_0);
					else
						digitsSum += (int) strData[i] - ASCII_0;
				}
				int checkSum = (digitsSum + digitsTimesThreeSum) % 10;
				checkSum = (10 - checkSum) % 10;

				return data + (char) (checkSum + ASCII_0);
			}
			return "";
		}

		protected override string GetBarcodeSymbols()
		{
			// Get Data Symbols
			string strStartSymbol	=  (startSymbol == 0) || (!displayStartStopSymbols) ? "" : 
				new string((char) startSymbol, 1);
			string strStopSymbol        = (stopSymbol == 0) || (!displayStartStopSymbols) ? "" : 
				new string((char) stopSymbol, 1);
			string strFNC1			= new string('ð', 1);

			// Compute Checksum
			enableCheckSum = true;
			char[] checkSumSymbols = GetCheckSumSymbols();

			string strData = GetDataForChecksum();

			// Compute USPSPIC Data
			strData = strStartSymbol + strFNC1 + GetDataToEncode(strData) +
				checkSumSymbols[0] + strStopSymbol;

			return strData;
		}
	}
}
