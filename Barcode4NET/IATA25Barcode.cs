/*
 * Configures the Code25Barcode base for this symbology: ten digit symbols, a start and a stop
 * symbol, a check sum switched on, and input fixed at 16 characters. Initialize does not call
 * base.Initialize, so the symbols and settings it defines come only from the assignments in this
 * override.
 */
namespace GARSALIX.Barcode4NET
{
    public class IATA25Barcode:Code25Barcode
    {
        public IATA25Barcode()
        {
        }

        public IATA25Barcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            // Start and stop use characters outside allowedSymbols, so they can sit in
            // barcodeSymbols without ever being accepted as input data.
            startSymbol = '\u00FE'; 
            stopSymbol = '\u00FF'; 
            enableCheckSum = true; 
            // Only one length is listed, so 16 is the sole accepted length.
            requiredLength = new int[]{16}; 
            allowedSymbols = "0123456789"; 
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[]{1, 1, 1, 1, 2, 1, 2, 1, 1}); 
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[]{2, 1, 1, 1, 1, 1, 1, 1, 2}); 
            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[]{1, 1, 2, 1, 1, 1, 1, 1, 2}); 
            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[]{2, 1, 2, 1, 1, 1, 1, 1, 1}); 
            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[]{1, 1, 1, 1, 2, 1, 1, 1, 2}); 
            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[]{2, 1, 1, 1, 2, 1, 1, 1, 1}); 
            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[]{1, 1, 2, 1, 2, 1, 1, 1, 1}); 
            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[]{1, 1, 1, 1, 1, 1, 2, 1, 2}); 
            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[]{2, 1, 1, 1, 1, 1, 2, 1, 1}); 
            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[]{1, 1, 2, 1, 1, 1, 2, 1, 1}); 
            barcodeSymbols['\u00FE'] = new BarcodeSymbol('\u00FE', 0, new byte[]{1, 1, 1}); 
            barcodeSymbols['\u00FF'] = new BarcodeSymbol('\u00FF', 0, new byte[]{2, 1, 1}); 
        }

    }
}
