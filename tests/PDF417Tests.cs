/*
 * Checks the PDF417 and MicroPDF417 encoders at several levels: the full codeword stream, the
 * codewords each compaction mode emits, the rows and columns chosen for a data length, and the
 * refusal of data that does not fit. A last test renders images at one pixel per module and
 * compares the first symbol row bit by bit with expected hex. Error correction is also checked
 * independently by evaluating the codeword polynomial, without any reference values.
 */
using System;
using System.Drawing;
using System.Text;
using GARSALIX.Barcode4NET;
using Xunit;

namespace Barcode4NET.Tests
{
	public class PDF417Tests
	{
		// "PDF417" in Text Compaction is 453 178 121 239 (ISO/IEC 15438); the reference symbols were made with Zint.
		[Theory]
		[InlineData(PDF417ErrorCorrectionLevel.Level0, 1, new int[] { 5, 453, 178, 121, 239, 471, 661 })]
		[InlineData(PDF417ErrorCorrectionLevel.Level1, 1, new int[] { 5, 453, 178, 121, 239, 452, 327, 657, 619 })]
		[InlineData(PDF417ErrorCorrectionLevel.Level1, 2, new int[] { 6, 453, 178, 121, 239, 900, 21, 820, 818, 393 })]
		public void TextCompactionWithLengthDescriptorPadAndErrorCorrection(PDF417ErrorCorrectionLevel level, int columns, int[] expected)
		{
			PDF417Barcode barcode = new PDF417Barcode();
			barcode.Data = "PDF417";
			barcode.Columns = columns;
			barcode.ErrorCorrectionLevel = level;
			// The length descriptor counts itself, the data and any padding, but not the check
			// codewords. For Level 0 that is 1 + 4 = 5. With two columns at Level 1, 5 + 4 checks
			// gives 9, so one 900 pad makes 10 codewords and the descriptor becomes 6.
			Assert.Equal(expected, barcode.EncodeSymbol());
		}

		// The check codewords make the symbol polynomial vanish at 3^1 .. 3^k over GF(929).
		[Theory]
		[InlineData(PDF417ErrorCorrectionLevel.Level3)]
		[InlineData(PDF417ErrorCorrectionLevel.Level8)]
		public void ErrorCorrectionLeavesNoSyndrome(PDF417ErrorCorrectionLevel level)
		{
			PDF417Barcode barcode = new PDF417Barcode();
			barcode.Data = "Reed-Solomon over GF(929)";
			barcode.ErrorCorrectionLevel = level;
			int[] codewords = barcode.EncodeSymbol();
			// root is multiplied by 3 on each pass, so pass j evaluates at 3^j. The bound 2 <<
			// level is the check count 2^(level+1), for example 16 at Level 3.
			int root = 1;
			for (int j = 1; j <= 2 << (int)level; j++)
			{
				root = root * 3 % 929;
				int syndrome = 0;
				// Horner's rule reads the codewords as coefficients, highest power first, and
				// reducing mod 929 at each step keeps the values small.
				foreach (int codeword in codewords) syndrome = (syndrome * root + codeword) % 929;
				Assert.Equal(0, syndrome);
			}
		}

		/// <summary>
		/// Text values pair up as high x 30 + low. In "aB", the Lower latch 27 with a (0) gives
		/// 810, then the Alpha shift 27 with B (1) gives 811. In Byte mode, six bytes become five
		/// base-900 codewords.
		/// </summary>
		[Theory]
		// Numeric: ISO/IEC 15438 example, a non-digit falls back to Text, 45 digits take two groups
		[InlineData(PDF417DataCompactionMode.Numeric, "000213298174000", new int[] { 902, 1, 624, 434, 632, 282, 200 })]
		[InlineData(PDF417DataCompactionMode.Numeric, "12A", new int[] { 902, 112, 900, 29 })]
		[InlineData(PDF417DataCompactionMode.Numeric, "123456789012345678901234567890123456789012345",
			new int[] { 902, 491, 81, 137, 450, 302, 67, 15, 174, 492, 862, 667, 475, 869, 12, 434, 15 })]
		// Text: latch to Lower, shift to Alpha, shift to Punctuation, Mixed then latch to Punctuation; bytes it lacks go to Byte
		[InlineData(PDF417DataCompactionMode.Text, "aB", new int[] { 810, 811 })]
		[InlineData(PDF417DataCompactionMode.Text, "a;b", new int[] { 810, 870, 59 })]
		[InlineData(PDF417DataCompactionMode.Text, "1;<", new int[] { 841, 750, 59 })]
		[InlineData(PDF417DataCompactionMode.Text, "a\u00e9b", new int[] { 810, 901, 233, 900, 811 })]
		// Byte: 924 for whole groups of 6, else 901 and the rest one byte per codeword
		[InlineData(PDF417DataCompactionMode.Byte, "abcdef", new int[] { 924, 163, 179, 507, 603, 522 })]
		[InlineData(PDF417DataCompactionMode.Byte, "abcdefg", new int[] { 901, 163, 179, 507, 603, 522, 103 })]
		public void CompactionModes(PDF417DataCompactionMode mode, string data, int[] expected)
		{
			PDF417Barcode barcode = new PDF417Barcode();
			barcode.CompactionMode = mode;
			Assert.Equal(expected, barcode.EncodeData(Encoding.GetEncoding("iso-8859-1").GetBytes(data), 900));
		}

		// Requested rows/columns (0 = automatic) and how the symbol grows when the data does not fit
		[Theory]
		[InlineData(3, 3, 6, 3, 3)]
		[InlineData(0, 2, 20, 7, 2)]
		[InlineData(10, 0, 6, 10, 1)]
		[InlineData(3, 1, 200, 52, 2)]
		public void RowsAndColumnsTheSymbolTakes(int rows, int columns, int letters, int actualRows, int actualColumns)
		{
			PDF417Barcode barcode = new PDF417Barcode();
			barcode.Data = new string('A', letters);
			barcode.Rows = rows;
			barcode.Columns = columns;
			// GetSize is called so the layout is worked out; ActualRows and ActualColumns are read
			// only after it.
			barcode.GetSize(96);
			Assert.Equal(actualRows, barcode.ActualRows);
			Assert.Equal(actualColumns, barcode.ActualColumns);
			Assert.True(barcode.IsValid);
		}

		[Fact]
		public void DataTooLongForTheSymbolGivesNoImage()
		{
			// Both barcodes are given more data than their symbol takes. Each must then give a
			// null image and report IsValid false, and Draw must throw rather than draw.
			PDF417Barcode pdf = new PDF417Barcode();
			pdf.Data = new string('A', 2000);
			MicroPDF417Barcode micro = new MicroPDF417Barcode();
			micro.Data = "PDF417 in 11 rows";
			micro.SymbolSize = MicroPDF417SymbolSize.Size11x1;
			foreach (BasePDF417Barcode barcode in new BasePDF417Barcode[] { pdf, micro })
			{
				Assert.Null(barcode.GetImage(96));
				Assert.False(barcode.IsValid);
				using (Bitmap image = new Bitmap(10, 10))
				using (Graphics g = Graphics.FromImage(image))
					Assert.Throws<BarcodeEncodingException>(() => barcode.Draw(g));
			}
		}

		// Rendered at one pixel per module: the first row as Zint draws it, every row at its height, the TRIAL mark above.
		[Theory]
		[InlineData(false, MicroPDF417SymbolSize.Auto, PDF417DataCompactionMode.Text, "PDF417", 7, 3, "FF 54 7D 5F 3E A7 DD 5C 0F E8 A4")]
		[InlineData(true, MicroPDF417SymbolSize.Auto, PDF417DataCompactionMode.Text, "PDF417", 6, 2, "C8 A1 8C 96 77 76 63 ED 79 91 40")]
		[InlineData(true, MicroPDF417SymbolSize.Size8x2, PDF417DataCompactionMode.Numeric, "12345678901234567890", 8, 2, "C8 A7 BD 12 66 0C 8A")]
		[InlineData(true, MicroPDF417SymbolSize.Size14x1, PDF417DataCompactionMode.Byte, "\u00e9t\u00e9 c\u00e9", 14, 2, "EE A7 E8 DD D4")]
		public void RendersRowsWithTheTrialMark(bool isMicro, MicroPDF417SymbolSize microSize, PDF417DataCompactionMode mode, string data, int rows, int rowHeight, string firstRow)
		{
			BasePDF417Barcode barcode;
			if (!isMicro)
			{
				PDF417Barcode pdf = new PDF417Barcode();
				pdf.Columns = 1;
				barcode = pdf;
			}
			else
			{
				MicroPDF417Barcode micro = new MicroPDF417Barcode();
				micro.SymbolSize = microSize;
				barcode = micro;
			}
			barcode.CompactionMode = mode;
			barcode.Data = data;
			barcode.DimensionUnit = XYDimensionUnit.Pixel;
			barcode.XDimension = 1;
			// With one pixel per module and no quiet zones, the symbol starts at x = 0 and the
			// scan below can use column 0.
			barcode.LeftQuietZone = barcode.RightQuietZone = barcode.TopQuietZone = barcode.BottomQuietZone = 0;
			using (Bitmap image = barcode.GetImage(96))
			{
				int top = 0;
				while (top < image.Height && image.GetPixel(0, top).R > 128) top++;
				Assert.Equal(rows * rowHeight, image.Height - top);
				StringBuilder bits = new StringBuilder();
				// Each pixel of the first symbol row becomes one bit, with dark as 1. The bits are
				// padded with zeros to whole bytes and written as two-digit hex.
				for (int x = 0; x < image.Width; x++) bits.Append(image.GetPixel(x, top).R < 128 ? '1' : '0');
				while (bits.Length % 8 != 0) bits.Append('0');
				string[] hex = new string[bits.Length / 8];
				for (int i = 0; i < hex.Length; i++) hex[i] = Convert.ToInt32(bits.ToString(i * 8, 8), 2).ToString("X2");
				Assert.Equal(firstRow, string.Join(" ", hex));
				Assert.True(CoreTests.HasRed(image), "no TRIAL mark");
			}
		}
	}
}
