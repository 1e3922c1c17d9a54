/*
 * Checks Code16KBarcode and CodablockFBarcode at the codeword level and as images. EncodeRows
 * returns one codeword array per symbol row, so the tests compare whole arrays, pick out one row,
 * or read the rows as a flat stream. The last two tests use the common Barcode API: GetImage and
 * Draw at the capacity limit, and GetSize against the bitmap drawn at 500 dpi.
 */
using System;
using System.Drawing;
using GARSALIX.Barcode4NET;
using Xunit;

namespace Barcode4NET.Tests
{
	public class StackedCode128Tests
	{
		[Fact]
		public void Code16KPutsABCInOneTwoRowSymbolWithModeAndChecks()
		{
			Code16KBarcode barcode = new Code16KBarcode();
			barcode.Data = "ABC";
			int[][] rows = barcode.EncodeRows();
			// mode 1 (code set B, 2 rows), A B C, 4 pads, checks 78 and 51 (mod 107)
			Assert.Equal(new int[][] { new int[] { 1, 33, 34, 35, 103 }, new int[] { 103, 103, 103, 78, 51 } }, rows);
		}

		[Theory]
		[InlineData("\u0001A", 0, 0)]
		[InlineData("12345678", 0, 2)]
		[InlineData("A1234", 0, 5)]
		[InlineData("AB1234", 0, 6)]
		[InlineData("ABC", 4, 15)]
		public void Code16KModeCharacterGivesRowsAndStartMode(string data, int requestedRows, int mode)
		{
			Code16KBarcode barcode = new Code16KBarcode();
			barcode.Data = data;
			barcode.Rows = requestedRows;
			int[][] rows = barcode.EncodeRows();
			// A request of 0 rows lets the encoder choose, which gives the two-row minimum for
			// these short inputs. Asking for 4 rows gives exactly 4, and row 0 starts with the
			// mode character, here 15.
			Assert.Equal(Math.Max(2, requestedRows), rows.Length);
			Assert.Equal(mode, rows[0][0]);
		}

		// values cross-checked with BWIPP's Code 16K encoder
		[Theory]
		[InlineData("a\u0001b", new int[] { 1, 65, 98, 65, 66 })]
		[InlineData("ab\u0001\u0002", new int[] { 1, 65, 66, 101, 65, 66 })]
		[InlineData("ABC123456", new int[] { 1, 33, 34, 35, 99, 12, 34, 56 })]
		[InlineData("1234AB", new int[] { 2, 12, 34, 100, 33, 34 })]
		[InlineData("\u00E9", new int[] { 1, 100, 73, 103, 103, 103, 103, 103, 26, 106 })]
		[InlineData("\u00F0ABC", new int[] { 3, 33, 34, 35, 103, 103, 103, 103, 82, 89 })]
		[InlineData("\u00F0123456", new int[] { 4, 12, 34, 56, 103, 103, 103, 103, 19, 100 })]
		public void Code16KSwitchesCodeSets(string data, int[] values)
		{
			Code16KBarcode barcode = new Code16KBarcode();
			barcode.Data = data;
			int[][] rows = barcode.EncodeRows();
			// Rows hold five codewords each, so index i sits in row i / 5, column i % 5; for
			// example i = 7 is row 1, column 2. This lets one expectation run across the row
			// break.
			for (int i = 0; i < values.Length; i++)
				Assert.Equal(values[i], rows[i / 5][i % 5]);
		}

		[Fact]
		public void CodablockFPutsDataRowIndicatorsAndK1K2InTwoRows()
		{
			CodablockFBarcode barcode = new CodablockFBarcode();
			barcode.Data = "ABCD";
			barcode.Rows = 2;
			barcode.Columns = 7;
			int[][] rows = barcode.EncodeRows();
			// Start A, Code B, row indicator (rows - 2 = 0, then row 1 + 42 = '+'), 4 data, row check (mod 103), Stop;
			// the last row: Code C and Code B as fill, K1 = 68 and K2 = 60 (mod 86) as the characters 'N' and 'F'
			Assert.Equal(new int[][] {
				new int[] { 103, 100, 64, 33, 34, 35, 36, 30, 106 },
				new int[] { 103, 100, 11, 99, 100, 46, 38, 41, 106 } }, rows);
		}

		// rows cross-checked with two independent Codablock F encoders (zint, BWIPP)
		[Theory]
		[InlineData("\u0001ABC", 0, new int[] { 103, 98, 64, 65, 33, 34, 35, 6, 106 })]
		[InlineData("ABCDE", 1, new int[] { 103, 100, 11, 37, 99, 69, 78, 0, 106 })]
		[InlineData("ABCDEFGHIJ", 2, new int[] { 103, 100, 12, 41, 42, 3, 92, 55, 106 })]
		[InlineData("ABCDEFGHIJKLMNOPQRSTUVWX12345678", 6, new int[] { 103, 99, 48, 12, 34, 56, 78, 85, 106 })]
		[InlineData("ABCDEFGHIJKLMNOPQRSTUVWX12345678", 7, new int[] { 103, 100, 27, 99, 100, 56, 36, 8, 106 })]
		public void CodablockFCodesRowIndicatorsAndChecksInTheRowsCodeSet(string data, int row, int[] values)
		{
			CodablockFBarcode barcode = new CodablockFBarcode();
			barcode.Data = data;
			// Only one row is compared, so each case pins down a single row indicator, code set
			// switch or row check.
			Assert.Equal(values, barcode.EncodeRows()[row]);
		}

		[Theory]
		[InlineData("ABCDEFGHIJ", 2, 7, 3)]
		[InlineData("ABC", 5, 10, 5)]
		[InlineData("x", 2, 65, 2)]
		public void CodablockFTakesAtLeastTheRowsAndColumnsSet(string data, int requestedRows, int columns, int rowCount)
		{
			CodablockFBarcode barcode = new CodablockFBarcode();
			barcode.Data = data;
			barcode.Rows = requestedRows;
			barcode.Columns = columns;
			int[][] rows = barcode.EncodeRows();
			Assert.Equal(rowCount, rows.Length);
			// The first row's third codeword is 64 + rows - 2, so 3 rows give 65 and 5 rows give
			// 67.
			Assert.Equal(64 + rowCount - 2, rows[0][2]);
			foreach (int[] row in rows)
				Assert.Equal(columns + 2, row.Length);
		}

		[Theory]
		[InlineData(typeof(Code16KBarcode), 78)]
		[InlineData(typeof(CodablockFBarcode), 175)]
		public void TooMuchDataGivesNoImageAndDrawThrows(Type type, int length)
		{
			// length is the first size over capacity. One character less still yields an image. At
			// length, GetImage returns null instead of throwing, while Draw throws
			// BarcodeEncodingException.
			Barcode barcode = (Barcode)Activator.CreateInstance(type);
			barcode.Data = new string('A', length - 1);
			Assert.NotNull(barcode.GetImage(96));
			barcode.Data = new string('A', length);
			Assert.Null(barcode.GetImage(96));
			using (Bitmap bitmap = new Bitmap(200, 200))
			using (Graphics g = Graphics.FromImage(bitmap))
				Assert.Throws<BarcodeEncodingException>(() => barcode.Draw(g));
		}

		[Theory]
		[InlineData(typeof(Code16KBarcode), 81, 2)]
		[InlineData(typeof(CodablockFBarcode), 121, 2)]
		public void RendersAtComputedSizeWithTrialMark(Type type, int modules, int rowCount)
		{
			Barcode barcode = (Barcode)Activator.CreateInstance(type);
			barcode.Data = "ABC";
			Assert.True(barcode.YDimension > 0);
			// 500 dpi: X = 12 mil = 6 px
			float rowHeight = barcode.YDimension * 500 / 1000;
			// A height with no room for the mark: a count of 6 px modules plus one bar height per
			// row. For two rows that is 42 px plus two row heights, and the image must exceed it
			// by more than 10 px.
			float withoutTrial = (2 + 2 + rowCount + 1) * 6 + rowCount * rowHeight;
			SizeF size = barcode.GetSize(500);
			using (Bitmap image = barcode.GetImage(500))
			{
				// 81 modules give 486 px and 121 give 726 px, and GetSize must match the bitmap
				// exactly.
				Assert.Equal(modules * 6, image.Width);
				Assert.Equal(size.Width, image.Width);
				Assert.Equal(size.Height, image.Height);
				Assert.True(image.Height > withoutTrial + 10, "no room for the TRIAL mark");
				Assert.True(CoreTests.HasRed(image), "no TRIAL mark");
				Assert.True(CoreTests.DarkColumns(image) > modules * 6 / 2, "no bars drawn");
			}
		}
	}
}
