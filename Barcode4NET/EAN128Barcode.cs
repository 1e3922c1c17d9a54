/*
 * Builds GS1-128 barcodes on top of a Code128 base class by swapping in its own character table
 * and start symbol and by putting a fixed marker character and an application identifier in front
 * of the data. Initialize fills the inherited barcodeSymbols map and allowedSymbols string and
 * sets startSymbol. GetDataToEncode puts the marker and the _applicationIdentifier field before
 * the data, and GetBarcodeSymbols wraps that string with the start symbol, one checksum character
 * and the stop symbol. GetBarcodeText builds the human-readable line from the same field and the
 * inherited data. All four methods share the application identifier field and the inherited data
 * and symbol fields.
 */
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

        /// <summary>
        /// Defaults to empty, so a barcode with no identifier set encodes just the marker followed
        /// by the data, and its readable text starts with "()".
        /// </summary>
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
			// Nothing is cached from this value: every call to GetDataToEncode, GetBarcodeText or
			// GetBarcodeSymbols reads the current field, so a change affects the next output at
			// once.
			get
			{
                return _applicationIdentifier;
            }

			// The value is stored as given, with no check against allowedSymbols. A null value
			// concatenates as an empty string in the methods below, so it behaves like the
			// default.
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

			barcodeSymbols[' '] = new BarcodeSymbol(' ',  0, new byte[] {2,1,2,2,2,2});
			barcodeSymbols['!'] = new BarcodeSymbol('!',  1, new byte[] {2,2,2,1,2,2});
			barcodeSymbols['\"'] = new BarcodeSymbol('\"', 2, new byte[] {2,2,2,2,2,1});
			barcodeSymbols['#'] = new BarcodeSymbol('#',  3, new byte[] {1,2,1,2,2,3});
			barcodeSymbols['$'] = new BarcodeSymbol('$',  4, new byte[] {1,2,1,3,2,2});
			barcodeSymbols['%'] = new BarcodeSymbol('%',  5, new byte[] {1,3,1,2,2,2});
			barcodeSymbols['&'] = new BarcodeSymbol('&',  6, new byte[] {1,2,2,2,1,3});
			barcodeSymbols['\''] = new BarcodeSymbol('\'', 7, new byte[] {1,2,2,3,1,2});
			barcodeSymbols['('] = new BarcodeSymbol('(',  8, new byte[] {1,3,2,2,1,2});
			barcodeSymbols[')'] = new BarcodeSymbol(')',  9, new byte[] {2,2,1,2,1,3});
			barcodeSymbols['*'] = new BarcodeSymbol('*', 10, new byte[] {2,2,1,3,1,2});
			barcodeSymbols['+'] = new BarcodeSymbol('+', 11, new byte[] {2,3,1,2,1,2});
			barcodeSymbols[','] = new BarcodeSymbol(',', 12, new byte[] {1,1,2,2,3,2});
			barcodeSymbols['-'] = new BarcodeSymbol('-', 13, new byte[] {1,2,2,1,3,2});
			barcodeSymbols['.'] = new BarcodeSymbol('.', 14, new byte[] {1,2,2,2,3,1});
			barcodeSymbols['/'] = new BarcodeSymbol('/', 15, new byte[] {1,1,3,2,2,2});
			barcodeSymbols['0'] = new BarcodeSymbol('0', 16, new byte[] {1,2,3,1,2,2});
			barcodeSymbols['1'] = new BarcodeSymbol('1', 17, new byte[] {1,2,3,2,2,1});
			barcodeSymbols['2'] = new BarcodeSymbol('2', 18, new byte[] {2,2,3,2,1,1});
			barcodeSymbols['3'] = new BarcodeSymbol('3', 19, new byte[] {2,2,1,1,3,2});
			barcodeSymbols['4'] = new BarcodeSymbol('4', 20, new byte[] {2,2,1,2,3,1});
			barcodeSymbols['5'] = new BarcodeSymbol('5', 21, new byte[] {2,1,3,2,1,2});
			barcodeSymbols['6'] = new BarcodeSymbol('6', 22, new byte[] {2,2,3,1,1,2});
			barcodeSymbols['7'] = new BarcodeSymbol('7', 23, new byte[] {3,1,2,1,3,1});
			barcodeSymbols['8'] = new BarcodeSymbol('8', 24, new byte[] {3,1,1,2,2,2});
			barcodeSymbols['9'] = new BarcodeSymbol('9', 25, new byte[] {3,2,1,1,2,2});
			barcodeSymbols[':'] = new BarcodeSymbol(':', 26, new byte[] {3,2,1,2,2,1});
			barcodeSymbols[';'] = new BarcodeSymbol(';', 27, new byte[] {3,1,2,2,1,2});
			barcodeSymbols['<'] = new BarcodeSymbol('<', 28, new byte[] {3,2,2,1,1,2});
			barcodeSymbols['='] = new BarcodeSymbol('=', 29, new byte[] {3,2,2,2,1,1});
			barcodeSymbols['>'] = new BarcodeSymbol('>', 30, new byte[] {2,1,2,1,2,3});
			barcodeSymbols['?'] = new BarcodeSymbol('?', 31, new byte[] {2,1,2,3,2,1});
			barcodeSymbols['@'] = new BarcodeSymbol('@', 32, new byte[] {2,3,2,1,2,1});
			barcodeSymbols['A'] = new BarcodeSymbol('A', 33, new byte[] {1,1,1,3,2,3});
			barcodeSymbols['B'] = new BarcodeSymbol('B', 34, new byte[] {1,3,1,1,2,3});
			barcodeSymbols['C'] = new BarcodeSymbol('C', 35, new byte[] {1,3,1,3,2,1});
			barcodeSymbols['D'] = new BarcodeSymbol('D', 36, new byte[] {1,1,2,3,1,3});
			barcodeSymbols['E'] = new BarcodeSymbol('E', 37, new byte[] {1,3,2,1,1,3});
			barcodeSymbols['F'] = new BarcodeSymbol('F', 38, new byte[] {1,3,2,3,1,1});
			barcodeSymbols['G'] = new BarcodeSymbol('G', 39, new byte[] {2,1,1,3,1,3});
			barcodeSymbols['H'] = new BarcodeSymbol('H', 40, new byte[] {2,3,1,1,1,3});
			barcodeSymbols['I'] = new BarcodeSymbol('I', 41, new byte[] {2,3,1,3,1,1});
			barcodeSymbols['J'] = new BarcodeSymbol('J', 42, new byte[] {1,1,2,1,3,3});
			barcodeSymbols['K'] = new BarcodeSymbol('K', 43, new byte[] {1,1,2,3,3,1});
			barcodeSymbols['L'] = new BarcodeSymbol('L', 44, new byte[] {1,3,2,1,3,1});
			barcodeSymbols['M'] = new BarcodeSymbol('M', 45, new byte[] {1,1,3,1,2,3});
			barcodeSymbols['N'] = new BarcodeSymbol('N', 46, new byte[] {1,1,3,3,2,1});
			barcodeSymbols['O'] = new BarcodeSymbol('O', 47, new byte[] {1,3,3,1,2,1});
			barcodeSymbols['P'] = new BarcodeSymbol('P', 48, new byte[] {3,1,3,1,2,1});
			barcodeSymbols['Q'] = new BarcodeSymbol('Q', 49, new byte[] {2,1,1,3,3,1});
			barcodeSymbols['R'] = new BarcodeSymbol('R', 50, new byte[] {2,3,1,1,3,1});
			barcodeSymbols['S'] = new BarcodeSymbol('S', 51, new byte[] {2,1,3,1,1,3});
			barcodeSymbols['T'] = new BarcodeSymbol('T', 52, new byte[] {2,1,3,3,1,1});
			barcodeSymbols['U'] = new BarcodeSymbol('U', 53, new byte[] {2,1,3,1,3,1});
			barcodeSymbols['V'] = new BarcodeSymbol('V', 54, new byte[] {3,1,1,1,2,3});
			barcodeSymbols['W'] = new BarcodeSymbol('W', 55, new byte[] {3,1,1,3,2,1});
			barcodeSymbols['X'] = new BarcodeSymbol('X', 56, new byte[] {3,3,1,1,2,1});
			barcodeSymbols['Y'] = new BarcodeSymbol('Y', 57, new byte[] {3,1,2,1,1,3});
			barcodeSymbols['Z'] = new BarcodeSymbol('Z', 58, new byte[] {3,1,2,3,1,1});
			barcodeSymbols['['] = new BarcodeSymbol('[', 59, new byte[] {3,3,2,1,1,1});
			barcodeSymbols['\\'] = new BarcodeSymbol('\\', 60, new byte[] {3,1,4,1,1,1});
			barcodeSymbols[']'] = new BarcodeSymbol(']', 61, new byte[] {2,2,1,4,1,1});
			barcodeSymbols['^'] = new BarcodeSymbol('^', 62, new byte[] {4,3,1,1,1,1});
			barcodeSymbols['_'] = new BarcodeSymbol('_', 63, new byte[] {1,1,1,2,2,4});
			barcodeSymbols['`'] = new BarcodeSymbol('`', 64, new byte[] {1,1,1,4,2,2});
			barcodeSymbols['a'] = new BarcodeSymbol('a', 65, new byte[] {1,2,1,1,2,4});
			barcodeSymbols['b'] = new BarcodeSymbol('b', 66, new byte[] {1,2,1,4,2,1});
			barcodeSymbols['c'] = new BarcodeSymbol('c', 67, new byte[] {1,4,1,1,2,2});
			barcodeSymbols['d'] = new BarcodeSymbol('d', 68, new byte[] {1,4,1,2,2,1});
			barcodeSymbols['e'] = new BarcodeSymbol('e', 69, new byte[] {1,1,2,2,1,4});
			barcodeSymbols['f'] = new BarcodeSymbol('f', 70, new byte[] {1,1,2,4,1,2});
			barcodeSymbols['g'] = new BarcodeSymbol('g', 71, new byte[] {1,2,2,1,1,4});
			barcodeSymbols['h'] = new BarcodeSymbol('h', 72, new byte[] {1,2,2,4,1,1});
			barcodeSymbols['i'] = new BarcodeSymbol('i', 73, new byte[] {1,4,2,1,1,2});
			barcodeSymbols['j'] = new BarcodeSymbol('j', 74, new byte[] {1,4,2,2,1,1});
			barcodeSymbols['k'] = new BarcodeSymbol('k', 75, new byte[] {2,4,1,2,1,1});
			barcodeSymbols['l'] = new BarcodeSymbol('l', 76, new byte[] {2,2,1,1,1,4});
			barcodeSymbols['m'] = new BarcodeSymbol('m', 77, new byte[] {4,1,3,1,1,1});
			barcodeSymbols['n'] = new BarcodeSymbol('n', 78, new byte[] {2,4,1,1,1,2});
			barcodeSymbols['o'] = new BarcodeSymbol('o', 79, new byte[] {1,3,4,1,1,1});
			barcodeSymbols['p'] = new BarcodeSymbol('p', 80, new byte[] {1,1,1,2,4,2});
			barcodeSymbols['q'] = new BarcodeSymbol('q', 81, new byte[] {1,2,1,1,4,2});
			barcodeSymbols['r'] = new BarcodeSymbol('r', 82, new byte[] {1,2,1,2,4,1});
			barcodeSymbols['s'] = new BarcodeSymbol('s', 83, new byte[] {1,1,4,2,1,2});
			barcodeSymbols['t'] = new BarcodeSymbol('t', 84, new byte[] {1,2,4,1,1,2});
			barcodeSymbols['u'] = new BarcodeSymbol('u', 85, new byte[] {1,2,4,2,1,1});
			barcodeSymbols['v'] = new BarcodeSymbol('v', 86, new byte[] {4,1,1,2,1,2});
			barcodeSymbols['w'] = new BarcodeSymbol('w', 87, new byte[] {4,2,1,1,1,2});
			barcodeSymbols['x'] = new BarcodeSymbol('x', 88, new byte[] {4,2,1,2,1,1});
			barcodeSymbols['y'] = new BarcodeSymbol('y', 89, new byte[] {2,1,2,1,4,1});
			barcodeSymbols['z'] = new BarcodeSymbol('z', 90, new byte[] {2,1,4,1,2,1});
			barcodeSymbols['{'] = new BarcodeSymbol('{', 91, new byte[] {4,1,2,1,2,1});
			barcodeSymbols['|'] = new BarcodeSymbol('|', 92, new byte[] {1,1,1,1,4,3});
			barcodeSymbols['}'] = new BarcodeSymbol('}', 93, new byte[] {1,1,1,3,4,1});
			barcodeSymbols['~'] = new BarcodeSymbol('~', 94, new byte[] {1,3,1,1,4,1});
			barcodeSymbols['\u007f'] = new BarcodeSymbol('\u007f', 95, new byte[] {1,1,4,1,1,3});

			barcodeSymbols['\u00f0'] = new BarcodeSymbol('\u00f0', 102, new byte[] {4,1,1,1,3,1});
			barcodeSymbols['\u00f1'] = new BarcodeSymbol('\u00f1', 97, new byte[] {4,1,1,1,1,3});
			barcodeSymbols['\u00f2'] = new BarcodeSymbol('\u00f2', 96, new byte[] {1,1,4,3,1,1});
			barcodeSymbols['\u00f3'] = new BarcodeSymbol('\u00f3', 100, new byte[] {1,1,4,1,3,1});
			barcodeSymbols['\u00f4'] = new BarcodeSymbol('\u00f4', 98, new byte[] {4,1,1,3,1,1});
			barcodeSymbols['\u00f5'] = new BarcodeSymbol('\u00f5', 99, new byte[] {1,1,3,1,4,1});
			barcodeSymbols['\u00f7'] = new BarcodeSymbol('\u00f7', 101, new byte[] {3,1,1,1,4,1});

			// This key must stay the same character that Initialize assigns to startSymbol,
			// because GetBarcodeSymbols writes startSymbol first and it is looked up through this
			// map. Its byte array has eight entries, not the six of the data rows.
			barcodeSymbols['\u00fd'] = new BarcodeSymbol('\u00fd', 104, new byte[] {0,10,2,1,1,2,1,4});
			// Shares the value 0 with the space entry while carrying a different eight-entry byte
			// array.
			barcodeSymbols['\u00ff'] = new BarcodeSymbol('\u00ff', 0, new byte[] {2,3,3,1,1,1,2,10});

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
            // Stays empty unless the checksum is both requested for display and available, so by
            // default the text has no trailing checksum.
            string strCheckSum = "";
            // displayCheckSum is inherited state and only controls the readable text. It does not
            // affect the encoded symbols.
            if (displayCheckSum)
            {
                // GetCheckSumSymbols may return null here, and the check below handles that case
                // by leaving the checksum text empty.
                char[] cs = GetCheckSumSymbols();
                // Only the first returned character is shown, matching the single checksum
                // character GetBarcodeSymbols places in the symbol string.
                if (cs != null)
                {
                    // get the check-sum symbol
                    strCheckSum = new string(cs[0], 1);
                }
            }

            // The whole identifier string goes inside one pair of parentheses and the raw data
            // follows, without the marker character. For example, identifier "01" and data "12345"
            // give "(01)12345", plus one checksum character when it is displayed.
            return "(" + _applicationIdentifier + ")" + data + strCheckSum;
        }

        /// <summary>
        /// Return barcode symbols string
        /// </summary>
        protected override string GetBarcodeSymbols()
        {
            // build a string of barcode symbols string (first one represents check-sum symbol)
            string strPrefix = new string(startSymbol, 1);
            // Reads the inherited stopSymbol, which Initialize here does not change.
            string strSuffix = new string(stopSymbol, 1);

            // Sets the inherited flag on the instance before the checksum is computed, and it
            // stays true after this method returns.
            enableCheckSum = true;
            // The checksum comes from the base class, and only its first character is used below.
            char[] cs = GetCheckSumSymbols();
            // Converts the single checksum character into a string so it can be placed between the
            // encoded data and the stop symbol.
            string strCheckSum = new string(cs[0], 1);

            string encodedSymbols = strPrefix + GetDataToEncode(data) + strCheckSum + strSuffix;
            // The returned string carries symbol characters, not readable text, so it includes the
            // start, marker and stop characters that GetBarcodeText leaves out.
            return encodedSymbols;
        }
	}
}
