using System;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// A representation of the current PDF417 symbol's dimensions and configuration.
	/// </summary>
	internal class PDF417SymbolInfo
	{
		//Symbol Properties
		private byte SymbolRows;
		private byte SymbolColumns;
		private byte ECCCodeWords;
		private byte LRAPStartIndex;
		private byte CRAPStartIndex;
		private byte RRAPStartIndex;
		private byte StartClusterIndex;
		private byte ECCIndex;

		/// <summary>
		/// Columns come before rows in this parameter list, the reverse of the field order, so
		/// callers must pass the column count first.
		/// </summary>
		public PDF417SymbolInfo(byte symbolColumns, byte symbolRows, byte errorCorrectionCodewords,
		                    byte leftRAPStartIndex, byte centerRAPStartIndex, byte rightRAPStartIndex, 
		                    byte startClusterIndex, byte eccIndex)
		{
			// These fields are only assigned here, so an instance never changes after it is
			// created.
			SymbolRows = symbolRows;
			SymbolColumns = symbolColumns;
			ECCCodeWords = errorCorrectionCodewords;
			LRAPStartIndex = leftRAPStartIndex;
			CRAPStartIndex = centerRAPStartIndex;
			RRAPStartIndex = rightRAPStartIndex;
			StartClusterIndex = startClusterIndex;
			ECCIndex = eccIndex;
		}

		/// <summary>
		/// Returns the number of rows in the current symbol.
		/// </summary>
		public byte Rows { get { return SymbolRows; } }

		/// <summary>
		/// Returns the number of columns in the current symbol.
		/// </summary>
		public byte Columns { get { return SymbolColumns; } }

		/// <summary>
		/// Returns the max number of non-ECC codewords in the current symbol.
		/// </summary>
		public byte MaxData { get { return (byte)(SymbolRows * SymbolColumns - ECCCodeWords); } }

		/// <summary>
		/// Returns the number of ECC codewords in the current symbol.
		/// </summary>
		public byte ECCWords { get { return ECCCodeWords; } }

		/// <summary>
		/// Returns the Left RAP Start Index of the current symbol.
		/// </summary>
		public byte LRAPStart { get { return LRAPStartIndex; } }

		/// <summary>
		/// Returns the Center RAP Start Index of the current symbol.
		/// </summary>
		public byte CRAPStart { get { return CRAPStartIndex; } }
		
		/// <summary>
		/// Returns the Right RAP Start Index of the current symbol.
		/// </summary>
		public byte RRAPStart { get { return RRAPStartIndex; } }
		
		/// <summary>
		/// Returns the start cluster index of the current symbol.
		/// </summary>
		public byte StartCluster { get { return StartClusterIndex; } }

		/// <summary>
		/// Returns the index into the global ECC tables that corresponds to the current symbol.
		/// </summary>
		public byte ECC { get { return ECCIndex; } }
	}
}
