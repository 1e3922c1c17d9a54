/*
 * Holds one fixed size configuration as byte values set once in the constructor and exposed only
 * through getters. The data codeword count is not stored but derived from rows, columns and error
 * correction codewords.
 */
namespace Symbologies
{
    internal class MicroPdf417SymbolSize
#region MicroPdf417SymbolSize
    {
        private byte rows;
        private byte columns;
        private byte errorCorrectionCodewords;
        private byte leftRAPStartIndex;
        private byte centerRAPStartIndex;
        private byte rightRAPStartIndex;
		private byte startClusterIndex;
		private byte eccIndex;

		/// <summary>
		/// Parameters take columns before rows, unlike the field order, so callers must pass them
		/// in this order.
		/// </summary>
		public MicroPdf417SymbolSize(byte symbolColumns, byte symbolRows, byte errorCorrectionCodewords, byte leftRAPStartIndex, byte centerRAPStartIndex, byte rightRAPStartIndex, byte startClusterIndex, byte eccIndex)
		{
			rows = symbolRows;
			columns = symbolColumns;
			this.errorCorrectionCodewords = errorCorrectionCodewords;
			this.leftRAPStartIndex = leftRAPStartIndex;
			this.centerRAPStartIndex = centerRAPStartIndex;
			this.rightRAPStartIndex = rightRAPStartIndex;
			this.startClusterIndex = startClusterIndex;
			this.eccIndex = eccIndex;
		}

		public byte GetRows()
        {
            return rows;
        }
        public byte GetColumns()
        {
            return columns;
        }
        public byte GetDataCodewords()
        {
            // The product is computed as an int and cast back to byte, so results outside 0 to 255
            // wrap; for example 4 columns and 10 rows with 22 error correction codewords give 40
            // minus 22, which is 18.
            return (byte)((rows * columns) - errorCorrectionCodewords);
        }
        public byte GetErrorCorrectionCodewords()
        {
            return errorCorrectionCodewords;
        }
        public byte GetLeftRAPStartIndex()
        {
            return leftRAPStartIndex;
        }
        public byte GetCenterRAPStartIndex()
        {
            return centerRAPStartIndex;
        }
        public byte GetRightRAPStartIndex()
        {
            return rightRAPStartIndex;
        }
		public byte GetStartClusterIndex()
		{
			return startClusterIndex;
		}
		public byte GetEccIndex()
		{
			return eccIndex;
		}
	} 
#endregion
}
