/*
 * Builds a 21-digit numeric Code 128C barcode with a leading FNC1. GetDataForChecksum appends a
 * mod-10 digit computed over digits 7 to 20. GetBarcodeText groups the result for display, while
 * GetBarcodeSymbols encodes it between start, 'ð', symbol-check and stop characters.
 */
namespace GARSALIX.Barcode4NET
{
	public class FedExGround96Barcode : Code128CBarcode
	{
		public FedExGround96Barcode()
		{		
		}
		public FedExGround96Barcode(string data) : base(data)
		{
		}
		protected override void Initialize()
		{
			base.Initialize();
			leadingFNC1 = true;
			
			allowedSymbols = "0123456789";

			requiredLength = new int[]{21}; //21 numbers

			displayCheckSum = true;

			enableCheckSum = true;
		}
		protected override string GetBarcodeText()
		{
			string allData= GetDataForChecksum();
			if(allData.Length>0)
			{
					// With 22 characters, this shows the first seven in parentheses, then seven,
					// then the last eight, which include the check digit.
					return "(" + allData.Substring(0,7) + ") " + allData.Substring(7,7) + " " + allData.Substring(14);
			}
			return "";
		}
		protected internal override string GetDataForChecksum()
		{
			if(data != null)
			{
				// Data must have at least 21 digits. These 14 are weighted 1 and 3 alternately
				// from the left. For example, a total of 47 gives 47 % 10 = 7 and check digit 3,
				// while a total of 50 gives 0.
				string checkSumData = data.Substring(7,14);
				int checkSumEvenTotal=0;
				int checkSumOddTotal=0;
				for(int i=0; i<checkSumData.Length; i++)
				{
					if((i%2) == 0)
					{
						checkSumEvenTotal += checkSumData[i] - '0';
					}
					else
					{
						checkSumOddTotal += 3*(checkSumData[i] - '0');
					}
				}

				int checkSumModuloTen = (checkSumEvenTotal + checkSumOddTotal) % 10;
				char checkSum;
				if (checkSumModuloTen == 0)
				{
					checkSum = '0';
				}
				else
				{
					checkSum = (char)('0' + (10 - checkSumModuloTen));
				}

				return data + checkSum;
			}
			return "";
		}
		protected override string GetBarcodeSymbols()
		{
			string startSymbolStr = (startSymbol == 0 || !displayStartStopSymbols ? "" : new string(startSymbol,1));
			string stopSymbolStr = (stopSymbol == 0 || !displayStartStopSymbols ? "" : new string(stopSymbol,1));
			string cSymbolMode = new string('ð',1); ;
			enableCheckSum = true;
			char[] checkSumSymbols = GetCheckSumSymbols();
			string allData = GetDataForChecksum();

			string symbols = startSymbolStr + cSymbolMode + GetDataToEncode(allData) + checkSumSymbols[0] + stopSymbolStr;

			return symbols;
		}
	}
}
