/*
 * Code 39 symbol type. Initialize fills a 44-entry table with nine element widths per character
 * and check values 0..43, sets '*' as start and stop, and sets a default ratio of 3. A width above
 * 1 marks a wide element whose drawn size comes from wideToNarrowRatio, which GetCharWidth uses
 * for measuring and RenderCharacter for drawing. GetCheckSumSymbols sums check values mod 43.
 */
namespace GARSALIX.Barcode4NET
{
    
    public partial class Code39Barcode : UnidimensionalBarcode
    {
        /// <summary>
        /// Width of a wide element, in narrow modules.
        /// </summary>
        protected float wideToNarrowRatio;

        /// <summary>
        /// Sets nothing itself; the ratio, the table and the start and stop characters come from
        /// Initialize.
        /// </summary>
        public Code39Barcode()
        {
        }
        
        /// <summary>
        /// UnidimensionalBarcode's constructor stores the data and then calls Initialize, which
        /// here fills the table.
        /// </summary>
        public Code39Barcode(string data) : base(data)
        {
        }
        
        public float WideToNarrowRatio 
        {
            get
            {
                return wideToNarrowRatio;
            }
            set
            {
                // Not checked; the value applies to every wide element at the next measure or
                // draw, and a later Initialize call resets it to 3.
                wideToNarrowRatio = value;
            }
        }
        protected override void Initialize()
        {
            startSymbol = '*';
            stopSymbol = '*';
            // GetCharWidth counts each wide element as this many modules.
            wideToNarrowRatio = 3.0f;
            // '*' has a table entry but is left out of allowedSymbols, since it serves as start
            // and stop.
            allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

            // Each entry holds the key character, its check value and nine widths alternating bar
            // and space, bar first, since RenderCharacter draws even indexes as bars; a 3 only
            // marks an element as wide.
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 1, 3, 3, 1, 3, 1, 1 });
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 3, 1, 1, 3, 1, 1, 1, 1, 3 });
            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 3, 3, 1, 1, 1, 1, 3 });
            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 3, 1, 3, 3, 1, 1, 1, 1, 1 });
            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 1, 3, 3, 1, 1, 1, 3 });
            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 3, 1, 1, 3, 3, 1, 1, 1, 1 });
            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 1, 3, 3, 3, 1, 1, 1, 1 });
            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 3, 1, 1, 3, 1, 3 });
            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 3, 1, 1, 3, 1, 1, 3, 1, 1 });
            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 1, 3, 3, 1, 1, 3, 1, 1 });
            barcodeSymbols['A'] = new BarcodeSymbol('A', 10, new byte[] { 3, 1, 1, 1, 1, 3, 1, 1, 3 });
            barcodeSymbols['B'] = new BarcodeSymbol('B', 11, new byte[] { 1, 1, 3, 1, 1, 3, 1, 1, 3 });
            barcodeSymbols['C'] = new BarcodeSymbol('C', 12, new byte[] { 3, 1, 3, 1, 1, 3, 1, 1, 1 });
            barcodeSymbols['D'] = new BarcodeSymbol('D', 13, new byte[] { 1, 1, 1, 1, 3, 3, 1, 1, 3 });
            barcodeSymbols['E'] = new BarcodeSymbol('E', 14, new byte[] { 3, 1, 1, 1, 3, 3, 1, 1, 1 });
            barcodeSymbols['F'] = new BarcodeSymbol('F', 15, new byte[] { 1, 1, 3, 1, 3, 3, 1, 1, 1 });
            barcodeSymbols['G'] = new BarcodeSymbol('G', 16, new byte[] { 1, 1, 1, 1, 1, 3, 3, 1, 3 });
            barcodeSymbols['H'] = new BarcodeSymbol('H', 17, new byte[] { 3, 1, 1, 1, 1, 3, 3, 1, 1 });
            barcodeSymbols['I'] = new BarcodeSymbol('I', 18, new byte[] { 1, 1, 3, 1, 1, 3, 3, 1, 1 });
            barcodeSymbols['J'] = new BarcodeSymbol('J', 19, new byte[] { 1, 1, 1, 1, 3, 3, 3, 1, 1 });
            barcodeSymbols['K'] = new BarcodeSymbol('K', 20, new byte[] { 3, 1, 1, 1, 1, 1, 1, 3, 3 });
            barcodeSymbols['L'] = new BarcodeSymbol('L', 21, new byte[] { 1, 1, 3, 1, 1, 1, 1, 3, 3 });
            barcodeSymbols['M'] = new BarcodeSymbol('M', 22, new byte[] { 3, 1, 3, 1, 1, 1, 1, 3, 1 });
            barcodeSymbols['N'] = new BarcodeSymbol('N', 23, new byte[] { 1, 1, 1, 1, 3, 1, 1, 3, 3 });
            barcodeSymbols['O'] = new BarcodeSymbol('O', 24, new byte[] { 3, 1, 1, 1, 3, 1, 1, 3, 1 });
            barcodeSymbols['P'] = new BarcodeSymbol('P', 25, new byte[] { 1, 1, 3, 1, 3, 1, 1, 3, 1 });
            barcodeSymbols['Q'] = new BarcodeSymbol('Q', 26, new byte[] { 1, 1, 1, 1, 1, 1, 3, 3, 3 });
            barcodeSymbols['R'] = new BarcodeSymbol('R', 27, new byte[] { 3, 1, 1, 1, 1, 1, 3, 3, 1 });
            barcodeSymbols['S'] = new BarcodeSymbol('S', 28, new byte[] { 1, 1, 3, 1, 1, 1, 3, 3, 1 });
            barcodeSymbols['T'] = new BarcodeSymbol('T', 29, new byte[] { 1, 1, 1, 1, 3, 1, 3, 3, 1 });
            barcodeSymbols['U'] = new BarcodeSymbol('U', 30, new byte[] { 3, 3, 1, 1, 1, 1, 1, 1, 3 });
            barcodeSymbols['V'] = new BarcodeSymbol('V', 31, new byte[] { 1, 3, 3, 1, 1, 1, 1, 1, 3 });
            barcodeSymbols['W'] = new BarcodeSymbol('W', 32, new byte[] { 3, 3, 3, 1, 1, 1, 1, 1, 1 });
            barcodeSymbols['X'] = new BarcodeSymbol('X', 33, new byte[] { 1, 3, 1, 1, 3, 1, 1, 1, 3 });
            barcodeSymbols['Y'] = new BarcodeSymbol('Y', 34, new byte[] { 3, 3, 1, 1, 3, 1, 1, 1, 1 });
            barcodeSymbols['Z'] = new BarcodeSymbol('Z', 35, new byte[] { 1, 3, 3, 1, 3, 1, 1, 1, 1 });
            barcodeSymbols['-'] = new BarcodeSymbol('-', 36, new byte[] { 1, 3, 1, 1, 1, 1, 3, 1, 3 });
            barcodeSymbols['.'] = new BarcodeSymbol('.', 37, new byte[] { 3, 3, 1, 1, 1, 1, 3, 1, 1 });
            barcodeSymbols[' '] = new BarcodeSymbol(' ', 38, new byte[] { 1, 3, 3, 1, 1, 1, 3, 1, 1 });
            barcodeSymbols['$'] = new BarcodeSymbol('$', 39, new byte[] { 1, 3, 1, 3, 1, 3, 1, 1, 1 });
            barcodeSymbols['/'] = new BarcodeSymbol('/', 40, new byte[] { 1, 3, 1, 3, 1, 1, 1, 3, 1 });
            barcodeSymbols['+'] = new BarcodeSymbol('+', 41, new byte[] { 1, 3, 1, 1, 1, 3, 1, 3, 1 });
            barcodeSymbols['%'] = new BarcodeSymbol('%', 42, new byte[] { 1, 1, 1, 3, 1, 3, 1, 3, 1 });
            // Check value 43 lies outside the mod 43 range, so GetCheckSumSymbols never yields
            // '*'.
            barcodeSymbols['*'] = new BarcodeSymbol('*', 43, new byte[] { 1, 3, 1, 1, 3, 1, 3, 1, 1 });
        }

        /// <summary>
        /// Gets the mod 43 check character of the encoded data.
        /// </summary>
        /// <returns>Check character.</returns>
        protected internal override char[] GetCheckSumSymbols()
        {
            // Returns null when EnableCheckSum is off or there is no data.
            if (enableCheckSum && data != null)
            {
                int checkValue = 0;
                // Sums over the string GetDataToEncode returns, not over data itself.
                string dataToEncode = GetDataToEncode(data);
                for (int i = 0; i < dataToEncode.Length; i++)
                {
                    BarcodeSymbol symbol = (BarcodeSymbol)barcodeSymbols[dataToEncode[i]];
                    // A character with no table entry adds nothing to the sum.
                    if (symbol != null)
                        checkValue += symbol.CheckValue;
                }
                // "A1" sums 10 + 1 = 11, and 11 % 43 = 11 goes to GetSymbolByValue; "Z9" sums 35 +
                // 9 = 44, which reduces to 1.
                return new char[] { GetSymbolByValue(checkValue % 43) };
            }
            return null;
        }

        /// <summary>
        /// Gets the character width: wide elements count wideToNarrowRatio modules.
        /// </summary>
        /// <param name="charToRender">Character to render.</param>
        /// <returns>Character width.</returns>
        internal override float GetCharWidth(char charToRender)
        {
            BarcodeSymbol bs = (BarcodeSymbol)barcodeSymbols[charToRender];
            float width = 0;
            if (bs != null)
            {
                // '0' has six narrow and three wide elements, so it measures 6 + 3 × 3 = 15
                // modules at the default ratio; a character without an entry measures 0.
                for (int i = 0; i < bs.Bars.Length; i++)
                    width += bs.Bars[i] > 1 ? wideToNarrowRatio : 1;
            }
            return width;
        }

        /// <summary>
        /// Renders a character, wide elements wideToNarrowRatio modules wide.
        /// </summary>
        /// <returns>Rendered character width.</returns>
        internal override float RenderCharacter(char charToRender, float x, float y, float height, float moduleUnit)
        {
            BarcodeSymbol bs = (BarcodeSymbol)barcodeSymbols[charToRender];
            float initialX = x;
            // x comes in relative to the barcode's left edge; left is added for drawing and taken
            // off again in the return value, while y is used as given.
            x += this.left;
            if (bs != null)
            {
                for (int i = 0; i < bs.Bars.Length; i++)
                {
                    // Any stored width above 1 becomes wideToNarrowRatio modules, which keeps the
                    // drawing in line with GetCharWidth.
                    float elementWidth = (bs.Bars[i] > 1 ? wideToNarrowRatio : 1) * moduleUnit;
                    // Even indexes are bars and get filled; odd ones are spaces that only move x.
                    if (i % 2 == 0)
                    {
                        graphicsUtil.FillRectangle(x, y, elementWidth, height, barColor);
                    }
                    x += elementWidth;
                }
            }
            // The drawn width equals GetCharWidth times moduleUnit, so '0' at moduleUnit 2 and
            // ratio 3 returns 30.
            return x - this.left - initialX;
        }
    }
}
