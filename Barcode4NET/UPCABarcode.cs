namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// UPC-A barcode symbology.
	/// </summary>
	public class UPCABarcode : EANBarcode
	{
		/// <summary>
		/// Create a new instance of UPC-A barcode.
		/// </summary>
		public UPCABarcode () : base()
		{
		}
		
		/// <summary>
		/// Create a new instance of UPC-A barcode and assign the data.
		/// </summary>
		/// <param name="data">Data to be encoded into barcode.</param>
		public UPCABarcode (string data) : base (data)
		{
		}
		
		/// <summary>
		/// Set initial barcode properties.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize ();
			separateCheckDigit = true;
			splitData = true;
			requiredLength = new int [] {11};	// 12 with preceding zero, however, 12-th digit is taken off, because it is checksum and gets auto-generated later

			groupEncodeCount = 6;	// how many symbols make one encode-group (system detail)
			groupDisplayCount = 5;	// separate numbers meant to be displayed
		}

		/// <summary>
		/// Get the barcode text.
		/// </summary>
		/// <returns>Barcode text.</returns>
		protected override string GetBarcodeText()
		{
			string checkDigit = "";
			// Returns null for empty data, and only the first character is used.
			char [] tmp = GetCheckSumSymbols ();
			
			if (tmp != null)
			{
				checkDigit = checkDigit + tmp [0];
				// 11-digit data + checkDigit
			}

			// Without a check digit the text is just the 11 data digits.
			return data + checkDigit;
		}

		/// <summary>
		/// Get the dehydrated barcode symbols.
		/// </summary>
		/// <returns>Dehydrated barcode symbols.</returns>
		protected override string GetBarcodeSymbols ()
		{
			// '\0' means this end gets no start or stop character.
			string start = startSymbol == '\0' ? "" : new string (startSymbol, 1);
			string stop = stopSymbol == '\0' ? "" : new string (stopSymbol, 1);

			string barcodeText = GetBarcodeText ();
			// The leading "0" pads the 12-digit UPC text to the 13 digits the EAN encoding
			// handles.
			string barcodeSymbols = start + GetDataToEncode ("0" + barcodeText) + stop;

			return barcodeSymbols;
		}
	}
}
