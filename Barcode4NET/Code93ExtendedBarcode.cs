/*
 * Encodes text made of the 128 character codes from 0 to 127 as Code 93 Extended. It does this by
 * turning each input character into one or two characters before the data is encoded. Initialize
 * first runs the inherited Code 93 setup. It then widens allowedSymbols to all 128 codes and fills
 * extendedSymbols, the lookup table that GetDataToEncode walks one character at a time. Digits,
 * uppercase letters and space map to themselves; every other allowed character becomes a pair
 * whose first member is a code from 251 to 254. GetDataToEncode depends on extendedSymbols having
 * been filled by Initialize, since it reads the table directly.
 */
namespace GARSALIX.Barcode4NET {
    using System.Text;
    /// <summary>
    /// Barcode class to represent Code 93 Extended barcodes that extends Code93Barcode.
    /// <para>You can use their shortcuts as barcode classes when you import the namespace using:</para>
    /// <code>using GARSALIX.Barcode4NET;</code><br/>
    /// or you can use the fully-qualified name with namespace. For example:<br/>
    /// <code>GARSALIX.Barcode4NET.Code93ExtendedBarcode</code>
    /// </summary>
    public class Code93ExtendedBarcode : Code93Barcode {
        // symbols for all possible characters
        private System.Collections.Hashtable extendedSymbols;

        // constructors
        /// <summary>
        /// Initializes a new instance of the Code93ExtendedBarcode class or a new
        /// instance of the barcode class that extends this class, without any barcode data.
        /// </summary>
        public Code93ExtendedBarcode() { }
        /// <summary>
        /// Initializes a new instance of the Code93ExtendedBarcode class where barcode data
        /// <paramref name="data"/> is given or to initialize a new
        /// instance of the barcode class that extends this class where
        /// barcode data <paramref name="data"/> is given.
        /// </summary>
        /// <param name="data">Data that will be encoded into the barcode.</param>
        public Code93ExtendedBarcode(string data) : base(data) { }
        /// <summary>
        /// To initialize common properties.
        /// </summary>
        protected override void Initialize() {
            // The base setup runs first so that the assignment below replaces whatever the base
            // call put in allowedSymbols, while anything else the base call sets stays in place.
            base.Initialize();
            // Lists every code from 0 to 127 in ascending order, 128 characters in all, and each
            // one has an entry in extendedSymbols below.
            this.allowedSymbols = "" + (char)0 + (char)1 + (char)2 + (char)3 + (char)4 + (char)5 + (char)6 + (char)7 + (char)8 + (char)9 + (char)10 + (char)11 + (char)12 + (char)13 + (char)14 + (char)15 + (char)16 + (char)17 + (char)18 + (char)19 + (char)20 + (char)21 + (char)22 + (char)23 + (char)24 + (char)25 + (char)26 + (char)27 + (char)28 + (char)29 + (char)30 + (char)31 + (char)32 + (char)33 + (char)34 + (char)35 + (char)36 + (char)37 + (char)38 + (char)39 + (char)40 + (char)41 + (char)42 + (char)43 + (char)44 + (char)45 + (char)46 + (char)47 + (char)48 + (char)49 + (char)50 + (char)51 + (char)52 + (char)53 + (char)54 + (char)55 + (char)56 + (char)57 + (char)58 + (char)59 + (char)60 + (char)61 + (char)62 + (char)63 + (char)64 + (char)65 + (char)66 + (char)67 + (char)68 + (char)69 + (char)70 + (char)71 + (char)72 + (char)73 + (char)74 + (char)75 + (char)76 + (char)77 + (char)78 + (char)79 + (char)80 + (char)81 + (char)82 + (char)83 + (char)84 + (char)85 + (char)86 + (char)87 + (char)88 + (char)89 + (char)90 + (char)91 + (char)92 + (char)93 + (char)94 + (char)95 + (char)96 + (char)97 + (char)98 + (char)99 + (char)100 + (char)101 + (char)102 + (char)103 + (char)104 + (char)105 + (char)106 + (char)107 + (char)108 + (char)109 + (char)110 + (char)111 + (char)112 + (char)113 + (char)114 + (char)115 + (char)116 + (char)117 + (char)118 + (char)119 + (char)120 + (char)121 + (char)122 + (char)123 + (char)124 + (char)125 + (char)126 + (char)127;
            // Keys are boxed char values, so a new entry must be keyed with a char cast as the
            // others are. A key boxed as int would not equal the char that GetDataToEncode looks
            // up, so it would never be found.
            this.extendedSymbols = new System.Collections.Hashtable();
            // Code 0 is the only code below 27 that pairs with 252 rather than 251; its second
            // member is 85.
            this.extendedSymbols[(char)0] = new char[] { (char)252, (char)85 };
            // Codes 1 to 26 pair 251 with 64 plus the code, so code 1 gives 251, 65 and code 26
            // gives 251, 90.
            this.extendedSymbols[(char)1] = new char[] { (char)251, (char)65 };
            this.extendedSymbols[(char)2] = new char[] { (char)251, (char)66 };
            this.extendedSymbols[(char)3] = new char[] { (char)251, (char)67 };
            this.extendedSymbols[(char)4] = new char[] { (char)251, (char)68 };
            this.extendedSymbols[(char)5] = new char[] { (char)251, (char)69 };
            this.extendedSymbols[(char)6] = new char[] { (char)251, (char)70 };
            this.extendedSymbols[(char)7] = new char[] { (char)251, (char)71 };
            this.extendedSymbols[(char)8] = new char[] { (char)251, (char)72 };
            this.extendedSymbols[(char)9] = new char[] { (char)251, (char)73 };
            this.extendedSymbols[(char)10] = new char[] { (char)251, (char)74 };
            this.extendedSymbols[(char)11] = new char[] { (char)251, (char)75 };
            this.extendedSymbols[(char)12] = new char[] { (char)251, (char)76 };
            this.extendedSymbols[(char)13] = new char[] { (char)251, (char)77 };
            this.extendedSymbols[(char)14] = new char[] { (char)251, (char)78 };
            this.extendedSymbols[(char)15] = new char[] { (char)251, (char)79 };
            this.extendedSymbols[(char)16] = new char[] { (char)251, (char)80 };
            this.extendedSymbols[(char)17] = new char[] { (char)251, (char)81 };
            this.extendedSymbols[(char)18] = new char[] { (char)251, (char)82 };
            this.extendedSymbols[(char)19] = new char[] { (char)251, (char)83 };
            this.extendedSymbols[(char)20] = new char[] { (char)251, (char)84 };
            this.extendedSymbols[(char)21] = new char[] { (char)251, (char)85 };
            this.extendedSymbols[(char)22] = new char[] { (char)251, (char)86 };
            this.extendedSymbols[(char)23] = new char[] { (char)251, (char)87 };
            this.extendedSymbols[(char)24] = new char[] { (char)251, (char)88 };
            this.extendedSymbols[(char)25] = new char[] { (char)251, (char)89 };
            this.extendedSymbols[(char)26] = new char[] { (char)251, (char)90 };
            // Codes 27 to 31 pair 252 with 65 to 69, counting up from code 27.
            this.extendedSymbols[(char)27] = new char[] { (char)252, (char)65 };
            this.extendedSymbols[(char)28] = new char[] { (char)252, (char)66 };
            this.extendedSymbols[(char)29] = new char[] { (char)252, (char)67 };
            this.extendedSymbols[(char)30] = new char[] { (char)252, (char)68 };
            this.extendedSymbols[(char)31] = new char[] { (char)252, (char)69 };
            // Space is one of the characters that maps to a single copy of itself, so it adds one
            // output character, not two.
            this.extendedSymbols[(char)' '] = new char[] { ' ' };
            // The punctuation from '!' to '/' pairs 253 with 65 to 79 in code order, so '!' gives
            // 253, 65 and '/' gives 253, 79.
            this.extendedSymbols[(char)'!'] = new char[] { (char)253, (char)65 };
            this.extendedSymbols[(char)'"'] = new char[] { (char)253, (char)66 };
            this.extendedSymbols[(char)'#'] = new char[] { (char)253, (char)67 };
            this.extendedSymbols[(char)'$'] = new char[] { (char)253, (char)68 };
            this.extendedSymbols[(char)'%'] = new char[] { (char)253, (char)69 };
            this.extendedSymbols[(char)'&'] = new char[] { (char)253, (char)70 };
            this.extendedSymbols[(char)'\''] = new char[] { (char)253, (char)71 };
            this.extendedSymbols[(char)'('] = new char[] { (char)253, (char)72 };
            this.extendedSymbols[(char)')'] = new char[] { (char)253, (char)73 };
            this.extendedSymbols[(char)'*'] = new char[] { (char)253, (char)74 };
            this.extendedSymbols[(char)'+'] = new char[] { (char)253, (char)75 };
            this.extendedSymbols[(char)','] = new char[] { (char)253, (char)76 };
            this.extendedSymbols[(char)'-'] = new char[] { (char)253, (char)77 };
            this.extendedSymbols[(char)'.'] = new char[] { (char)253, (char)78 };
            this.extendedSymbols[(char)'/'] = new char[] { (char)253, (char)79 };
            // Each digit maps to its own code as a single character, so a run of digits comes out
            // unchanged and with the same length.
            this.extendedSymbols[(char)'0'] = new char[] { (char)48 };
            this.extendedSymbols[(char)'1'] = new char[] { (char)49 };
            this.extendedSymbols[(char)'2'] = new char[] { (char)50 };
            this.extendedSymbols[(char)'3'] = new char[] { (char)51 };
            this.extendedSymbols[(char)'4'] = new char[] { (char)52 };
            this.extendedSymbols[(char)'5'] = new char[] { (char)53 };
            this.extendedSymbols[(char)'6'] = new char[] { (char)54 };
            this.extendedSymbols[(char)'7'] = new char[] { (char)55 };
            this.extendedSymbols[(char)'8'] = new char[] { (char)56 };
            this.extendedSymbols[(char)'9'] = new char[] { (char)57 };
            // ':' pairs 253 with 90, while ';' to '?' pair 252 with 70 to 74 and '@' pairs 252
            // with 86.
            this.extendedSymbols[(char)':'] = new char[] { (char)253, (char)90 };
            this.extendedSymbols[(char)';'] = new char[] { (char)252, (char)70 };
            this.extendedSymbols[(char)'<'] = new char[] { (char)252, (char)71 };
            this.extendedSymbols[(char)'='] = new char[] { (char)252, (char)72 };
            this.extendedSymbols[(char)'>'] = new char[] { (char)252, (char)73 };
            this.extendedSymbols[(char)'?'] = new char[] { (char)252, (char)74 };
            this.extendedSymbols[(char)'@'] = new char[] { (char)252, (char)86 };
            // Each uppercase letter maps to itself, the same way the digits do.
            this.extendedSymbols[(char)'A'] = new char[] { (char)65 };
            this.extendedSymbols[(char)'B'] = new char[] { (char)66 };
            this.extendedSymbols[(char)'C'] = new char[] { (char)67 };
            this.extendedSymbols[(char)'D'] = new char[] { (char)68 };
            this.extendedSymbols[(char)'E'] = new char[] { (char)69 };
            this.extendedSymbols[(char)'F'] = new char[] { (char)70 };
            this.extendedSymbols[(char)'G'] = new char[] { (char)71 };
            this.extendedSymbols[(char)'H'] = new char[] { (char)72 };
            this.extendedSymbols[(char)'I'] = new char[] { (char)73 };
            this.extendedSymbols[(char)'J'] = new char[] { (char)74 };
            this.extendedSymbols[(char)'K'] = new char[] { (char)75 };
            this.extendedSymbols[(char)'L'] = new char[] { (char)76 };
            this.extendedSymbols[(char)'M'] = new char[] { (char)77 };
            this.extendedSymbols[(char)'N'] = new char[] { (char)78 };
            this.extendedSymbols[(char)'O'] = new char[] { (char)79 };
            this.extendedSymbols[(char)'P'] = new char[] { (char)80 };
            this.extendedSymbols[(char)'Q'] = new char[] { (char)81 };
            this.extendedSymbols[(char)'R'] = new char[] { (char)82 };
            this.extendedSymbols[(char)'S'] = new char[] { (char)83 };
            this.extendedSymbols[(char)'T'] = new char[] { (char)84 };
            this.extendedSymbols[(char)'U'] = new char[] { (char)85 };
            this.extendedSymbols[(char)'V'] = new char[] { (char)86 };
            this.extendedSymbols[(char)'W'] = new char[] { (char)87 };
            this.extendedSymbols[(char)'X'] = new char[] { (char)88 };
            this.extendedSymbols[(char)'Y'] = new char[] { (char)89 };
            this.extendedSymbols[(char)'Z'] = new char[] { (char)90 };
            // The characters '[' to '_' pair 252 with 75 to 79, and '`' pairs 252 with 87.
            this.extendedSymbols[(char)'['] = new char[] { (char)252, (char)75 };
            this.extendedSymbols[(char)'\\'] = new char[] { (char)252, (char)76 };
            this.extendedSymbols[(char)']'] = new char[] { (char)252, (char)77 };
            this.extendedSymbols[(char)'^'] = new char[] { (char)252, (char)78 };
            this.extendedSymbols[(char)'_'] = new char[] { (char)252, (char)79 };
            this.extendedSymbols[(char)'`'] = new char[] { (char)252, (char)87 };
            // Each lowercase letter pairs 254 with the code of its uppercase form, so 'a' gives
            // 254, 65 and 'z' gives 254, 90.
            this.extendedSymbols[(char)'a'] = new char[] { (char)254, (char)65 };
            this.extendedSymbols[(char)'b'] = new char[] { (char)254, (char)66 };
            this.extendedSymbols[(char)'c'] = new char[] { (char)254, (char)67 };
            this.extendedSymbols[(char)'d'] = new char[] { (char)254, (char)68 };
            this.extendedSymbols[(char)'e'] = new char[] { (char)254, (char)69 };
            this.extendedSymbols[(char)'f'] = new char[] { (char)254, (char)70 };
            this.extendedSymbols[(char)'g'] = new char[] { (char)254, (char)71 };
            this.extendedSymbols[(char)'h'] = new char[] { (char)254, (char)72 };
            this.extendedSymbols[(char)'i'] = new char[] { (char)254, (char)73 };
            this.extendedSymbols[(char)'j'] = new char[] { (char)254, (char)74 };
            this.extendedSymbols[(char)'k'] = new char[] { (char)254, (char)75 };
            this.extendedSymbols[(char)'l'] = new char[] { (char)254, (char)76 };
            this.extendedSymbols[(char)'m'] = new char[] { (char)254, (char)77 };
            this.extendedSymbols[(char)'n'] = new char[] { (char)254, (char)78 };
            this.extendedSymbols[(char)'o'] = new char[] { (char)254, (char)79 };
            this.extendedSymbols[(char)'p'] = new char[] { (char)254, (char)80 };
            this.extendedSymbols[(char)'q'] = new char[] { (char)254, (char)81 };
            this.extendedSymbols[(char)'r'] = new char[] { (char)254, (char)82 };
            this.extendedSymbols[(char)'s'] = new char[] { (char)254, (char)83 };
            this.extendedSymbols[(char)'t'] = new char[] { (char)254, (char)84 };
            this.extendedSymbols[(char)'u'] = new char[] { (char)254, (char)85 };
            this.extendedSymbols[(char)'v'] = new char[] { (char)254, (char)86 };
            this.extendedSymbols[(char)'w'] = new char[] { (char)254, (char)87 };
            this.extendedSymbols[(char)'x'] = new char[] { (char)254, (char)88 };
            this.extendedSymbols[(char)'y'] = new char[] { (char)254, (char)89 };
            this.extendedSymbols[(char)'z'] = new char[] { (char)254, (char)90 };
            // The characters '{' to '~' and code 127 pair 252 with 80 to 84 in code order.
            this.extendedSymbols[(char)'{'] = new char[] { (char)252, (char)80 };
            this.extendedSymbols[(char)'|'] = new char[] { (char)252, (char)81 };
            this.extendedSymbols[(char)'}'] = new char[] { (char)252, (char)82 };
            this.extendedSymbols[(char)'~'] = new char[] { (char)252, (char)83 };
            this.extendedSymbols[(char)127] = new char[] { (char)252, (char)84 };
        }
        /// <summary>
        /// Builds the string that is encoded in place of originalData by concatenating each input
        /// character's entry from extendedSymbols in input order. For "a1" the output is (char)254,
        /// 'A', '1': three characters from two inputs. An empty input gives an empty string.
        /// </summary>
        protected override string GetDataToEncode(string originalData) {
            StringBuilder result = new StringBuilder();
            for (int indexOriginalData = 0; indexOriginalData < originalData.Length; indexOriginalData++) {
                // The Hashtable indexer returns null for a key that is not present, so characters
                // above 127 produce null here instead of throwing.
                char[] symbol = (char[])this.extendedSymbols[originalData[indexOriginalData]];
                // A character without an entry contributes nothing. For example, "A" followed by
                // code 200 followed by "B" yields "AB", and the output gives no sign that a
                // character was dropped.
                if (symbol != null) {
                    for (int indexSymbol = 0; indexSymbol < symbol.Length; indexSymbol++) {
                        result.Append(symbol[indexSymbol]);
                    }
                }
            } // end of for loop for indexOriginalData
            // The result can be up to twice the input length, because every character maps to at
            // most two characters.
            return result.ToString();
        }
    } // end of class
} // end of namespace
