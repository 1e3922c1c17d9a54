namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// PZN barcode symbology is used in Germany for pharmaceutical products.
	/// </summary>
	public class PZNBarcode : Code39Barcode
	{
		/// <summary>
		/// Create a new instance of PZN barcode.
		/// </summary>
		public PZNBarcode () : base ()
		{
		}

		/// <summary>
		/// Create a new instance of PZN barcode and assign the data.
		/// </summary>
		/// <param name="data">Data to be encoded into barcode.</param>
		public PZNBarcode (string data) : base (data)
		{
		}

		/// <summary>
		/// Set initial barcode properties.
		/// </summary>
		protected override void Initialize()
		{
			// Base settings first, then PZN narrows input to digits only and exactly six
			// characters.
			base.Initialize ();
			allowedSymbols = "0123456789";
			requiredLength = new int [] {6};
			displayCheckSum = true;
		}

		/// <summary>
		/// Get checksum characters.
		/// </summary>
		/// <returns>Checksum characters.</returns>
		protected internal override char [] GetCheckSumSymbols()
		{
			if (data != null)
			{
				int checkValue = 0;
				int weigth = 2;
				string dataToEncode = GetDataToEncode (data);

				// Weights run 2, 3, 4… from the first digit, and the sum is taken mod 11. With
				// check values 1 to 6 for "123456" the sum is 112, and 112 % 11 = 2.
				for (int i = 0; i < dataToEncode.Length; i++)
				{
					BarcodeSymbol symbol = (BarcodeSymbol) barcodeSymbols [dataToEncode [i]];
					checkValue += symbol.CheckValue * weigth;
					weigth ++;
				}

				checkValue = checkValue % 11;
				
				// A remainder of 10 has no digit, so null is returned and no check digit is
				// encoded or shown.
				if (checkValue != 10)
				{
					char checkDigit = GetSymbolByValue (checkValue);
					
					if (checkDigit != '\0')
					{
						char [] tmp = new char [1];
						tmp [0] = checkDigit;
						return tmp;
					}
				}
			}
			
			return null;
		}

		/// <summary>
		/// Get dehydrated barcode symbols.
		/// </summary>
		/// <returns>Dehydrated barcode symbols.</returns>
		protected override string GetBarcodeSymbols()
		{
			// Forced on so the base output always carries the PZN check digit.
			enableCheckSum = true;
			string barcodeSymbols = base.GetBarcodeSymbols ();

			// Inserts '-' after the first symbol; the base output must not be empty or Insert
			// throws.
			barcodeSymbols = barcodeSymbols.Insert (1, "-");
			
			return barcodeSymbols;
		}

		/// <summary>
		/// Get barcode text.
		/// </summary>
		/// <returns>Barcode text.</returns>
		protected override string GetBarcodeText()
		{
			char checkDigit = '\0';

			if (displayCheckSum)
			{
				char [] tmp = GetCheckSumSymbols ();

				if (tmp != null)
				{
					checkDigit = tmp [0];
				}
			}

			string barcodeText = "PZN-" + data;

			if (checkDigit != '\0')
			{
				barcodeText += checkDigit;
			}

			return barcodeText;
		}
	}
}
