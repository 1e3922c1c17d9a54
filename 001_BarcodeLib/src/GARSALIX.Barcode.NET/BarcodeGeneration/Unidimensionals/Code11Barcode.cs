/*
 * Configures Code 11 and computes its check symbols. Initialize maps each character to a pattern
 * and a check value, with '*' framing the data. The base calls GetCheckSumSymbols when building
 * the encoded symbols and the display text. It returns one check character, or two once the data
 * plus the first check reaches ten characters.
 */
namespace GARSALIX.Barcode4NET
{
	///<summary>Code 11</summary>
	public class Code11Barcode : UnidimensionalBarcode
	{
		///<summary>Constructor</summary>
		public Code11Barcode()
		{
		}
		///<summary>Constructor</summary>
		///<param name="data">Data to be encoded into barcode</param>
		public Code11Barcode(string data): base(data)
		{
		}
		///<summary>Initialization logic</summary>
		protected override void Initialize()
		{
			startSymbol     = '*';
			stopSymbol      = '*';
			allowedSymbols  = "0123456789-";
			// With checksum on, GetBarcodeSymbols places the check symbols between the data and
			// the stop symbol.
			enableCheckSum  = true;

            // Each pattern is five widths: three bars and two spaces as drawn by the base Render.
            // The second argument is summed by GetCheckSumSymbols and mapped back by
            // GetSymbolByValue.
            barcodeSymbols['0'] = new BarcodeSymbol('0',   0, new byte[] {1, 1, 1, 1,  2});
            barcodeSymbols['1'] = new BarcodeSymbol('1',   1, new byte[] {2, 1, 1, 1,  2});
            barcodeSymbols['2'] = new BarcodeSymbol('2',   2, new byte[] {1, 2, 1, 1,  2});
            barcodeSymbols['3'] = new BarcodeSymbol('3',   3, new byte[] {2, 2, 1, 1,  1});
            barcodeSymbols['4'] = new BarcodeSymbol('4',   4, new byte[] {1, 1, 2, 1,  2});
            barcodeSymbols['5'] = new BarcodeSymbol('5',   5, new byte[] {2, 1, 2, 1,  1});
            barcodeSymbols['6'] = new BarcodeSymbol('6',   6, new byte[] {1, 2, 2, 1,  1});
            barcodeSymbols['7'] = new BarcodeSymbol('7',   7, new byte[] {1, 1, 1, 2,  2});
            barcodeSymbols['8'] = new BarcodeSymbol('8',   8, new byte[] {2, 1, 1, 2,  1});
            barcodeSymbols['9'] = new BarcodeSymbol('9',   9, new byte[] {2, 1, 1, 1,  1});
            barcodeSymbols['-'] = new BarcodeSymbol('-',  10, new byte[] {1, 1, 2, 1,  1});
            barcodeSymbols['*'] = new BarcodeSymbol('*',  11, new byte[] {1, 1, 2, 2,  1});
		}
		///<summary>Calculates the checksum for a given string</summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (enableCheckSum) 
			{
				char c  = '\0';
				char c2 = '\0';
				int sum = 0;
				string original = this.data;
				int length = original.Length;
				for (int i = 0; i < length; i++) 
				{	
					// Weights run from the right. For "123" the weights are 3, 2, 1, so the sum is
					// 3 + 4 + 3 = 10, and 10 % 11 selects '-'. Past ten characters the weights
					// cycle, with 10 in place of 0.
					int weight = (length - i) % 10;
					if (weight == 0)
					{
						weight = 10;
					}
                    var symb = ((BarcodeSymbol)barcodeSymbols[original[i]]);
					if (symb != null) 
					{
						sum += symb.CheckValue * weight;
					}
				}
				sum = sum % 11;
				c = GetSymbolByValue(sum);
				if (c != '\0') 
				{
					// The first check is appended to the local copy so the second check covers it.
					original +=c;
				}
				// Weights here cycle from 1 to 9, and this step runs only from nine data
				// characters upward.
				if (original.Length >= 10) 
				{
					sum = 0; 
					length = original.Length;
					for (int i = 0; i < length; i++) 
					{	
						int weight = (length - i) % 9;
						if (weight == 0) 
						{
							weight = 9;
						}
                        var symb = ((BarcodeSymbol)barcodeSymbols[original[i]]);
						if (symb != null) 
						{
							sum += symb.CheckValue * weight;
						}
					}
					sum = sum % 11;
					c2 = GetSymbolByValue(sum);
				}
				int count = 1;
				// c2 stays '\0' for shorter data, so the array then holds only the first check.
				if (c2 != '\0') 
				{
					count++;
				}
				char[] result = new char[count];
				result[0] = c;
				if (c2 != '\0') 
				{
					result[1] = c2;
				}
				return result;
			}
			// The base treats null as having no check symbols.
			return null;
		}
	}
}
