namespace GARSALIX.Barcode4NET
{
	/// <remarks>This class can be used to create and save EAN-8 Barcode object.</remarks>
	public class EAN8Barcode : EANBarcode
	{
		public EAN8Barcode()
		{		
		}
		public EAN8Barcode(string data) : base(data)
		{
		}

		protected override void Initialize()
		{
			base.Initialize();

			// Set the default value for the inherited properties from EANBarcode.
			separateCheckDigit = false;
			splitData = true;
	
			// Set the default value for the inherited properties from UnidimensionalBarcode.
			requiredLength = new int[]{7};

			// Define the necessary fields used to split the data for display purposes.
			groupEncodeCount = 4;
			groupDisplayCount = 4;
		}
		
		protected override string GetFirstDigit()
		{
			// No leading digit is emitted for this format.
			return "";
		}
		protected override string GetDataToEncode(string originalData)
		{
			System.Text.StringBuilder result;
			result = new System.Text.StringBuilder();
			// Input of three or fewer characters yields an empty string.
			if(originalData != null && originalData.Length >3 )
			{
				for(int i=0; i<4; i++)
				{
					// Only the first four characters become numeric values 0-9, so "1234567" gives
					// 1, 2, 3, 4, the middle symbol, then "567" as text.
					int data = originalData[i] - '0';
					result.Append((char)data);
				}

				//Place in the middle the middle symbol 
				result.Append(middleSymbol);
			
				//Add the digits to the right of the middle symbol
				result.Append( originalData.Substring(4) );
			}
			return result.ToString();
		}
	}
}
