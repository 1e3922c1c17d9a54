/*
 * Sets up the Code128B variant of the shared Code128Barcode generator by supplying its start
 * symbol, its accepted input characters and its table of symbols. Both constructors only forward
 * to the base; the second passes along the data to encode, so all variant-specific setup sits in
 * the Initialize override. Initialize first runs base.Initialize, then sets startSymbol to 'ý' and
 * fills allowedSymbols. It then registers one BarcodeSymbol per character, keyed by that character
 * and carrying a numeric value and an array of widths.
 */
namespace GARSALIX.Barcode4NET
{
	/// <summary>The Code128B barcode generator and validator.</summary>
	public class Code128BBarcode : Code128Barcode
	{
		/// <summary>Creates a new Code128B barcode.</summary>
		public Code128BBarcode() 
		{
			
		}

		/// <summary>Creates a new Code128B barcode.</summary>
		/// <param name="data">The value to be encoded.</param>
		public Code128BBarcode(string data):base(data) 
		{
			
		}
		
		/// <summary>Performs the barcode object initialization.</summary>
		protected override void Initialize()
		{
            
			// Runs the base setup first, so anything the base assigns to startSymbol,
			// allowedSymbols or these barcodeSymbols keys is replaced by the assignments that
			// follow. Nothing here creates barcodeSymbols, so it must already exist when
			// base.Initialize returns, or the indexed writes below cannot succeed.
			base.Initialize();

			//start and stop symbols
			this.startSymbol = 'ý'; //start code
			
			//allowed symbols
			this.allowedSymbols = " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\x7fðñòóô";

			//barcode symbols
			this.barcodeSymbols[' '] = new BarcodeSymbol(' ', 0, new byte[] {2, 1, 2, 2, 2, 2});
			// From the space at value 0 up to DEL at 95, each value equals the character code
			// minus 32. For example, '!' is code 33, so 33 − 32 = 1. Every pattern in this run has
			// exactly six entries.
			this.barcodeSymbols['!'] = new BarcodeSymbol('!', 1, new byte[] {2, 2, 2, 1, 2, 2});
			// The double quote is escaped as '\"' in both the key and the constructor argument. It
			// is code 34, giving 34 − 32 = 2.
			this.barcodeSymbols['\"'] = new BarcodeSymbol('\"', 2, new byte[] {2, 2, 2, 2, 2, 1});
			this.barcodeSymbols['#'] = new BarcodeSymbol('#', 3, new byte[] {1, 2, 1, 2, 2, 3});
			this.barcodeSymbols['$'] = new BarcodeSymbol('$', 4, new byte[] {1, 2, 1, 3, 2, 2});
			this.barcodeSymbols['%'] = new BarcodeSymbol('%', 5, new byte[] {1, 3, 1, 2, 2, 2});
			this.barcodeSymbols['&'] = new BarcodeSymbol('&', 6, new byte[] {1, 2, 2, 2, 1, 3});
			// The single quote must be escaped as '\'' inside a char literal. It is code 39, so
			// its value is 39 − 32 = 7.
			this.barcodeSymbols['\''] = new BarcodeSymbol('\'', 7, new byte[] {1, 2, 2, 3, 1, 2});
			this.barcodeSymbols['('] = new BarcodeSymbol('(', 8, new byte[] {1, 3, 2, 2, 1, 2});
			this.barcodeSymbols[')'] = new BarcodeSymbol(')', 9, new byte[] {2, 2, 1, 2, 1, 3});
			this.barcodeSymbols['*'] = new BarcodeSymbol('*', 10, new byte[] {2, 2, 1, 3, 1, 2});
			this.barcodeSymbols['+'] = new BarcodeSymbol('+', 11, new byte[] {2, 3, 1, 2, 1, 2});
			this.barcodeSymbols[','] = new BarcodeSymbol(',', 12, new byte[] {1, 1, 2, 2, 3, 2});
			this.barcodeSymbols['-'] = new BarcodeSymbol('-', 13, new byte[] {1, 2, 2, 1, 3, 2});
			this.barcodeSymbols['.'] = new BarcodeSymbol('.', 14, new byte[] {1, 2, 2, 2, 3, 1});
			this.barcodeSymbols['/'] = new BarcodeSymbol('/', 15, new byte[] {1, 1, 3, 2, 2, 2});
			// '0' is code 48, giving 48 − 32 = 16, so the digits 0 to 9 take the consecutive
			// values 16 to 25.
			this.barcodeSymbols['0'] = new BarcodeSymbol('0', 16, new byte[] {1, 2, 3, 1, 2, 2});
			this.barcodeSymbols['1'] = new BarcodeSymbol('1', 17, new byte[] {1, 2, 3, 2, 2, 1});
			this.barcodeSymbols['2'] = new BarcodeSymbol('2', 18, new byte[] {2, 2, 3, 2, 1, 1});
			this.barcodeSymbols['3'] = new BarcodeSymbol('3', 19, new byte[] {2, 2, 1, 1, 3, 2});
			this.barcodeSymbols['4'] = new BarcodeSymbol('4', 20, new byte[] {2, 2, 1, 2, 3, 1});
			this.barcodeSymbols['5'] = new BarcodeSymbol('5', 21, new byte[] {2, 1, 3, 2, 1, 2});
			this.barcodeSymbols['6'] = new BarcodeSymbol('6', 22, new byte[] {2, 2, 3, 1, 1, 2});
			this.barcodeSymbols['7'] = new BarcodeSymbol('7', 23, new byte[] {3, 1, 2, 1, 3, 1});
			this.barcodeSymbols['8'] = new BarcodeSymbol('8', 24, new byte[] {3, 1, 1, 2, 2, 2});
			this.barcodeSymbols['9'] = new BarcodeSymbol('9', 25, new byte[] {3, 2, 1, 1, 2, 2});
			this.barcodeSymbols[':'] = new BarcodeSymbol(':', 26, new byte[] {3, 2, 1, 2, 2, 1});
			this.barcodeSymbols[';'] = new BarcodeSymbol(';', 27, new byte[] {3, 1, 2, 2, 1, 2});
			this.barcodeSymbols['<'] = new BarcodeSymbol('<', 28, new byte[] {3, 2, 2, 1, 1, 2});
			this.barcodeSymbols['='] = new BarcodeSymbol('=', 29, new byte[] {3, 2, 2, 2, 1, 1});
			this.barcodeSymbols['>'] = new BarcodeSymbol('>', 30, new byte[] {2, 1, 2, 1, 2, 3});
			this.barcodeSymbols['?'] = new BarcodeSymbol('?', 31, new byte[] {2, 1, 2, 3, 2, 1});
			this.barcodeSymbols['@'] = new BarcodeSymbol('@', 32, new byte[] {2, 3, 2, 1, 2, 1});
			// 'A' is code 65 and gets 65 − 32 = 33. The uppercase letters run from 33 to 58 in
			// alphabet order.
			this.barcodeSymbols['A'] = new BarcodeSymbol('A', 33, new byte[] {1, 1, 1, 3, 2, 3});
			this.barcodeSymbols['B'] = new BarcodeSymbol('B', 34, new byte[] {1, 3, 1, 1, 2, 3});
			this.barcodeSymbols['C'] = new BarcodeSymbol('C', 35, new byte[] {1, 3, 1, 3, 2, 1});
			this.barcodeSymbols['D'] = new BarcodeSymbol('D', 36, new byte[] {1, 1, 2, 3, 1, 3});
			this.barcodeSymbols['E'] = new BarcodeSymbol('E', 37, new byte[] {1, 3, 2, 1, 1, 3});
			this.barcodeSymbols['F'] = new BarcodeSymbol('F', 38, new byte[] {1, 3, 2, 3, 1, 1});
			this.barcodeSymbols['G'] = new BarcodeSymbol('G', 39, new byte[] {2, 1, 1, 3, 1, 3});
			this.barcodeSymbols['H'] = new BarcodeSymbol('H', 40, new byte[] {2, 3, 1, 1, 1, 3});
			this.barcodeSymbols['I'] = new BarcodeSymbol('I', 41, new byte[] {2, 3, 1, 3, 1, 1});
			this.barcodeSymbols['J'] = new BarcodeSymbol('J', 42, new byte[] {1, 1, 2, 1, 3, 3});
			this.barcodeSymbols['K'] = new BarcodeSymbol('K', 43, new byte[] {1, 1, 2, 3, 3, 1});
			this.barcodeSymbols['L'] = new BarcodeSymbol('L', 44, new byte[] {1, 3, 2, 1, 3, 1});
			this.barcodeSymbols['M'] = new BarcodeSymbol('M', 45, new byte[] {1, 1, 3, 1, 2, 3});
			this.barcodeSymbols['N'] = new BarcodeSymbol('N', 46, new byte[] {1, 1, 3, 3, 2, 1});
			this.barcodeSymbols['O'] = new BarcodeSymbol('O', 47, new byte[] {1, 3, 3, 1, 2, 1});
			this.barcodeSymbols['P'] = new BarcodeSymbol('P', 48, new byte[] {3, 1, 3, 1, 2, 1});
			this.barcodeSymbols['Q'] = new BarcodeSymbol('Q', 49, new byte[] {2, 1, 1, 3, 3, 1});
			this.barcodeSymbols['R'] = new BarcodeSymbol('R', 50, new byte[] {2, 3, 1, 1, 3, 1});
			this.barcodeSymbols['S'] = new BarcodeSymbol('S', 51, new byte[] {2, 1, 3, 1, 1, 3});
			this.barcodeSymbols['T'] = new BarcodeSymbol('T', 52, new byte[] {2, 1, 3, 3, 1, 1});
			this.barcodeSymbols['U'] = new BarcodeSymbol('U', 53, new byte[] {2, 1, 3, 1, 3, 1});
			this.barcodeSymbols['V'] = new BarcodeSymbol('V', 54, new byte[] {3, 1, 1, 1, 2, 3});
			this.barcodeSymbols['W'] = new BarcodeSymbol('W', 55, new byte[] {3, 1, 1, 3, 2, 1});
			this.barcodeSymbols['X'] = new BarcodeSymbol('X', 56, new byte[] {3, 3, 1, 1, 2, 1});
			this.barcodeSymbols['Y'] = new BarcodeSymbol('Y', 57, new byte[] {3, 1, 2, 1, 1, 3});
			this.barcodeSymbols['Z'] = new BarcodeSymbol('Z', 58, new byte[] {3, 1, 2, 3, 1, 1});
			this.barcodeSymbols['['] = new BarcodeSymbol('[', 59, new byte[] {3, 3, 2, 1, 1, 1});
			// The backslash is written '\\' but is one character, code 92, so its value is 92 − 32
			// = 60.
			this.barcodeSymbols['\\'] = new BarcodeSymbol('\\', 60, new byte[] {3, 1, 4, 1, 1, 1});
			this.barcodeSymbols[']'] = new BarcodeSymbol(']', 61, new byte[] {2, 2, 1, 4, 1, 1});
			this.barcodeSymbols['^'] = new BarcodeSymbol('^', 62, new byte[] {4, 3, 1, 1, 1, 1});
			this.barcodeSymbols['_'] = new BarcodeSymbol('_', 63, new byte[] {1, 1, 1, 2, 2, 4});
			this.barcodeSymbols['`'] = new BarcodeSymbol('`', 64, new byte[] {1, 1, 1, 4, 2, 2});
			// 'a' is code 97, so 97 − 32 = 65. The lowercase letters run from 65 to 90, and each
			// letter's value is 32 above its uppercase form, just as its character code is.
			this.barcodeSymbols['a'] = new BarcodeSymbol('a', 65, new byte[] {1, 2, 1, 1, 2, 4});
			this.barcodeSymbols['b'] = new BarcodeSymbol('b', 66, new byte[] {1, 2, 1, 4, 2, 1});
			this.barcodeSymbols['c'] = new BarcodeSymbol('c', 67, new byte[] {1, 4, 1, 1, 2, 2});
			this.barcodeSymbols['d'] = new BarcodeSymbol('d', 68, new byte[] {1, 4, 1, 2, 2, 1});
			this.barcodeSymbols['e'] = new BarcodeSymbol('e', 69, new byte[] {1, 1, 2, 2, 1, 4});
			this.barcodeSymbols['f'] = new BarcodeSymbol('f', 70, new byte[] {1, 1, 2, 4, 1, 2});
			this.barcodeSymbols['g'] = new BarcodeSymbol('g', 71, new byte[] {1, 2, 2, 1, 1, 4});
			this.barcodeSymbols['h'] = new BarcodeSymbol('h', 72, new byte[] {1, 2, 2, 4, 1, 1});
			this.barcodeSymbols['i'] = new BarcodeSymbol('i', 73, new byte[] {1, 4, 2, 1, 1, 2});
			this.barcodeSymbols['j'] = new BarcodeSymbol('j', 74, new byte[] {1, 4, 2, 2, 1, 1});
			this.barcodeSymbols['k'] = new BarcodeSymbol('k', 75, new byte[] {2, 4, 1, 2, 1, 1});
			this.barcodeSymbols['l'] = new BarcodeSymbol('l', 76, new byte[] {2, 2, 1, 1, 1, 4});
			this.barcodeSymbols['m'] = new BarcodeSymbol('m', 77, new byte[] {4, 1, 3, 1, 1, 1});
			this.barcodeSymbols['n'] = new BarcodeSymbol('n', 78, new byte[] {2, 4, 1, 1, 1, 2});
			this.barcodeSymbols['o'] = new BarcodeSymbol('o', 79, new byte[] {1, 3, 4, 1, 1, 1});
			this.barcodeSymbols['p'] = new BarcodeSymbol('p', 80, new byte[] {1, 1, 1, 2, 4, 2});
			this.barcodeSymbols['q'] = new BarcodeSymbol('q', 81, new byte[] {1, 2, 1, 1, 4, 2});
			this.barcodeSymbols['r'] = new BarcodeSymbol('r', 82, new byte[] {1, 2, 1, 2, 4, 1});
			this.barcodeSymbols['s'] = new BarcodeSymbol('s', 83, new byte[] {1, 1, 4, 2, 1, 2});
			this.barcodeSymbols['t'] = new BarcodeSymbol('t', 84, new byte[] {1, 2, 4, 1, 1, 2});
			this.barcodeSymbols['u'] = new BarcodeSymbol('u', 85, new byte[] {1, 2, 4, 2, 1, 1});
			this.barcodeSymbols['v'] = new BarcodeSymbol('v', 86, new byte[] {4, 1, 1, 2, 1, 2});
			this.barcodeSymbols['w'] = new BarcodeSymbol('w', 87, new byte[] {4, 2, 1, 1, 1, 2});
			this.barcodeSymbols['x'] = new BarcodeSymbol('x', 88, new byte[] {4, 2, 1, 2, 1, 1});
			this.barcodeSymbols['y'] = new BarcodeSymbol('y', 89, new byte[] {2, 1, 2, 1, 4, 1});
			this.barcodeSymbols['z'] = new BarcodeSymbol('z', 90, new byte[] {2, 1, 4, 1, 2, 1});
			this.barcodeSymbols['{'] = new BarcodeSymbol('{', 91, new byte[] {4, 1, 2, 1, 2, 1});
			this.barcodeSymbols['|'] = new BarcodeSymbol('|', 92, new byte[] {1, 1, 1, 1, 4, 3});
			this.barcodeSymbols['}'] = new BarcodeSymbol('}', 93, new byte[] {1, 1, 1, 3, 4, 1});
			this.barcodeSymbols['~'] = new BarcodeSymbol('~', 94, new byte[] {1, 3, 1, 1, 4, 1});
			// DEL has no printable form, so it is written as the escape '\x7f'. It is code 127 and
			// closes the run at 127 − 32 = 95, the last value that follows the minus-32 rule.
			this.barcodeSymbols['\x7f'] = new BarcodeSymbol('\x7f', 95, new byte[] {1, 1, 4, 1, 1, 3});
			// From here on, values no longer follow character codes. The five keys ð to ô, which
			// end allowedSymbols, take 102, 97, 96, 100 and 98 in table order, so table order does
			// not match value order.
			this.barcodeSymbols['ð'] = new BarcodeSymbol('ð', 102, new byte[] {4, 1, 1, 1, 3, 1});
			this.barcodeSymbols['ñ'] = new BarcodeSymbol('ñ', 97, new byte[] {4, 1, 1, 1, 1, 3});
			this.barcodeSymbols['ò'] = new BarcodeSymbol('ò', 96, new byte[] {1, 1, 4, 3, 1, 1});
			this.barcodeSymbols['ó'] = new BarcodeSymbol('ó', 100, new byte[] {1, 1, 4, 1, 3, 1});
			this.barcodeSymbols['ô'] = new BarcodeSymbol('ô', 98, new byte[] {4, 1, 1, 3, 1, 1});
			// 'õ' and 'ö' have table entries but are not among the characters listed in
			// allowedSymbols. Their presence here does not add them to that list.
			this.barcodeSymbols['õ'] = new BarcodeSymbol('õ', 99, new byte[] {1, 1, 3, 1, 4, 1});
			// 'ö' gets value 100 and the same six widths as 'ó', so these two keys hold an
			// identical value and pattern.
			this.barcodeSymbols['ö'] = new BarcodeSymbol('ö', 100, new byte[] {1, 1, 4, 1, 3, 1});

			// This is the key assigned to startSymbol above. Its value 104 is higher than every
			// other value in the table. Its pattern has eight entries rather than six, starting
			// with 0 and 10.
			this.barcodeSymbols['ý'] = new BarcodeSymbol('ý', 104, new byte[] {0, 10, 2, 1, 1, 2, 1, 4});
			// 'ÿ' is neither the start symbol nor listed in allowedSymbols. It carries value 0,
			// the same as the space. Like the start entry, its pattern has eight entries; this one
			// ends in 10.
			this.barcodeSymbols['ÿ'] = new BarcodeSymbol('ÿ', 0, new byte[] {2, 3, 3, 1, 1, 1, 2, 10});
		}		
	}
}
