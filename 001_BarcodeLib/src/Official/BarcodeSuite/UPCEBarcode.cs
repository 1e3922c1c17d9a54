/*
 * Encodes UPC-E from seven digits: a number-system digit of 0 or 1, then six data digits. The
 * check digit is not computed from those seven digits. It comes from their eleven-digit expansion
 * built by UPCE_SYMBOLS_ENCODE_TYPE. It appears in the readable text. In the bars it appears only
 * through the per-digit offsets GetDataToEncode takes from the UPCE_ENCODE_TYPE row it selects.
 */
using System;
using System.Text;
using System.Drawing.Design;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for UPCEBarcode.
	/// </summary>
	public class UPCEBarcode : EANBarcode
	{
		/// <summary>
		/// Ten rows of six offsets: one row per check-digit value, one offset per data digit.
		/// </summary>
		private byte[][] UPCE_ENCODE_TYPE;
		
		public UPCEBarcode() : base() {}
		
		public UPCEBarcode(String data) : base(data) {}

		protected override void Initialize() 
		{
			base.Initialize();

			// EAN Barcode
			separateCheckDigit	= true;
			splitData			= false;
			requiredLength		= new int[] {7};

			// UPC-E Barcode
			UPCE_ENCODE_TYPE = new byte[][] 
			{
				new byte[] {16, 16, 16, 0, 0, 0},
				new byte[] {16, 16, 0, 16, 0, 0},
				new byte[] {16, 16, 0, 0, 16, 0},
				new byte[] {16, 16, 0, 0, 0, 16},
				new byte[] {16, 0, 16, 16, 0, 0},
				new byte[] {16, 0, 0, 16, 16, 0},
				new byte[] {16, 0, 0, 0, 16, 16},
				new byte[] {16, 0, 16, 0, 16, 0},
				new byte[] {16, 0, 16, 0, 0, 16},
				new byte[] {16, 0, 0, 16, 0, 16}
			};

			barcodeSymbols['ÿ'] = new Barcode4NETBarcodeSymbol('ÿ', 0, 
				new byte[] {0, 1, 1, 1, 1, 1, 1});
		}

		protected override string GetBarcodeText()
		{
			// Compute UPC-E Data
			string upcData = UPCE_SYMBOLS_ENCODE_TYPE(this.data);
			
			// Compute Checksum
			char[] checkSum = GetCheckSumSymbols(upcData);
			string strCheckSum = new string(checkSum);

			return data + strCheckSum;
		}

		protected override string GetBarcodeSymbols()
		{
			// Get Start and Stop character for UPC-A bar code
			string startChar =  (startSymbol == 0) ? "" : 
				new string((char)startSymbol, 1);
			string stopChar = (stopSymbol == 0) ? "" : 
				new string((char)stopSymbol, 1);
			
			string upcData = "";

			// Compute UPC-E Data
			if (data != null && data.Length > 0)
			{
				// The leading number-system digit is dropped here. Its only role is to decide, in
				// GetDataToEncode, whether the row's offsets are inverted.
				upcData = startChar + GetDataToEncode(data.Substring(1)) + stopChar;
			}
			return upcData;
		}

		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder newData = new StringBuilder();

			string upcData = UPCE_SYMBOLS_ENCODE_TYPE(this.data);
			// Compute Checksum
			char[] checkSum = GetCheckSumSymbols(upcData);
			// With check digit 0 and data starting with '0', row {16,16,16,0,0,0} applies, so a
			// first digit 5 becomes char 21. Data starting with '1' inverts the offset to 16 - 16
			// = 0, which gives char 5. originalData must hold at most six digits to stay within
			// the row.
			int systemValue = ((int) checkSum[0]) - ASCII_0;
			bool invertParity = (data[0] != '0');

			byte[] type = UPCE_ENCODE_TYPE[systemValue];

			for (int i = 0 ; i < originalData.Length ; i++)
			{
				int digit = ((int)originalData[i])-ASCII_0;
				newData.Append((char) (digit + (invertParity ? 16 - type[i] : type[i])));
			}

			return newData.ToString();
		}

		private string UPCE_SYMBOLS_ENCODE_TYPE(string upc_d)
		{
			string upcData = "";
			if (upc_d != null && upc_d.Length > 0)
			{
				// The last of the seven digits chooses the expansion. For "0123453" the '3' branch
				// gives "123" + "00000" + "45", and prefixing the first digit makes "01230000045".
				// Each branch yields ten digits, eleven with the prefix.
				if ((upc_d[6] == '0') || (upc_d[6] == '1') || (upc_d[6] == '2'))
				{
					upcData = upc_d.Substring(1,2) + upc_d.Substring(6,1) +
						"0000" + upc_d.Substring(3,3);
				}
				if (upc_d[6] == '3')
				{
					upcData = upc_d.Substring(1,3) + "00000" + upc_d.Substring(4,2);
				}
				if (upc_d[6] == '4')
				{
					upcData = upc_d.Substring(1,4) + "00000" + upc_d.Substring(5,1);
				}
				if ((upc_d[6] == '5') || (upc_d[6] == '6') || (upc_d[6] == '7') ||
					(upc_d[6] == '8') || (upc_d[6] == '9'))
				{
					upcData = upc_d.Substring(1,5) + "0000" + upc_d.Substring(6,1);
				}

				upcData = upc_d.Substring(0,1) + upcData;
			}
			return upcData;
		}

		protected internal override bool ValidateData(string rawData)
		{
			bool isValid = base.ValidateData(rawData);
			
			// UPC-E data must start with 0 or 1
			if (isValid && rawData[0] != ASCII_0 && rawData[0] != ASCII_1) 
				isValid = false;

			return isValid;
		}
	}
}
