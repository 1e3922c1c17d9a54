/*
 * Checks the report item and its designer. Render builds a custom report item from name=value
 * strings, runs Process and returns the GIF image it produces. Tests decode that image to check
 * colours, sizes and fallbacks, or compare its bytes with the designer's barcode. PaintedSize
 * paints the designer's preview onto a magenta canvas and measures the non-magenta area from the
 * top-left corner, so tests can tell whether a property changed the preview.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GARSALIX.Barcode4NET;
using GARSALIX.Barcode4NET.ReportingServices;
using GARSALIX.Barcode4NET.ReportingServices.Design;
using Xunit;
using CustomReportItem = Microsoft.ReportingServices.ReportRendering.CustomReportItem;
using ReportColor = Microsoft.ReportingServices.ReportRendering.ReportColor;
using RSImage = Microsoft.ReportingServices.ReportRendering.Image;

namespace Barcode4NET.Tests
{
	// The report item (BarcodeItem) driven as the report server does, on the stand-in of stubs/,
	// and its designer (BarcodeDesigner) painting its preview.
	public class ReportingTests
	{
		// name=value pairs: barcode4net:* go to the custom properties, the others to the item's style
		static RSImage Render(params string[] properties)
		{
			CustomReportItem cri = new CustomReportItem("Barcode1", "1");
			foreach (string property in properties)
			{
				// Splits at the first '=' only, so a value may contain '=', and
				// "barcode4net:Data=" gives an empty value.
				string[] pair = property.Split(new char[] { '=' }, 2);
				if (pair[0].StartsWith("barcode4net:"))
					cri.CustomProperties.Add(pair[0], pair[1]);
				else if (pair[0].EndsWith("Color"))
					cri.Style[pair[0]] = new ReportColor(pair[1]);
				else
					cri.Style[pair[0]] = pair[1];
			}
			BarcodeItem item = new BarcodeItem();
			item.CustomItem = cri;
			Assert.Equal(Microsoft.ReportingServices.ReportRendering.ChangeType.None, item.Process());
			RSImage image = (RSImage)item.RenderItem;
			Assert.Equal("image/gif", image.MIMEType);
			return image;
		}

		static Bitmap Decode(RSImage image)
		{
			// The MemoryStream is left open because a GDI+ bitmap may read its stream for as long
			// as it lives.
			return new Bitmap(new MemoryStream(image.ImageData));
		}

		/// <summary>
		/// A tolerance below 10 per channel covers the palette rounding; 255 stored as 248 still
		/// matches.
		/// </summary>
		static bool Near(Color c, Color expected)
		{
			// the GIF palette keeps 5 bits per channel
			return Math.Abs(c.R - expected.R) < 10 && Math.Abs(c.G - expected.G) < 10 && Math.Abs(c.B - expected.B) < 10;
		}

		static bool Contains(Bitmap bitmap, Color color)
		{
			// Returns true at the first near pixel and false only after every pixel has been
			// checked.
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (Near(bitmap.GetPixel(x, y), color)) return true;
			return false;
		}

		/// <summary>
		/// A painted size equal to this canvas means the preview covered all of it.
		/// </summary>
		static readonly Size Canvas = new Size(1600, 1200);

		// the size of what OnPaint draws onto a magenta canvas (all of it when it clears the canvas)
		static Size PaintedSize(BarcodeDesigner designer)
		{
			Bitmap bitmap = new Bitmap(Canvas.Width, Canvas.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.Magenta);
				designer.OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height)));
			}
			// Width is the run of non-magenta pixels along row 0 and height the run down column 0,
			// compared by exact ARGB, so the preview must start at the top-left corner.
			int w = 0, h = 0;
			while (w < bitmap.Width && bitmap.GetPixel(w, 0).ToArgb() != Color.Magenta.ToArgb()) w++;
			while (h < bitmap.Height && bitmap.GetPixel(0, h).ToArgb() != Color.Magenta.ToArgb()) h++;
			return new Size(w, h);
		}

		// The item renders the symbology and data of its properties, and an item left at its defaults
		// renders the barcode that the designer previews.
		[Theory]
		[InlineData(null, null, typeof(Code39Barcode))]
		[InlineData("Ean13", "590123412345", typeof(EAN13Barcode))]
		[InlineData("DataMatrix", "HELLO", typeof(DataMatrixBarcode))]
		public void ItemRendersTheBarcodeOfItsPropertiesAsTheDesignerPreviewsIt(string symbology, string data, Type barcodeType)
		{
			BarcodeDesigner designer = new BarcodeDesigner();
			RSImage image;
			// With no properties, the item keeps its defaults, which must match a fresh designer's
			// Code 39 barcode.
			if (symbology == null)
				image = Render();
			else
			{
				image = Render("barcode4net:Symbology=" + symbology, "barcode4net:Data=" + data);
				// The symbology string must equal a BarcodeSymbology member name, for example
				// "Ean13".
				designer.Symbology = (BarcodeSymbology)Enum.Parse(typeof(BarcodeSymbology), symbology);
				designer.Data = data;
			}

			Assert.Equal(RSImage.Sizings.FitProportional, image.Sizing);
			Assert.IsType(barcodeType, designer.Barcode);
			// The item's bytes must equal the designer barcode's GIF from GetImageData at 300 when
			// no Resolution property is given.
			Assert.Equal(designer.Barcode.GetImageData(BarcodeImageFormat.Gif, 300), image.ImageData);
		}

		[Theory]
		[InlineData("Yellow", "Red", "Yellow")]
		[InlineData("Transparent", "Navy", "White")]
		public void StyleColoursReachTheImage(string background, string bars, string expectedBackground)
		{
			// The top-right pixel is taken as background. Transparent must come out white, and the
			// bar colour must appear somewhere.
			Bitmap bitmap = Decode(Render("BackgroundColor=" + background, "Color=" + bars));

			Assert.True(Near(bitmap.GetPixel(bitmap.Width - 1, 0), Color.FromName(expectedBackground)));
			Assert.True(Contains(bitmap, Color.FromName(bars)));
		}

		[Fact]
		public void DimensionsAndResolutionReachTheImage()
		{
			// Mils, no text and no quiet zones make the width depend on XDimension and resolution
			// alone. Doubling 10 to 20 roughly doubles it, and Resolution=150 roughly halves it,
			// within a pixel or two.
			string[] mils = { "barcode4net:DimensionUnit=Mil", "barcode4net:DataDisplayLocation=None",
				"barcode4net:LeftQuietZone=0", "barcode4net:RightQuietZone=0" };
			Bitmap small = Decode(Render(mils[0], mils[1], mils[2], mils[3], "barcode4net:XDimension=10", "barcode4net:YDimension=500"));
			Bitmap wide = Decode(Render(mils[0], mils[1], mils[2], mils[3], "barcode4net:XDimension=20", "barcode4net:YDimension=500"));
			Bitmap tall = Decode(Render(mils[0], mils[1], mils[2], mils[3], "barcode4net:XDimension=10", "barcode4net:YDimension=1000"));
			Bitmap coarse = Decode(Render(mils[0], mils[1], mils[2], mils[3], "barcode4net:XDimension=10", "barcode4net:YDimension=500", "barcode4net:Resolution=150"));

			Assert.InRange(wide.Width, 2 * small.Width - 2, 2 * small.Width + 2);
			Assert.Equal(small.Width, tall.Width);
			Assert.True(tall.Height > small.Height);
			Assert.InRange(coarse.Width, small.Width / 2 - 1, small.Width / 2 + 1);
		}

		[Fact]
		public void BoldFontWeightRendersAsNumericBold()
		{
			// Bold must encode exactly as the numeric weight 700 does and differ from Normal,
			// compared byte for byte.
			byte[] bold = Render("FontWeight=Bold").ImageData;

			Assert.Equal(Render("FontWeight=700").ImageData, bold);
			Assert.NotEqual(Render("FontWeight=Normal").ImageData, bold);
		}

		[Theory]
		[InlineData("barcode4net:XDimension=wide")]
		[InlineData("barcode4net:Symbology=NoSuchCode")]
		[InlineData("barcode4net:DimensionUnit=Furlong")]
		[InlineData("barcode4net:Data=")]
		public void BadPropertyFallsBackToItsDefault(string property)
		{
			// Each bad value, whether an unparsable number, an unknown enum name or empty data,
			// must give the same bytes as no property at all.
			Assert.Equal(Render().ImageData, Render(property).ImageData);
		}

		[Fact]
		public void DataTheSymbologyRefusesGivesTheOnePixelImageInTheBackgroundColour()
		{
			// EAN-13 takes digits only, so "ABC" is refused. The item must then return a 1x1 image
			// in the background colour, sized with Clip instead of FitProportional.
			RSImage image = Render("barcode4net:Symbology=Ean13", "barcode4net:Data=ABC", "BackgroundColor=Yellow");
			Bitmap bitmap = Decode(image);

			Assert.Equal(RSImage.Sizings.Clip, image.Sizing);
			Assert.Equal(new Size(1, 1), bitmap.Size);
			Assert.True(Near(bitmap.GetPixel(0, 0), Color.Yellow));
		}

		[Fact]
		public void SettingSymbologyChangesThePreview()
		{
			BarcodeDesigner designer = new BarcodeDesigner();
			// The default Code 39 preview is measured first. After switching, the painted area
			// must equal the size of the Data Matrix barcode's GetImage(300).
			Size code39 = PaintedSize(designer);

			designer.Symbology = BarcodeSymbology.DataMatrix;
			designer.Data = "HELLO";
			Size dataMatrix = PaintedSize(designer);

			Assert.IsType<DataMatrixBarcode>(designer.Barcode);
			Assert.Equal(designer.Barcode.GetImage(300).Size, dataMatrix);
			Assert.NotEqual(code39, dataMatrix);
		}

		[Fact]
		public void Pdf417ColumnsTakeOneToThirty()
		{
			BarcodeDesigner designer = new BarcodeDesigner();
			// 1 and 30 are accepted, and 31 must throw from the setter.
			designer.Pdf417Columns = 1;
			designer.Pdf417Columns = 30;
			Assert.Throws<ArgumentOutOfRangeException>(() => designer.Pdf417Columns = 31);
		}

		// the preview honours the quiet zones and the CodablockF/Code16K rows
		[Theory]
		[InlineData(BarcodeSymbology.Code39, "LeftQuietZone", 50F)]
		[InlineData(BarcodeSymbology.CodablockF, "CodablockFRows", 5)]
		[InlineData(BarcodeSymbology.Code16K, "Code16KRows", 5)]
		public void PreviewFollowsTheDesignerProperty(BarcodeSymbology symbology, string property, object value)
		{
			BarcodeDesigner designer = new BarcodeDesigner();
			designer.Symbology = symbology;
			Size before = PaintedSize(designer);

			// Reflection does not convert the boxed values, a float 50 and an int 5, so each must
			// match its property's type exactly.
			typeof(BarcodeDesigner).GetProperty(property).SetValue(designer, value);

			Assert.NotEqual(before, PaintedSize(designer));
		}

		// data the symbology refuses falls back to the designer's default data for that symbology
		[Fact]
		public void RefusedDataPreviewsTheDefaultDataOfEverySymbology()
		{
			// Each symbology gets two é characters. Only Code 39 may end up as a Code39Barcode, so
			// every other symbology must fall back to its own default data, and no preview may
			// fill the whole canvas.
			foreach (BarcodeSymbology symbology in Enum.GetValues(typeof(BarcodeSymbology)))
			{
				BarcodeDesigner designer = new BarcodeDesigner();
				designer.Symbology = symbology;
				designer.Data = "\u00e9\u00e9";

				Barcode barcode = designer.Barcode;
				Assert.True(symbology == BarcodeSymbology.Code39 || barcode.GetType() != typeof(Code39Barcode), symbology.ToString());
				Assert.True(PaintedSize(designer) != Canvas, symbology.ToString());
			}
		}
	}
}
