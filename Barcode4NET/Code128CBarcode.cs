namespace GARSALIX.Barcode4NET {
    using System;
    using Code128Symbol = GARSALIX.Barcode4NET.BarcodeSymbol;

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
            base.Initialize ();

            startSymbol = (char)254;
            allowedSymbols = "0123456789"+((char)240);

            barcodeSymbols['\0'] = new Code128Symbol('\0', 0, new byte[] {2, 1, 2, 2, 2, 2});
            barcodeSymbols['\x0001'] = new Code128Symbol('\x0001', 1, new byte[] {2, 2, 2, 1, 2, 2});
            barcodeSymbols['\x0002'] = new Code128Symbol('\x0002', 2, new byte[] {2, 2, 2, 2, 2, 1});
            barcodeSymbols['\x0003'] = new Code128Symbol('\x0003', 3, new byte[] {1, 2, 1, 2, 2, 3});
            barcodeSymbols['\x0004'] = new Code128Symbol('\x0004', 4, new byte[] {1, 2, 1, 3, 2, 2});
            barcodeSymbols['\x0005'] = new Code128Symbol('\x0005', 5, new byte[] {1, 3, 1, 2, 2, 2});
            barcodeSymbols['\x0006'] = new Code128Symbol('\x0006', 6, new byte[] {1, 2, 2, 2, 1, 3});
            barcodeSymbols['\x0007'] = new Code128Symbol('\x0007', 7, new byte[] {1, 2, 2, 3, 1, 2});
            barcodeSymbols['\x0008'] = new Code128Symbol('\x0008', 8, new byte[] {1, 3, 2, 2, 1, 2});
            barcodeSymbols['\x0009'] = new Code128Symbol('\x0009', 9, new byte[] {2, 2, 1, 2, 1, 3});
            barcodeSymbols['\x000a'] = new Code128Symbol('\x000a', 10, new byte[] {2, 2, 1, 3, 1, 2});
            barcodeSymbols['\x000b'] = new Code128Symbol('\x000b', 11, new byte[] {2, 3, 1, 2, 1, 2});
            barcodeSymbols['\x000c'] = new Code128Symbol('\x000c', 12, new byte[] {1, 1, 2, 2, 3, 2});
            barcodeSymbols['\x000d'] = new Code128Symbol('\x000d', 13, new byte[] {1, 2, 2, 1, 3, 2});
            barcodeSymbols['\x000e'] = new Code128Symbol('\x000e', 14, new byte[] {1, 2, 2, 2, 3, 1});
            barcodeSymbols['\x000f'] = new Code128Symbol('\x000f', 15, new byte[] {1, 1, 3, 2, 2, 2});
            barcodeSymbols['\x0010'] = new Code128Symbol('\x0010', 16, new byte[] {1, 2, 3, 1, 2, 2});
            barcodeSymbols['\x0011'] = new Code128Symbol('\x0011', 17, new byte[] {1, 2, 3, 2, 2, 1});
            barcodeSymbols['\x0012'] = new Code128Symbol('\x0012', 18, new byte[] {2, 2, 3, 2, 1, 1});
            barcodeSymbols['\x0013'] = new Code128Symbol('\x0013', 19, new byte[] {2, 2, 1, 1, 3, 2});
            barcodeSymbols['\x0014'] = new Code128Symbol('\x0014', 20, new byte[] {2, 2, 1, 2, 3, 1});
            barcodeSymbols['\x0015'] = new Code128Symbol('\x0015', 21, new byte[] {2, 1, 3, 2, 1, 2});
            barcodeSymbols['\x0016'] = new Code128Symbol('\x0016', 22, new byte[] {2, 2, 3, 1, 1, 2});
            barcodeSymbols['\x0017'] = new Code128Symbol('\x0017', 23, new byte[] {3, 1, 2, 1, 3, 1});
            barcodeSymbols['\x0018'] = new Code128Symbol('\x0018', 24, new byte[] {3, 1, 1, 2, 2, 2});
            barcodeSymbols['\x0019'] = new Code128Symbol('\x0019', 25, new byte[] {3, 2, 1, 1, 2, 2});
            barcodeSymbols['\x001a'] = new Code128Symbol('\x001a', 26, new byte[] {3, 2, 1, 2, 2, 1});
            barcodeSymbols['\x001b'] = new Code128Symbol('\x001b', 27, new byte[] {3, 1, 2, 2, 1, 2});
            barcodeSymbols['\x001c'] = new Code128Symbol('\x001c', 28, new byte[] {3, 2, 2, 1, 1, 2});
            barcodeSymbols['\x001d'] = new Code128Symbol('\x001d', 29, new byte[] {3, 2, 2, 2, 1, 1});
            barcodeSymbols['\x001e'] = new Code128Symbol('\x001e', 30, new byte[] {2, 1, 2, 1, 2, 3});
            barcodeSymbols['\x001f'] = new Code128Symbol('\x001f', 31, new byte[] {2, 1, 2, 3, 2, 1});
            barcodeSymbols[' '] = new Code128Symbol(' ', 32, new byte[] {2, 3, 2, 1, 2, 1});
            barcodeSymbols['!'] = new Code128Symbol('!', 33, new byte[] {1, 1, 1, 3, 2, 3});
            barcodeSymbols['\x0022'] = new Code128Symbol('\x0022', 34, new byte[] {1, 3, 1, 1, 2, 3});
            barcodeSymbols['#'] = new Code128Symbol('#', 35, new byte[] {1, 3, 1, 3, 2, 1});
            barcodeSymbols['$'] = new Code128Symbol('$', 36, new byte[] {1, 1, 2, 3, 1, 3});
            barcodeSymbols['%'] = new Code128Symbol('%', 37, new byte[] {1, 3, 2, 1, 1, 3});
            barcodeSymbols['&'] = new Code128Symbol('&', 38, new byte[] {1, 3, 2, 3, 1, 1});
            barcodeSymbols['\x0027'] = new Code128Symbol('\x0027', 39, new byte[] {2, 1, 1, 3, 1, 3});
            barcodeSymbols['('] = new Code128Symbol('(', 40, new byte[] {2, 3, 1, 1, 1, 3});
            barcodeSymbols[')'] = new Code128Symbol(')', 41, new byte[] {2, 3, 1, 3, 1, 1});
            barcodeSymbols['*'] = new Code128Symbol('*', 42, new byte[] {1, 1, 2, 1, 3, 3});
            barcodeSymbols['+'] = new Code128Symbol('+', 43, new byte[] {1, 1, 2, 3, 3, 1});
            barcodeSymbols[','] = new Code128Symbol(',', 44, new byte[] {1, 3, 2, 1, 3, 1});
            barcodeSymbols['-'] = new Code128Symbol('-', 45, new byte[] {1, 1, 3, 1, 2, 3});
            barcodeSymbols['.'] = new Code128Symbol('.', 46, new byte[] {1, 1, 3, 3, 2, 1});
            barcodeSymbols['/'] = new Code128Symbol('/', 47, new byte[] {1, 3, 3, 1, 2, 1});
            barcodeSymbols['0'] = new Code128Symbol('0', 48, new byte[] {3, 1, 3, 1, 2, 1});
            barcodeSymbols['1'] = new Code128Symbol('1', 49, new byte[] {2, 1, 1, 3, 3, 1});
            barcodeSymbols['2'] = new Code128Symbol('2', 50, new byte[] {2, 3, 1, 1, 3, 1});
            barcodeSymbols['3'] = new Code128Symbol('3', 51, new byte[] {2, 1, 3, 1, 1, 3});
            barcodeSymbols['4'] = new Code128Symbol('4', 52, new byte[] {2, 1, 3, 3, 1, 1});
            barcodeSymbols['5'] = new Code128Symbol('5', 53, new byte[] {2, 1, 3, 1, 3, 1});
            barcodeSymbols['6'] = new Code128Symbol('6', 54, new byte[] {3, 1, 1, 1, 2, 3});
            barcodeSymbols['7'] = new Code128Symbol('7', 55, new byte[] {3, 1, 1, 3, 2, 1});
            barcodeSymbols['8'] = new Code128Symbol('8', 56, new byte[] {3, 3, 1, 1, 2, 1});
            barcodeSymbols['9'] = new Code128Symbol('9', 57, new byte[] {3, 1, 2, 1, 1, 3});
            barcodeSymbols[':'] = new Code128Symbol(':', 58, new byte[] {3, 1, 2, 3, 1, 1});
            barcodeSymbols[';'] = new Code128Symbol(';', 59, new byte[] {3, 3, 2, 1, 1, 1});
            barcodeSymbols['<'] = new Code128Symbol('<', 60, new byte[] {3, 1, 4, 1, 1, 1});
            barcodeSymbols['='] = new Code128Symbol('=', 61, new byte[] {2, 2, 1, 4, 1, 1});
            barcodeSymbols['>'] = new Code128Symbol('>', 62, new byte[] {4, 3, 1, 1, 1, 1});
            barcodeSymbols['?'] = new Code128Symbol('?', 63, new byte[] {1, 1, 1, 2, 2, 4});
            barcodeSymbols['@'] = new Code128Symbol('@', 64, new byte[] {1, 1, 1, 4, 2, 2});
            barcodeSymbols['A'] = new Code128Symbol('A', 65, new byte[] {1, 2, 1, 1, 2, 4});
            barcodeSymbols['B'] = new Code128Symbol('B', 66, new byte[] {1, 2, 1, 4, 2, 1});
            barcodeSymbols['C'] = new Code128Symbol('C', 67, new byte[] {1, 4, 1, 1, 2, 2});
            barcodeSymbols['D'] = new Code128Symbol('D', 68, new byte[] {1, 4, 1, 2, 2, 1});
            barcodeSymbols['E'] = new Code128Symbol('E', 69, new byte[] {1, 1, 2, 2, 1, 4});
            barcodeSymbols['F'] = new Code128Symbol('F', 70, new byte[] {1, 1, 2, 4, 1, 2});
            barcodeSymbols['G'] = new Code128Symbol('G', 71, new byte[] {1, 2, 2, 1, 1, 4});
            barcodeSymbols['H'] = new Code128Symbol('H', 72, new byte[] {1, 2, 2, 4, 1, 1});
            barcodeSymbols['I'] = new Code128Symbol('I', 73, new byte[] {1, 4, 2, 1, 1, 2});
            barcodeSymbols['J'] = new Code128Symbol('J', 74, new byte[] {1, 4, 2, 2, 1, 1});
            barcodeSymbols['K'] = new Code128Symbol('K', 75, new byte[] {2, 4, 1, 2, 1, 1});
            barcodeSymbols['L'] = new Code128Symbol('L', 76, new byte[] {2, 2, 1, 1, 1, 4});
            barcodeSymbols['M'] = new Code128Symbol('M', 77, new byte[] {4, 1, 3, 1, 1, 1});
            barcodeSymbols['N'] = new Code128Symbol('N', 78, new byte[] {2, 4, 1, 1, 1, 2});
            barcodeSymbols['O'] = new Code128Symbol('O', 79, new byte[] {1, 3, 4, 1, 1, 1});
            barcodeSymbols['P'] = new Code128Symbol('P', 80, new byte[] {1, 1, 1, 2, 4, 2});
            barcodeSymbols['Q'] = new Code128Symbol('Q', 81, new byte[] {1, 2, 1, 1, 4, 2});
            barcodeSymbols['R'] = new Code128Symbol('R', 82, new byte[] {1, 2, 1, 2, 4, 1});
            barcodeSymbols['S'] = new Code128Symbol('S', 83, new byte[] {1, 1, 4, 2, 1, 2});
            barcodeSymbols['T'] = new Code128Symbol('T', 84, new byte[] {1, 2, 4, 1, 1, 2});
            barcodeSymbols['U'] = new Code128Symbol('U', 85, new byte[] {1, 2, 4, 2, 1, 1});
            barcodeSymbols['V'] = new Code128Symbol('V', 86, new byte[] {4, 1, 1, 2, 1, 2});
            barcodeSymbols['W'] = new Code128Symbol('W', 87, new byte[] {4, 2, 1, 1, 1, 2});
            barcodeSymbols['X'] = new Code128Symbol('X', 88, new byte[] {4, 2, 1, 2, 1, 1});
            barcodeSymbols['Y'] = new Code128Symbol('Y', 89, new byte[] {2, 1, 2, 1, 4, 1});
            barcodeSymbols['Z'] = new Code128Symbol('Z', 90, new byte[] {2, 1, 4, 1, 2, 1});
            barcodeSymbols['['] = new Code128Symbol('[', 91, new byte[] {4, 1, 2, 1, 2, 1});
            barcodeSymbols['\\'] = new Code128Symbol('\\', 92, new byte[] {1, 1, 1, 1, 4, 3});
            barcodeSymbols[']'] = new Code128Symbol(']', 93, new byte[] {1, 1, 1, 3, 4, 1});
            barcodeSymbols['^'] = new Code128Symbol('^', 94, new byte[] {1, 3, 1, 1, 4, 1});
            barcodeSymbols['_'] = new Code128Symbol('_', 95, new byte[] {1, 1, 4, 1, 1, 3});
            barcodeSymbols['`'] = new Code128Symbol('`', 96, new byte[] {1, 1, 4, 3, 1, 1});
            barcodeSymbols['a'] = new Code128Symbol('a', 97, new byte[] {4, 1, 1, 1, 1, 3});
            barcodeSymbols['b'] = new Code128Symbol('b', 98, new byte[] {4, 1, 1, 3, 1, 1});
            barcodeSymbols['c'] = new Code128Symbol('c', 99, new byte[] {1, 1, 3, 1, 4, 1});
            barcodeSymbols[(char)240] = new Code128Symbol((char)240, 102, new byte[] {4, 1, 1, 1, 3, 1});
            barcodeSymbols[(char)245] = new Code128Symbol((char)245, 99, new byte[] {1, 1, 3, 1, 4, 1});
            barcodeSymbols[(char)246] = new Code128Symbol((char)246, 100, new byte[] {1, 1, 4, 1, 3, 1});
            barcodeSymbols[(char)247] = new Code128Symbol((char)247, 101, new byte[] {3, 1, 1, 1, 4, 1});
            barcodeSymbols[(char)254] = new Code128Symbol((char)254, 105, new byte[] {0, 10, 2, 1, 1, 2, 3, 2});
            barcodeSymbols[(char)255] = new Code128Symbol((char)255, 0, new byte[] {2, 3, 3, 1, 1, 1, 2, 10});
        }

        /// <summary>
        /// Returns the symbol representation of the checksum. The checksum is the value of the start symbol
        /// plus the value of each digit pair multiplied by its position, modulo 103.
        /// </summary>
        /// <returns>String with checksum symbol or NULL if checksum calculation is not enabled</returns>
        protected internal override char[] GetCheckSumSymbols() {
            if (enableCheckSum) {
                Code128Symbol s = (Code128Symbol)barcodeSymbols[startSymbol];
                int checkSum = s.CheckValue;
                int weight = 1;
                if (leadingFNC1) {
                    checkSum += 102;
                    weight = 2;
                }
                string dataToChecksum = GetDataForChecksum();
                if (dataToChecksum.Replace(((char)240).ToString(), "").Length%2==1) {
                    dataToChecksum = "0" + dataToChecksum;
                }
                int pos = weight;
                for (int i=0; i<dataToChecksum.Length; i+= 2) {
                    if (dataToChecksum[i]==(char)240) {
                        checkSum += 102*pos++;
                        i--;
                        continue;
                    }
                    string pairS = dataToChecksum.Substring(i, 2);
                    int pairInt = Int32.Parse(pairS);
                    s = (Code128Symbol)barcodeSymbols[(char)pairInt];
                    if (s!=null) {
                        checkSum += s.CheckValue*pos;
                    }
                    pos++;
                }

                checkSum %= 103;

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
            if (odt.Replace(((char)240).ToString(), "").Length%2==1) {
                odt = "0" + odt;
            }
            for (int i=0; i<odt.Length; i+=2) {
                if (odt[i]==(char)240) {
                    strdata.Append(odt[i]);
                    i--;
                    continue;
                }
                string pairS = odt.Substring(i, 2);
                char pairc = (char)Int32.Parse(pairS);
                strdata.Append(pairc);
            }
            return strdata.ToString();
        }
        #endregion
    }
}
