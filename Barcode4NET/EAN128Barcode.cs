using SymbolInformation = GARSALIX.Barcode4NET.BarcodeSymbol;
namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Represents an EAN-128 or UCC-128 barcode object.
	/// </summary>
	/// <remarks>
	/// <para>This class is derived from the Code128Barcode class, all we need is to introduce the function code
	/// #1 FNC1 the symbol that makes a Code128 barcode a GS1-128 compliant barcode.</para>
	/// <para>The ApplicationIdentifier property is encoded right after FNC1, followed by the Data
	/// property of the barcode.</para>
	/// </remarks>
	public class EAN128Barcode : Code128Barcode
	{
		#region Private instance fields

        private string _applicationIdentifier = "";

		#endregion

		/// <summary>
		/// Constructs a new instance of the EAN128Barcode class.
		/// </summary>
		public EAN128Barcode() : base() { }

		/// <summary>
		/// Constructs a new instance of the EAN128Barcode class, with the specified Data.
		/// </summary>
		/// <param name="data">The string data to encode in this barcode.</param>
		public EAN128Barcode(string data) : base(data) { }

		#region Public properties

        /// <summary>
		/// Gets or sets the string represents all application identifiers defined in the
        /// barcode, their data are to be encoded in this EAN128 barcode.
		/// </summary>
		public string ApplicationIdentifier
		{
			get
			{
                return _applicationIdentifier;
            }

			set
			{
                _applicationIdentifier = value;
			}
		}

		#endregion

		/// <summary>
		/// Initializes the instance. This method is used internally.
		/// </summary>
		protected override void Initialize()
		{
            // initialize variables of base class
			base.Initialize();

            // Start B as the start symbol
            startSymbol = '\u00fd';

			#region Sets up the Code128 symbology

			#region Characters allowed in GS1-128 barcodes

			allowedSymbols = " !\"#$%&'()*+,-./0123456789:;<=>?@" +
							"ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`" +
							"abcdefghijklmnopqrstuvwxyz{|}~\u007f" +
							"\u00f0\u00f1\u00f2\u00f3\u00f4";

			#endregion

			barcodeSymbols[' '] = new SymbolInformation(' ',  0, new byte[] {2,1,2,2,2,2});
			barcodeSymbols['!'] = new SymbolInformation('!',  1, new byte[] {2,2,2,1,2,2});
			barcodeSymbols['\"'] = new SymbolInformation('\"', 2, new byte[] {2,2,2,2,2,1});
			barcodeSymbols['#'] = new SymbolInformation('#',  3, new byte[] {1,2,1,2,2,3});
			barcodeSymbols['$'] = new SymbolInformation('$',  4, new byte[] {1,2,1,3,2,2});
			barcodeSymbols['%'] = new SymbolInformation('%',  5, new byte[] {1,3,1,2,2,2});
			barcodeSymbols['&'] = new SymbolInformation('&',  6, new byte[] {1,2,2,2,1,3});
			barcodeSymbols['\''] = new SymbolInformation('\'', 7, new byte[] {1,2,2,3,1,2});
			barcodeSymbols['('] = new SymbolInformation('(',  8, new byte[] {1,3,2,2,1,2});
			barcodeSymbols[')'] = new SymbolInformation(')',  9, new byte[] {2,2,1,2,1,3});
			barcodeSymbols['*'] = new SymbolInformation('*', 10, new byte[] {2,2,1,3,1,2});
			barcodeSymbols['+'] = new SymbolInformation('+', 11, new byte[] {2,3,1,2,1,2});
			barcodeSymbols[','] = new SymbolInformation(',', 12, new byte[] {1,1,2,2,3,2});
			barcodeSymbols['-'] = new SymbolInformation('-', 13, new byte[] {1,2,2,1,3,2});
			barcodeSymbols['.'] = new SymbolInformation('.', 14, new byte[] {1,2,2,2,3,1});
			barcodeSymbols['/'] = new SymbolInformation('/', 15, new byte[] {1,1,3,2,2,2});
			barcodeSymbols['0'] = new SymbolInformation('0', 16, new byte[] {1,2,3,1,2,2});
			barcodeSymbols['1'] = new SymbolInformation('1', 17, new byte[] {1,2,3,2,2,1});
			barcodeSymbols['2'] = new SymbolInformation('2', 18, new byte[] {2,2,3,2,1,1});
			barcodeSymbols['3'] = new SymbolInformation('3', 19, new byte[] {2,2,1,1,3,2});
			barcodeSymbols['4'] = new SymbolInformation('4', 20, new byte[] {2,2,1,2,3,1});
			barcodeSymbols['5'] = new SymbolInformation('5', 21, new byte[] {2,1,3,2,1,2});
			barcodeSymbols['6'] = new SymbolInformation('6', 22, new byte[] {2,2,3,1,1,2});
			barcodeSymbols['7'] = new SymbolInformation('7', 23, new byte[] {3,1,2,1,3,1});
			barcodeSymbols['8'] = new SymbolInformation('8', 24, new byte[] {3,1,1,2,2,2});
			barcodeSymbols['9'] = new SymbolInformation('9', 25, new byte[] {3,2,1,1,2,2});
			barcodeSymbols[':'] = new SymbolInformation(':', 26, new byte[] {3,2,1,2,2,1});
			barcodeSymbols[';'] = new SymbolInformation(';', 27, new byte[] {3,1,2,2,1,2});
			barcodeSymbols['<'] = new SymbolInformation('<', 28, new byte[] {3,2,2,1,1,2});
			barcodeSymbols['='] = new SymbolInformation('=', 29, new byte[] {3,2,2,2,1,1});
			barcodeSymbols['>'] = new SymbolInformation('>', 30, new byte[] {2,1,2,1,2,3});
			barcodeSymbols['?'] = new SymbolInformation('?', 31, new byte[] {2,1,2,3,2,1});
			barcodeSymbols['@'] = new SymbolInformation('@', 32, new byte[] {2,3,2,1,2,1});
			barcodeSymbols['A'] = new SymbolInformation('A', 33, new byte[] {1,1,1,3,2,3});
			barcodeSymbols['B'] = new SymbolInformation('B', 34, new byte[] {1,3,1,1,2,3});
			barcodeSymbols['C'] = new SymbolInformation('C', 35, new byte[] {1,3,1,3,2,1});
			barcodeSymbols['D'] = new SymbolInformation('D', 36, new byte[] {1,1,2,3,1,3});
			barcodeSymbols['E'] = new SymbolInformation('E', 37, new byte[] {1,3,2,1,1,3});
			barcodeSymbols['F'] = new SymbolInformation('F', 38, new byte[] {1,3,2,3,1,1});
			barcodeSymbols['G'] = new SymbolInformation('G', 39, new byte[] {2,1,1,3,1,3});
			barcodeSymbols['H'] = new SymbolInformation('H', 40, new byte[] {2,3,1,1,1,3});
			barcodeSymbols['I'] = new SymbolInformation('I', 41, new byte[] {2,3,1,3,1,1});
			barcodeSymbols['J'] = new SymbolInformation('J', 42, new byte[] {1,1,2,1,3,3});
			barcodeSymbols['K'] = new SymbolInformation('K', 43, new byte[] {1,1,2,3,3,1});
			barcodeSymbols['L'] = new SymbolInformation('L', 44, new byte[] {1,3,2,1,3,1});
			barcodeSymbols['M'] = new SymbolInformation('M', 45, new byte[] {1,1,3,1,2,3});
			barcodeSymbols['N'] = new SymbolInformation('N', 46, new byte[] {1,1,3,3,2,1});
			barcodeSymbols['O'] = new SymbolInformation('O', 47, new byte[] {1,3,3,1,2,1});
			barcodeSymbols['P'] = new SymbolInformation('P', 48, new byte[] {3,1,3,1,2,1});
			barcodeSymbols['Q'] = new SymbolInformation('Q', 49, new byte[] {2,1,1,3,3,1});
			barcodeSymbols['R'] = new SymbolInformation('R', 50, new byte[] {2,3,1,1,3,1});
			barcodeSymbols['S'] = new SymbolInformation('S', 51, new byte[] {2,1,3,1,1,3});
			barcodeSymbols['T'] = new SymbolInformation('T', 52, new byte[] {2,1,3,3,1,1});
			barcodeSymbols['U'] = new SymbolInformation('U', 53, new byte[] {2,1,3,1,3,1});
			barcodeSymbols['V'] = new SymbolInformation('V', 54, new byte[] {3,1,1,1,2,3});
			barcodeSymbols['W'] = new SymbolInformation('W', 55, new byte[] {3,1,1,3,2,1});
			barcodeSymbols['X'] = new SymbolInformation('X', 56, new byte[] {3,3,1,1,2,1});
			barcodeSymbols['Y'] = new SymbolInformation('Y', 57, new byte[] {3,1,2,1,1,3});
			barcodeSymbols['Z'] = new SymbolInformation('Z', 58, new byte[] {3,1,2,3,1,1});
			barcodeSymbols['['] = new SymbolInformation('[', 59, new byte[] {3,3,2,1,1,1});
			barcodeSymbols['\\'] = new SymbolInformation('\\', 60, new byte[] {3,1,4,1,1,1});
			barcodeSymbols[']'] = new SymbolInformation(']', 61, new byte[] {2,2,1,4,1,1});
			barcodeSymbols['^'] = new SymbolInformation('^', 62, new byte[] {4,3,1,1,1,1});
			barcodeSymbols['_'] = new SymbolInformation('_', 63, new byte[] {1,1,1,2,2,4});
			barcodeSymbols['`'] = new SymbolInformation('`', 64, new byte[] {1,1,1,4,2,2});
			barcodeSymbols['a'] = new SymbolInformation('a', 65, new byte[] {1,2,1,1,2,4});
			barcodeSymbols['b'] = new SymbolInformation('b', 66, new byte[] {1,2,1,4,2,1});
			barcodeSymbols['c'] = new SymbolInformation('c', 67, new byte[] {1,4,1,1,2,2});
			barcodeSymbols['d'] = new SymbolInformation('d', 68, new byte[] {1,4,1,2,2,1});
			barcodeSymbols['e'] = new SymbolInformation('e', 69, new byte[] {1,1,2,2,1,4});
			barcodeSymbols['f'] = new SymbolInformation('f', 70, new byte[] {1,1,2,4,1,2});
			barcodeSymbols['g'] = new SymbolInformation('g', 71, new byte[] {1,2,2,1,1,4});
			barcodeSymbols['h'] = new SymbolInformation('h', 72, new byte[] {1,2,2,4,1,1});
			barcodeSymbols['i'] = new SymbolInformation('i', 73, new byte[] {1,4,2,1,1,2});
			barcodeSymbols['j'] = new SymbolInformation('j', 74, new byte[] {1,4,2,2,1,1});
			barcodeSymbols['k'] = new SymbolInformation('k', 75, new byte[] {2,4,1,2,1,1});
			barcodeSymbols['l'] = new SymbolInformation('l', 76, new byte[] {2,2,1,1,1,4});
			barcodeSymbols['m'] = new SymbolInformation('m', 77, new byte[] {4,1,3,1,1,1});
			barcodeSymbols['n'] = new SymbolInformation('n', 78, new byte[] {2,4,1,1,1,2});
			barcodeSymbols['o'] = new SymbolInformation('o', 79, new byte[] {1,3,4,1,1,1});
			barcodeSymbols['p'] = new SymbolInformation('p', 80, new byte[] {1,1,1,2,4,2});
			barcodeSymbols['q'] = new SymbolInformation('q', 81, new byte[] {1,2,1,1,4,2});
			barcodeSymbols['r'] = new SymbolInformation('r', 82, new byte[] {1,2,1,2,4,1});
			barcodeSymbols['s'] = new SymbolInformation('s', 83, new byte[] {1,1,4,2,1,2});
			barcodeSymbols['t'] = new SymbolInformation('t', 84, new byte[] {1,2,4,1,1,2});
			barcodeSymbols['u'] = new SymbolInformation('u', 85, new byte[] {1,2,4,2,1,1});
			barcodeSymbols['v'] = new SymbolInformation('v', 86, new byte[] {4,1,1,2,1,2});
			barcodeSymbols['w'] = new SymbolInformation('w', 87, new byte[] {4,2,1,1,1,2});
			barcodeSymbols['x'] = new SymbolInformation('x', 88, new byte[] {4,2,1,2,1,1});
			barcodeSymbols['y'] = new SymbolInformation('y', 89, new byte[] {2,1,2,1,4,1});
			barcodeSymbols['z'] = new SymbolInformation('z', 90, new byte[] {2,1,4,1,2,1});
			barcodeSymbols['{'] = new SymbolInformation('{', 91, new byte[] {4,1,2,1,2,1});
			barcodeSymbols['|'] = new SymbolInformation('|', 92, new byte[] {1,1,1,1,4,3});
			barcodeSymbols['}'] = new SymbolInformation('}', 93, new byte[] {1,1,1,3,4,1});
			barcodeSymbols['~'] = new SymbolInformation('~', 94, new byte[] {1,3,1,1,4,1});
			barcodeSymbols['\u007f'] = new SymbolInformation('\u007f', 95, new byte[] {1,1,4,1,1,3});

			barcodeSymbols['\u00f0'] = new SymbolInformation('\u00f0', 102, new byte[] {4,1,1,1,3,1});
			barcodeSymbols['\u00f1'] = new SymbolInformation('\u00f1', 97, new byte[] {4,1,1,1,1,3});
			barcodeSymbols['\u00f2'] = new SymbolInformation('\u00f2', 96, new byte[] {1,1,4,3,1,1});
			barcodeSymbols['\u00f3'] = new SymbolInformation('\u00f3', 100, new byte[] {1,1,4,1,3,1});
			barcodeSymbols['\u00f4'] = new SymbolInformation('\u00f4', 98, new byte[] {4,1,1,3,1,1});
			barcodeSymbols['\u00f5'] = new SymbolInformation('\u00f5', 99, new byte[] {1,1,3,1,4,1});
			barcodeSymbols['\u00f7'] = new SymbolInformation('\u00f7', 101, new byte[] {3,1,1,1,4,1});

			barcodeSymbols['\u00fd'] = new SymbolInformation('\u00fd', 104, new byte[] {0,10,2,1,1,2,1,4});
			barcodeSymbols['\u00ff'] = new SymbolInformation('\u00ff', 0, new byte[] {2,3,3,1,1,1,2,10});

			#endregion
		}

		/// <summary>
		/// Gets the data as string including all application identifiers and data to be encoded
		/// into the barcode, the string doesn't include check-sum.
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
            // for construct the first Code128 group, insert FNC1 after the start symbol
            return "\u00f0" + _applicationIdentifier + originalData;
        }

        /// <summary>
        /// Gets the data string represented in barcode readable format
        /// </summary>
        /// <returns>data to encode as string</returns>
        protected override string GetBarcodeText()
        {
            string strCheckSum = "";
            if (displayCheckSum)
            {
                char[] cs = GetCheckSumSymbols();
                if (cs != null)
                {
                    // get the check-sum symbol
                    strCheckSum = new string(cs[0], 1);
                }
            }

            return "(" + _applicationIdentifier + ")" + data + strCheckSum;
        }

        /// <summary>
        /// Return barcode symbols string
        /// </summary>
        protected override string GetBarcodeSymbols()
        {
            // build a string of barcode symbols string (first one represents check-sum symbol)
            string strPrefix = new string(startSymbol, 1);
            string strSuffix = new string(stopSymbol, 1);

            enableCheckSum = true;
            char[] cs = GetCheckSumSymbols();
            string strCheckSum = new string(cs[0], 1);

            string encodedSymbols = strPrefix + GetDataToEncode(data) + strCheckSum + strSuffix;
            return encodedSymbols;
        }
	}
}
