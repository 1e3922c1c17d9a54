namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the Pharmazentraknummer (PZN) symbology.
	/// </summary>
	public class PZNBarcode : Code39Barcode
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <c>PZNBarcode</c> class.
		/// </summary>
		public PZNBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>PZNBarcode</c> class.
		/// </summary>
		/// <param name="data">The Pharmazentraknummer (PZN) data to encode.</param>
		public PZNBarcode(string data):base(data) {}
		#endregion

		#region Methods
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize() 
		{
			base.Initialize ();
			this.allowedSymbols = "0123456789";
			this.requiredLength = new int[] { 6 };
			this.displayCheckSum = true;
		}

		#region Checksum calculation

		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetCheckSumSymbols.
		/// </summary>
		/// <returns>The CheckSum digit(s)</returns>
		protected internal override char[] GetCheckSumSymbols() 
		{
			if (data != null) 
			{     
				int sum = 0;
				// Weights start at 2 and rise by one per character. With symbol values 1 to 6, the
				// sum is 2+6+12+20+30+42 = 112, and 112 % 11 = 2.
				int val = 2;
				string data2 = GetDataToEncode (data);
				for (int i = 0; i < data2.Length; i++) 
				{
					barcode4net_symbol081 sym = (barcode4net_symbol081)barcodeSymbols[data2[i]];
					sum += sym.barcode4net_symbol01() * val;
					val++;
				}
				sum = sum % 11;
				// A remainder of 10 has no single check character, so null is returned and no
				// check digit is added. The same happens when GetSymbolByValue gives '\0'.
				if (sum != 10)
				{
					char temp = base.GetSymbolByValue (sum);
					if (temp != '\0') 
					{
						char[] symbols = new char[1];
						symbols[0] = temp;

						return symbols;
					}
				}
			}

			return null;
		}
		#endregion
		#endregion

		#region Barcode methods
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetBarcodeSymbols.
		/// </summary>
		/// <returns>The symbols representing the barcode.</returns>
		protected override string GetBarcodeSymbols()
		{
			enableCheckSum = true;
			string data2 = base.GetBarcodeSymbols ();

			// The hyphen goes after the first character of the base result. A null result would
			// throw here.
			data2 = data2.Insert (1, "-");
			
			return data2;
		}

		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetBarcodeText.
		/// </summary>
		/// <returns>The text representing the barcode.</returns>
		protected override string GetBarcodeText()
		{
			char temp = '\0';
			if (displayCheckSum) 
			{
				char[] temp2 = GetCheckSumSymbols ();
				if (temp2 != null)
				{
					temp = temp2[0];
				}
			}

			// Text is "PZN-" followed by the data and the check digit. The digit is omitted when
			// none exists.
			string data2 = "PZN-" + data;
			if (temp != '\0')
			{
				data2 = data2 + temp;
			}
		
			return data2;
		}
		#endregion
	}
}
