/*
 * Builds an EAN-128 symbol on top of the Code 128 encoder by replacing its start symbol, its
 * allowed character set and its symbol table, then wrapping the data. Initialize fills the table
 * that maps each character of the bar string to a SymbolCode128. GetDataToEncode puts the function
 * 1 character and the application identifier before the data. GetBarcodeSymbols frames that string
 * with the start symbol, the first checksum symbol and the stop symbol, while GetBarcodeText
 * builds the readable line with the identifier in parentheses. The applicationIdentifier field
 * feeds both the bars and the text, so changing it alters both.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Xml.Serialization;


namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// An EAN-128 barcode.
    /// <p>The data is encoded as Code 128, preceded by the function 1 symbol and the application identifier.
    /// The displayed text shows the application identifier in parentheses, followed by the data.</p>
    /// </summary>
    public class EAN128Barcode : Code128Barcode
    {
        /// <summary>
        /// Empty by default, so with no identifier set the bar string is just the function 1
        /// character plus the data, and the text starts with "()". It is read on each call to
        /// GetDataToEncode and GetBarcodeText, so a new value takes effect on the next call.
        /// </summary>
        string applicationIdentifier = "";

        /// <summary>
        /// The bar code data is empty
        /// </summary>
        public EAN128Barcode()
            : base()
        {
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="data">String with the data to encode</param>
        public EAN128Barcode(string data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets or sets the application identifier.
        /// </summary>
        /// <value>The application identifier.</value>
        public string ApplicationIdentifier
        {
            get
            {
                return applicationIdentifier;
            }
            set
            {
                // No check is made on the value. Its characters go straight into the encoded
                // string, so each one needs an entry in barcodeSymbols. A null value behaves like
                // an empty string in the string concatenations below, giving "()" in the text.
                applicationIdentifier = value;
            }
        }

        /// <summary>
        /// Called by all constructors of the base clase.
        /// </summary>
        protected override void Initialize()
        {
            // Runs before the assignments below, so that the start symbol, allowed set and table
            // entries set here replace any the base class set up for the same keys.
            base.Initialize();
            //Start Code B (special)
            startSymbol = '\xFD';
            //allowedSymbols is adjusted to the barcode string and not the original/plain text
            allowedSymbols = " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\u007F\u00F0\u00F1\u00F2\u00F3\u00F4";

            // Each entry is keyed by the character that appears in the bar string. The second
            // argument counts up by one in step with character order, from space at 0x0 to DEL at
            // 0x5f, giving 96 consecutive entries. For example, '0' (char 0x30) gets 0x10 and 'A'
            // (char 0x41) gets 0x21. Assigning through the indexer replaces any entry already
            // stored under that key.
            barcodeSymbols[' '] = new SymbolCode128(' ', 0x0, new byte[] { 2, 1, 2, 2, 2, 2 });
            barcodeSymbols['!'] = new SymbolCode128('!', 0x1, new byte[] { 2, 2, 2, 1, 2, 2 });
            barcodeSymbols['"'] = new SymbolCode128('"', 0x2, new byte[] { 2, 2, 2, 2, 2, 1 });
            barcodeSymbols['#'] = new SymbolCode128('#', 0x3, new byte[] { 1, 2, 1, 2, 2, 3 });
            barcodeSymbols['$'] = new SymbolCode128('$', 0x4, new byte[] { 1, 2, 1, 3, 2, 2 });
            barcodeSymbols['%'] = new SymbolCode128('%', 0x5, new byte[] { 1, 3, 1, 2, 2, 2 });
            barcodeSymbols['&'] = new SymbolCode128('&', 0x6, new byte[] { 1, 2, 2, 2, 1, 3 });
            barcodeSymbols['\''] = new SymbolCode128('\'', 0x7, new byte[] { 1, 2, 2, 3, 1, 2 });
            barcodeSymbols['('] = new SymbolCode128('(', 0x8, new byte[] { 1, 3, 2, 2, 1, 2 });
            barcodeSymbols[')'] = new SymbolCode128(')', 0x9, new byte[] { 2, 2, 1, 2, 1, 3 });
            barcodeSymbols['*'] = new SymbolCode128('*', 0xa, new byte[] { 2, 2, 1, 3, 1, 2 });
            barcodeSymbols['+'] = new SymbolCode128('+', 0xb, new byte[] { 2, 3, 1, 2, 1, 2 });
            barcodeSymbols[','] = new SymbolCode128(',', 0xc, new byte[] { 1, 1, 2, 2, 3, 2 });
            barcodeSymbols['-'] = new SymbolCode128('-', 0xd, new byte[] { 1, 2, 2, 1, 3, 2 });
            barcodeSymbols['.'] = new SymbolCode128('.', 0xe, new byte[] { 1, 2, 2, 2, 3, 1 });
            barcodeSymbols['/'] = new SymbolCode128('/', 0xf, new byte[] { 1, 1, 3, 2, 2, 2 });
            barcodeSymbols['0'] = new SymbolCode128('0', 0x10, new byte[] { 1, 2, 3, 1, 2, 2 });
            barcodeSymbols['1'] = new SymbolCode128('1', 0x11, new byte[] { 1, 2, 3, 2, 2, 1 });
            barcodeSymbols['2'] = new SymbolCode128('2', 0x12, new byte[] { 2, 2, 3, 2, 1, 1 });
            barcodeSymbols['3'] = new SymbolCode128('3', 0x13, new byte[] { 2, 2, 1, 1, 3, 2 });
            barcodeSymbols['4'] = new SymbolCode128('4', 0x14, new byte[] { 2, 2, 1, 2, 3, 1 });
            barcodeSymbols['5'] = new SymbolCode128('5', 0x15, new byte[] { 2, 1, 3, 2, 1, 2 });
            barcodeSymbols['6'] = new SymbolCode128('6', 0x16, new byte[] { 2, 2, 3, 1, 1, 2 });
            barcodeSymbols['7'] = new SymbolCode128('7', 0x17, new byte[] { 3, 1, 2, 1, 3, 1 });
            barcodeSymbols['8'] = new SymbolCode128('8', 0x18, new byte[] { 3, 1, 1, 2, 2, 2 });
            barcodeSymbols['9'] = new SymbolCode128('9', 0x19, new byte[] { 3, 2, 1, 1, 2, 2 });
            barcodeSymbols[':'] = new SymbolCode128(':', 0x1a, new byte[] { 3, 2, 1, 2, 2, 1 });
            barcodeSymbols[';'] = new SymbolCode128(';', 0x1b, new byte[] { 3, 1, 2, 2, 1, 2 });
            barcodeSymbols['<'] = new SymbolCode128('<', 0x1c, new byte[] { 3, 2, 2, 1, 1, 2 });
            barcodeSymbols['='] = new SymbolCode128('=', 0x1d, new byte[] { 3, 2, 2, 2, 1, 1 });
            barcodeSymbols['>'] = new SymbolCode128('>', 0x1e, new byte[] { 2, 1, 2, 1, 2, 3 });
            barcodeSymbols['?'] = new SymbolCode128('?', 0x1f, new byte[] { 2, 1, 2, 3, 2, 1 });
            barcodeSymbols['@'] = new SymbolCode128('@', 0x20, new byte[] { 2, 3, 2, 1, 2, 1 });
            // Upper-case letters continue the same run, with 'A' at 0x21 through 'Z' at 0x3a.
            barcodeSymbols['A'] = new SymbolCode128('A', 0x21, new byte[] { 1, 1, 1, 3, 2, 3 });
            barcodeSymbols['B'] = new SymbolCode128('B', 0x22, new byte[] { 1, 3, 1, 1, 2, 3 });
            barcodeSymbols['C'] = new SymbolCode128('C', 0x23, new byte[] { 1, 3, 1, 3, 2, 1 });
            barcodeSymbols['D'] = new SymbolCode128('D', 0x24, new byte[] { 1, 1, 2, 3, 1, 3 });
            barcodeSymbols['E'] = new SymbolCode128('E', 0x25, new byte[] { 1, 3, 2, 1, 1, 3 });
            barcodeSymbols['F'] = new SymbolCode128('F', 0x26, new byte[] { 1, 3, 2, 3, 1, 1 });
            barcodeSymbols['G'] = new SymbolCode128('G', 0x27, new byte[] { 2, 1, 1, 3, 1, 3 });
            barcodeSymbols['H'] = new SymbolCode128('H', 0x28, new byte[] { 2, 3, 1, 1, 1, 3 });
            barcodeSymbols['I'] = new SymbolCode128('I', 0x29, new byte[] { 2, 3, 1, 3, 1, 1 });
            barcodeSymbols['J'] = new SymbolCode128('J', 0x2a, new byte[] { 1, 1, 2, 1, 3, 3 });
            barcodeSymbols['K'] = new SymbolCode128('K', 0x2b, new byte[] { 1, 1, 2, 3, 3, 1 });
            barcodeSymbols['L'] = new SymbolCode128('L', 0x2c, new byte[] { 1, 3, 2, 1, 3, 1 });
            barcodeSymbols['M'] = new SymbolCode128('M', 0x2d, new byte[] { 1, 1, 3, 1, 2, 3 });
            barcodeSymbols['N'] = new SymbolCode128('N', 0x2e, new byte[] { 1, 1, 3, 3, 2, 1 });
            barcodeSymbols['O'] = new SymbolCode128('O', 0x2f, new byte[] { 1, 3, 3, 1, 2, 1 });
            barcodeSymbols['P'] = new SymbolCode128('P', 0x30, new byte[] { 3, 1, 3, 1, 2, 1 });
            barcodeSymbols['Q'] = new SymbolCode128('Q', 0x31, new byte[] { 2, 1, 1, 3, 3, 1 });
            barcodeSymbols['R'] = new SymbolCode128('R', 0x32, new byte[] { 2, 3, 1, 1, 3, 1 });
            barcodeSymbols['S'] = new SymbolCode128('S', 0x33, new byte[] { 2, 1, 3, 1, 1, 3 });
            barcodeSymbols['T'] = new SymbolCode128('T', 0x34, new byte[] { 2, 1, 3, 3, 1, 1 });
            barcodeSymbols['U'] = new SymbolCode128('U', 0x35, new byte[] { 2, 1, 3, 1, 3, 1 });
            barcodeSymbols['V'] = new SymbolCode128('V', 0x36, new byte[] { 3, 1, 1, 1, 2, 3 });
            barcodeSymbols['W'] = new SymbolCode128('W', 0x37, new byte[] { 3, 1, 1, 3, 2, 1 });
            barcodeSymbols['X'] = new SymbolCode128('X', 0x38, new byte[] { 3, 3, 1, 1, 2, 1 });
            barcodeSymbols['Y'] = new SymbolCode128('Y', 0x39, new byte[] { 3, 1, 2, 1, 1, 3 });
            barcodeSymbols['Z'] = new SymbolCode128('Z', 0x3a, new byte[] { 3, 1, 2, 3, 1, 1 });
            barcodeSymbols['['] = new SymbolCode128('[', 0x3b, new byte[] { 3, 3, 2, 1, 1, 1 });
            barcodeSymbols['\\'] = new SymbolCode128('\\', 0x3c, new byte[] { 3, 1, 4, 1, 1, 1 });
            barcodeSymbols[']'] = new SymbolCode128(']', 0x3d, new byte[] { 2, 2, 1, 4, 1, 1 });
            barcodeSymbols['^'] = new SymbolCode128('^', 0x3e, new byte[] { 4, 3, 1, 1, 1, 1 });
            barcodeSymbols['_'] = new SymbolCode128('_', 0x3f, new byte[] { 1, 1, 1, 2, 2, 4 });
            barcodeSymbols['`'] = new SymbolCode128('`', 0x40, new byte[] { 1, 1, 1, 4, 2, 2 });
            // Lower-case letters follow the punctuation block, 'a' at 0x41 through 'z' at 0x5a.
            barcodeSymbols['a'] = new SymbolCode128('a', 0x41, new byte[] { 1, 2, 1, 1, 2, 4 });
            barcodeSymbols['b'] = new SymbolCode128('b', 0x42, new byte[] { 1, 2, 1, 4, 2, 1 });
            barcodeSymbols['c'] = new SymbolCode128('c', 0x43, new byte[] { 1, 4, 1, 1, 2, 2 });
            barcodeSymbols['d'] = new SymbolCode128('d', 0x44, new byte[] { 1, 4, 1, 2, 2, 1 });
            barcodeSymbols['e'] = new SymbolCode128('e', 0x45, new byte[] { 1, 1, 2, 2, 1, 4 });
            barcodeSymbols['f'] = new SymbolCode128('f', 0x46, new byte[] { 1, 1, 2, 4, 1, 2 });
            barcodeSymbols['g'] = new SymbolCode128('g', 0x47, new byte[] { 1, 2, 2, 1, 1, 4 });
            barcodeSymbols['h'] = new SymbolCode128('h', 0x48, new byte[] { 1, 2, 2, 4, 1, 1 });
            barcodeSymbols['i'] = new SymbolCode128('i', 0x49, new byte[] { 1, 4, 2, 1, 1, 2 });
            barcodeSymbols['j'] = new SymbolCode128('j', 0x4a, new byte[] { 1, 4, 2, 2, 1, 1 });
            barcodeSymbols['k'] = new SymbolCode128('k', 0x4b, new byte[] { 2, 4, 1, 2, 1, 1 });
            barcodeSymbols['l'] = new SymbolCode128('l', 0x4c, new byte[] { 2, 2, 1, 1, 1, 4 });
            barcodeSymbols['m'] = new SymbolCode128('m', 0x4d, new byte[] { 4, 1, 3, 1, 1, 1 });
            barcodeSymbols['n'] = new SymbolCode128('n', 0x4e, new byte[] { 2, 4, 1, 1, 1, 2 });
            barcodeSymbols['o'] = new SymbolCode128('o', 0x4f, new byte[] { 1, 3, 4, 1, 1, 1 });
            barcodeSymbols['p'] = new SymbolCode128('p', 0x50, new byte[] { 1, 1, 1, 2, 4, 2 });
            barcodeSymbols['q'] = new SymbolCode128('q', 0x51, new byte[] { 1, 2, 1, 1, 4, 2 });
            barcodeSymbols['r'] = new SymbolCode128('r', 0x52, new byte[] { 1, 2, 1, 2, 4, 1 });
            barcodeSymbols['s'] = new SymbolCode128('s', 0x53, new byte[] { 1, 1, 4, 2, 1, 2 });
            barcodeSymbols['t'] = new SymbolCode128('t', 0x54, new byte[] { 1, 2, 4, 1, 1, 2 });
            barcodeSymbols['u'] = new SymbolCode128('u', 0x55, new byte[] { 1, 2, 4, 2, 1, 1 });
            barcodeSymbols['v'] = new SymbolCode128('v', 0x56, new byte[] { 4, 1, 1, 2, 1, 2 });
            barcodeSymbols['w'] = new SymbolCode128('w', 0x57, new byte[] { 4, 2, 1, 1, 1, 2 });
            barcodeSymbols['x'] = new SymbolCode128('x', 0x58, new byte[] { 4, 2, 1, 2, 1, 1 });
            barcodeSymbols['y'] = new SymbolCode128('y', 0x59, new byte[] { 2, 1, 2, 1, 4, 1 });
            barcodeSymbols['z'] = new SymbolCode128('z', 0x5a, new byte[] { 2, 1, 4, 1, 2, 1 });
            barcodeSymbols['{'] = new SymbolCode128('{', 0x5b, new byte[] { 4, 1, 2, 1, 2, 1 });
            barcodeSymbols['|'] = new SymbolCode128('|', 0x5c, new byte[] { 1, 1, 1, 1, 4, 3 });
            barcodeSymbols['}'] = new SymbolCode128('}', 0x5d, new byte[] { 1, 1, 1, 3, 4, 1 });
            barcodeSymbols['~'] = new SymbolCode128('~', 0x5e, new byte[] { 1, 3, 1, 1, 4, 1 });
            // DEL is the last character of the consecutive run. The entries after it have values
            // that do not follow this sequence.
            barcodeSymbols['\x7F'] = new SymbolCode128('\x7F', 0x5f, new byte[] { 1, 1, 4, 1, 1, 3 });
            //Function symbols:
            barcodeSymbols['\xF0'] = new SymbolCode128('\xF0', 0x66, new byte[] { 4, 1, 1, 1, 3, 1 }); //Function 1
            // The function and shift keys \xF0 to \xF4 lie outside the range from space to DEL, so
            // they cannot clash with ordinary data characters in the table. They are also in
            // allowedSymbols above, which lets them sit inside the encoded string. Only \xF0 is
            // inserted by this class, in GetDataToEncode.
            barcodeSymbols['\xF1'] = new SymbolCode128('\xF1', 0x61, new byte[] { 4, 1, 1, 1, 1, 3 }); //Function 2
            barcodeSymbols['\xF2'] = new SymbolCode128('\xF2', 0x60, new byte[] { 1, 1, 4, 3, 1, 1 }); //Function 3
            barcodeSymbols['\xF3'] = new SymbolCode128('\xF3', 0x64, new byte[] { 1, 1, 4, 1, 3, 1 }); //Function 4
            barcodeSymbols['\xF4'] = new SymbolCode128('\xF4', 0x62, new byte[] { 4, 1, 1, 3, 1, 1 }); // Shift
            // Keyed by '\xFD', the same character assigned to startSymbol above, so
            // GetBarcodeSymbols finds this entry for the first character it emits. Its byte array
            // has eight elements, against six for the data entries.
            barcodeSymbols['\xFD'] = new SymbolCode128('\xFD', 0x68, new byte[] { 0, 10, 2, 1, 1, 2, 1, 4 }); // Code 128 Start B (special)
            // Neither this key nor '\xFD' is in allowedSymbols. Both are added only around the
            // data by GetBarcodeSymbols.
            barcodeSymbols['ÿ'] = new SymbolCode128('ÿ', 0x00, new byte[] { 2, 3, 3, 1, 1, 1, 2, 10 }); // Stop (special)

        }

        /// <summary>
        /// Prepend the function 1 symbol and the application indentifier to the data
        /// </summary>
        /// <param name="originalData">The original data</param>
        /// <returns>The original data prepended with the function 1 symbol and the application identifier</returns>
        protected override string GetDataToEncode(string originalData)
        {
            // The function 1 character always comes first, then the identifier, then the data. For
            // example, identifier "01" and data "12345" give "\xF0" followed by "0112345". The
            // data passed in is not altered.
            return "\xF0" + applicationIdentifier  + originalData;
        }

        /// <summary>
        /// Get the english representation on the barcode
        /// </summary>
        /// <returns>The text shown on the barcode.</returns>
        protected override string GetBarcodeText()
        {
            // Stays empty unless displayCheckSum is set and a checksum is available, so the text
            // then ends with the data.
            string checkSumDigit = "";
            if (displayCheckSum)
            {
                // Only the first returned symbol is shown. A null result is skipped, leaving the
                // text without a checksum.
                char[] checkSumSymbols = GetCheckSumSymbols();
                if (checkSumSymbols != null)
                {
                    // Turns the single checksum character into a one-character string so it can be
                    // appended.
                    checkSumDigit = new string(checkSumSymbols[0], 1);
                }
            }
            // The text uses the raw data without the function 1 character. For example, identifier
            // "01" and data "12345" give "(01)12345", followed by one checksum character when one
            // is displayed.
            return "(" + applicationIdentifier + ")" + data + checkSumDigit;
        }


        /// <summary>
        /// Get the characters that should be represented by bars.
        /// </summary>
        /// <returns>The characters that should be represented by bars.</returns>
        protected override string GetBarcodeSymbols()
        {
            //This one is without text
            string barcodeStringStart = new string(startSymbol, 1);
            // Goes through GetDataToEncode, so the bars carry the function 1 character and the
            // identifier that GetBarcodeText shows only in parentheses.
            string barcodeStringData = GetDataToEncode(data);
            // stopSymbol is not assigned in this class, so its value comes from the base class.
            string barcodeStringEnd = new string(stopSymbol, 1);
            // Here the result is indexed without the null test made in GetBarcodeText. This method
            // therefore expects GetCheckSumSymbols to return at least one symbol.
            char[] checkSumSymbols = GetCheckSumSymbols();
            string barcodeStringCheckSum = new string(checkSumSymbols[0], 1);
            // The order is start, encoded data, first checksum symbol, stop. For identifier "01"
            // and data "12345" this is "\xFD", "\xF0" and "0112345", then the checksum symbol and
            // the stop symbol. Unlike GetBarcodeText, the checksum is always included here.
            string barcodeString = barcodeStringStart + barcodeStringData + barcodeStringCheckSum + barcodeStringEnd;
            return barcodeString;
        }
    }
}
