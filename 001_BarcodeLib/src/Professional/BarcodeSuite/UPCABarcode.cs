/*
 * Encodes UPC-A from 11 digits plus a check digit through the EAN base class. The 12-digit text
 * gets a leading "0" before encoding, so the base EAN encoding receives 13 digits.
 */
using System;
using System.Drawing.Design;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for UPCABarcode.
	/// </summary>
	public class UPCABarcode : EANBarcode
	{
		public UPCABarcode() : base(){}		
		public UPCABarcode(String data) : base(data) {}
		
		protected override void Initialize() 
		{
			base.Initialize();

			// EAN Barcode
			separateCheckDigit	= true;
			splitData			= true;
			requiredLength		= new int[] { 11 };
			
			// UPC Barcode
			groupEncodeCount		= 6;
			groupDisplayCount		= 5;
		}

		protected override string GetBarcodeText()
		{
			string upcData = "";

			char[] checkSum = GetCheckSumSymbols();
			// A null checksum leaves the text at the eleven data digits.
			if (checkSum != null)
			{
				upcData += checkSum[0];
			}

			return data + upcData;
		}

		protected override string GetBarcodeSymbols()
		{
			// Get Start and Stop character for UPC-A bar code
			string startChar =  (startSymbol == 0) ? "" : 
				new string((char)startSymbol, 1);
			string stopChar = (stopSymbol == 0) ? "" : 
				new string((char)stopSymbol, 1);
			string upcData = GetBarcodeText();

			// The symbols are built from the readable text, so they include the check digit
			// whenever the text does.
			string fullData = startChar + GetDataToEncode("0" + upcData) + stopChar;
			return fullData;
		}
	}
}
