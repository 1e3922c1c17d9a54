/*
 * Smoke tests for the barcode library: every listed symbology is built by reflection and rendered
 * to a bitmap, which is scanned pixel by pixel for dark bar columns and the red TRIAL mark, and
 * one Code 128 B barcode is saved in each output format and checked by its leading bytes. Other
 * tests check rotation, a bitmap too large to make, text positions in PostScript and SVG, and that
 * SVG output is unchanged by an earlier Draw.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using GARSALIX.Barcode4NET;
using Xunit;

namespace Barcode4NET.Tests
{
	public class CoreTests
	{
		/// <summary>
		/// Scans column by column and returns on the first strongly red pixel (R above 200, G and B
		/// below 80); a bitmap with none is scanned in full.
		/// </summary>
		internal static bool HasRed(Bitmap image)
		{
			for (int x = 0; x < image.Width; x++)
				for (int y = 0; y < image.Height; y++)
				{
					Color c = image.GetPixel(x, y);
					if (c.R > 200 && c.G < 80 && c.B < 80) return true;
				}
			return false;
		}

		internal static int DarkColumns(Bitmap image)
		{
			int count = 0;
			for (int x = 0; x < image.Width; x++)
				for (int y = 0; y < image.Height; y++)
				{
					Color c = image.GetPixel(x, y);
					// The break leaves the inner loop, so each column counts once however many
					// near-black pixels it has: columns 2, 3 and 7 dark in a 10-column image give
					// 3.
					if (c.R < 60 && c.G < 60 && c.B < 60) { count++; break; }
				}
			return count;
		}

		[Theory]
		[InlineData(typeof(EAN13Barcode), "590123412345")]
		[InlineData(typeof(EAN8Barcode), "9638507")]
		[InlineData(typeof(UPCABarcode), "03600029145")]
		[InlineData(typeof(UPCEBarcode), "0123456")]
		[InlineData(typeof(ISBNBarcode), "316148410")]
		[InlineData(typeof(ISMNBarcode), "060111511")]
		[InlineData(typeof(ISSNBarcode), "031943272")]
		[InlineData(typeof(JAN13Barcode), "1234567890")]
		[InlineData(typeof(Code128BBarcode), "Hello 128")]
		[InlineData(typeof(Code128CBarcode), "123456")]
		[InlineData(typeof(EAN128Barcode), "(01)00012345678905")]
		[InlineData(typeof(SCC14Barcode), "1001234567890")]
		[InlineData(typeof(SSCC18Barcode), "00012345600012345")]
		[InlineData(typeof(USPSPICBarcode), "912345678901234567890")]
		[InlineData(typeof(FedExGround96Barcode), "961234567890123456789")]
		[InlineData(typeof(Code25Barcode), "1234")]
		[InlineData(typeof(Code25InterleavedBarcode), "123456")]
		[InlineData(typeof(IATA25Barcode), "1234567890123456")]
		[InlineData(typeof(Matrix25Barcode), "1234")]
		[InlineData(typeof(COOP25Barcode), "1234")]
		[InlineData(typeof(IdentcodeBarcode), "12345678901")]
		[InlineData(typeof(LeitcodeBarcode), "1234567890123")]
		[InlineData(typeof(Code93Barcode), "TEST93")]
		[InlineData(typeof(Code93ExtendedBarcode), "test93")]
		[InlineData(typeof(CodabarBarcode), "12345")]
		[InlineData(typeof(Code11Barcode), "123-45")]
		[InlineData(typeof(MSIPlesseyBarcode), "1234")]
		[InlineData(typeof(PostnetBarcode), "12345")]
		[InlineData(typeof(PlanetBarcode), "12345678901")]
		[InlineData(typeof(RM4SCCBarcode), "SN34RD1A")]
		[InlineData(typeof(KixBarcode), "2500GG30250")]
		[InlineData(typeof(SingaporePostBarcode), "123456")]
		[InlineData(typeof(PharmacodeBarcode), "1234")]
		[InlineData(typeof(USPSFIMBarcode), "A")]
		[InlineData(typeof(USPSHorizontalBarcode), "1")]
		public void EachSymbologyDrawsBarsWithTheTrialMark(Type type, string data)
		{
			// Needs each listed type to have a public parameterless constructor.
			Barcode barcode = (Barcode)Activator.CreateInstance(type);
			barcode.Data = data;
			// With this serial number the image must still carry the red TRIAL mark.
			barcode.SerialNumber = "B4N-xyz-AAAA";
			using (Bitmap image = (Bitmap)barcode.GetImage(96))
			{
				// USPS Horizontal is 0.072" (9 px) wide at 96 dpi: the height has the room for the TRIAL mark
				Assert.True(image.Width > 5 && image.Height > 10);
				Assert.True(DarkColumns(image) > 3, "no bars drawn");
				Assert.True(HasRed(image), "no TRIAL mark");
			}
		}

		/// <summary>
		/// Each magic string is the expected start of that format's output, compared as text.
		/// </summary>
		[Theory]
		[InlineData(BarcodeImageFormat.Bmp, "BM")]
		[InlineData(BarcodeImageFormat.Gif, "GIF8")]
		[InlineData(BarcodeImageFormat.Jpeg, "\xFF\xD8")]
		[InlineData(BarcodeImageFormat.Png, "\x89PNG")]
		[InlineData(BarcodeImageFormat.Tiff, "II*")]
		[InlineData(BarcodeImageFormat.Pdf, "%PDF")]
		[InlineData(BarcodeImageFormat.Ps, "%!")]
		[InlineData(BarcodeImageFormat.Eps, "%!PS-Adobe-3.0 EPSF-3.0")]
		[InlineData(BarcodeImageFormat.Svg, "<?xml")]
		public void SavesEachFormatToFileAndStream(BarcodeImageFormat format, string magic)
		{
			Barcode barcode = new Code128BBarcode("ABC");
			string path = Path.GetTempFileName();
			try
			{
				barcode.Save(path, format, 96);
				MemoryStream stream = new MemoryStream();
				barcode.Save(stream, format, 96);
				// File, stream and in-memory byte array must all begin with the same signature.
				foreach (byte[] bytes in new byte[][] { File.ReadAllBytes(path), stream.ToArray(), barcode.GetImageData(format, 96) })
					Assert.StartsWith(magic, Encoding.GetEncoding("iso-8859-1").GetString(bytes).TrimStart('\xEF', '\xBB', '\xBF'));
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void SaveReportsABitmapThatCannotBeMade()
		{
			Barcode barcode = new Code128BBarcode("ABC");
			barcode.DimensionUnit = XYDimensionUnit.Inch;
			// At 300 dpi a 10-inch module is 3000 pixels per narrow bar, so the bitmap for even
			// three characters is far too large; any exception is accepted.
			barcode.XDimension = 10;
			MemoryStream stream = new MemoryStream();
			Assert.ThrowsAny<Exception>(() => barcode.Save(stream, BarcodeImageFormat.Png, 300));
		}

		[Fact]
		public void RotationSwapsTheSize()
		{
			Barcode barcode = new Code128BBarcode("ABC");
			SizeF size = barcode.GetSize(96);
			barcode.Rotation = BarcodeRotation.Rotation90Degrees;
			SizeF rotated = barcode.GetSize(96);
			// Sizes need only match to one decimal place after the turn.
			Assert.Equal(size.Width, rotated.Height, 1);
			Assert.Equal(size.Height, rotated.Width, 1);
			using (Image image = barcode.GetImage(96))
				Assert.True(image.Height > image.Width);
		}

		private static string Text(Barcode barcode, BarcodeImageFormat format)
		{
			return Encoding.GetEncoding("iso-8859-1").GetString(barcode.GetImageData(format, 96));
		}

		[Fact]
		public void PostScriptAndSvgDrawTheTextInsideThePage()
		{
			Barcode barcode = new Code128BBarcode("ABC");
			// TRIAL and the data are drawn as hex strings at a position on the page
			string ps = Text(barcode, BarcodeImageFormat.Ps);
			// Fails if any moveto starts at a negative x, which would put TRIAL or the data text
			// off the page.
			Assert.DoesNotMatch(@"-\d+(\.\d+)? [\d.]+ moveto", ps);
			string svg = Text(barcode, BarcodeImageFormat.Svg);
			Assert.Contains(">TRIAL</text>", svg);
			// The same rule for SVG: no text element may have a negative x.
			Assert.DoesNotMatch("<text[^>]*x=\"-", svg);
		}

		[Fact]
		public void RotatedEpsAndSvgKeepTheirGeometry()
		{
			Barcode barcode = new Code128BBarcode("123");
			barcode.Rotation = BarcodeRotation.Rotation90Degrees;
			string eps = Text(barcode, BarcodeImageFormat.Eps);
			// the background is filled unrotated, then turned by 90 degrees: the page is its height wide
			System.Text.RegularExpressions.Match fill = System.Text.RegularExpressions.Regex.Match(eps, @"0 0 ([\d.]+) ([\d.]+) rectfill");
			// With a fill of "0 0 120 50 rectfill" the bounding box must read "0 0 50 120", the
			// fill's rounded height then width.
			Assert.Contains(string.Format("%%BoundingBox: 0 0 {0} {1}", Math.Round(float.Parse(fill.Groups[2].Value)), Math.Round(float.Parse(fill.Groups[1].Value))), eps);
			string svg = Text(barcode, BarcodeImageFormat.Svg);
			// The rotated SVG group is shifted down by its height and turned by -90 degrees.
			Assert.Matches("transform=\"translate\\(0,[0-9.]+\\),rotate\\(-90\\)\"", svg);
		}

		[Fact]
		public void VectorOutputIgnoresAnEarlierDrawPosition()
		{
			Barcode barcode = new Code128BBarcode("ABC");
			string svg = Text(barcode, BarcodeImageFormat.Svg);
			using (Bitmap image = new Bitmap(400, 200))
			using (Graphics g = Graphics.FromImage(image))
				barcode.Draw(g, 50f, 40f);
			// Drawing at offset 50, 40 on a Graphics must leave the later SVG text identical.
			Assert.Equal(svg, Text(barcode, BarcodeImageFormat.Svg));
		}

		[Fact]
		public void SvgKeepsBarsOfASmallXDimension()
		{
			Barcode barcode = new Code128BBarcode("ABC");
			barcode.DimensionUnit = XYDimensionUnit.Millimeter;
			// 0.15 mm at 96 dpi is about 0.57 px, less than one pixel per bar.
			barcode.XDimension = 0.15f;
			barcode.YDimension = 10;
			string svg = Text(barcode, BarcodeImageFormat.Svg);
			Assert.DoesNotContain("width=\"0px\"", svg);
			// Split gives one more part than there are "<rect" tags, so this needs at least 20
			// rectangles.
			Assert.True(svg.Split(new string[] { "<rect" }, StringSplitOptions.None).Length > 20);
		}
	}
}
