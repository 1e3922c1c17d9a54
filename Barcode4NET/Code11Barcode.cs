/*
 * Configures the base class for Code 11 with the checksum on by default. GetBarcodeSymbols places
 * the one or two characters returned by GetCheckSumSymbols between the data and the closing '*'.
 * GetBarcodeText appends them only when displayCheckSum is set. Each symbol's check value, 0
 * through 10, is used both to weight the data and, through GetSymbolByValue, to turn a remainder
 * back into a character.
 */
namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// Represents a Code 11 barcode.
    /// </summary>
    public class Code11Barcode : UnidimensionalBarcode
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public Code11Barcode()
            : base()
        {
        }
        /// <summary>
        /// Constructs a Code11Barcode baring the specified data.
        /// </summary>
        /// <param name="data">Barcode data</param>
        public Code11Barcode(string data)
            : base(data)
        {
        }
        /// <summary>
        /// Initializes Code11Barcode properties with appropriate values.
        /// </summary>
        protected override void Initialize()
        {
            startSymbol = '*';
            stopSymbol = '*';
            allowedSymbols = "0123456789-";
            // With this flag set, the base class requests check characters whenever it builds the
            // symbol string.
            enableCheckSum = true;
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 1, 1, 1, 1, 2 });
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 1, 1, 1, 2 });
            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 2, 1, 1, 2 });
            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 2, 2, 1, 1, 1 });
            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 2, 1, 2 });
            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 2, 1, 2, 1, 1 });
            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 2, 1, 1 });
            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 1, 1, 2, 2 });
            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 2, 1 });
            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 2, 1, 1, 1, 1 });
            // '-' is the only symbol that can stand for a remainder of 10 from the modulo 11.
            barcodeSymbols['-'] = new BarcodeSymbol('-', 10, new byte[] { 1, 1, 2, 1, 1 });
            // '*' shares check value 0 with '0', but GetSymbolByValue skips it because it equals
            // the start and stop symbol, so a remainder of 0 resolves to '0'.
            barcodeSymbols['*'] = new BarcodeSymbol('*', 0, new byte[] { 1, 1, 2, 2, 1 });
        }
        /// <summary>
        /// Gets the check character(s) for this kind of barcode.
        /// </summary>
        /// <returns>Character(s).</returns>
        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char checkSumSymbol = '\0';
                char checkSumSymbol2 = '\0';
                int checkValue = 0;
                string dataToUse = data;
                int dataLength = dataToUse.Length;
                int k;
                for (k = 0; k < dataLength; k++)
                {
                    // Weights count up from 1 at the rightmost character and wrap after 10. For
                    // "123" the weights are 3, 2 and 1, giving 1*3 + 2*2 + 3*1 = 10. Since 10 % 11
                    // = 10, the check character is '-'.
                    int weight = (dataLength - k) % 10;
                    if (weight == 0)
                        weight = 10;
                    BarcodeSymbol barcodeSymbol = (BarcodeSymbol)barcodeSymbols[dataToUse[k]];
                    // A character missing from the table adds nothing to the sum.
                    if (barcodeSymbol != null)
                        checkValue += barcodeSymbol.CheckValue * weight;
                }
                checkValue = checkValue % 11;
                checkSumSymbol = GetSymbolByValue(checkValue);
                if (checkSumSymbol != '\0')
                    dataToUse = dataToUse + checkSumSymbol;
                // The second check character is computed only when the data plus the first check
                // character reach 10 characters, which means 9 or more data characters.
                if (dataToUse.Length >= 10)
                {
                    checkValue = 0;
                    dataLength = dataToUse.Length;
                    for (k = 0; k < dataLength; k++)
                    {
                        // This pass runs over the data with the first check character appended.
                        // That character gets weight 1, and the weights wrap after 9.
                        int weight = (dataLength - k) % 9;
                        if (weight == 0)
                            weight = 9;
                        BarcodeSymbol barcodeSymbol = (BarcodeSymbol)barcodeSymbols[dataToUse[k]];
                        if (barcodeSymbol != null)
                            checkValue += barcodeSymbol.CheckValue * weight;
                    }
                    checkValue = checkValue % 11;
                    checkSumSymbol2 = GetSymbolByValue(checkValue);
                }
                // The returned array holds one element, or two when a second check character was
                // produced.
                int checkDigitNumber = 1;
                if (checkSumSymbol2 != '\0')
                    checkDigitNumber++;
                char[] edchar = new char[checkDigitNumber];
                edchar[0] = checkSumSymbol;
                if (checkSumSymbol2 != '\0')
                    edchar[1] = checkSumSymbol2;
                return edchar;
            }
            else
                return null;
        }
    }
}
