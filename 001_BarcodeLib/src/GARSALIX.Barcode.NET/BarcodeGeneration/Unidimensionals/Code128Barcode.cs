namespace GARSALIX.Barcode4NET
{
	///<summary>UCC / EAN - 128 implementation</summary>
	public abstract class Code128Barcode : UnidimensionalBarcode
	{
		///<summary>Constructor</summary>
		public Code128Barcode()
		{
		}
		///<summary>Constructor</summary>
		///<param name="data">Data to be encoded into barcode</param>
		public Code128Barcode(string data): base(data)
		{
		}
		///<summary>Initialization logic</summary>
		protected override void Initialize()
		{
			stopSymbol					= (char)0xFF;
			// Symbols are drawn without gaps, because Render multiplies this gap by barWidth.
			intercharacterGapSize	    = 0.0f;
			enableCheckSum              = true;
			DisplayCheckSum             = false; // UCC / EAN 128 should not display the checksum
		}
		///<summary>Calculates the checksum for a given string</summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			if (enableCheckSum)
			{
                // startSymbol must be in the table, otherwise symb is null and the next line
                // throws.
                var symb = ((BarcodeSymbol)barcodeSymbols[startSymbol]);

				int sum  = symb.CheckValue;
				string sourceData = GetDataToEncode(this.data);

				for (int i = 0; i < sourceData.Length; i++)
				{
					symb = ((BarcodeSymbol)barcodeSymbols[sourceData[i]]);
					if (symb != null)
					{
						// Positions are 1-based over the encoded data. Skipped characters still
						// use up a position. For a start value of 104 and data values 33, 34: 104
						// + 33 + 68 = 205, and 205 % 103 = 102.
						sum += symb.CheckValue * (i + 1);
					}
				}
				sum %= 103;
				char c = this.GetSymbolByValue(sum);
				char[] result = new char[1] {c};
				return result;
			}
			return null;
		}
	}
}
