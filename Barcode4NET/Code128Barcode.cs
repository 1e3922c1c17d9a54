namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// Represents a Code 128 barcode.(Abstract class)
    /// </summary>
    public abstract class Code128Barcode : UnidimensionalBarcode
    {
        /// <summary>
        /// Default ctor.
        /// </summary>
        public Code128Barcode()
            : base()
        {
        }
        /// <summary>
        /// Constructs a Code128Barcode using the specified data.
        /// </summary>
        /// <param name="data">Barcode data</param>
        public Code128Barcode(string data)
            : base(data)
        {
        }
        /// <summary>
        /// Initializes Code128Barcode properties with appropriate values.
        /// </summary>
        protected override void Initialize()
        {
            // Every subclass table must contain key 255.
            stopSymbol = '\u00FF';
            // Zero gap, because Code 128 symbols abut one another.
            intercharacterGapSize = 0f;
            enableCheckSum = true;
            displayCheckSum = false;
        }
        /// <summary>
        /// Gets the check character for this kind of barcode.
        /// </summary>
        /// <returns>Character.</returns>
        protected internal override char[] GetCheckSumSymbols()
        {
            // Returns null when the checksum is disabled, so callers must handle null.
            if (enableCheckSum)
            {
                BarcodeSymbol barcodeSymbol = (BarcodeSymbol)barcodeSymbols[startSymbol];
                int checkValue = barcodeSymbol.CheckValue;
                // Weights apply to the encoded form. A character with no entry adds nothing but
                // still uses up its position. For example, subset B "AB" gives 104+33*1+34*2=205,
                // and 205%103=102.
                string dataToEncode = GetDataToEncode(data);
                int k;
                for (k = 0; k < dataToEncode.Length; k++)
                {
                    barcodeSymbol = (BarcodeSymbol)barcodeSymbols[dataToEncode[k]];
                    if (barcodeSymbol != null)
                        checkValue += barcodeSymbol.CheckValue * (k + 1);
                }
                checkValue = checkValue % 103;
                char checkSumSymbol = GetSymbolByValue(checkValue);
                char[] edchar = new char[1];
                edchar[0] = checkSumSymbol;
                return edchar;
            }
            else
                return null;
        }
    }
}
