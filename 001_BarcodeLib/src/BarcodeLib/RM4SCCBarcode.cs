/*
 * Builds the RM4SCC character table and computes the single check character that follows the data.
 * Initialize fills barcodeSymbols with a four-entry bar array and a packed integer value for each
 * allowed character, and it fills the 6x6 dw grid. GetCheckSumSymbols sums the packed values of
 * the data characters, reduces each half modulo 6 and reads the result from dw, so Initialize must
 * run first. PrintSymbolValues works the packed values out again from the bar arrays and writes
 * them to the console.
 */
using System;
using System.Collections;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the RM4SCC Barcode symbology.
	/// </summary>
	public class RM4SCCBarcode : HeightModulatedBarcode
	{
		/// <summary>
		/// Grid of check characters indexed as dw[col][row], with both indexes in 0..5; each of the
		/// 36 allowed characters appears exactly once.
		/// </summary>
		private char [][] dw;
		/// <summary>
		/// Initializes a new instance of the <c>RM4SCCBarcode</c> class.
		/// </summary>
		public RM4SCCBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>RM4SCCBarcode</c> class.
		/// </summary>
		/// <param name="data">The RM4SCC data to encode.</param>
		public RM4SCCBarcode(string data):base(data) {}

		#region overrride members
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize()
		{
			// The base call comes first so that the start, stop, checksum and symbol settings
			// below replace whatever the base assigns.
			base.Initialize ();
			startSymbol = '(';
			stopSymbol = ')';
			enableCheckSum = true;
			allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
			dw = new char [6][];
			dw[0] = new char[]{'Z', 'U', 'V', 'W', 'X', 'Y'};
			dw[1] = new char[]{'5', '0', '1', '2', '3', '4'};
			dw[2] = new char[]{'B', '6', '7', '8', '9', 'A'};
			dw[3] = new char[]{'H', 'C', 'D', 'E', 'F', 'G'};
			dw[4] = new char[]{'N', 'I', 'J', 'K', 'L', 'M'};
			dw[5] = new char[]{'T', 'O', 'P', 'Q', 'R', 'S'};

			// The second argument packs a multiple of 256 with a low part from 0 to 5, and these
			// equal each character's own place in dw: '0' is 256+1, so dw[1][1] is '0', and 'Z' is
			// 0+0, so dw[0][0] is 'Z'.
			barcodeSymbols['0'] = new barcode4net_symbol091('0', 256+1, new byte[]{0, 0, 2, 2});
			barcodeSymbols['1'] = new barcode4net_symbol091('1', 256+2, new byte[]{0, 6, 3, 2});
			barcodeSymbols['2'] = new barcode4net_symbol091('2', 256+3, new byte[]{0, 6, 2, 3});
			barcodeSymbols['3'] = new barcode4net_symbol091('3', 256+4, new byte[]{6, 0, 3, 2});
			barcodeSymbols['4'] = new barcode4net_symbol091('4', 256+5, new byte[]{6, 0, 2, 3});
			barcodeSymbols['5'] = new barcode4net_symbol091('5', 256+0, new byte[]{6, 6, 3, 3});
			barcodeSymbols['6'] = new barcode4net_symbol091('6', 512+1, new byte[]{0, 3, 6, 2});
			barcodeSymbols['7'] = new barcode4net_symbol091('7', 512+2, new byte[]{0, 2, 0, 2});
			barcodeSymbols['8'] = new barcode4net_symbol091('8', 512+3, new byte[]{0, 2, 6, 3});
			barcodeSymbols['9'] = new barcode4net_symbol091('9', 512+4, new byte[]{6, 3, 0, 2});
			barcodeSymbols['A'] = new barcode4net_symbol091('A', 512+5, new byte[]{6, 3, 6, 3});
			barcodeSymbols['B'] = new barcode4net_symbol091('B', 512+0, new byte[]{6, 2, 0, 3});
			barcodeSymbols['C'] = new barcode4net_symbol091('C', 768+1, new byte[]{0, 3, 2, 6});
			barcodeSymbols['D'] = new barcode4net_symbol091('D', 768+2, new byte[]{0, 2, 3, 6});
			barcodeSymbols['E'] = new barcode4net_symbol091('E', 768+3, new byte[]{0, 2, 2, 0});
			barcodeSymbols['F'] = new barcode4net_symbol091('F', 768+4, new byte[]{6, 3, 3, 6});
			barcodeSymbols['G'] = new barcode4net_symbol091('G', 768+5, new byte[]{6, 3, 2, 0});
			barcodeSymbols['H'] = new barcode4net_symbol091('H', 768+0, new byte[]{6, 2, 3, 0});
			barcodeSymbols['I'] = new barcode4net_symbol091('I', 1024+1, new byte[]{3, 0, 6, 2});
			barcodeSymbols['J'] = new barcode4net_symbol091('J', 1024+2, new byte[]{3, 6, 0, 2});
			barcodeSymbols['K'] = new barcode4net_symbol091('K', 1024+3, new byte[]{3, 6, 6, 3});
			barcodeSymbols['L'] = new barcode4net_symbol091('L', 1024+4, new byte[]{2, 0, 0, 2});
			barcodeSymbols['M'] = new barcode4net_symbol091('M', 1024+5, new byte[]{2, 0, 6, 3});
			barcodeSymbols['N'] = new barcode4net_symbol091('N', 1024+0, new byte[]{2, 6, 0, 3});
			barcodeSymbols['O'] = new barcode4net_symbol091('O', 1280+1, new byte[]{3, 0, 2, 6});
			barcodeSymbols['P'] = new barcode4net_symbol091('P', 1280+2, new byte[]{3, 6, 3, 6});
			barcodeSymbols['Q'] = new barcode4net_symbol091('Q', 1280+3, new byte[]{3, 6, 2, 0});
			barcodeSymbols['R'] = new barcode4net_symbol091('R', 1280+4, new byte[]{2, 0, 3, 6});
			barcodeSymbols['S'] = new barcode4net_symbol091('S', 1280+5, new byte[]{2, 0, 2, 0});
			barcodeSymbols['T'] = new barcode4net_symbol091('T', 1280+0, new byte[]{2, 6, 3, 0});
			barcodeSymbols['U'] = new barcode4net_symbol091('U', 0+1, new byte[]{3, 3, 6, 6});
			barcodeSymbols['V'] = new barcode4net_symbol091('V', 0+2, new byte[]{3, 2, 0, 6});
			barcodeSymbols['W'] = new barcode4net_symbol091('W', 0+3, new byte[]{3, 2, 6, 0});
			barcodeSymbols['X'] = new barcode4net_symbol091('X', 0+4, new byte[]{2, 3, 0, 6});
			barcodeSymbols['Y'] = new barcode4net_symbol091('Y', 0+5, new byte[]{2, 3, 6, 0});
			barcodeSymbols['Z'] = new barcode4net_symbol091('Z', 0+0, new byte[]{2, 2, 0, 0});
			// The start and stop entries are keyed by '(' and ')', have the value 0 and hold a
			// single bar each.
			barcodeSymbols[startSymbol] = new barcode4net_symbol091(startSymbol, 0, new byte[]{3});
			barcodeSymbols[stopSymbol] = new barcode4net_symbol091(stopSymbol, 0, new byte[]{2});
		}
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetCheckSumSymbols.
		/// </summary>
		/// <returns>The CheckSum digit(s)</returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			// Null data gives null, not an empty array.
			if (data != null) 
			{
				char[] symbols = new char[1];
				int col = 0;
				int row = 0;
				// Each character of data needs an entry in barcodeSymbols, because a missing entry
				// fails at the cast or at the call that follows it.
				for (int i = 0; i < data.Length; i++)
				{
					barcode4net_symbol091 sym = (barcode4net_symbol091)barcodeSymbols[data[i]];
					// The bits above the low byte go into col and the low byte goes into row; for
					// example, returned values 257 and 258 sum to col 2 and row 3.
					col += sym.barcode4net_symbol01() >> 8;
					row += sym.barcode4net_symbol01() & 0xff;
				}
				// Modulo 6 keeps both sums valid dw indexes; with col 2 and row 3 the check
				// character is dw[2][3], which is '8'.
				col = col % 6;
				row = row % 6;
				symbols[0] = dw[col][row];
				return symbols;
			}
			return null;
		}
		#endregion

		#region temp
		/// <summary>
		/// Works out each entry's packed value from its Bars array, so the constants in Initialize
		/// can be compared with the printed lines.
		/// </summary>
		private void PrintSymbolValues()
		{
			foreach (DictionaryEntry entry in barcodeSymbols)
			{
				char key = (char)entry.Key;
				barcode4net_symbol091 sym = (barcode4net_symbol091)entry.Value;
				int col = 0;
				int row = 0;
				int result = 0;
				// The bar positions weigh 4, 2 and 1, and the fourth bar adds nothing; a bar value
				// of 2 adds to both sums, 3 only to col, 6 only to row, and 0 to neither.
				int[] weight = new int[] {4, 2, 1, 0};
				for (int j = 0; j < sym.Bars.Length; j++)
				{
					if (sym.Bars[j] == 2)
					{
						col += weight[j];
						row += weight[j];
					}
					if (sym.Bars[j] == 3)
					{
						col += weight[j];
					}
					if (sym.Bars[j] == 6)
					{
						row += weight[j];
					}
				}
				// A sum of exactly 6 is stored as 0; for '5', whose bars are {6,6,3,3}, row
				// reaches 6, becomes 0 and the result is 256, matching 256+0.
				if (col == 6) col = 0;
				if (row == 6) row = 0;
				// Packs the two sums the same way as the constants in Initialize, col times 256
				// plus row.
				result = col * 256 + row;
				Console.WriteLine("{0}: {1}", key, result);
			}
		}
		#endregion
	}
}
