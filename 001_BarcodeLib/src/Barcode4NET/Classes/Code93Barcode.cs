/*
 * Defines a Code 93 barcode type that fills the base class's symbol table with bar/space width
 * patterns and computes two modulo-47 check symbols. Initialize sets the start and stop
 * characters, the allowed data characters, the check-sum switch and one entry per character.
 * GetCheckSumSymbols reads those entries' values: it computes the first check symbol from the
 * data, appends it, then computes the second check symbol over the longer string.
 */
namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Code 93 barcode.
	/// </summary>
	public class Code93Barcode : UnidimensionalBarcode
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the Code93Barcode class.
		/// </summary>
		public Code93Barcode()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Code93Barcode class.
		/// </summary>
		/// <param name="data">The data to encode</param>
		public Code93Barcode(string data) : base(data)
		{
		}

		#endregion

		#region UnidimensionalBarcode Members

		/// <summary>
		/// Initializes common settings
		/// </summary>
		protected override void Initialize()
		{
			startSymbol	= '*';
			stopSymbol	= '\u00FF';
			allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

			enableCheckSum = true;

			intercharacterGapSize = 0;

			// Each entry holds a character, its check-sum value, then its element widths. For
			// example, '0' has widths 1,3,1,1,1,2, which add up to nine.
			barcodeSymbols['0']				= new BarcodeSymbol('0',	0,	1,3,1,1,1,2);
			barcodeSymbols['1']				= new BarcodeSymbol('1',	1,	1,1,1,2,1,3);
			barcodeSymbols['2']				= new BarcodeSymbol('2',	2,	1,1,1,3,1,2);
			barcodeSymbols['3']				= new BarcodeSymbol('3',	3,	1,1,1,4,1,1);
			barcodeSymbols['4']				= new BarcodeSymbol('4',	4,	1,2,1,1,1,3);
			barcodeSymbols['5']				= new BarcodeSymbol('5',	5,	1,2,1,2,1,2);
			barcodeSymbols['6']				= new BarcodeSymbol('6',	6,	1,2,1,3,1,1);
			barcodeSymbols['7']				= new BarcodeSymbol('7',	7,	1,1,1,1,1,4);
			barcodeSymbols['8']				= new BarcodeSymbol('8',	8,	1,3,1,2,1,1);
			barcodeSymbols['9']				= new BarcodeSymbol('9',	9,	1,4,1,1,1,1);
			barcodeSymbols['A']				= new BarcodeSymbol('A',	10,	2,1,1,1,1,3);
			barcodeSymbols['B']				= new BarcodeSymbol('B',	11,	2,1,1,2,1,2);
			barcodeSymbols['C']				= new BarcodeSymbol('C',	12,	2,1,1,3,1,1);
			barcodeSymbols['D']				= new BarcodeSymbol('D',	13,	2,2,1,1,1,2);
			barcodeSymbols['E']				= new BarcodeSymbol('E',	14,	2,2,1,2,1,1);
			barcodeSymbols['F']				= new BarcodeSymbol('F',	15,	2,3,1,1,1,1);
			barcodeSymbols['G']				= new BarcodeSymbol('G',	16,	1,1,2,1,1,3);
			barcodeSymbols['H']				= new BarcodeSymbol('H',	17,	1,1,2,2,1,2);
			barcodeSymbols['I']				= new BarcodeSymbol('I',	18,	1,1,2,3,1,1);
			barcodeSymbols['J']				= new BarcodeSymbol('J',	19,	1,2,2,1,1,2);
			barcodeSymbols['K']				= new BarcodeSymbol('K',	20,	1,3,2,1,1,1);
			barcodeSymbols['L']				= new BarcodeSymbol('L',	21,	1,1,1,1,2,3);
			barcodeSymbols['M']				= new BarcodeSymbol('M',	22,	1,1,1,2,2,2);
			barcodeSymbols['N']				= new BarcodeSymbol('N',	23,	1,1,1,3,2,1);
			barcodeSymbols['O']				= new BarcodeSymbol('O',	24,	1,2,1,1,2,2);
			barcodeSymbols['P']				= new BarcodeSymbol('P',	25,	1,3,1,1,2,1);
			barcodeSymbols['Q']				= new BarcodeSymbol('Q',	26,	2,1,2,1,1,2);
			barcodeSymbols['R']				= new BarcodeSymbol('R',	27,	2,1,2,2,1,1);
			barcodeSymbols['S']				= new BarcodeSymbol('S',	28,	2,1,1,1,2,2);
			barcodeSymbols['T']				= new BarcodeSymbol('T',	29,	2,1,1,2,2,1);
			barcodeSymbols['U']				= new BarcodeSymbol('U',	30,	2,2,1,1,2,1);
			barcodeSymbols['V']				= new BarcodeSymbol('V',	31,	2,2,2,1,1,1);
			barcodeSymbols['W']				= new BarcodeSymbol('W',	32,	1,1,2,1,2,2);
			barcodeSymbols['X']				= new BarcodeSymbol('X',	33,	1,1,2,2,2,1);
			barcodeSymbols['Y']				= new BarcodeSymbol('Y',	34,	1,2,2,1,2,1);
			barcodeSymbols['Z']				= new BarcodeSymbol('Z',	35,	1,2,3,1,1,1);

			barcodeSymbols['-']				= new BarcodeSymbol('-',	36,	1,2,1,1,3,1);
			barcodeSymbols['.']				= new BarcodeSymbol('.',	37,	3,1,1,1,1,2);
			barcodeSymbols[' ']				= new BarcodeSymbol(' ',	38,	3,1,1,2,1,1);
			barcodeSymbols['$']				= new BarcodeSymbol('$',	39,	3,2,1,1,1,1);
			barcodeSymbols['/']				= new BarcodeSymbol('/',	40,	1,1,2,1,3,1);
			barcodeSymbols['+']				= new BarcodeSymbol('+',	41,	1,1,3,1,2,1);
			barcodeSymbols['%']				= new BarcodeSymbol('%',	42,	2,1,1,1,3,1);
			// The start character '*' shares value 0 with '0'. Its entry is told apart by its
			// widths, not its value.
			barcodeSymbols['*']				= new BarcodeSymbol('*',	0,	1,1,1,1,4,1);
			// The stop entry has seven widths instead of six, so it ends with one more element
			// than the other entries.
			barcodeSymbols['\u00FF']		= new BarcodeSymbol('\u00FF',0,	1,1,1,1,4,1,1);

			// These four extra entries carry values 43 to 46, above the 0 to 42 range of the
			// allowed characters. They are not in allowedSymbols.
			barcodeSymbols['\u00FB']		= new BarcodeSymbol('\u00FB',43,1,2,1,2,2,1); //($)
			barcodeSymbols['\u00FC']		= new BarcodeSymbol('\u00FC',44,3,1,2,1,1,1); //(/)
			barcodeSymbols['\u00FD']		= new BarcodeSymbol('\u00FD',45,3,1,1,1,2,1); //(+)
			barcodeSymbols['\u00FE']		= new BarcodeSymbol('\u00FE',46,1,2,2,2,1,1); //(%)
		}

		/// <summary>
		/// Calculates the check sum symbols
		/// </summary>
		/// <returns>Returns the check sum symbol</returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			// When the check sum is disabled, the method returns null instead of an array.
			if (enableCheckSum)
			{
				// Slot 0 holds the first check symbol and slot 1 the second. A slot stays '\0'
				// when no symbol is found for its value.
				char[] checkSumSymbols = new char[2];
				
				// calc p
				int checkSum1 = 0;
				string dataString = GetDataToEncode(data);
				int length = dataString.Length;
				for (int i=0; i<length; i++)
				{
					// Weights count up from 1 at the rightmost character and wrap after 20. For
					// data "AB", A (10) gets weight 2 and B (11) gets weight 1, so the sum is 31.
					int pos = (length-i) % 20;
					
					// Max weight 20 for C
					if (pos == 0) 
						pos = 20;

					BarcodeSymbol symbol = (BarcodeSymbol)barcodeSymbols[dataString[i]];
					// Characters with no table entry are skipped and add nothing to the sum.
					if (symbol != null)
						checkSum1 += symbol.Value*pos;

				}
				// Continuing the example, 31 % 47 = 31, which is the value of 'V' in the table
				// above.
				checkSum1 = checkSum1%47;

				char symbolC = GetSymbolByValue(checkSum1);
				if (symbolC != '\0')
				{
					checkSumSymbols[0] = symbolC;
					// The second check sum must include the first check symbol, so it is appended
					// before the second pass runs.
					dataString += symbolC;
				}

				// calc k
				int checkSum2 = 0;
				length = dataString.Length;
				for (int i=0; i<length; i++)
				{
					// Same weighting as before, but the weights wrap after 15. For "ABV": 10·3 +
					// 11·2 + 31·1 = 83, and 83 % 47 = 36, which is '-'.
					int pos = (length-i) % 15;
					
					// Max weight 15 for K
					if (pos == 0) 
						pos = 15;

					BarcodeSymbol symbol = (BarcodeSymbol)barcodeSymbols[dataString[i]];
					if (symbol != null)
						checkSum2 += symbol.Value*pos;

				}
				checkSum2 = checkSum2%47;

				char symbolK = GetSymbolByValue(checkSum2);
				if (symbolK != '\0')
				{
					checkSumSymbols[1] = symbolK;
				}

				return checkSumSymbols;
			}

			return null;
		}

		#endregion
	}
}
