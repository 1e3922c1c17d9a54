namespace GARSALIX.Barcode4NET {
    using System;

    /// <summary>
    /// Summary description for Code25Barcode.
    /// </summary>
    public class Code25Barcode : UnidimensionalBarcode {
        /// <summary>
        /// Constructor
        /// </summary>
        public Code25Barcode() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">The data encoded in barcode</param>
        public Code25Barcode(string data):base (data) {}

        /// <summary>
        /// Initializes class-specific data structures like tables
        /// </summary>
        protected override void Initialize() {
            // Characters 254 and 255 never clash with digit keys.
            startSymbol = (char)254;
            stopSymbol = (char)255;
            allowedSymbols = "0123456789";

            // Bars sit at even indexes, and exactly two of the five are wide (3). Spaces are all
            // narrow. '0' has wide third and fourth bars.
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] {1, 1, 1, 1, 3, 1, 3, 1, 1});
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] {3, 1, 1, 1, 1, 1, 1, 1, 3});
            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] {1, 1, 3, 1, 1, 1, 1, 1, 3});
            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] {3, 1, 3, 1, 1, 1, 1, 1, 1});
            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] {1, 1, 1, 1, 3, 1, 1, 1, 3});
            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] {3, 1, 1, 1, 3, 1, 1, 1, 1});
            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] {1, 1, 3, 1, 3, 1, 1, 1, 1});
            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] {1, 1, 1, 1, 1, 1, 3, 1, 3});
            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] {3, 1, 1, 1, 1, 1, 3, 1, 1});
            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] {1, 1, 3, 1, 1, 1, 3, 1, 1});
            // Start and stop never enter the checksum, which reads data only.
            barcodeSymbols[(char)254] = new BarcodeSymbol((char)254, 0, new byte[] {2, 1, 2, 1, 1});
            barcodeSymbols[(char)255] = new BarcodeSymbol((char)255, 0, new byte[] {2, 1, 1, 1, 2});
        } 
        

        // Get _checksum for the character by id
        //    
        // It is calculated by going from right to left, multiplying alternately by 3 and 1 and adding those products.
        //    
        // For example, for code 58, the _checksum 3 * 8 + 1 * 5 = 29. The number, 
        // of multiple of 10, closest to, and greater than 29 is 30. Then _checksum = 30-29 = 1
        //
        /// <summary>
        /// Returns string with symbol representation of checksum digit
        /// </summary>
        /// <returns>String with checksum symbol or NULL if checksum calculation is not enabled</returns>
        protected internal override char[] GetCheckSumSymbols() {
            if (enableCheckSum && data != null) {
                char[] sym = new char[1];
                int checkSum = 0;
                bool odd = true;
                // The rightmost digit weighs 3. Data must be digits, as each one is taken as its
                // offset from '0'.
                for (int i=data.Length-1; i>=0; --i) {
                    int wage = odd ? 3 : 1;
                    int num = data[i] - '0';
                    checkSum += num * wage;
                    odd = !odd;
                }
                // Without this branch a sum of 20 (e.g. "55": 3*5 + 1*5) would give 10 - 0 = 10,
                // i.e. ':' rather than '0'.
                if (checkSum %10 == 0) {
                    sym[0] = '0';
                } else {
                    sym[0] = (char)('0' + (10 - (checkSum % 10)));
                }
                return sym;
            }
            return null;
        }
    }
}
