/*
 * Encodes digit strings with a single mod-11 check character, or two when the remainder is 1.
 * Symbols are placed back to back because the intercharacter gap is zero. Start and stop use
 * characters outside allowedSymbols, so they never count as input.
 */
namespace GARSALIX.Barcode4NET
{
    public class MSIPlesseyBarcode:UnidimensionalBarcode
    {
        public MSIPlesseyBarcode()
        {
        }

        public MSIPlesseyBarcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            startSymbol = '\u00FE'; 
            stopSymbol = '\u00FF'; 
            enableCheckSum = true; 
            allowedSymbols = "0123456789"; 
            intercharacterGapSize = 0; 
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[]{1, 2, 1, 2, 1, 2, 1, 2}); 
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[]{1, 2, 1, 2, 1, 2, 2, 1}); 
            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[]{1, 2, 1, 2, 2, 1, 1, 2}); 
            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[]{1, 2, 1, 2, 2, 1, 2, 1}); 
            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[]{1, 2, 2, 1, 1, 2, 1, 2}); 
            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[]{1, 2, 2, 1, 1, 2, 2, 1}); 
            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[]{1, 2, 2, 1, 2, 1, 1, 2}); 
            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[]{1, 2, 2, 1, 2, 1, 2, 1}); 
            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[]{2, 1, 1, 2, 1, 2, 1, 2}); 
            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[]{2, 1, 1, 2, 1, 2, 2, 1}); 
            barcodeSymbols['\u00FE'] = new BarcodeSymbol('\u00FE', 0, new byte[]{2, 1}); 
            barcodeSymbols['\u00FF'] = new BarcodeSymbol('\u00FF', 0, new byte[]{1, 2, 1}); 
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] result = new char[1]; 
                int sum = 0; 
                // Weights run from 2 to 7 and then restart at 2, applied from the rightmost digit
                // leftwards. For example, "12" sums 2*2 + 1*3 = 7.
                int weight = 2; 
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    int value = data[i] - '0' ; 
                    sum += value * weight; 
                    weight++; 
                    if (weight > 7)
                        weight = 2; 
                }
                // The check is 11 minus the remainder, so a sum of 7 gives '4'. A remainder of 0
                // gives '0'. A remainder of 1 would give 10, so the two digits "10" are returned;
                // "6" sums 12, which leaves remainder 1.
                if (sum % 11 == 0)
                    result[0] = '0'; 
                else if (sum % 11 == 1)
                    return new char[] { '1', '0' }; 
                else 
                    result[0] = (char) ('0' + 11 - sum % 11 ); 
                return result; 
            }
            // With the check sum switched off, no check symbols are returned.
            return null; 
        }
    }
}
