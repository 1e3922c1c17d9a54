/*
 * Checks Data Matrix symbols by reading them back from their images. ReadCodewords finds the
 * symbol's bounding box, samples one pixel per module and checks the finder and timing edges. It
 * then strips the region borders and collects codeword bits through DataMatrixPlacement. The tests
 * compare the leading codewords with known encodings, verify every size's dimensions and data, and
 * check the Reed-Solomon blocks against GF(256) tables built by the static constructor. Further
 * tests cover the red TRIAL mark, rejected data, the encoding-dependent character check and a
 * freshly constructed barcode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GARSALIX.Barcode4NET;
using GARSALIX.Barcode4NET.DataMatrix;
using Xunit;

namespace Barcode4NET.Tests
{
	public class DataMatrixTests
	{
		/// <summary>
		/// Each module is drawn two pixels wide, so sampling at Module / 2 lands inside it.
		/// </summary>
		const int Module = 2;

		static DataMatrixBarcode Make(DataMatrixEncoding encoding, DataMatrixSymbolSize size, string data)
		{
			DataMatrixBarcode barcode = new DataMatrixBarcode(data);
			barcode.Encoding = encoding;
			barcode.SymbolSize = size;
			// Pixel units with XDimension = Module give the module pitch that the sampling in
			// ReadCodewords steps by.
			barcode.DimensionUnit = XYDimensionUnit.Pixel;
			barcode.XDimension = Module;
			return barcode;
		}

		/// <summary>
		/// Gives the number of data regions along one side for a symbol side of this many modules:
		/// 32 to 63 gives 2, 64 to 119 gives 4, 120 and up gives 6, and anything smaller gives 1.
		/// </summary>
		static int Regions(int modules)
		{
			return modules >= 120 ? 6 : modules >= 64 ? 4 : modules >= 32 ? 2 : 1;
		}

		static bool Dark(Color c)
		{
			// Blue is not checked, and the red TRIAL mark fails the test on red, so the mark never
			// counts as a module or widens the bounding box.
			return c.R < 128 && c.G < 128;
		}

		// Reads the symbol's modules back from the image, checks the finder and timing edges and
		// returns the codewords, read through the ISO/IEC 16022 placement.
		static byte[] ReadCodewords(Bitmap image, out int rows, out int cols)
		{
			// Finds the bounding box of all dark pixels. It spans the whole symbol because each
			// outer edge of the symbol has dark modules.
			int minX = image.Width, minY = image.Height, maxX = -1, maxY = -1;
			for (int y = 0; y < image.Height; y++)
				for (int x = 0; x < image.Width; x++)
					if (Dark(image.GetPixel(x, y)))
					{
						minX = Math.Min(minX, x); maxX = Math.Max(maxX, x);
						minY = Math.Min(minY, y); maxY = Math.Max(maxY, y);
					}
			cols = (maxX - minX + 1) / Module;
			rows = (maxY - minY + 1) / Module;
			bool[,] m = new bool[rows, cols];
			for (int r = 0; r < rows; r++)
				for (int c = 0; c < cols; c++)
					m[r, c] = Dark(image.GetPixel(minX + c * Module + Module / 2, minY + r * Module + Module / 2));
			// Requires the bottom row to be solid dark and the top row to be dark on even columns
			// only.
			for (int c = 0; c < cols; c++)
				Assert.True(m[rows - 1, c] && m[0, c] == (c % 2 == 0), "bottom/top edge, column " + c);
			// Requires the left column to be solid dark and the right column to be dark on odd
			// rows only.
			for (int r = 0; r < rows; r++)
				Assert.True(m[r, 0] && m[r, cols - 1] == (r % 2 == 1), "left/right edge, row " + r);

			// Each region loses two modules to its own border. For 32x32, Regions is 2, regionRows
			// is 32 / 2 - 2 = 14 and matrixRows is 28.
			int regionRows = rows / Regions(rows) - 2, regionCols = cols / Regions(cols) - 2;
			int matrixRows = regionRows * Regions(rows), matrixCols = regionCols * Regions(cols);
			int[] positions = new DataMatrixPlacement().Placement(matrixRows, matrixCols);
			// An upper bound on the codeword count, since each codeword has 8 bits.
			byte[] codewords = new byte[positions.Length / 8 + 1];
			int count = 0;
			for (int r = 0; r < matrixRows; r++)
				for (int c = 0; c < matrixCols; c++)
				{
					int position = positions[r * matrixCols + c];
					// Skips cells whose value carries no codeword bit, and light modules. The
					// symbol coordinate adds 1 for the outer border and 2 for each region border
					// crossed, so matrix row 14 of a 32x32 symbol is symbol row 17.
					if (position < 10 || !m[r + 1 + 2 * (r / regionRows), c + 1 + 2 * (c / regionCols)])
						continue;
					// position / 10 is the 1-based codeword number and position % 10 is the bit,
					// with bit 1 the most significant. For example, 23 sets 1 << 5 in codeword
					// index 1.
					codewords[position / 10 - 1] |= (byte)(1 << (8 - position % 10));
					count = Math.Max(count, position / 10);
				}
			// Trims to the highest codeword holding a dark bit, so trailing codewords read as zero
			// are dropped.
			Array.Resize(ref codewords, count);
			return codewords;
		}

		static byte[] ReadCodewords(DataMatrixBarcode barcode)
		{
			int rows, cols;
			using (Bitmap image = barcode.GetImage(96))
			{
				return ReadCodewords(image, out rows, out cols);
			}
		}

		[Theory]
		// ISO/IEC 16022 worked example "123456": data 142 164 186, ECC 114 25 5 88 102 (10x10)
		[InlineData(DataMatrixEncoding.ASCII, "123456", new byte[] { 142, 164, 186, 114, 25, 5, 88, 102 })]
		// single digit, lower case and Upper Shift
		[InlineData(DataMatrixEncoding.ASCII, "a1\u00E9", new byte[] { 98, 50, 235, 106 })]
		// odd digit count: pairs, then the last digit in ASCII
		[InlineData(DataMatrixEncoding.Numeric, "12345", new byte[] { 142, 164, 54 })]
		[InlineData(DataMatrixEncoding.Auto, "123", new byte[] { 142, 52 })]
		[InlineData(DataMatrixEncoding.Auto, "ab\u00E9", new byte[] { 98, 99, 235, 106 })]
		// binary data: Base256 latch, 255-randomised length 4 and data
		[InlineData(DataMatrixEncoding.Auto, "\u00C4\u00D6\u00DC\u00E9", new byte[] { 231, 48, 133, 45, 200, 107 })]
		public void EncodesDataCodewords(DataMatrixEncoding encoding, string data, byte[] expected)
		{
			byte[] codewords = ReadCodewords(Make(encoding, DataMatrixSymbolSize.Auto, data));

			// Only the leading codewords are compared; padding and error correction follow them.
			// For "a1" plus byte 233: a is 97 + 1 = 98, 1 is 49 + 1 = 50, and 233 becomes Upper
			// Shift 235 followed by 233 - 127 = 106.
			Assert.Equal(expected, codewords.Take(expected.Length).ToArray());
		}

		// GF(256), prime polynomial 301: exp and log tables
		static readonly int[] Exp = new int[255], Log = new int[256];
		static DataMatrixTests()
		{
			// Builds powers of alpha = 2 by doubling, reducing by XOR with 301 once the value
			// reaches 256. For example, 128 doubles to 256, and 256 ^ 301 = 45, so Exp[8] = 45.
			// Log is the inverse; Log[0] is never set and never read.
			for (int i = 0, v = 1; i < 255; i++, v = (v << 1) >= 256 ? (v << 1) ^ 301 : v << 1)
			{
				Exp[i] = v;
				Log[v] = i;
			}
		}

		[Theory]
		[InlineData(DataMatrixSymbolSize.Size10x10, 3, 1)]
		[InlineData(DataMatrixSymbolSize.Size12x12, 5, 1)]
		[InlineData(DataMatrixSymbolSize.Size14x14, 8, 1)]
		[InlineData(DataMatrixSymbolSize.Size16x16, 12, 1)]
		[InlineData(DataMatrixSymbolSize.Size18x18, 18, 1)]
		[InlineData(DataMatrixSymbolSize.Size20x20, 22, 1)]
		[InlineData(DataMatrixSymbolSize.Size22x22, 30, 1)]
		[InlineData(DataMatrixSymbolSize.Size24x24, 36, 1)]
		[InlineData(DataMatrixSymbolSize.Size26x26, 44, 1)]
		[InlineData(DataMatrixSymbolSize.Size32x32, 62, 1)]
		[InlineData(DataMatrixSymbolSize.Size36x36, 86, 1)]
		[InlineData(DataMatrixSymbolSize.Size40x40, 114, 1)]
		[InlineData(DataMatrixSymbolSize.Size44x44, 144, 1)]
		[InlineData(DataMatrixSymbolSize.Size48x48, 174, 1)]
		[InlineData(DataMatrixSymbolSize.Size52x52, 204, 2)]
		[InlineData(DataMatrixSymbolSize.Size64x64, 280, 2)]
		[InlineData(DataMatrixSymbolSize.Size72x72, 368, 4)]
		[InlineData(DataMatrixSymbolSize.Size80x80, 456, 4)]
		[InlineData(DataMatrixSymbolSize.Size88x88, 576, 4)]
		[InlineData(DataMatrixSymbolSize.Size96x96, 696, 4)]
		[InlineData(DataMatrixSymbolSize.Size104x104, 816, 6)]
		[InlineData(DataMatrixSymbolSize.Size120x120, 1050, 6)]
		[InlineData(DataMatrixSymbolSize.Size132x132, 1304, 8)]
		[InlineData(DataMatrixSymbolSize.Size144x144, 1558, 10)]
		[InlineData(DataMatrixSymbolSize.Size8x18, 5, 1)]
		[InlineData(DataMatrixSymbolSize.Size8x32, 10, 1)]
		[InlineData(DataMatrixSymbolSize.Size12x26, 16, 1)]
		[InlineData(DataMatrixSymbolSize.Size12x36, 22, 1)]
		[InlineData(DataMatrixSymbolSize.Size16x36, 32, 1)]
		[InlineData(DataMatrixSymbolSize.Size16x48, 49, 1)]
		public void FullSymbolRendersAtItsSizeWithValidErrorCorrection(DataMatrixSymbolSize size, int dataCodewords, int blocks)
		{
			// Two digits fill one codeword, so ASCII digit pairs fill the symbol's data capacity
			// exactly. The digits cycle 0 7 4 1 8 5 2 9 6 3, so the first pair, 07, becomes 137.
			char[] digits = new char[2 * dataCodewords];
			for (int i = 0; i < digits.Length; i++)
				digits[i] = (char)('0' + i * 7 % 10);
			int rows, cols;
			byte[] codewords;
			using (Bitmap image = Make(DataMatrixEncoding.ASCII, size, new string(digits)).GetImage(96))
			{
				codewords = ReadCodewords(image, out rows, out cols);
			}

			// Size12x26 gives "12x26", so 12 rows and 26 columns are expected.
			string[] name = size.ToString().Substring(4).Split('x');
			Assert.Equal(int.Parse(name[0]), rows);
			Assert.Equal(int.Parse(name[1]), cols);
			for (int i = 0; i < dataCodewords; i++)
				Assert.Equal(130 + (digits[2 * i] - '0') * 10 + digits[2 * i + 1] - '0', codewords[i]);
			// each interleaved block (data n = k mod blocks, then its ECC) has zero syndromes at alpha^1..alpha^ecc
			int ecc = (codewords.Length - dataCodewords) / blocks;
			// Blocks are interleaved: block k holds data codewords k, k + blocks, and so on,
			// followed by ECC codewords dataCodewords + k, dataCodewords + k + blocks, and so on.
			// For 144x144 with 10 blocks, block 0 takes codewords 0, 10, 20 and so on.
			for (int k = 0; k < blocks; k++)
			{
				List<byte> block = new List<byte>();
				for (int n = k; n < dataCodewords; n += blocks)
					block.Add(codewords[n]);
				for (int n = dataCodewords + k; n < codewords.Length; n += blocks)
					block.Add(codewords[n]);
				for (int root = 1; root <= ecc; root++)
				{
					int syndrome = 0;
					foreach (byte codeword in block)
						syndrome = (syndrome == 0 ? 0 : Exp[(Log[syndrome] + root) % 255]) ^ codeword;
					Assert.True(syndrome == 0, "block " + k + ", root " + root);
				}
			}
		}

		[Fact]
		public void ImageCarriesTrialMark()
		{
			bool red = false;
			using (Bitmap image = Make(DataMatrixEncoding.Auto, DataMatrixSymbolSize.Auto, "TRIAL?").GetImage(96))
			{
				for (int y = 0; y < image.Height && !red; y++)
					for (int x = 0; x < image.Width && !red; x++)
					{
						Color c = image.GetPixel(x, y);
						red = c.R > 200 && c.G < 80 && c.B < 80;
					}
			}
			Assert.True(red);
		}

		[Theory]
		[InlineData(DataMatrixEncoding.Numeric, DataMatrixSymbolSize.Auto, "a2")]
		[InlineData(DataMatrixEncoding.Numeric, DataMatrixSymbolSize.Auto, "12a")]
		[InlineData(DataMatrixEncoding.ASCII, DataMatrixSymbolSize.Size10x10, "ABCD")]
		public void RenderRejectsDataTheSymbolCannotHold(DataMatrixEncoding encoding, DataMatrixSymbolSize size, string data)
		{
			using (Bitmap image = new Bitmap(200, 200))
			using (Graphics g = Graphics.FromImage(image))
			{
				// A 10x10 symbol holds 3 data codewords and ABCD needs 4 in ASCII; Numeric cannot
				// take the letters at all.
				Assert.Throws<BarcodeEncodingException>(() => Make(encoding, size, data).Draw(g));
			}
		}

		[Theory]
		[InlineData(DataMatrixEncoding.Auto, "123", (byte)'A', true)]
		[InlineData(DataMatrixEncoding.Numeric, "123", (byte)'A', false)]
		public void IsValidCharacterCodeFollowsConfiguredEncoding(DataMatrixEncoding encoding, string data, byte character, bool expected)
		{
			DataMatrixBarcode barcode = new DataMatrixBarcode(data);
			barcode.Encoding = encoding;

			// With the same data, Auto accepts the letter A and Numeric does not.
			Assert.Equal(expected, barcode.IsValidCharacterCode(character));
		}

		[Fact]
		public void FreshBarcodeMeasuresAndHandsItsYDimensionToAnotherSymbology()
		{
			DataMatrixBarcode barcode = new DataMatrixBarcode();

			Assert.True(barcode.GetSize(96).Width > 0);
			// Passes if neither the measurement nor this assignment throws on a barcode built with
			// no data.
			new Code128BBarcode().YDimension = barcode.YDimension;
		}
	}
}
