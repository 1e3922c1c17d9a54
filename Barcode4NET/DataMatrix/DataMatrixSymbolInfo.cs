/*
 * Holds one entry of the DataMatrix size table: symbol dimensions, data region layout, data and
 * error-correction codeword counts, and the interleave split. Its getters derive the data region
 * and matrix sizes. Size selection, padding, Reed-Solomon interleaving, placement and rendering
 * all read these values.
 */
namespace GARSALIX.Barcode4NET.DataMatrix
{
	/// <summary>
	/// Clause 10.5.3
	/// </summary>
	internal class DataMatrixSymbolInfo
	{
		private int symbolRows;
		private int symbolColumns;
		private int horizontalDataRegions;
		private int verticalDataRegions;
		private int dataCodewords;
		private int errorCorrectionCodewords;

		private int interleavedBlocks;
		private int interleavedDataBlock;

		public DataMatrixSymbolInfo(int symbolRows, int symbolColumns, int horizontalDataRegions, int verticalDataRegions, int dataCodewords, int errorCorrectionCodewords, int interleavedBlocks, int interleavedDataBlock)
		{
			this.symbolRows = symbolRows;
			this.symbolColumns = symbolColumns;
			this.horizontalDataRegions = horizontalDataRegions;
			this.verticalDataRegions = verticalDataRegions;
			this.dataCodewords = dataCodewords;
			this.errorCorrectionCodewords = errorCorrectionCodewords;
			this.interleavedBlocks = interleavedBlocks;
			this.interleavedDataBlock = interleavedDataBlock;
		}

		public int SymbolRows() {return symbolRows;}
		public int SymbolColumns() {return symbolColumns;}
		// IEC16022:1998(E)  Page 42, Table 8
		public int DataRegionRows() {return (symbolRows - (2 * verticalDataRegions)) / verticalDataRegions;} // Known as mod_R
		public int DataRegionColumns() {return (symbolColumns - (2 * horizontalDataRegions)) / horizontalDataRegions;}//Known as mod_C
		public int HorizontalDataRegions() {return horizontalDataRegions;}
		public int VerticalDataRegions() {return verticalDataRegions;}
        public int MatrixRows() { return this.DataRegionRows() * verticalDataRegions; }
        public int MatrixColumns() { return this.DataRegionColumns() * horizontalDataRegions; }
		public int DataCodewords() {return dataCodewords;}
		public int ErrorCorrectionCodewords() {return errorCorrectionCodewords;}
		public int InterleavedBlocks() {return interleavedBlocks;}
		public int InterleavedDataBlock() {return interleavedDataBlock;}
	}
}
