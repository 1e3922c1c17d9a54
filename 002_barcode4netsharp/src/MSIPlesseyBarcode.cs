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
            barcodeSymbols['0'] = new melrolin.barcode4net_symbol03('0', 0, new byte[]{1, 2, 1, 2, 1, 2, 1, 2}); 
            barcodeSymbols['1'] = new melrolin.barcode4net_symbol03('1', 1, new byte[]{1, 2, 1, 2, 1, 2, 2, 1}); 
            barcodeSymbols['2'] = new melrolin.barcode4net_symbol03('2', 2, new byte[]{1, 2, 1, 2, 2, 1, 1, 2}); 
            barcodeSymbols['3'] = new melrolin.barcode4net_symbol03('3', 3, new byte[]{1, 2, 1, 2, 2, 1, 2, 1}); 
            barcodeSymbols['4'] = new melrolin.barcode4net_symbol03('4', 4, new byte[]{1, 2, 2, 1, 1, 2, 1, 2}); 
            barcodeSymbols['5'] = new melrolin.barcode4net_symbol03('5', 5, new byte[]{1, 2, 2, 1, 1, 2, 2, 1}); 
            barcodeSymbols['6'] = new melrolin.barcode4net_symbol03('6', 6, new byte[]{1, 2, 2, 1, 2, 1, 1, 2}); 
            barcodeSymbols['7'] = new melrolin.barcode4net_symbol03('7', 7, new byte[]{1, 2, 2, 1, 2, 1, 2, 1}); 
            barcodeSymbols['8'] = new melrolin.barcode4net_symbol03('8', 8, new byte[]{2, 1, 1, 2, 1, 2, 1, 2}); 
            barcodeSymbols['9'] = new melrolin.barcode4net_symbol03('9', 9, new byte[]{2, 1, 1, 2, 1, 2, 2, 1}); 
            barcodeSymbols['\u00FE'] = new melrolin.barcode4net_symbol03('\u00FE', 0, new byte[]{2, 1}); 
            barcodeSymbols['\u00FF'] = new melrolin.barcode4net_symbol03('\u00FF', 0, new byte[]{1, 2, 1}); 
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            if (enableCheckSum)
            {
                char[] result = new char[1]; 
                int sum = 0; 
                int weight = 2; 
                for (int i = data.Length - 1; i >= 0; i--)
                {
                    int value = data[i] - '0' ; 
                    sum += value * weight; 
                    weight++; 
                    if (weight > 7)
                        weight = 2; 
                }
                if (sum % 11 == 0)
                    result[0] = '0'; 
                else 
                    result[0] = (char) ('0' + 11 - sum % 11 ); 
                return result; 
            }
            return null; 
        }
    }
}
