/*
 * Builds the module map for a DataMatrix data area of the given rows and columns. Each cell ends
 * up as 10 * codeword number + bit number (bits 1-8, codewords counted from 1), as 1 for a fixed
 * dark module, or as 0 if untouched. Placement walks the grid in alternating diagonal sweeps,
 * dropping one eight-cell utah or corner shape per codeword. All helpers read the numRows, numCols
 * and array fields, so they only work after Placement has set them.
 */
namespace GARSALIX.Barcode4NET.DataMatrix
{
	/// <summary>
	/// The internal class <c>DataMatrixPlacement</c> performs the clause 10.3 Data Encodation.
	/// </summary>
	/// <remarks>
	/// The <c>DataMatrixPlacement</c> class is used internally and is not intended
	/// to be used directly through your code.
	/// </remarks>
	internal class DataMatrixPlacement
	{
		private int numRows = 0;
		private int numCols = 0;
		/// <summary>
		/// Row-major cells, indexed row * numCols + col, and reallocated by every Placement call.
		/// </summary>
		private int[] array;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataMatrixPlacement"></see> class.
		/// </summary>
        public DataMatrixPlacement()
		{
		}

		// Place "chr+bit" with appropriate wrapping within array[]
		private void SetupFinalPlacements(int row, int col, int val, int bitIndex)
		{
			// A position above the top wraps to the bottom rows and shifts its column by 4 -
			// ((numRows + 4) % 8); with numRows = 10 that is 4 - 6 = -2, so (-1, 5) becomes (9,
			// 3).
			if (row < 0)
			{
				row = row + numRows;
				col = col + 4 - ((numRows + 4) % 8);
			}

			// A position left of column 0 wraps to the right edge with the matching row shift;
			// this check runs second, so a column pushed negative by the row wrap is also handled.
			if (col < 0)
			{
				col = col + numCols;
				row = row + 4 - ((numCols + 4) % 8);
			}

			// Since val starts at 1 and bitIndex at 1, every placed value is 11 or more, distinct
			// from the filler value 1 and the unset value 0.
			array[row * numCols + col] = 10 * val + bitIndex;
		}

		// Clause 10.3 
		// Bits placed according to sequence of 'utah' pattern given in 
		// Figure 8 JIS X 0510:2001(E) Figure 3 of ISO/IEC 16022:2000(E)
		private void SetupUtah(int row, int col, int val)
		{
			// (row, col) is the bottom-right cell of the shape. Render shifts by 8 - bitIndex, so
			// bit 1 is the most significant bit; it lands two rows up and two columns left, and
			// bit 8 lands on (row, col).
			SetupFinalPlacements(row - 2, col - 2, val, 1);
			SetupFinalPlacements(row - 2, col - 1, val, 2);
			SetupFinalPlacements(row - 1, col - 2, val, 3);
			SetupFinalPlacements(row - 1, col - 1, val, 4);
			SetupFinalPlacements(row - 1, col    , val, 5);
			SetupFinalPlacements(row    , col - 2, val, 6);
			SetupFinalPlacements(row    , col - 1, val, 7);
			SetupFinalPlacements(row    , col    , val, 8);
		}

		/// <summary>
		/// Fixed cells used when the sweep reaches row numRows at column 0: bits 1-3 go on the
		/// bottom row, and bits 4-8 go near the top-right corner.
		/// </summary>
		private void SetupCorner1(int val)
		{
			SetupFinalPlacements(numRows - 1,     0    , val, 1);
			SetupFinalPlacements(numRows - 1,     1    , val, 2);
			SetupFinalPlacements(numRows - 1,     2    , val, 3);
			SetupFinalPlacements(0          , numCols - 2, val, 4);
			SetupFinalPlacements(0          , numCols - 1, val, 5);
			SetupFinalPlacements(1          , numCols - 1, val, 6);
			SetupFinalPlacements(2          , numCols - 1, val, 7);
			SetupFinalPlacements(3          , numCols - 1, val, 8);
		}

		private void SetupCorner2(int val)
		{
			SetupFinalPlacements(numRows - 3,     0    , val, 1);
			SetupFinalPlacements(numRows - 2,     0    , val, 2);
			SetupFinalPlacements(numRows - 1,     0    , val, 3);
			SetupFinalPlacements(0          , numCols - 4, val, 4);
			SetupFinalPlacements(0          , numCols - 3, val, 5);
			SetupFinalPlacements(0          , numCols - 2, val, 6);
			SetupFinalPlacements(0          , numCols - 1, val, 7);
			SetupFinalPlacements(1          , numCols - 1, val, 8);
		}

		private void SetupCorner3(int val)
		{
			SetupFinalPlacements(numRows - 3,     0    , val, 1);
			SetupFinalPlacements(numRows - 2,     0    , val, 2);
			SetupFinalPlacements(numRows - 1,     0    , val, 3);
			SetupFinalPlacements(0          , numCols - 2, val, 4);
			SetupFinalPlacements(0          , numCols - 1, val, 5);
			SetupFinalPlacements(1          , numCols - 1, val, 6);
			SetupFinalPlacements(2          , numCols - 1, val, 7);
			SetupFinalPlacements(3          , numCols - 1, val, 8);
		}

		private void SetupCorner4(int val)
		{
			SetupFinalPlacements(numRows - 1,     0    , val, 1);
			SetupFinalPlacements(numRows - 1, numCols - 1, val, 2);
			SetupFinalPlacements(0          , numCols - 3, val, 3);
			SetupFinalPlacements(0          , numCols - 2, val, 4);
			SetupFinalPlacements(0          , numCols - 1, val, 5);
			SetupFinalPlacements(1          , numCols - 3, val, 6);
			SetupFinalPlacements(1          , numCols - 2, val, 7);
			SetupFinalPlacements(1          , numCols - 1, val, 8);
		}
		/// <summary>
		/// numRows and numCols are data matrix sizes without finder borders, as given by MatrixRows
		/// and MatrixColumns.
		/// </summary>
		public int[] Placement(int numRows, int numCols)
		{
			this.numRows = numRows;
			this.numCols = numCols;
			
			// fill out all non-set values
			this.array = new int[numRows * numCols];

			int j = 0;
			int k = 0;
			for (; j < numRows; j++)
			{
				for (k = 0; k < numCols; k++)
				{
					array[j * numCols + k] = 0;
				}
			}
			
			// Clause 10.3.1
			int bits = 1;
			// bits rises by one per shape, so the n-th shape holds codeword n, which Render reads
			// at index n - 1 of the interleaved data.
			int row = 4;
			int column = 0;

			
			do 
			{
				// Special corner shapes if in the right place
				if (row == numRows && column == 0)
				{
					SetupCorner1(bits++);
				}
				
				// numCols % 8 == 4 implies numCols % 4 == 0, so at most one of the two shapes at
				// row numRows - 2 is placed.
				if (row == numRows - 2 && column == 0 && (numCols % 4 != 0))
				{
					SetupCorner2(bits++);
				}
				if (row == numRows - 2 && column == 0 && (numCols % 8 == 4))
				{
					SetupCorner3(bits++);
				}
				if (row == numRows + 4 && column == 2 && (numCols % 8 == 0))
				{
					SetupCorner4(bits++);
				}

				// Upwards diagonal sweep
				do
				{
					// row -= 2, column += 2
					if (row < numRows && column >= 0)
					{
						// A utah is placed only when its anchor cell is still 0; filled anchors,
						// such as cells from a corner shape, are skipped without using up a
						// codeword number.
						if (array[row * numCols + column] == 0)
						{
							SetupUtah(row, column, bits++);
						}
					}
					row -= 2;
					column += 2;
				} while((row >= 0) && (column < numCols));
				// Moves from the end of the upward sweep to the start of the downward one: one row
				// down and three columns right.
				row++;
				column += 3;

				// Downwards diagonal sweep
				do
				{
					// row += 2, column -= 2
					if (row >= 0 && column < numCols)
					{
						if (array[row * numCols + column] == 0)
						{
							SetupUtah(row, column, bits++);
						}
					}
					row += 2;
					column -= 2;
				} while((row < numRows) && (column >= 0));
				// Moves three rows down and one column right for the next upward sweep; the outer
				// loop ends once both row and column are past the grid.
				row += 3;
				column++;
				
			} while((row < numRows) || (column < numCols));
				
			// fill in the unused bottom-right corner if required
			if (array[numRows * numCols - 1] == 0)
			{
				// If the bottom-right cell is still empty, it and the cell at row numRows - 2,
				// column numCols - 2 become value 1, which Render always draws dark.
				array[numRows * numCols - 1] = 1;
				array[numRows * numCols - numCols - 2] = 1;
			}
			
			return array;
		}
	}
}
