/*
 * Checks one-dimensional symbologies by building each barcode through reflection from its
 * symbology name and reading the symbol sequence it would draw from a non-public method. Tests
 * compare that sequence, its Code 128 values or the bar widths of single symbols with fixed
 * expected strings, and they render images to measure wide bars in pixels. A few tests cover
 * constructor behaviour: a range check, and a property default that must survive when data is
 * passed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using GARSALIX.Barcode4NET;
using Xunit;

namespace Barcode4NET.Tests
{
    /// <summary>
    /// Code 39 family, Code 128A and the mended 1D symbols, checked against the standards' symbols.
    /// </summary>
    public class OneDimensionalTests
    {
        /// <summary>
        /// The type name is built by appending "Barcode", so "Code39" resolves to Code39Barcode.
        /// GetType is told to throw if no such type exists, and the type must have a constructor
        /// that takes the data string.
        /// </summary>
        static UnidimensionalBarcode Create(string symbology, string data)
        {
            Type type = typeof(UnidimensionalBarcode).Assembly.GetType("GARSALIX.Barcode4NET." + symbology + "Barcode", true);
            return (UnidimensionalBarcode)Activator.CreateInstance(type, data);
        }

        // the symbol characters the barcode draws: start, data, check, stop
        static string Symbols(UnidimensionalBarcode b)
        {
            // GetBarcodeSymbols is non-public, so renaming it breaks every test that calls
            // Symbols.
            MethodInfo m = typeof(UnidimensionalBarcode).GetMethod("GetBarcodeSymbols", BindingFlags.Instance | BindingFlags.NonPublic);
            return (string)m.Invoke(b, null);
        }

        // Code 128 symbol values as in ISO/IEC 15417 (stop = 106)
        static int[] Values(UnidimensionalBarcode b)
        {
            // Each symbol is mapped to the CheckValue in its table entry, except the stop symbol,
            // which is given 106 directly instead of being looked up.
            return Symbols(b).Select(c => c == b.StopSymbol ? 106 : ((BarcodeSymbol)b.BarcodeSymbols[c]).CheckValue).ToArray();
        }

        static string Bars(UnidimensionalBarcode b, char c)
        {
            // Joins one symbol's element widths into a digit string, one digit per bar or space.
            return string.Concat(((BarcodeSymbol)b.BarcodeSymbols[c]).Bars);
        }

        [Theory]
        [InlineData("Code39", "ABC", "*ABCX*")]
        [InlineData("Code39Extended", "ab", "*+A+BH*")]
        [InlineData("PZN", "123456", "*-1234562*")]
        [InlineData("Code32", "12345678", "*3PRM8N*")]
        public void Code39FamilyEncodesDataAndCheck(string symbology, string data, string expected)
        {
            UnidimensionalBarcode b = Create(symbology, data);
            b.EnableCheckSum = true;
            Assert.Equal(expected, Symbols(b));
        }

        [Fact]
        public void Code39PatternsAreTheStandardOnes()
        {
            UnidimensionalBarcode b = Create("Code39", "ABC");
            b.EnableCheckSum = true;
            // In the table, narrow elements are written as 1 and wide ones as 3, so each symbol
            // becomes a nine-letter n/w pattern. The six groups are start, A, B, C, the check
            // character X, and stop.
            string modules = string.Join(" ", Symbols(b).Select(c => Bars(b, c).Replace('1', 'n').Replace('3', 'w')));
            Assert.Equal("nwnnwnwnn wnnnnwnnw nnwnnwnnw wnwnnwnnn nwnnwnnnw nwnnwnwnn", modules);
        }

        // the drawn bars span as many modules as the width says, with wide = WideToNarrowRatio
        [Theory]
        [InlineData("Code39", "A", 38)]      // 3 x (6 narrow + 3 wide x 2) + 2 gaps
        [InlineData("Pharmacode", "4", 6)]   // narrow, gap 3, wide x 2
        public void WideBarsFollowWideToNarrowRatio(string symbology, string data, int spanModules)
        {
            UnidimensionalBarcode b = Create(symbology, data);
            // WideToNarrowRatio is set by name through reflection. With a ratio of 2 and a 2-pixel
            // module, a wide bar is 4 pixels.
            b.GetType().GetProperty("WideToNarrowRatio").SetValue(b, 2f);
            b.DimensionUnit = XYDimensionUnit.Pixel;
            b.XDimension = 2;
            b.DataDisplayLocation = BarcodeTextLocation.None;
            using (Bitmap image = b.GetImage(96))
            {
                // Pixels are sampled along one row three quarters of the way down, and a pixel
                // counts as bar when its brightness is below one half.
                int y = image.Height * 3 / 4;
                int[] dark = Enumerable.Range(0, image.Width).Where(x => image.GetPixel(x, y).GetBrightness() < 0.5f).ToArray();
                // The image must be 4 modules wider than the bar span: for Code39 "A", (38 + 4) x
                // 2 = 84 pixels.
                Assert.Equal((spanModules + 4) * 2, image.Width);
                // The span runs from the first dark pixel to the last, so gaps inside the symbol
                // count and the area outside it does not.
                Assert.Equal(spanModules * 2, dark.Last() - dark.First() + 1);
            }
        }

        [Theory]
        [InlineData("\u0001A", new[] { 103, 65, 33, 28, 106 })]
        [InlineData("A", new[] { 103, 33, 33, 106 })]
        [InlineData(" ", new[] { 103, 0, 0, 106 })]
        public void Code128AStartCheckAndStop(string data, int[] expected)
        {
            Assert.Equal(expected, Values(Create("Code128A", data)));
        }

        /// <summary>
        /// In set C each value after the start is a pair of digits, and 102 is FNC1. For "0150":
        /// 105 + 1x1 + 50x2 = 206, and 206 mod 103 = 0 is the check.
        /// </summary>
        [Theory]
        [InlineData("Code128C", "0150", new[] { 105, 1, 50, 0, 106 })]
        [InlineData("Code128C", "99", new[] { 105, 99, 101, 106 })]
        [InlineData("Code128B", " R", new[] { 104, 0, 50, 101, 106 })]
        [InlineData("USPSPIC", "912345678901234567890", new[] { 105, 102, 91, 23, 45, 67, 89, 1, 23, 45, 67, 89, 3, 80, 106 })]
        [InlineData("SCC14", "1001234567890", new[] { 105, 102, 1, 10, 1, 23, 45, 67, 89, 2, 76, 106 })]
        [InlineData("SSCC18", "10614141123456789", new[] { 105, 102, 0, 10, 61, 41, 41, 12, 34, 56, 78, 97, 34, 106 })]
        [InlineData("Code128C", "\u00F01234", new[] { 105, 102, 12, 34, 24, 106 })]   // FNC1 in the data
        public void Code128CheckCharacter(string symbology, string data, int[] expected)
        {
            Assert.Equal(expected, Values(Create(symbology, data)));
        }

        [Theory]
        [InlineData("P!", true, 48, 99)]
        [InlineData("Q!", false, 49, 101)]
        public void EAN128AlwaysCarriesItsCheck(string data, bool enableCheckSum, int first, int check)
        {
            // The check must appear even when EnableCheckSum is false. For "P!": 104 + 102x1 +
            // 48x2 + 1x3 = 305, and 305 mod 103 = 99.
            UnidimensionalBarcode b = Create("EAN128", data);
            b.EnableCheckSum = enableCheckSum;
            Assert.Equal(new[] { 104, 102, first, 1, check, 106 }, Values(b));
        }

        /// <summary>
        /// Code 11 "19" has check (9x1 + 1x2) mod 11 = 0, which is drawn as the symbol "0" between
        /// the two "*" characters.
        /// </summary>
        [Theory]
        [InlineData("Code11", "19", "*190*")]
        [InlineData("MSIPlessey", "6", "\u00FE610\u00FF")]
        public void CheckCharacterIsNotTakenForStartOrStop(string symbology, string data, string expected)
        {
            UnidimensionalBarcode b = Create(symbology, data);
            b.EnableCheckSum = true;
            Assert.Equal(expected, Symbols(b));
        }

        [Theory]
        [InlineData("Code93", '4', "121113")]
        [InlineData("Code93", 'Z', "123111")]
        [InlineData("Code93", '-', "121131")]
        [InlineData("Code93", ' ', "311211")]
        [InlineData("Code93", '\u00FB', "121221")]
        [InlineData("Codabar", 'B', "1212112")]
        public void SymbolPatterns(string symbology, char symbol, string expected)
        {
            // Data is empty because only the symbol table is read. Code 93 '4' is 1-2-1-1-1-3,
            // nine modules in all.
            Assert.Equal(expected, Bars(Create(symbology, ""), symbol));
        }

        [Fact]
        public void PlanetUsesThreeTallBarsPerDigit()
        {
            // Eleven digits give 55 bar heights, where 2 is tall and 1 is short, with three tall
            // bars per digit. The digits sum to 46, so the check digit is 4, drawn as 21221, and
            // one tall bar frames each end.
            UnidimensionalBarcode b = Create("Planet", "12345678901");
            string bars = string.Concat(Symbols(b).Select(c => Bars(b, c)));
            Assert.Equal("2" + "2221122121221122122121212211221222112212121221122222211" + "21221" + "2", bars);
        }

        [Fact]
        public void PharmacodeRefusesANumberTooLongForItsRange()
        {
            // The constructor itself must reject eleven nines.
            Assert.Throws<ArgumentOutOfRangeException>(() => new PharmacodeBarcode("99999999999"));
        }

        [Fact]
        public void EANDataConstructorKeepsTheSupplementHeight()
        {
            // Passing data must leave SupplementYDimension at the value the parameterless
            // constructor gives.
            Assert.Equal(new EAN13Barcode().SupplementYDimension, new EAN13Barcode("590123412345").SupplementYDimension);
        }
    }
}
