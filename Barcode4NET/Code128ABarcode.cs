/*
 * Code 128 set A symbol type. Initialize first calls the base Initialize, then sets start
 * character 252, the accepted characters, and a table that maps each character key to a check
 * value and element widths. Printable characters 32..95 and control characters 0..31 take values
 * 0..95, keys 240..246 take 96..102, and two eight-width entries serve as start and stop.
 * Code16KBarcode.Code128Pattern also builds an instance and indexes this table's patterns by check
 * value.
 */
namespace GARSALIX.Barcode4NET
{
    
    /// <summary>
    /// Derives from the abstract Code128Barcode, whose Initialize only returns.
    /// </summary>
    public class Code128ABarcode : Code128Barcode
    {
        /// <summary>
        /// Code16KBarcode.Code128Pattern creates its instance through this constructor before
        /// reading BarcodeSymbols.
        /// </summary>
        public Code128ABarcode()
        {
        }
        
        /// <summary>
        /// UnidimensionalBarcode's constructor stores the data and then calls Initialize, which
        /// reaches the override below.
        /// </summary>
        public Code128ABarcode(string data) : base(data)
        {
        }
        /// <summary>
        /// Code16KBarcode.Code128Pattern reads this table first and the B and C tables after it, so
        /// a value they also define takes their widths there.
        /// </summary>
        protected override void Initialize()
        {
            // Runs Code128Barcode.Initialize, which only returns, before any field here is set.
            base.Initialize();

            // 252 is the key of the start entry near the end of the table, whose check value is
            // 103.
            startSymbol = (char)252;

            // Control characters 0..31, printable characters from space through underscore, and
            // keys 240..244; lower case letters are not included.
            allowedSymbols = "\u0000\u0001\u0002\u0003\u0004\u0005\u0006\u0007\u0008\u0009\u000A\u000B\u000C\u000D\u000E\u000F\u0010\u0011\u0012\u0013\u0014\u0015\u0016\u0017\u0018\u0019\u001A\u001B\u001C\u001D\u001E\u001F"
                + " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_\u00F0\u00F1\u00F2\u00F3\u00F4";

            // Every six-width entry here sums to 11, the width Code16KBarcode gives each of the
            // five characters in its 70-module rows. Printable characters take their code minus 32
            // as check value, so space, code 32, gets 0.
            barcodeSymbols[' '] = new BarcodeSymbol(' ', 0, new byte[] { 2, 1, 2, 2, 2, 2 });
            barcodeSymbols['!'] = new BarcodeSymbol('!', 1, new byte[] { 2, 2, 2, 1, 2, 2 });
            barcodeSymbols['"'] = new BarcodeSymbol('"', 2, new byte[] { 2, 2, 2, 2, 2, 1 });
            barcodeSymbols['#'] = new BarcodeSymbol('#', 3, new byte[] { 1, 2, 1, 2, 2, 3 });
            barcodeSymbols['$'] = new BarcodeSymbol('$', 4, new byte[] { 1, 2, 1, 3, 2, 2 });
            barcodeSymbols['%'] = new BarcodeSymbol('%', 5, new byte[] { 1, 3, 1, 2, 2, 2 });
            barcodeSymbols['&'] = new BarcodeSymbol('&', 6, new byte[] { 1, 2, 2, 2, 1, 3 });
            barcodeSymbols['\''] = new BarcodeSymbol('\'', 7, new byte[] { 1, 2, 2, 3, 1, 2 });
            barcodeSymbols['('] = new BarcodeSymbol('(', 8, new byte[] { 1, 3, 2, 2, 1, 2 });
            barcodeSymbols[')'] = new BarcodeSymbol(')', 9, new byte[] { 2, 2, 1, 2, 1, 3 });
            barcodeSymbols['*'] = new BarcodeSymbol('*', 10, new byte[] { 2, 2, 1, 3, 1, 2 });
            barcodeSymbols['+'] = new BarcodeSymbol('+', 11, new byte[] { 2, 3, 1, 2, 1, 2 });
            barcodeSymbols[','] = new BarcodeSymbol(',', 12, new byte[] { 1, 1, 2, 2, 3, 2 });
            barcodeSymbols['-'] = new BarcodeSymbol('-', 13, new byte[] { 1, 2, 2, 1, 3, 2 });
            barcodeSymbols['.'] = new BarcodeSymbol('.', 14, new byte[] { 1, 2, 2, 2, 3, 1 });
            barcodeSymbols['/'] = new BarcodeSymbol('/', 15, new byte[] { 1, 1, 3, 2, 2, 2 });
            // Digits follow the same rule: '0' is 48 and gets 16, through '9' at 25.
            barcodeSymbols['0'] = new BarcodeSymbol('0', 16, new byte[] { 1, 2, 3, 1, 2, 2 });
            barcodeSymbols['1'] = new BarcodeSymbol('1', 17, new byte[] { 1, 2, 3, 2, 2, 1 });
            barcodeSymbols['2'] = new BarcodeSymbol('2', 18, new byte[] { 2, 2, 3, 2, 1, 1 });
            barcodeSymbols['3'] = new BarcodeSymbol('3', 19, new byte[] { 2, 2, 1, 1, 3, 2 });
            barcodeSymbols['4'] = new BarcodeSymbol('4', 20, new byte[] { 2, 2, 1, 2, 3, 1 });
            barcodeSymbols['5'] = new BarcodeSymbol('5', 21, new byte[] { 2, 1, 3, 2, 1, 2 });
            barcodeSymbols['6'] = new BarcodeSymbol('6', 22, new byte[] { 2, 2, 3, 1, 1, 2 });
            barcodeSymbols['7'] = new BarcodeSymbol('7', 23, new byte[] { 3, 1, 2, 1, 3, 1 });
            barcodeSymbols['8'] = new BarcodeSymbol('8', 24, new byte[] { 3, 1, 1, 2, 2, 2 });
            barcodeSymbols['9'] = new BarcodeSymbol('9', 25, new byte[] { 3, 2, 1, 1, 2, 2 });
            barcodeSymbols[':'] = new BarcodeSymbol(':', 26, new byte[] { 3, 2, 1, 2, 2, 1 });
            barcodeSymbols[';'] = new BarcodeSymbol(';', 27, new byte[] { 3, 1, 2, 2, 1, 2 });
            barcodeSymbols['<'] = new BarcodeSymbol('<', 28, new byte[] { 3, 2, 2, 1, 1, 2 });
            barcodeSymbols['='] = new BarcodeSymbol('=', 29, new byte[] { 3, 2, 2, 2, 1, 1 });
            barcodeSymbols['>'] = new BarcodeSymbol('>', 30, new byte[] { 2, 1, 2, 1, 2, 3 });
            barcodeSymbols['?'] = new BarcodeSymbol('?', 31, new byte[] { 2, 1, 2, 3, 2, 1 });
            barcodeSymbols['@'] = new BarcodeSymbol('@', 32, new byte[] { 2, 3, 2, 1, 2, 1 });
            // 'A', code 65, gets 65 - 32 = 33, and upper case runs on to 'Z' at 58.
            barcodeSymbols['A'] = new BarcodeSymbol('A', 33, new byte[] { 1, 1, 1, 3, 2, 3 });
            barcodeSymbols['B'] = new BarcodeSymbol('B', 34, new byte[] { 1, 3, 1, 1, 2, 3 });
            barcodeSymbols['C'] = new BarcodeSymbol('C', 35, new byte[] { 1, 3, 1, 3, 2, 1 });
            barcodeSymbols['D'] = new BarcodeSymbol('D', 36, new byte[] { 1, 1, 2, 3, 1, 3 });
            barcodeSymbols['E'] = new BarcodeSymbol('E', 37, new byte[] { 1, 3, 2, 1, 1, 3 });
            barcodeSymbols['F'] = new BarcodeSymbol('F', 38, new byte[] { 1, 3, 2, 3, 1, 1 });
            barcodeSymbols['G'] = new BarcodeSymbol('G', 39, new byte[] { 2, 1, 1, 3, 1, 3 });
            barcodeSymbols['H'] = new BarcodeSymbol('H', 40, new byte[] { 2, 3, 1, 1, 1, 3 });
            barcodeSymbols['I'] = new BarcodeSymbol('I', 41, new byte[] { 2, 3, 1, 3, 1, 1 });
            barcodeSymbols['J'] = new BarcodeSymbol('J', 42, new byte[] { 1, 1, 2, 1, 3, 3 });
            barcodeSymbols['K'] = new BarcodeSymbol('K', 43, new byte[] { 1, 1, 2, 3, 3, 1 });
            barcodeSymbols['L'] = new BarcodeSymbol('L', 44, new byte[] { 1, 3, 2, 1, 3, 1 });
            barcodeSymbols['M'] = new BarcodeSymbol('M', 45, new byte[] { 1, 1, 3, 1, 2, 3 });
            barcodeSymbols['N'] = new BarcodeSymbol('N', 46, new byte[] { 1, 1, 3, 3, 2, 1 });
            barcodeSymbols['O'] = new BarcodeSymbol('O', 47, new byte[] { 1, 3, 3, 1, 2, 1 });
            barcodeSymbols['P'] = new BarcodeSymbol('P', 48, new byte[] { 3, 1, 3, 1, 2, 1 });
            barcodeSymbols['Q'] = new BarcodeSymbol('Q', 49, new byte[] { 2, 1, 1, 3, 3, 1 });
            barcodeSymbols['R'] = new BarcodeSymbol('R', 50, new byte[] { 2, 3, 1, 1, 3, 1 });
            barcodeSymbols['S'] = new BarcodeSymbol('S', 51, new byte[] { 2, 1, 3, 1, 1, 3 });
            barcodeSymbols['T'] = new BarcodeSymbol('T', 52, new byte[] { 2, 1, 3, 3, 1, 1 });
            barcodeSymbols['U'] = new BarcodeSymbol('U', 53, new byte[] { 2, 1, 3, 1, 3, 1 });
            barcodeSymbols['V'] = new BarcodeSymbol('V', 54, new byte[] { 3, 1, 1, 1, 2, 3 });
            barcodeSymbols['W'] = new BarcodeSymbol('W', 55, new byte[] { 3, 1, 1, 3, 2, 1 });
            barcodeSymbols['X'] = new BarcodeSymbol('X', 56, new byte[] { 3, 3, 1, 1, 2, 1 });
            barcodeSymbols['Y'] = new BarcodeSymbol('Y', 57, new byte[] { 3, 1, 2, 1, 1, 3 });
            barcodeSymbols['Z'] = new BarcodeSymbol('Z', 58, new byte[] { 3, 1, 2, 3, 1, 1 });
            barcodeSymbols['['] = new BarcodeSymbol('[', 59, new byte[] { 3, 3, 2, 1, 1, 1 });
            barcodeSymbols['\\'] = new BarcodeSymbol('\\', 60, new byte[] { 3, 1, 4, 1, 1, 1 });
            barcodeSymbols[']'] = new BarcodeSymbol(']', 61, new byte[] { 2, 2, 1, 4, 1, 1 });
            barcodeSymbols['^'] = new BarcodeSymbol('^', 62, new byte[] { 4, 3, 1, 1, 1, 1 });
            // '_', code 95, gets 63, the last printable value in this set.
            barcodeSymbols['_'] = new BarcodeSymbol('_', 63, new byte[] { 1, 1, 1, 2, 2, 4 });
            // Control characters take their code plus 64, so (char)0 gives 64 and (char)31 gives
            // 95, the same mapping Code16KBarcode.Value uses for set A.
            barcodeSymbols[(char)0] = new BarcodeSymbol((char)0, 64, new byte[] { 1, 1, 1, 4, 2, 2 });
            barcodeSymbols[(char)1] = new BarcodeSymbol((char)1, 65, new byte[] { 1, 2, 1, 1, 2, 4 });
            barcodeSymbols[(char)2] = new BarcodeSymbol((char)2, 66, new byte[] { 1, 2, 1, 4, 2, 1 });
            barcodeSymbols[(char)3] = new BarcodeSymbol((char)3, 67, new byte[] { 1, 4, 1, 1, 2, 2 });
            barcodeSymbols[(char)4] = new BarcodeSymbol((char)4, 68, new byte[] { 1, 4, 1, 2, 2, 1 });
            barcodeSymbols[(char)5] = new BarcodeSymbol((char)5, 69, new byte[] { 1, 1, 2, 2, 1, 4 });
            barcodeSymbols[(char)6] = new BarcodeSymbol((char)6, 70, new byte[] { 1, 1, 2, 4, 1, 2 });
            barcodeSymbols[(char)7] = new BarcodeSymbol((char)7, 71, new byte[] { 1, 2, 2, 1, 1, 4 });
            barcodeSymbols[(char)8] = new BarcodeSymbol((char)8, 72, new byte[] { 1, 2, 2, 4, 1, 1 });
            barcodeSymbols[(char)9] = new BarcodeSymbol((char)9, 73, new byte[] { 1, 4, 2, 1, 1, 2 });
            barcodeSymbols[(char)10] = new BarcodeSymbol((char)10, 74, new byte[] { 1, 4, 2, 2, 1, 1 });
            barcodeSymbols[(char)11] = new BarcodeSymbol((char)11, 75, new byte[] { 2, 4, 1, 2, 1, 1 });
            barcodeSymbols[(char)12] = new BarcodeSymbol((char)12, 76, new byte[] { 2, 2, 1, 1, 1, 4 });
            barcodeSymbols[(char)13] = new BarcodeSymbol((char)13, 77, new byte[] { 4, 1, 3, 1, 1, 1 });
            barcodeSymbols[(char)14] = new BarcodeSymbol((char)14, 78, new byte[] { 2, 4, 1, 1, 1, 2 });
            barcodeSymbols[(char)15] = new BarcodeSymbol((char)15, 79, new byte[] { 1, 3, 4, 1, 1, 1 });
            barcodeSymbols[(char)16] = new BarcodeSymbol((char)16, 80, new byte[] { 1, 1, 1, 2, 4, 2 });
            barcodeSymbols[(char)17] = new BarcodeSymbol((char)17, 81, new byte[] { 1, 2, 1, 1, 4, 2 });
            barcodeSymbols[(char)18] = new BarcodeSymbol((char)18, 82, new byte[] { 1, 2, 1, 2, 4, 1 });
            barcodeSymbols[(char)19] = new BarcodeSymbol((char)19, 83, new byte[] { 1, 1, 4, 2, 1, 2 });
            barcodeSymbols[(char)20] = new BarcodeSymbol((char)20, 84, new byte[] { 1, 2, 4, 1, 1, 2 });
            barcodeSymbols[(char)21] = new BarcodeSymbol((char)21, 85, new byte[] { 1, 2, 4, 2, 1, 1 });
            barcodeSymbols[(char)22] = new BarcodeSymbol((char)22, 86, new byte[] { 4, 1, 1, 2, 1, 2 });
            barcodeSymbols[(char)23] = new BarcodeSymbol((char)23, 87, new byte[] { 4, 2, 1, 1, 1, 2 });
            barcodeSymbols[(char)24] = new BarcodeSymbol((char)24, 88, new byte[] { 4, 2, 1, 2, 1, 1 });
            barcodeSymbols[(char)25] = new BarcodeSymbol((char)25, 89, new byte[] { 2, 1, 2, 1, 4, 1 });
            barcodeSymbols[(char)26] = new BarcodeSymbol((char)26, 90, new byte[] { 2, 1, 4, 1, 2, 1 });
            barcodeSymbols[(char)27] = new BarcodeSymbol((char)27, 91, new byte[] { 4, 1, 2, 1, 2, 1 });
            barcodeSymbols[(char)28] = new BarcodeSymbol((char)28, 92, new byte[] { 1, 1, 1, 1, 4, 3 });
            barcodeSymbols[(char)29] = new BarcodeSymbol((char)29, 93, new byte[] { 1, 1, 1, 3, 4, 1 });
            barcodeSymbols[(char)30] = new BarcodeSymbol((char)30, 94, new byte[] { 1, 3, 1, 1, 4, 1 });
            barcodeSymbols[(char)31] = new BarcodeSymbol((char)31, 95, new byte[] { 1, 1, 4, 1, 1, 3 });
            // Keys 240..246 are added out of key order, 242 first with 96; lookups go by key, so
            // only each key-to-value pairing matters.
            barcodeSymbols[(char)242] = new BarcodeSymbol((char)242, 96, new byte[] { 1, 1, 4, 3, 1, 1 });
            barcodeSymbols[(char)241] = new BarcodeSymbol((char)241, 97, new byte[] { 4, 1, 1, 1, 1, 3 });
            barcodeSymbols[(char)244] = new BarcodeSymbol((char)244, 98, new byte[] { 4, 1, 1, 3, 1, 1 });
            barcodeSymbols[(char)245] = new BarcodeSymbol((char)245, 99, new byte[] { 1, 1, 3, 1, 4, 1 });
            barcodeSymbols[(char)246] = new BarcodeSymbol((char)246, 100, new byte[] { 1, 1, 4, 1, 3, 1 });
            barcodeSymbols[(char)243] = new BarcodeSymbol((char)243, 101, new byte[] { 3, 1, 1, 1, 4, 1 });
            // 240 gets 102, the value Code16KBarcode.EncodeCharacter writes for byte 240, so the
            // two agree only while this pairing holds.
            barcodeSymbols[(char)240] = new BarcodeSymbol((char)240, 102, new byte[] { 4, 1, 1, 1, 3, 1 });
            // Eight widths led by 0 and 10: Code128Pattern sees the leading 0 and keeps the six
            // widths after the first two, storing them at 103, the value Codablock F rows start
            // with and Code 16K pads with.
            barcodeSymbols[(char)252] = new BarcodeSymbol((char)252, 103, new byte[] { 0, 10, 2, 1, 1, 4, 1, 2 });
            // Eight widths not led by 0: Code128Pattern keeps the first seven, which sum to 13, at
            // index 106, so this entry's check value 0 is never used there and does not replace
            // the space pattern.
            barcodeSymbols[(char)255] = new BarcodeSymbol((char)255, 0, new byte[] { 2, 3, 3, 1, 1, 1, 2, 10 });
        }
    }
}
