/*
 * Converts text into full-ASCII Code 39 form by expanding each character with code 0 to 127 into
 * one or two characters from the plain Code 39 set. Initialize runs the inherited setup, widens
 * the allowed symbol string to all 128 codes and fills a lookup table. GetDataToEncode then walks
 * the input and joins the table entries together. The table is assigned only in Initialize, so
 * GetDataToEncode relies on Initialize having already run on the same instance.
 */
using System.Collections;
using System.Text;

namespace GARSALIX.Barcode4NET
{
	public class Code39ExtendedBarcode : Code39Barcode
	{
		/// <summary>
		/// Keys are boxed chars and values are char arrays of length one or two. Digits, uppercase
		/// letters and space map to themselves; every other key maps to a shift character ('$',
		/// '%', '/' or '+') followed by an uppercase letter.
		/// </summary>
		Hashtable extendedEncodings;
		public Code39ExtendedBarcode()
		{
		}

		/// <summary>
		/// Hands the data to the base constructor and adds no setup of its own.
		/// </summary>
		public Code39ExtendedBarcode (string data) : base (data)
		{
		}

		protected override void Initialize()
		{
			// The base setup runs first, so the allowedSymbols assignment below replaces whatever
			// the base stored instead of being overwritten by it.
			base.Initialize ();
			// Covers every code from 0 through 127: the 32 control codes, then the printable range
			// from space to tilde, then code 127.
			allowedSymbols = ""
								+ ((char) 0)
								+ ((char) 1)
								+ ((char) 2)
								+ ((char) 3)
								+ ((char) 4)
								+ ((char) 5)
								+ ((char) 6)
								+ ((char) 7)
								+ ((char) 8)
								+ ((char) 9)
								+ ((char) 10)
								+ ((char) 11)
								+ ((char) 12)
								+ ((char) 13)
								+ ((char) 14)
								+ ((char) 15)
								+ ((char) 16)
								+ ((char) 17)
								+ ((char) 18)
								+ ((char) 19)
								+ ((char) 20)
								+ ((char) 21)
								+ ((char) 22)
								+ ((char) 23)
								+ ((char) 24)
								+ ((char) 25)
								+ ((char) 26)
								+ ((char) 27)
								+ ((char) 28)
								+ ((char) 29)
								+ ((char) 30)
								+ ((char) 31)
								+ " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~"
								+ ((char) 127);
			this.extendedEncodings = new Hashtable();
			// This local alias only shortens the long run of assignments; it refers to the same
			// table as the field.
			Hashtable table = this.extendedEncodings;
			// Control codes 1 to 26 use '$' plus A to Z and codes 27 to 31 use '%' plus A to E,
			// while code 0 uses "%U".
			table['\0'] = new char[] { '%', 'U' };
			table['\u0001'] = new char[] { '$', 'A' };
			table['\u0002'] = new char[] { '$', 'B' };
			table['\u0003'] = new char[] { '$', 'C' };
			table['\u0004'] = new char[] { '$', 'D' };
			table['\u0005'] = new char[] { '$', 'E' };
			table['\u0006'] = new char[] { '$', 'F' };
			table['\u0007'] = new char[] { '$', 'G' };
			table['\b'] = new char[] { '$', 'H' };
			table['\t'] = new char[] { '$', 'I' };
			table['\n'] = new char[] { '$', 'J' };
			table['\v'] = new char[] { '$', 'K' };
			table['\f'] = new char[] { '$', 'L' };
			table['\r'] = new char[] { '$', 'M' };
			table['\u000e'] = new char[] { '$', 'N' };
			table['\u000f'] = new char[] { '$', 'O' };
			table['\u0010'] = new char[] { '$', 'P' };
			table['\u0011'] = new char[] { '$', 'Q' };
			table['\u0012'] = new char[] { '$', 'R' };
			table['\u0013'] = new char[] { '$', 'S' };
			table['\u0014'] = new char[] { '$', 'T' };
			table['\u0015'] = new char[] { '$', 'U' };
			table['\u0016'] = new char[] { '$', 'V' };
			table['\u0017'] = new char[] { '$', 'W' };
			table['\u0018'] = new char[] { '$', 'X' };
			table['\u0019'] = new char[] { '$', 'Y' };
			table['\u001a'] = new char[] { '$', 'Z' };
			table['\u001b'] = new char[] { '%', 'A' };
			table['\u001c'] = new char[] { '%', 'B' };
			table['\u001d'] = new char[] { '%', 'C' };
			table['\u001e'] = new char[] { '%', 'D' };
			table['\u001f'] = new char[] { '%', 'E' };
			// Space, digits and uppercase letters each encode as themselves in a single-element
			// array.
			table[' '] = new char[] { ' ' };
			// Punctuation from '!' to '/' uses '/' plus A to O in order, and ':' below uses "/Z".
			table['!'] = new char[] { '/', 'A' };
			table['"'] = new char[] { '/', 'B' };
			table['#'] = new char[] { '/', 'C' };
			table['$'] = new char[] { '/', 'D' };
			table['%'] = new char[] { '/', 'E' };
			table['&'] = new char[] { '/', 'F' };
			table['\''] = new char[] { '/', 'G' };
			table['('] = new char[] { '/', 'H' };
			table[')'] = new char[] { '/', 'I' };
			table['*'] = new char[] { '/', 'J' };
			table['+'] = new char[] { '/', 'K' };
			table[','] = new char[] { '/', 'L' };
			table['-'] = new char[] { '/', 'M' };
			table['.'] = new char[] { '/', 'N' };
			table['/'] = new char[] { '/', 'O' };
			table['0'] = new char[] { '0' };
			table['1'] = new char[] { '1' };
			table['2'] = new char[] { '2' };
			table['3'] = new char[] { '3' };
			table['4'] = new char[] { '4' };
			table['5'] = new char[] { '5' };
			table['6'] = new char[] { '6' };
			table['7'] = new char[] { '7' };
			table['8'] = new char[] { '8' };
			table['9'] = new char[] { '9' };
			table[':'] = new char[] { '/', 'Z' };
			// The symbols ';' to '?' take '%' plus F to J, and '@' takes "%V". Later, '[' to '_'
			// take '%' plus K to O, '`' takes "%W", and '{' to code 127 take '%' plus P to T.
			table[';'] = new char[] { '%', 'F' };
			table['<'] = new char[] { '%', 'G' };
			table['='] = new char[] { '%', 'H' };
			table['>'] = new char[] { '%', 'I' };
			table['?'] = new char[] { '%', 'J' };
			table['@'] = new char[] { '%', 'V' };
			table['A'] = new char[] { 'A' };
			table['B'] = new char[] { 'B' };
			table['C'] = new char[] { 'C' };
			table['D'] = new char[] { 'D' };
			table['E'] = new char[] { 'E' };
			table['F'] = new char[] { 'F' };
			table['G'] = new char[] { 'G' };
			table['H'] = new char[] { 'H' };
			table['I'] = new char[] { 'I' };
			table['J'] = new char[] { 'J' };
			table['K'] = new char[] { 'K' };
			table['L'] = new char[] { 'L' };
			table['M'] = new char[] { 'M' };
			table['N'] = new char[] { 'N' };
			table['O'] = new char[] { 'O' };
			table['P'] = new char[] { 'P' };
			table['Q'] = new char[] { 'Q' };
			table['R'] = new char[] { 'R' };
			table['S'] = new char[] { 'S' };
			table['T'] = new char[] { 'T' };
			table['U'] = new char[] { 'U' };
			table['V'] = new char[] { 'V' };
			table['W'] = new char[] { 'W' };
			table['X'] = new char[] { 'X' };
			table['Y'] = new char[] { 'Y' };
			table['Z'] = new char[] { 'Z' };
			table['['] = new char[] { '%', 'K' };
			table['\\'] = new char[] { '%', 'L' };
			table[']'] = new char[] { '%', 'M' };
			table['^'] = new char[] { '%', 'N' };
			table['_'] = new char[] { '%', 'O' };
			table['`'] = new char[] { '%', 'W' };
			// Lowercase letters use '+' followed by the matching uppercase letter, so 'q' becomes
			// "+Q".
			table['a'] = new char[] { '+', 'A' };
			table['b'] = new char[] { '+', 'B' };
			table['c'] = new char[] { '+', 'C' };
			table['d'] = new char[] { '+', 'D' };
			table['e'] = new char[] { '+', 'E' };
			table['f'] = new char[] { '+', 'F' };
			table['g'] = new char[] { '+', 'G' };
			table['h'] = new char[] { '+', 'H' };
			table['i'] = new char[] { '+', 'I' };
			table['j'] = new char[] { '+', 'J' };
			table['k'] = new char[] { '+', 'K' };
			table['l'] = new char[] { '+', 'L' };
			table['m'] = new char[] { '+', 'M' };
			table['n'] = new char[] { '+', 'N' };
			table['o'] = new char[] { '+', 'O' };
			table['p'] = new char[] { '+', 'P' };
			table['q'] = new char[] { '+', 'Q' };
			table['r'] = new char[] { '+', 'R' };
			table['s'] = new char[] { '+', 'S' };
			table['t'] = new char[] { '+', 'T' };
			table['u'] = new char[] { '+', 'U' };
			table['v'] = new char[] { '+', 'V' };
			table['w'] = new char[] { '+', 'W' };
			table['x'] = new char[] { '+', 'X' };
			table['y'] = new char[] { '+', 'Y' };
			table['z'] = new char[] { '+', 'Z' };
			table['{'] = new char[] { '%', 'P' };
			table['|'] = new char[] { '%', 'Q' };
			table['}'] = new char[] { '%', 'R' };
			table['~'] = new char[] { '%', 'S' };
			table['\u007f'] = new char[] { '%', 'T' };
		}

		/// <summary>
		/// Builds the expanded string one input character at a time, so the result is between the
		/// input length and twice it. For example, "a1!" gives "+A", then "1", then "/A", which
		/// makes "+A1/A".
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			StringBuilder result = new StringBuilder();
			for (int j = 0; j < originalData.Length; j++)
			{
				// Hashtable returns null for a missing key, so any character above code 127 has no
				// entry and is left out of the result without an error.
				char[] encoded = (char[]) this.extendedEncodings[originalData[j]];
				if (encoded != null)
				{
					for (int i = 0; i < encoded.Length; i++)
					{
						result.Append(encoded[i]);
					}
				}
			}
			// An empty input produces an empty string.
			return result.ToString();
		}
	}

}
