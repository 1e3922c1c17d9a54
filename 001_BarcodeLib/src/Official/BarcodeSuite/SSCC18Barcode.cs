/*
 * Produces the SSCC-18 form of a Code 128C barcode from 17 digits plus one mod-10 check digit. The
 * readable text puts "(00)" before the digits, and the symbols put a start symbol, the 'ð'
 * character and "00" before them. The check digit is computed only while enableCheckSum is set.
 * The readable text includes it only while displayCheckSum is also set.
 */
using System;
using System.Drawing.Design;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for SSCC18Barcode.
	/// </summary>
	public class SSCC18Barcode : Code128CBarcode
	{
		public SSCC18Barcode() : base(){}
		public SSCC18Barcode(String data) : base(data) {}
		
		protected override void Initialize() 
		{
			base.Initialize();

			allowedSymbols	= "0123456789";
			requiredLength	= new int[] {17};
			displayCheckSum	= true;
			enableCheckSum	= true;
		}

		/// <summary>
		/// Weights run 3, 1, 3… starting from the rightmost digit. For "123" the sum is 3*3 + 2*1 +
		/// 1*3 = 14, so the result is '6'. Returns null when enableCheckSum is off or data is
		/// empty.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (enableCheckSum && data != null && data.Length > 0)
			{
				// Prepare buffer for computing checksum
				char[] tmpSymbols = new char[1];

				// Compute the sum of weighted products
				int sumWeightedProduct = 0;
				bool lower = true;

				for (int i = data.Length - 1; i >= 0; i--)
				{
					int weight = lower ? 3 : 1;
					int product = data[i] - ASCII_0;
					sumWeightedProduct += product * weight;
					lower = !lower;
				}

				// The checksum is the complement of sum
				if (sumWeightedProduct % 10 == 0)
				{
					tmpSymbols[0] = ASCII_0;
				}
				else
				{
					tmpSymbols[0] = (char) ((int) ASCII_0 + 
						(10 - sumWeightedProduct % 10));
				}

				return tmpSymbols;
			}

			return null;
		}
		
		protected override string GetBarcodeText()
		{
			string checkSum = "";

			if (displayCheckSum)
			{
				char [] checkSumSymbols = GetCheckSumSymbols();
				if (checkSumSymbols != null) 
				{
					checkSum = new string(checkSumSymbols[0], 1);
				}
			}
			
			return "(00)" + data + checkSum;
		}

		protected override string GetBarcodeSymbols()
		{
			// Get Data Symbols
			string strStartSymbol	= new string((char) startSymbol, 1);
			string strStopSymbol	= new string((char) stopSymbol, 1);
			string strFNC1			= new string('ð', 1);

			// Compute SSCC-18 Data
			char [] checkSumSymbols = GetCheckSumSymbols();
			string checkSum = "";
			// With the checksum disabled, the null result leaves the check digit out of the bars
			// entirely.
			if (checkSumSymbols != null) 
			{
				checkSum = new string(checkSumSymbols[0], 1);
			}

			string data = strStartSymbol + strFNC1 + "00" + this.data +
				checkSum + strStopSymbol;

			return data;
		}
	}
}
