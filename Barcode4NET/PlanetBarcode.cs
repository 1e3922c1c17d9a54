/*
 * Sets up a height-modulated code for 11 or 13 digits, framed by the same '*' symbol at both ends,
 * with one check digit that brings the digit sum to a multiple of 10.
 */
namespace GARSALIX.Barcode4NET
{
    public class PlanetBarcode:HeightModulatedBarcode
    {
        public PlanetBarcode()
        {
        }

        public PlanetBarcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize(); 
            // Start and stop share the '*' entry, which holds a single element.
            startSymbol = stopSymbol = '*'; 
            enableCheckSum = true; 
            allowedSymbols = "0123456789"; 
            requiredLength = new int[]{11, 13}; 
            barcodeSymbols['0'] = new HeightModulatedSymbol('0', 0, new byte[]{1, 1, 2, 2, 2}); 
            barcodeSymbols['1'] = new HeightModulatedSymbol('1', 1, new byte[]{2, 2, 2, 1, 1}); 
            barcodeSymbols['2'] = new HeightModulatedSymbol('2', 2, new byte[]{2, 2, 1, 2, 1}); 
            barcodeSymbols['3'] = new HeightModulatedSymbol('3', 3, new byte[]{2, 2, 1, 1, 2}); 
            barcodeSymbols['4'] = new HeightModulatedSymbol('4', 4, new byte[]{2, 1, 2, 2, 1}); 
            barcodeSymbols['5'] = new HeightModulatedSymbol('5', 5, new byte[]{2, 1, 2, 1, 2}); 
            barcodeSymbols['6'] = new HeightModulatedSymbol('6', 6, new byte[]{2, 1, 1, 2, 2}); 
            barcodeSymbols['7'] = new HeightModulatedSymbol('7', 7, new byte[]{1, 2, 2, 2, 1}); 
            barcodeSymbols['8'] = new HeightModulatedSymbol('8', 8, new byte[]{1, 2, 2, 1, 2}); 
            barcodeSymbols['9'] = new HeightModulatedSymbol('9', 9, new byte[]{1, 2, 1, 2, 2}); 
            barcodeSymbols['*'] = new HeightModulatedSymbol('*', 0, new byte[]{2}); 
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (data != null && data.Length > 0)
            {
                char[] result = new char[1]; 
                // result[0] starts as '\0', which is 0, and serves as the running digit sum until
                // it is replaced by the check character.
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    int value = data[i] - '0' ; 
                    result[0] += (char) value ; 
                }
                // For example, "123" sums 6, so the check is 10-6=4, giving '4'. A sum of 10, as
                // from "55", gives '0' instead of 10.
                if (result[0] % 10 == 0)
                    result[0] = '0'; 
                else 
                    result[0] = (char) ('0' + 10 - result[0] % 10 ); 
                return result; 
            }
            // Null or empty data yields no check symbols.
            return null; 
        }
    }
}
