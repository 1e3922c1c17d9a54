/*
 * Defines the Code93 symbology on top of UnidimensionalBarcode. Initialize fills the shared
 * barcodeSymbols table, keyed by character, with a check value and a byte array for each symbol,
 * and sets the start and stop characters and the checksum flag. GetCheckSumSymbols reads that
 * table, enableCheckSum and the base data to compute two check characters. The second sum includes
 * the first check character, so the two loops must run in this order.
 */
namespace GARSALIX.Barcode4NET
{
	/**
	* Encoding a Code93 barcode
	**/
    public class Code93Barcode : UnidimensionalBarcode
    {
    
		/**
		* Default constructor
		* <p>
		*
		**/
        public Code93Barcode()
        {
        }

		/**
		* Constructor
		* <p>
		* <b>Example:</b>
		* <pre>
		*	string sData = "CODE93";
		*	Code93Barcode code93Barcode = new Code93Barcode(sData);
		* </pre>
		*
		* @param data string to encode
		**/
        public Code93Barcode(string data) : base(data)
        {
        }

		/**
		* Initialize the barcode symbols (0-9, A-Z, -. $/+%, start/stop and control characters)
		**/
        protected override void Initialize()
        {

            // Both start and stop get table entries below with check value 0, keyed by these same
            // characters.
            startSymbol = '*';
            stopSymbol = 'ÿ';
            // These 43 data characters carry check values 0 to 42; the four extra entries added at
            // the end of Initialize are not in this string.
            allowedSymbols = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";
            // With this left true, GetCheckSumSymbols returns two characters instead of null.
            enableCheckSum = true;

            intercharacterGapSize = 0;

            // Each entry gives the check value that GetCheckSumSymbols multiplies by a position
            // weight, plus the byte array BarcodeSymbol receives; apart from start and stop,
            // values 0 to 46 each appear once.
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 3, 1, 1, 1, 2 });
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 1, 1, 1, 2, 1, 3 });
            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 1, 3, 1, 2 });
            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 1, 1, 4, 1, 1 });
            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 2, 1, 1, 1, 3 });
            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 1, 2, 1, 2 });
            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 1, 3, 1, 1 });
            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 1, 1, 4 });
            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 1, 3, 1, 2, 1, 1 });
            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 1, 4, 1, 1, 1, 1 });

            barcodeSymbols['A'] = new BarcodeSymbol('A', 10, new byte[] { 2, 1, 1, 1, 1, 3 });
            barcodeSymbols['B'] = new BarcodeSymbol('B', 11, new byte[] { 2, 1, 1, 2, 1, 2 });
            barcodeSymbols['C'] = new BarcodeSymbol('C', 12, new byte[] { 2, 1, 1, 3, 1, 1 });
            barcodeSymbols['D'] = new BarcodeSymbol('D', 13, new byte[] { 2, 2, 1, 1, 1, 2 });
            barcodeSymbols['E'] = new BarcodeSymbol('E', 14, new byte[] { 2, 2, 1, 2, 1, 1 });
            barcodeSymbols['F'] = new BarcodeSymbol('F', 15, new byte[] { 2, 3, 1, 1, 1, 1 });
            barcodeSymbols['G'] = new BarcodeSymbol('G', 16, new byte[] { 1, 1, 2, 1, 1, 3 });
            barcodeSymbols['H'] = new BarcodeSymbol('H', 17, new byte[] { 1, 1, 2, 2, 1, 2 });
            barcodeSymbols['I'] = new BarcodeSymbol('I', 18, new byte[] { 1, 1, 2, 3, 1, 1 });
            barcodeSymbols['J'] = new BarcodeSymbol('J', 19, new byte[] { 1, 2, 2, 1, 1, 2 });
            barcodeSymbols['K'] = new BarcodeSymbol('K', 20, new byte[] { 1, 3, 2, 1, 1, 1 });
            barcodeSymbols['L'] = new BarcodeSymbol('L', 21, new byte[] { 1, 1, 1, 1, 2, 3 });
            barcodeSymbols['M'] = new BarcodeSymbol('M', 22, new byte[] { 1, 1, 1, 2, 2, 2 });
            barcodeSymbols['N'] = new BarcodeSymbol('N', 23, new byte[] { 1, 1, 1, 3, 2, 1 });
            barcodeSymbols['O'] = new BarcodeSymbol('O', 24, new byte[] { 1, 2, 1, 1, 2, 2 });
            barcodeSymbols['P'] = new BarcodeSymbol('P', 25, new byte[] { 1, 3, 1, 1, 2, 1 });
            barcodeSymbols['Q'] = new BarcodeSymbol('Q', 26, new byte[] { 2, 1, 2, 1, 1, 2 });
            barcodeSymbols['R'] = new BarcodeSymbol('R', 27, new byte[] { 2, 1, 2, 2, 1, 1 });
            barcodeSymbols['S'] = new BarcodeSymbol('S', 28, new byte[] { 2, 1, 1, 1, 2, 2 });
            barcodeSymbols['T'] = new BarcodeSymbol('T', 29, new byte[] { 2, 1, 1, 2, 2, 1 });
            barcodeSymbols['U'] = new BarcodeSymbol('U', 30, new byte[] { 2, 2, 1, 1, 2, 1 });
            barcodeSymbols['V'] = new BarcodeSymbol('V', 31, new byte[] { 2, 2, 2, 1, 1, 1 });
            barcodeSymbols['W'] = new BarcodeSymbol('W', 32, new byte[] { 1, 1, 2, 1, 2, 2 });
            barcodeSymbols['X'] = new BarcodeSymbol('X', 33, new byte[] { 1, 1, 2, 2, 2, 1 });
            barcodeSymbols['Y'] = new BarcodeSymbol('Y', 34, new byte[] { 1, 2, 2, 1, 2, 1 });
            barcodeSymbols['Z'] = new BarcodeSymbol('Z', 35, new byte[] { 1, 2, 3, 1, 1, 1 });

            barcodeSymbols['-'] = new BarcodeSymbol('-', 36, new byte[] { 1, 2, 1, 1, 3, 1 });
            barcodeSymbols['.'] = new BarcodeSymbol('.', 37, new byte[] { 3, 1, 1, 1, 1, 2 });
            barcodeSymbols[' '] = new BarcodeSymbol(' ', 38, new byte[] { 3, 1, 1, 2, 1, 1 });
            barcodeSymbols['$'] = new BarcodeSymbol('$', 39, new byte[] { 3, 2, 1, 1, 1, 1 });
            barcodeSymbols['/'] = new BarcodeSymbol('/', 40, new byte[] { 1, 1, 2, 1, 3, 1 });
            barcodeSymbols['+'] = new BarcodeSymbol('+', 41, new byte[] { 1, 1, 3, 1, 2, 1 });
            barcodeSymbols['%'] = new BarcodeSymbol('%', 42, new byte[] { 2, 1, 1, 1, 3, 1 });

            barcodeSymbols['*'] = new BarcodeSymbol('*', 0, new byte[] { 1, 1, 1, 1, 4, 1 }); //start
            // The stop array has seven entries where every other symbol has six.
            barcodeSymbols['ÿ'] = new BarcodeSymbol('ÿ', 0, new byte[] { 1, 1, 1, 1, 4, 1, 1 }); //stop

            //include control characters
            barcodeSymbols['û'] = new BarcodeSymbol('û', 43, new byte[] { 1, 2, 1, 2, 2, 1 });
            // Together with the entry above, these take values 43 to 46, so every remainder of a
            // sum mod 47 has a matching character.
            barcodeSymbols['ü'] = new BarcodeSymbol('ü', 44, new byte[] { 3, 1, 2, 1, 1, 1 });
            barcodeSymbols['ý'] = new BarcodeSymbol('ý', 45, new byte[] { 3, 1, 1, 1, 2, 1 });
            barcodeSymbols['þ'] = new BarcodeSymbol('þ', 46, new byte[] { 1, 2, 2, 2, 1, 1 });

        }

        /**
        * Method overridden
        *
        * @return an array of checksum symbols
        **/
        protected internal override char[] GetCheckSumSymbols()
        {
            // When the checksum is disabled, the caller gets null rather than an empty array.
            if (this.enableCheckSum)
            {
                // Slots start as '\0' and keep that value if a lookup below finds no symbol.
                char[] checksumChar = new char[2];

                int sum = 0;

                // The sums run over the string GetDataToEncode returns, not over the raw data
                // field.
                string dataToEncode = this.GetDataToEncode(this.data);

                int len = dataToEncode.Length;

                //calculate the first checkum character
                for (int f = 0; f < len; f++)
                {

                    // Weights count from the right end, 1 to 20, and then repeat: with 25
                    // characters, the first gets 25 % 20 = 5 and the last gets 1.
                    int weight = (len - f) % 20;

                    if (weight == 0)
                    {
                        weight = 20;
                    }

                    // A character with no table entry yields null and adds nothing to the sum.
                    BarcodeSymbol barcodeSymbol = (BarcodeSymbol)barcodeSymbols[dataToEncode[f]];

                    if (barcodeSymbol != null)
                    {
                        sum = sum + (barcodeSymbol.CheckValue * weight);
                    }
                }

                // For data "AB": A weighs 2 (10 × 2 = 20) and B weighs 1 (11 × 1 = 11), so the sum
                // is 31, the value of 'V' in the table.
                sum = sum % 47;

                char cCheckSum1 = this.GetSymbolByValue(sum);

                // The first check character is appended only if found; otherwise the second sum
                // runs over the data alone.
                if (cCheckSum1 != '\0')
                {
                    checksumChar[0] = cCheckSum1;

                    dataToEncode = dataToEncode + cCheckSum1;
                }


                //calculate the second checkum character

                sum = 0;

                // Length is re-read because the appended check character shifts every weight up by
                // one.
                len = dataToEncode.Length;

                for (int f = 0; f < len; f++)
                {

                    // Same right-to-left weighting as above, but cycling 1 to 15.
                    int weight = (len - f) % 15;

                    if (weight == 0)
                    {
                        weight = 15;
                    }

                    BarcodeSymbol barcodeSymbol = (BarcodeSymbol)barcodeSymbols[dataToEncode[f]];

                    if (barcodeSymbol != null)
                    {
                        sum = sum + (barcodeSymbol.CheckValue * weight);
                    }
                }

                // Continuing "ABV": 10 × 3 + 11 × 2 + 31 × 1 = 83, and 83 % 47 = 36, the value of
                // '-'.
                sum = sum % 47;

                char cCheckSum2 = this.GetSymbolByValue(sum);

                if (cCheckSum2 != '\0')
                {
                    checksumChar[1] = cCheckSum2;
                }

                // The first slot holds the first check character and the second slot the second.
                return checksumChar;

            }

            return null;
        }

    }
}
