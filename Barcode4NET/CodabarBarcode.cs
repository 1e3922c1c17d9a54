/*
 * Configures the shared one-dimensional barcode base for Codabar. The base constructor calls
 * Initialize before any data is assigned, so the start and stop symbols, the allowed characters
 * and the symbol table are in place when the string constructor sets Data. RenderCharacter,
 * GetCharWidth and GetBarcodeWidth then look up each character in this table. No check-character
 * method is overridden here, so the encoded sequence is the start symbol, then the data, then the
 * stop symbol.
 */
namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// Represents a Codabar barcode.
    /// </summary>
    public class CodabarBarcode : UnidimensionalBarcode
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public CodabarBarcode()
            : base()
        {
        }
        /// <summary>
        /// Constructs a CodabarBarcode using the specified data.
        /// </summary>
        /// <param name="data">Barcode data</param>
        public CodabarBarcode(string data)
            : base(data)
        {
        }
        /// <summary>
        /// Initializes CodabarBarcode properties with appropriate values.
        /// </summary>
        protected override void Initialize()
        {
            // GetBarcodeSymbols wraps the data in 'A' and 'B'. ValidateData rejects both inside
            // user data because neither is listed in allowedSymbols.
            startSymbol = 'A';
            stopSymbol = 'B';
            // ValidateData looks up each data character here with IndexOf, so letters, lowercase
            // and spaces make the data invalid.
            allowedSymbols = "0123456789-$:/.+";
            // Each pattern lists element widths in modules. RenderCharacter fills even indices as
            // bars and advances past odd ones as spaces. Check value 0 is unused because no
            // checksum is computed.
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 1, 1, 1, 2, 2 });
            barcodeSymbols['1'] = new BarcodeSymbol('1', 0, new byte[] { 1, 1, 1, 1, 2, 2, 1 });
            barcodeSymbols['2'] = new BarcodeSymbol('2', 0, new byte[] { 1, 1, 1, 2, 1, 1, 2 });
            barcodeSymbols['3'] = new BarcodeSymbol('3', 0, new byte[] { 2, 2, 1, 1, 1, 1, 1 });
            barcodeSymbols['4'] = new BarcodeSymbol('4', 0, new byte[] { 1, 1, 2, 1, 1, 2, 1 });
            barcodeSymbols['5'] = new BarcodeSymbol('5', 0, new byte[] { 2, 1, 1, 1, 1, 2, 1 });
            barcodeSymbols['6'] = new BarcodeSymbol('6', 0, new byte[] { 1, 2, 1, 1, 1, 1, 2 });
            barcodeSymbols['7'] = new BarcodeSymbol('7', 0, new byte[] { 1, 2, 1, 1, 2, 1, 1 });
            barcodeSymbols['8'] = new BarcodeSymbol('8', 0, new byte[] { 1, 2, 2, 1, 1, 1, 1 });
            barcodeSymbols['9'] = new BarcodeSymbol('9', 0, new byte[] { 2, 1, 1, 2, 1, 1, 1 });
            barcodeSymbols['-'] = new BarcodeSymbol('-', 0, new byte[] { 1, 1, 1, 2, 2, 1, 1 });
            barcodeSymbols['$'] = new BarcodeSymbol('$', 0, new byte[] { 1, 1, 2, 2, 1, 1, 1 });
            barcodeSymbols[':'] = new BarcodeSymbol(':', 0, new byte[] { 2, 1, 1, 1, 2, 1, 2 });
            barcodeSymbols['/'] = new BarcodeSymbol('/', 0, new byte[] { 2, 1, 2, 1, 1, 1, 2 });
            barcodeSymbols['.'] = new BarcodeSymbol('.', 0, new byte[] { 2, 1, 2, 1, 2, 1, 1 });
            barcodeSymbols['+'] = new BarcodeSymbol('+', 0, new byte[] { 1, 1, 2, 1, 2, 1, 2 });
            barcodeSymbols['A'] = new BarcodeSymbol('A', 0, new byte[] { 1, 1, 2, 2, 1, 2, 1 });
            barcodeSymbols['B'] = new BarcodeSymbol('B', 0, new byte[] { 1, 2, 1, 2, 1, 1, 2 });
        }
    }
}
