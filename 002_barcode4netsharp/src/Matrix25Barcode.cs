namespace GARSALIX.Barcode4NET
{
    public class Matrix25Barcode:Code25Barcode
    {
        public Matrix25Barcode()
        {
        }

        public Matrix25Barcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            startSymbol = stopSymbol = '\u00FF'; 
            allowedSymbols = "0123456789"; 
            barcodeSymbols['0'] = new melrolin.barcode4net_symbol03('0', 0, new byte[]{1, 1, 2, 2, 1}); 
            barcodeSymbols['1'] = new melrolin.barcode4net_symbol03('1', 1, new byte[]{2, 1, 1, 1, 2}); 
            barcodeSymbols['2'] = new melrolin.barcode4net_symbol03('2', 2, new byte[]{1, 2, 1, 1, 2}); 
            barcodeSymbols['3'] = new melrolin.barcode4net_symbol03('3', 3, new byte[]{2, 2, 1, 1, 1}); 
            barcodeSymbols['4'] = new melrolin.barcode4net_symbol03('4', 4, new byte[]{1, 1, 2, 1, 2}); 
            barcodeSymbols['5'] = new melrolin.barcode4net_symbol03('5', 5, new byte[]{2, 1, 2, 1, 1}); 
            barcodeSymbols['6'] = new melrolin.barcode4net_symbol03('6', 6, new byte[]{1, 2, 2, 1, 1}); 
            barcodeSymbols['7'] = new melrolin.barcode4net_symbol03('7', 7, new byte[]{1, 1, 1, 2, 2}); 
            barcodeSymbols['8'] = new melrolin.barcode4net_symbol03('8', 8, new byte[]{2, 1, 1, 2, 1}); 
            barcodeSymbols['9'] = new melrolin.barcode4net_symbol03('9', 9, new byte[]{1, 2, 1, 2, 1}); 
            barcodeSymbols['\u00FF'] = new melrolin.barcode4net_symbol03('\u00FF', 0, new byte[]{2, 1, 1, 1, 1}); 
        }
    }
}
