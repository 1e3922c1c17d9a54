/*
 * Builds the symbol table and checksum for a barcode whose data is digits, packed two at a time
 * into single values from 0 to 99, with (char)240 allowed as a standalone marker. Initialize fills
 * barcodeSymbols so that each pair value maps to the char with that same code, plus entries for
 * the marker, the start symbol and several high chars. GetDataToEncode turns digit text into those
 * pair chars. GetCheckSumSymbols runs the text from GetDataForChecksum through GetDataToEncode,
 * weights each char's check value by its position, and reduces the total modulo 103. The
 * leadingFNC1 flag adds the marker's value at the first position and shifts the data weights by
 * one.
 */
namespace GARSALIX.Barcode4NET {
    using System;

    /// <summary>
    /// Summary description for Code128CBarcode.
    /// </summary>
    public class Code128CBarcode : Code128Barcode {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public Code128CBarcode() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">The data encoded in barcode</param>
        public Code128CBarcode(string data):base(data) {}
        #endregion

        /// <summary>
        /// True when FNC1 follows the start symbol (GS1 formats); it then counts in the checksum.
        /// </summary>
        protected bool leadingFNC1;

        #region Methods
        /// <summary>
        /// Initializes class-specific data structures like tables
        /// </summary>
        protected override void Initialize() {
            // Runs the base setup first, so the start symbol, allowed set and table entries
            // assigned below are the ones left in place afterwards.
            base.Initialize ();

            // (char)254 is keyed below with check value 105, which GetCheckSumSymbols takes as the
            // starting total of every checksum.
            startSymbol = (char)254;
            // Only digits and (char)240 are allowed; GetDataToEncode copies (char)240 through
            // unchanged and packs every other char as part of a digit pair.
            allowedSymbols = "0123456789"+((char)240);

            // Entries for values 0 to 99 are keyed by the char whose code equals the value. Each
            // char that GetDataToEncode produces from a pair, such as char 7 from "07", therefore
            // finds its entry directly, and its check value equals its code.
            barcodeSymbols['\0'] = new BarcodeSymbol('\0', 0, new byte[] {2, 1, 2, 2, 2, 2});
            barcodeSymbols['\x0001'] = new BarcodeSymbol('\x0001', 1, new byte[] {2, 2, 2, 1, 2, 2});
            barcodeSymbols['\x0002'] = new BarcodeSymbol('\x0002', 2, new byte[] {2, 2, 2, 2, 2, 1});
            barcodeSymbols['\x0003'] = new BarcodeSymbol('\x0003', 3, new byte[] {1, 2, 1, 2, 2, 3});
            barcodeSymbols['\x0004'] = new BarcodeSymbol('\x0004', 4, new byte[] {1, 2, 1, 3, 2, 2});
            barcodeSymbols['\x0005'] = new BarcodeSymbol('\x0005', 5, new byte[] {1, 3, 1, 2, 2, 2});
            barcodeSymbols['\x0006'] = new BarcodeSymbol('\x0006', 6, new byte[] {1, 2, 2, 2, 1, 3});
            barcodeSymbols['\x0007'] = new BarcodeSymbol('\x0007', 7, new byte[] {1, 2, 2, 3, 1, 2});
            barcodeSymbols['\x0008'] = new BarcodeSymbol('\x0008', 8, new byte[] {1, 3, 2, 2, 1, 2});
            barcodeSymbols['\x0009'] = new BarcodeSymbol('\x0009', 9, new byte[] {2, 2, 1, 2, 1, 3});
            barcodeSymbols['\x000a'] = new BarcodeSymbol('\x000a', 10, new byte[] {2, 2, 1, 3, 1, 2});
            barcodeSymbols['\x000b'] = new BarcodeSymbol('\x000b', 11, new byte[] {2, 3, 1, 2, 1, 2});
            barcodeSymbols['\x000c'] = new BarcodeSymbol('\x000c', 12, new byte[] {1, 1, 2, 2, 3, 2});
            barcodeSymbols['\x000d'] = new BarcodeSymbol('\x000d', 13, new byte[] {1, 2, 2, 1, 3, 2});
            barcodeSymbols['\x000e'] = new BarcodeSymbol('\x000e', 14, new byte[] {1, 2, 2, 2, 3, 1});
            barcodeSymbols['\x000f'] = new BarcodeSymbol('\x000f', 15, new byte[] {1, 1, 3, 2, 2, 2});
            barcodeSymbols['\x0010'] = new BarcodeSymbol('\x0010', 16, new byte[] {1, 2, 3, 1, 2, 2});
            barcodeSymbols['\x0011'] = new BarcodeSymbol('\x0011', 17, new byte[] {1, 2, 3, 2, 2, 1});
            barcodeSymbols['\x0012'] = new BarcodeSymbol('\x0012', 18, new byte[] {2, 2, 3, 2, 1, 1});
            barcodeSymbols['\x0013'] = new BarcodeSymbol('\x0013', 19, new byte[] {2, 2, 1, 1, 3, 2});
            barcodeSymbols['\x0014'] = new BarcodeSymbol('\x0014', 20, new byte[] {2, 2, 1, 2, 3, 1});
            barcodeSymbols['\x0015'] = new BarcodeSymbol('\x0015', 21, new byte[] {2, 1, 3, 2, 1, 2});
            barcodeSymbols['\x0016'] = new BarcodeSymbol('\x0016', 22, new byte[] {2, 2, 3, 1, 1, 2});
            barcodeSymbols['\x0017'] = new BarcodeSymbol('\x0017', 23, new byte[] {3, 1, 2, 1, 3, 1});
            barcodeSymbols['\x0018'] = new BarcodeSymbol('\x0018', 24, new byte[] {3, 1, 1, 2, 2, 2});
            barcodeSymbols['\x0019'] = new BarcodeSymbol('\x0019', 25, new byte[] {3, 2, 1, 1, 2, 2});
            barcodeSymbols['\x001a'] = new BarcodeSymbol('\x001a', 26, new byte[] {3, 2, 1, 2, 2, 1});
            barcodeSymbols['\x001b'] = new BarcodeSymbol('\x001b', 27, new byte[] {3, 1, 2, 2, 1, 2});
            barcodeSymbols['\x001c'] = new BarcodeSymbol('\x001c', 28, new byte[] {3, 2, 2, 1, 1, 2});
            barcodeSymbols['\x001d'] = new BarcodeSymbol('\x001d', 29, new byte[] {3, 2, 2, 2, 1, 1});
            barcodeSymbols['\x001e'] = new BarcodeSymbol('\x001e', 30, new byte[] {2, 1, 2, 1, 2, 3});
            barcodeSymbols['\x001f'] = new BarcodeSymbol('\x001f', 31, new byte[] {2, 1, 2, 3, 2, 1});
            barcodeSymbols[' '] = new BarcodeSymbol(' ', 32, new byte[] {2, 3, 2, 1, 2, 1});
            barcodeSymbols['!'] = new BarcodeSymbol('!', 33, new byte[] {1, 1, 1, 3, 2, 3});
            barcodeSymbols['\x0022'] = new BarcodeSymbol('\x0022', 34, new byte[] {1, 3, 1, 1, 2, 3});
            barcodeSymbols['#'] = new BarcodeSymbol('#', 35, new byte[] {1, 3, 1, 3, 2, 1});
            barcodeSymbols['$'] = new BarcodeSymbol('$', 36, new byte[] {1, 1, 2, 3, 1, 3});
            barcodeSymbols['%'] = new BarcodeSymbol('%', 37, new byte[] {1, 3, 2, 1, 1, 3});
            barcodeSymbols['&'] = new BarcodeSymbol('&', 38, new byte[] {1, 3, 2, 3, 1, 1});
            barcodeSymbols['\x0027'] = new BarcodeSymbol('\x0027', 39, new byte[] {2, 1, 1, 3, 1, 3});
            barcodeSymbols['('] = new BarcodeSymbol('(', 40, new byte[] {2, 3, 1, 1, 1, 3});
            barcodeSymbols[')'] = new BarcodeSymbol(')', 41, new byte[] {2, 3, 1, 3, 1, 1});
            barcodeSymbols['*'] = new BarcodeSymbol('*', 42, new byte[] {1, 1, 2, 1, 3, 3});
            barcodeSymbols['+'] = new BarcodeSymbol('+', 43, new byte[] {1, 1, 2, 3, 3, 1});
            barcodeSymbols[','] = new BarcodeSymbol(',', 44, new byte[] {1, 3, 2, 1, 3, 1});
            barcodeSymbols['-'] = new BarcodeSymbol('-', 45, new byte[] {1, 1, 3, 1, 2, 3});
            barcodeSymbols['.'] = new BarcodeSymbol('.', 46, new byte[] {1, 1, 3, 3, 2, 1});
            barcodeSymbols['/'] = new BarcodeSymbol('/', 47, new byte[] {1, 3, 3, 1, 2, 1});
            barcodeSymbols['0'] = new BarcodeSymbol('0', 48, new byte[] {3, 1, 3, 1, 2, 1});
            barcodeSymbols['1'] = new BarcodeSymbol('1', 49, new byte[] {2, 1, 1, 3, 3, 1});
            barcodeSymbols['2'] = new BarcodeSymbol('2', 50, new byte[] {2, 3, 1, 1, 3, 1});
            barcodeSymbols['3'] = new BarcodeSymbol('3', 51, new byte[] {2, 1, 3, 1, 1, 3});
            barcodeSymbols['4'] = new BarcodeSymbol('4', 52, new byte[] {2, 1, 3, 3, 1, 1});
            barcodeSymbols['5'] = new BarcodeSymbol('5', 53, new byte[] {2, 1, 3, 1, 3, 1});
            barcodeSymbols['6'] = new BarcodeSymbol('6', 54, new byte[] {3, 1, 1, 1, 2, 3});
            barcodeSymbols['7'] = new BarcodeSymbol('7', 55, new byte[] {3, 1, 1, 3, 2, 1});
            barcodeSymbols['8'] = new BarcodeSymbol('8', 56, new byte[] {3, 3, 1, 1, 2, 1});
            barcodeSymbols['9'] = new BarcodeSymbol('9', 57, new byte[] {3, 1, 2, 1, 1, 3});
            barcodeSymbols[':'] = new BarcodeSymbol(':', 58, new byte[] {3, 1, 2, 3, 1, 1});
            barcodeSymbols[';'] = new BarcodeSymbol(';', 59, new byte[] {3, 3, 2, 1, 1, 1});
            barcodeSymbols['<'] = new BarcodeSymbol('<', 60, new byte[] {3, 1, 4, 1, 1, 1});
            barcodeSymbols['='] = new BarcodeSymbol('=', 61, new byte[] {2, 2, 1, 4, 1, 1});
            barcodeSymbols['>'] = new BarcodeSymbol('>', 62, new byte[] {4, 3, 1, 1, 1, 1});
            barcodeSymbols['?'] = new BarcodeSymbol('?', 63, new byte[] {1, 1, 1, 2, 2, 4});
            barcodeSymbols['@'] = new BarcodeSymbol('@', 64, new byte[] {1, 1, 1, 4, 2, 2});
            barcodeSymbols['A'] = new BarcodeSymbol('A', 65, new byte[] {1, 2, 1, 1, 2, 4});
            barcodeSymbols['B'] = new BarcodeSymbol('B', 66, new byte[] {1, 2, 1, 4, 2, 1});
            barcodeSymbols['C'] = new BarcodeSymbol('C', 67, new byte[] {1, 4, 1, 1, 2, 2});
            barcodeSymbols['D'] = new BarcodeSymbol('D', 68, new byte[] {1, 4, 1, 2, 2, 1});
            barcodeSymbols['E'] = new BarcodeSymbol('E', 69, new byte[] {1, 1, 2, 2, 1, 4});
            barcodeSymbols['F'] = new BarcodeSymbol('F', 70, new byte[] {1, 1, 2, 4, 1, 2});
            barcodeSymbols['G'] = new BarcodeSymbol('G', 71, new byte[] {1, 2, 2, 1, 1, 4});
            barcodeSymbols['H'] = new BarcodeSymbol('H', 72, new byte[] {1, 2, 2, 4, 1, 1});
            barcodeSymbols['I'] = new BarcodeSymbol('I', 73, new byte[] {1, 4, 2, 1, 1, 2});
            barcodeSymbols['J'] = new BarcodeSymbol('J', 74, new byte[] {1, 4, 2, 2, 1, 1});
            barcodeSymbols['K'] = new BarcodeSymbol('K', 75, new byte[] {2, 4, 1, 2, 1, 1});
            barcodeSymbols['L'] = new BarcodeSymbol('L', 76, new byte[] {2, 2, 1, 1, 1, 4});
            barcodeSymbols['M'] = new BarcodeSymbol('M', 77, new byte[] {4, 1, 3, 1, 1, 1});
            barcodeSymbols['N'] = new BarcodeSymbol('N', 78, new byte[] {2, 4, 1, 1, 1, 2});
            barcodeSymbols['O'] = new BarcodeSymbol('O', 79, new byte[] {1, 3, 4, 1, 1, 1});
            barcodeSymbols['P'] = new BarcodeSymbol('P', 80, new byte[] {1, 1, 1, 2, 4, 2});
            barcodeSymbols['Q'] = new BarcodeSymbol('Q', 81, new byte[] {1, 2, 1, 1, 4, 2});
            barcodeSymbols['R'] = new BarcodeSymbol('R', 82, new byte[] {1, 2, 1, 2, 4, 1});
            barcodeSymbols['S'] = new BarcodeSymbol('S', 83, new byte[] {1, 1, 4, 2, 1, 2});
            barcodeSymbols['T'] = new BarcodeSymbol('T', 84, new byte[] {1, 2, 4, 1, 1, 2});
            barcodeSymbols['U'] = new BarcodeSymbol('U', 85, new byte[] {1, 2, 4, 2, 1, 1});
            barcodeSymbols['V'] = new BarcodeSymbol('V', 86, new byte[] {4, 1, 1, 2, 1, 2});
            barcodeSymbols['W'] = new BarcodeSymbol('W', 87, new byte[] {4, 2, 1, 1, 1, 2});
            barcodeSymbols['X'] = new BarcodeSymbol('X', 88, new byte[] {4, 2, 1, 2, 1, 1});
            barcodeSymbols['Y'] = new BarcodeSymbol('Y', 89, new byte[] {2, 1, 2, 1, 4, 1});
            barcodeSymbols['Z'] = new BarcodeSymbol('Z', 90, new byte[] {2, 1, 4, 1, 2, 1});
            barcodeSymbols['['] = new BarcodeSymbol('[', 91, new byte[] {4, 1, 2, 1, 2, 1});
            barcodeSymbols['\\'] = new BarcodeSymbol('\\', 92, new byte[] {1, 1, 1, 1, 4, 3});
            barcodeSymbols[']'] = new BarcodeSymbol(']', 93, new byte[] {1, 1, 1, 3, 4, 1});
            barcodeSymbols['^'] = new BarcodeSymbol('^', 94, new byte[] {1, 3, 1, 1, 4, 1});
            barcodeSymbols['_'] = new BarcodeSymbol('_', 95, new byte[] {1, 1, 4, 1, 1, 3});
            barcodeSymbols['`'] = new BarcodeSymbol('`', 96, new byte[] {1, 1, 4, 3, 1, 1});
            barcodeSymbols['a'] = new BarcodeSymbol('a', 97, new byte[] {4, 1, 1, 1, 1, 3});
            barcodeSymbols['b'] = new BarcodeSymbol('b', 98, new byte[] {4, 1, 1, 3, 1, 1});
            barcodeSymbols['c'] = new BarcodeSymbol('c', 99, new byte[] {1, 1, 3, 1, 4, 1});
            // This entry's check value, 102, is the same number GetCheckSumSymbols adds at the
            // first position when leadingFNC1 is set.
            barcodeSymbols[(char)240] = new BarcodeSymbol((char)240, 102, new byte[] {4, 1, 1, 1, 3, 1});
            // Carries the same check value (99) and byte pattern as the 'c' entry, under a
            // separate key.
            barcodeSymbols[(char)245] = new BarcodeSymbol((char)245, 99, new byte[] {1, 1, 3, 1, 4, 1});
            barcodeSymbols[(char)246] = new BarcodeSymbol((char)246, 100, new byte[] {1, 1, 4, 1, 3, 1});
            barcodeSymbols[(char)247] = new BarcodeSymbol((char)247, 101, new byte[] {3, 1, 1, 1, 4, 1});
            // The start entry's check value of 105 seeds the checksum, and its byte array is
            // longer than those of the data entries.
            barcodeSymbols[(char)254] = new BarcodeSymbol((char)254, 105, new byte[] {0, 10, 2, 1, 1, 2, 3, 2});
            barcodeSymbols[(char)255] = new BarcodeSymbol((char)255, 0, new byte[] {2, 3, 3, 1, 1, 1, 2, 10});
        }

        /// <summary>
        /// Returns the symbol representation of the checksum. The checksum is the value of the start symbol
        /// plus the value of each digit pair multiplied by its position, modulo 103.
        /// </summary>
        /// <returns>String with checksum symbol or NULL if checksum calculation is not enabled</returns>
        protected internal override char[] GetCheckSumSymbols() {
            // Returns null when checksums are disabled, so callers must cope with having no
            // checksum symbol.
            if (enableCheckSum) {
                BarcodeSymbol s = (BarcodeSymbol)barcodeSymbols[startSymbol];
                // The start value is added unweighted, as the first term of the sum.
                int checkSum = s.CheckValue;
                int weight = 1;
                // A leading FNC1 takes position 1 with value 102, so the data chars start at
                // weight 2 instead of 1.
                if (leadingFNC1) {
                    checkSum += 102;
                    weight = 2;
                }
                // The raw text is packed into pair chars first, so the checksum weights pairs, not
                // single digits. For example, "1234" becomes chars 12 and 34, giving 105 + 12*1 +
                // 34*2 = 185.
                string dataToChecksum = GetDataToEncode(GetDataForChecksum());
                for (int i=0; i<dataToChecksum.Length; i++) {
                    s = (BarcodeSymbol)barcodeSymbols[dataToChecksum[i]];
                    // A char whose lookup yields null adds nothing but still uses up a position,
                    // because the weight comes from i.
                    if (s!=null) {
                        checkSum += s.CheckValue*(i+weight);
                    }
                }

                // Continuing the example, 185 % 103 = 82. With leadingFNC1 set, the total is 105 +
                // 102 + 12*2 + 34*3 = 333, and 333 % 103 = 24.
                checkSum %= 103;

                // The remainder always lies between 0 and 102, because every added term is
                // non-negative; GetSymbolByValue maps it back to a table char that can be drawn.
                char c = GetSymbolByValue(checkSum);

                return new char[] {c};
            }
            return null;
        }

        /// <summary>
        /// Data returned for checksum calculations
        /// </summary>
        /// <returns></returns>
        protected internal virtual string GetDataForChecksum() {
            // Lets a subclass choose which text is checksummed; here it is the raw data, which
            // GetCheckSumSymbols then packs through GetDataToEncode.
            return data;
        }

        /// <summary>
        /// Converts originalData in string we cant use to generate barcode
        /// </summary>
        /// <param name="originalData"></param>
        /// <returns></returns>
        protected override string GetDataToEncode(string originalData) {
            System.Text.StringBuilder strdata = new System.Text.StringBuilder();
            string odt = originalData;
            // (char)240 markers are left out of the length test. An odd digit count gets a leading
            // "0" so that the digits pair up without changing their value: "123" becomes "0123"
            // and packs to values 1 and 23.
            if (odt.Replace(((char)240).ToString(), "").Length%2==1) {
                odt = "0" + odt;
            }
            for (int i=0; i<odt.Length; i+=2) {
                // A marker is copied as is. The i-- combined with the loop's i += 2 advances by
                // only one, so the next pair starts right after the marker: "12" + (char)240 +
                // "34" yields char 12, the marker, then char 34.
                if (odt[i]==(char)240) {
                    strdata.Append(odt[i]);
                    i--;
                    continue;
                }
                // Substring(i, 2) needs two chars left; for input without markers, the padding
                // above makes the length even, so this always holds.
                string pairS = odt.Substring(i, 2);
                // Int32.Parse turns two digits into a value from 0 to 99, and the cast makes that
                // value the char code, which is the key form Initialize uses. A pair that is not
                // numeric text makes Int32.Parse throw a FormatException.
                char pairc = (char)Int32.Parse(pairS);
                strdata.Append(pairc);
            }
            return strdata.ToString();
        }
        #endregion
    }
}
