/*
 * Encodes eight-digit input as a Code 39 style barcode by turning the digits plus one check digit
 * into six base-32 characters. GetBarcodeSymbols calls GetCheckSumSymbols to get the check digit
 * and appends it to the data. It then passes the nine-digit string to GetDataToEncode for base-32
 * conversion and wraps the result in the start and stop symbols. Initialize supplies the symbol
 * table and settings that the inherited drawing code reads.
 */
using System.Text;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for Code32.
	/// </summary>
	public class Code32Barcode : Code39Barcode
	{		
		/// <summary>
		/// Alphabet for base-32 output. A character's index here equals the value given to it in
		/// Initialize, for example 'B' at index 10 and 'Z' at 31.
		/// </summary>
		private string base32Digits = "0123456789BCDFGHJKLMNPQRSTUVWXYZ";

		public Code32Barcode()
		{
		}
		
		public Code32Barcode(string data)
			: base(data)
		{
		}
		
		/// <summary>
		/// Restricts input to digits with a required length of 8. Registers the 32 output
		/// characters, each with its value and a nine-element width pattern, plus '*' for start and
		/// stop.
		/// </summary>
		protected override void Initialize()
		{
			startSymbol = '*';
			stopSymbol = '*';
			wideToNarrowRatio = 3.0f;
			allowedSymbols = "0123456789";
			requiredLength = new int[] { 8 };
			displayCheckSum = true;

			barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 1, 3, 3, 1, 3, 1, 1 });
			barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 3, 1, 1, 3, 1, 1, 1, 1, 3 });
			barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 3, 3, 1, 1, 1, 1, 3 });
			barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 3, 1, 3, 3, 1, 1, 1, 1, 1 });
			barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 1, 3, 3, 1, 1, 1, 3 });
			barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 3, 1, 1, 3, 3, 1, 1, 1, 1 });
			barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 1, 3, 3, 3, 1, 1, 1, 1 });
			barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 3, 1, 1, 3, 1, 3 });
			barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 3, 1, 1, 3, 1, 1, 3, 1, 1 });
			barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 1, 3, 3, 1, 1, 3, 1, 1 });

			barcodeSymbols['B'] = new BarcodeSymbol('B', 10, new byte[] { 1, 1, 3, 1, 1, 3, 1, 1, 3 });
			barcodeSymbols['C'] = new BarcodeSymbol('C', 11, new byte[] { 3, 1, 3, 1, 1, 3, 1, 1, 1 });
			barcodeSymbols['D'] = new BarcodeSymbol('D', 12, new byte[] { 1, 1, 1, 1, 3, 3, 1, 1, 3 });
			barcodeSymbols['F'] = new BarcodeSymbol('F', 13, new byte[] { 1, 1, 3, 1, 3, 3, 1, 1, 1 });
			barcodeSymbols['G'] = new BarcodeSymbol('G', 14, new byte[] { 1, 1, 1, 1, 1, 3, 3, 1, 3 });
			barcodeSymbols['H'] = new BarcodeSymbol('H', 15, new byte[] { 3, 1, 1, 1, 1, 3, 3, 1, 1 });
			barcodeSymbols['J'] = new BarcodeSymbol('J', 16, new byte[] { 1, 1, 1, 1, 3, 3, 3, 1, 1 });
			barcodeSymbols['K'] = new BarcodeSymbol('K', 17, new byte[] { 3, 1, 1, 1, 1, 1, 1, 3, 3 });
			barcodeSymbols['L'] = new BarcodeSymbol('L', 18, new byte[] { 1, 1, 3, 1, 1, 1, 1, 3, 3 });
			barcodeSymbols['M'] = new BarcodeSymbol('M', 19, new byte[] { 3, 1, 3, 1, 1, 1, 1, 3, 1 });
			barcodeSymbols['N'] = new BarcodeSymbol('N', 20, new byte[] { 1, 1, 1, 1, 3, 1, 1, 3, 3 });
			barcodeSymbols['P'] = new BarcodeSymbol('P', 21, new byte[] { 1, 1, 3, 1, 3, 1, 1, 3, 1 });
			barcodeSymbols['Q'] = new BarcodeSymbol('Q', 22, new byte[] { 1, 1, 1, 1, 1, 1, 3, 3, 3 });
			barcodeSymbols['R'] = new BarcodeSymbol('R', 23, new byte[] { 3, 1, 1, 1, 1, 1, 3, 3, 1 });
			barcodeSymbols['S'] = new BarcodeSymbol('S', 24, new byte[] { 1, 1, 3, 1, 1, 1, 3, 3, 1 });
			barcodeSymbols['T'] = new BarcodeSymbol('T', 25, new byte[] { 1, 1, 1, 1, 3, 1, 3, 3, 1 });
			barcodeSymbols['U'] = new BarcodeSymbol('U', 26, new byte[] { 3, 3, 1, 1, 1, 1, 1, 1, 3 });
			barcodeSymbols['V'] = new BarcodeSymbol('V', 27, new byte[] { 1, 3, 3, 1, 1, 1, 1, 1, 3 });
			barcodeSymbols['W'] = new BarcodeSymbol('W', 28, new byte[] { 3, 3, 3, 1, 1, 1, 1, 1, 1 });
			barcodeSymbols['X'] = new BarcodeSymbol('X', 29, new byte[] { 1, 3, 1, 1, 3, 1, 1, 1, 3 });
			barcodeSymbols['Y'] = new BarcodeSymbol('Y', 30, new byte[] { 3, 3, 1, 1, 3, 1, 1, 1, 1 });
			barcodeSymbols['Z'] = new BarcodeSymbol('Z', 31, new byte[] { 1, 3, 3, 1, 3, 1, 1, 1, 1 });

			barcodeSymbols['*'] = new BarcodeSymbol('*', 0, new byte[] { 1, 3, 1, 1, 3, 1, 3, 1, 1 });
		}

		/// <summary>
		/// Only data[0] to data[7] are read, so data shorter than eight characters throws.
		/// Characters at indexes 1, 3, 5 and 7 are doubled and their digits summed. For "12345678"
		/// the odd digits sum to 16, the doubled 4, 8, 12 and 16 give 4+8+3+7=22, and 38 % 10
		/// yields '8'.
		/// </summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (data != null)
			{
				int odd1 = data[0] - '0';
				int even1 = 2 * (data[1] - '0');
				int odd2 = data[2] - '0';
				int even2 = 2 * (data[3] - '0');
				int odd3 = data[4] - '0';
				int even3 = 2 * (data[5] - '0');
				int odd4 = data[6] - '0';
				int even4 = 2 * (data[7] - '0');

				int evenSum = even1 / 10 + even2 / 10 + even3 / 10 + even4 / 10 + even1 % 10 + even2 % 10 + even3 % 10 + even4 % 10;
				int oddSum = odd1 + odd2 + odd3 + odd4;

				int checkSum = (evenSum + oddSum) % 10;

				return new char[] { (char)(checkSum + '0') };
			}
			return null;
		}
		
		protected override string GetBarcodeSymbols()
		{
			// An empty string is used when the symbol is unset or display is turned off.
			string startSymbolString = (startSymbol == 0 || !displayStartStopSymbols)?"":new string(startSymbol,1);
			string stopSymbolString = (stopSymbol == 0 || !displayStartStopSymbols)?"":new string(stopSymbol,1);
			char[] checkSum = null;
			string checkSumString = "";
			
			checkSum = GetCheckSumSymbols();
			
			if (checkSum != null)
			{
				for (int i = 0; i < checkSum.Length; i++)
				{
					checkSumString += checkSum[i];
				}
			}

			// The check digit must be appended before conversion, because the base-32 form encodes
			// the whole nine-digit number rather than each digit.
			string barcodeSymbols = startSymbolString + 
				GetDataToEncode(data + checkSumString) +
				stopSymbolString;
			
			return barcodeSymbols;			
		}
		
		/// <summary>
		/// Repeated division by 32 prepends one digit per step, most significant first. For 100:
		/// the remainder 4 gives "4", then 3 gives "34", which pads to "000034". Nine digits are at
		/// most 999,999,999, below 32^6, so six characters always suffice. A value of zero pads to
		/// "000000".
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder sb = new StringBuilder();

			if (originalData != null && originalData.Length > 0)
			{
				int value = int.Parse(originalData);

				while (value != 0)
				{
					int remainder = value % 32;
					value = value / 32;
					sb.Insert(0, base32Digits[remainder].ToString());
				}
			}

			return sb.ToString().PadLeft(6, '0');
		}

		/// <summary>
		/// Puts "A" in front of whatever text the base class builds.
		/// </summary>
		protected override string GetBarcodeText()
		{
			return "A" + base.GetBarcodeText();
		}

	}
}
