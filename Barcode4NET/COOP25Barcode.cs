namespace GARSALIX.Barcode4NET {
    /// <summary>
    /// Barcode class to represent COOP 2 of 5 barcodes that extends Code25Barcode.
    /// <para>You can use their shortcuts as barcode classes when you import the namespace using:</para>
    /// <code>using GARSALIX.Barcode4NET;</code><br/>
    /// or you can use the fully-qualified name with namespace. For example:<br/>
    /// <code>GARSALIX.Barcode4NET.COOP25Barcode</code>
    /// </summary>
    public class COOP25Barcode : Code25Barcode {
        // constructors
        /// <summary>
        /// Initializes a new instance of the COOP25Barcode class or a new
        /// instance of the barcode class that extends this class, without any barcode data.
        /// </summary>
        public COOP25Barcode() { }
        /// <summary>
        /// Initializes a new instance of the COOP25Barcode class where barcode data
        /// <paramref name="data"/> is given or to initialize a new
        /// instance of the barcode class that extends this class where
        /// barcode data <paramref name="data"/> is given.
        /// </summary>
        /// <param name="data">Data that will be encoded into the barcode.</param>
        public COOP25Barcode(string data) : base(data) { }
        /// <summary>
        /// Code 2 of 5 protected method that provides the list of barcode symbols.
        /// </summary>
        protected override void Initialize() {
            // Start and stop use chars 254 and 255, outside allowedSymbols, so their table entries
            // never collide with data characters.
            this.startSymbol = (char)254;
            this.stopSymbol = (char)255;
            this.allowedSymbols = "0123456789";
            // Each digit has five elements, exactly two of them wide, and its check value equals
            // the digit. At ratio 1 a digit is 7 units wide.
            this.barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 2, 2, 1, 1, 1 });
            this.barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 1, 1, 1, 2, 2 });
            this.barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 1, 1, 2, 1, 2 });
            this.barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 1, 2, 2, 1 });
            this.barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 2, 1, 1, 2 });
            this.barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 1, 2, 1 });
            this.barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 2, 2, 1, 1 });
            this.barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 2, 1, 1, 1, 2 });
            this.barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 2, 1, 1, 2, 1 });
            this.barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 2, 1, 2, 1, 1 });
            // Start and stop have three elements each, are 5 units wide at ratio 1, and have check
            // value 0.
            this.barcodeSymbols[(char)254] = new BarcodeSymbol(this.startSymbol, 0, new byte[] { 2, 1, 2 });
            this.barcodeSymbols[(char)255] = new BarcodeSymbol(this.stopSymbol, 0, new byte[] { 1, 2, 2 });
        }
    }
}
