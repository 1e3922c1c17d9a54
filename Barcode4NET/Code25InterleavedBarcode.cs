/*
 * Turns a string of decimal digits into the symbol sequence for an interleaved two of five
 * barcode, built on top of Code25Barcode. Initialize fills the inherited barcodeSymbols table with
 * one entry for each two-digit value from 00 to 99, plus entries for the start and stop
 * characters. GetBarcodeSymbols appends any check characters to the data and passes the result to
 * GetDataToEncode. That method pads the string to an even length and replaces each digit pair with
 * one character whose code is the pair's numeric value, and GetBarcodeSymbols then wraps the
 * result in the start and stop characters. Every character produced this way is a key of the table
 * built in Initialize, so each emitted symbol has a matching entry.
 */
using System.Text;

namespace GARSALIX.Barcode4NET
{
	#region Code25InterleavedBarcode class

	/// <summary>
	/// This class generates a Code 2 of 5 Interleaved barcode. It must be used by an GARSALIX.Barcode4NET.Barcode class as a inner barcode engine.
	/// </summary>
	public class Code25InterleavedBarcode : Code25Barcode
	{
		#region Constructors and Destructors
		/// <summary>
		/// Class constructor
		/// </summary>
		public Code25InterleavedBarcode() 
		{
		}

		/// <summary>
		/// Class constructor.
		/// </summary>
		/// <param name="data">Data to be encoded in barcode.</param>
		public Code25InterleavedBarcode(string data) : base(data)
		{
		}

		#endregion

		#region Overrides
		/// <summary>
		/// Initialize all properties and others symbol details for draw the barcode.
		/// </summary>
		protected override void Initialize()
		{
			// The start and stop characters lie above '\x63', the highest code GetDataToEncode can
			// produce from a digit pair, so they share the barcodeSymbols table with the pair
			// entries without colliding with any of them.
			startSymbol = 'þ';
			stopSymbol = 'ÿ';
			// Raw data is made of these ten digits, but the table below is keyed by encoded pair
			// characters instead, so a digit such as '7' is never itself a key; accepting any new
			// input character would also need a matching path through GetDataToEncode.
			allowedSymbols = "0123456789";
			// No extra space is requested between consecutive symbols, so each pair entry's ten
			// widths follow the previous entry's widths directly.
			intercharacterGapSize = 0;

			// Each key's character code equals its second argument, running from '\x00' with 0 up
			// to '\x63' with 99, which is exactly the character GetDataToEncode makes from a digit
			// pair; for example the pair "45" becomes (char)45, which is the '\x2D' entry below.
			// Every pair entry carries ten widths.
			barcodeSymbols['\x00'] = new BarcodeSymbol('\x00',0,new byte []{1, 1, 1, 1, 3, 3, 3, 3, 1, 1});
			barcodeSymbols['\x01'] = new BarcodeSymbol('\x01',1,new byte []{1, 3, 1, 1, 3, 1, 3, 1, 1, 3});
			barcodeSymbols['\x02'] = new BarcodeSymbol('\x02',2,new byte []{1, 1, 1, 3, 3, 1, 3, 1, 1, 3});
			barcodeSymbols['\x03'] = new BarcodeSymbol('\x03',3,new byte []{1, 3, 1, 3, 3, 1, 3, 1, 1, 1});
			barcodeSymbols['\x04'] = new BarcodeSymbol('\x04',4,new byte []{1, 1, 1, 1, 3, 3, 3, 1, 1, 3});
			barcodeSymbols['\x05'] = new BarcodeSymbol('\x05',5,new byte []{1, 3, 1, 1, 3, 3, 3, 1, 1, 1});
			barcodeSymbols['\x06'] = new BarcodeSymbol('\x06',6,new byte []{1, 1, 1, 3, 3, 3, 3, 1, 1, 1});
			barcodeSymbols['\x07'] = new BarcodeSymbol('\x07',7,new byte []{1, 1, 1, 1, 3, 1, 3, 3, 1, 3});
			barcodeSymbols['\x08'] = new BarcodeSymbol('\x08',8,new byte []{1, 3, 1, 1, 3, 1, 3, 3, 1, 1});
			barcodeSymbols['\x09'] = new BarcodeSymbol('\x09',9,new byte []{1, 1, 1, 3, 3, 1, 3, 3, 1, 1});
			barcodeSymbols['\x0A'] = new BarcodeSymbol('\x0A',10,new byte []{3, 1, 1, 1, 1, 3, 1, 3, 3, 1});
			barcodeSymbols['\x0B'] = new BarcodeSymbol('\x0B',11,new byte []{3, 3, 1, 1, 1, 1, 1, 1, 3, 3});
			barcodeSymbols['\x0C'] = new BarcodeSymbol('\x0C',12,new byte []{3, 1, 1, 3, 1, 1, 1, 1, 3, 3});
			barcodeSymbols['\x0D'] = new BarcodeSymbol('\x0D',13,new byte []{3, 3, 1, 3, 1, 1, 1, 1, 3, 1});
			barcodeSymbols['\x0E'] = new BarcodeSymbol('\x0E',14,new byte []{3, 1, 1, 1, 1, 3, 1, 1, 3, 3});
			barcodeSymbols['\x0F'] = new BarcodeSymbol('\x0F',15,new byte []{3, 3, 1, 1, 1, 3, 1, 1, 3, 1});
			barcodeSymbols['\x10'] = new BarcodeSymbol('\x10',16,new byte []{3, 1, 1, 3, 1, 3, 1, 1, 3, 1});
			barcodeSymbols['\x11'] = new BarcodeSymbol('\x11',17,new byte []{3, 1, 1, 1, 1, 1, 1, 3, 3, 3});
			barcodeSymbols['\x12'] = new BarcodeSymbol('\x12',18,new byte []{3, 3, 1, 1, 1, 1, 1, 3, 3, 1});
			barcodeSymbols['\x13'] = new BarcodeSymbol('\x13',19,new byte []{3, 1, 1, 3, 1, 1, 1, 3, 3, 1});
			barcodeSymbols['\x14'] = new BarcodeSymbol('\x14',20,new byte []{1, 1, 3, 1, 1, 3, 1, 3, 3, 1});
			barcodeSymbols['\x15'] = new BarcodeSymbol('\x15',21,new byte []{1, 3, 3, 1, 1, 1, 1, 1, 3, 3});
			barcodeSymbols['\x16'] = new BarcodeSymbol('\x16',22,new byte []{1, 1, 3, 3, 1, 1, 1, 1, 3, 3});
			barcodeSymbols['\x17'] = new BarcodeSymbol('\x17',23,new byte []{1, 3, 3, 3, 1, 1, 1, 1, 3, 1});
			barcodeSymbols['\x18'] = new BarcodeSymbol('\x18',24,new byte []{1, 1, 3, 1, 1, 3, 1, 1, 3, 3});
			barcodeSymbols['\x19'] = new BarcodeSymbol('\x19',25,new byte []{1, 3, 3, 1, 1, 3, 1, 1, 3, 1});
			barcodeSymbols['\x1A'] = new BarcodeSymbol('\x1A',26,new byte []{1, 1, 3, 3, 1, 3, 1, 1, 3, 1});
			barcodeSymbols['\x1B'] = new BarcodeSymbol('\x1B',27,new byte []{1, 1, 3, 1, 1, 1, 1, 3, 3, 3});
			barcodeSymbols['\x1C'] = new BarcodeSymbol('\x1C',28,new byte []{1, 3, 3, 1, 1, 1, 1, 3, 3, 1});
			barcodeSymbols['\x1D'] = new BarcodeSymbol('\x1D',29,new byte []{1, 1, 3, 3, 1, 1, 1, 3, 3, 1});
			barcodeSymbols['\x1E'] = new BarcodeSymbol('\x1E',30,new byte []{3, 1, 3, 1, 1, 3, 1, 3, 1, 1});
			barcodeSymbols['\x1F'] = new BarcodeSymbol('\x1F',31,new byte []{3, 3, 3, 1, 1, 1, 1, 1, 1, 3});
			barcodeSymbols['\x20'] = new BarcodeSymbol('\x20',32,new byte []{3, 1, 3, 3, 1, 1, 1, 1, 1, 3});
			barcodeSymbols['\x21'] = new BarcodeSymbol('\x21',33,new byte []{3, 3, 3, 3, 1, 1, 1, 1, 1, 1});
			barcodeSymbols['\x22'] = new BarcodeSymbol('\x22',34,new byte []{3, 1, 3, 1, 1, 3, 1, 1, 1, 3});
			barcodeSymbols['\x23'] = new BarcodeSymbol('\x23',35,new byte []{3, 3, 3, 1, 1, 3, 1, 1, 1, 1});
			barcodeSymbols['\x24'] = new BarcodeSymbol('\x24',36,new byte []{3, 1, 3, 3, 1, 3, 1, 1, 1, 1});
			barcodeSymbols['\x25'] = new BarcodeSymbol('\x25',37,new byte []{3, 1, 3, 1, 1, 1, 1, 3, 1, 3});
			barcodeSymbols['\x26'] = new BarcodeSymbol('\x26',38,new byte []{3, 3, 3, 1, 1, 1, 1, 3, 1, 1});
			barcodeSymbols['\x27'] = new BarcodeSymbol('\x27',39,new byte []{3, 1, 3, 3, 1, 1, 1, 3, 1, 1});
			barcodeSymbols['\x28'] = new BarcodeSymbol('\x28',40,new byte []{1, 1, 1, 1, 3, 3, 1, 3, 3, 1});
			barcodeSymbols['\x29'] = new BarcodeSymbol('\x29',41,new byte []{1, 3, 1, 1, 3, 1, 1, 1, 3, 3});
			barcodeSymbols['\x2A'] = new BarcodeSymbol('\x2A',42,new byte []{1, 1, 1, 3, 3, 1, 1, 1, 3, 3});
			barcodeSymbols['\x2B'] = new BarcodeSymbol('\x2B',43,new byte []{1, 3, 1, 3, 3, 1, 1, 1, 3, 1});
			barcodeSymbols['\x2C'] = new BarcodeSymbol('\x2C',44,new byte []{1, 1, 1, 1, 3, 3, 1, 1, 3, 3});
			barcodeSymbols['\x2D'] = new BarcodeSymbol('\x2D',45,new byte []{1, 3, 1, 1, 3, 3, 1, 1, 3, 1});
			barcodeSymbols['\x2E'] = new BarcodeSymbol('\x2E',46,new byte []{1, 1, 1, 3, 3, 3, 1, 1, 3, 1});
			barcodeSymbols['\x2F'] = new BarcodeSymbol('\x2F',47,new byte []{1, 1, 1, 1, 3, 1, 1, 3, 3, 3});
			barcodeSymbols['\x30'] = new BarcodeSymbol('\x30',48,new byte []{1, 3, 1, 1, 3, 1, 1, 3, 3, 1});
			barcodeSymbols['\x31'] = new BarcodeSymbol('\x31',49,new byte []{1, 1, 1, 3, 3, 1, 1, 3, 3, 1});
			barcodeSymbols['\x32'] = new BarcodeSymbol('\x32',50,new byte []{3, 1, 1, 1, 3, 3, 1, 3, 1, 1});
			barcodeSymbols['\x33'] = new BarcodeSymbol('\x33',51,new byte []{3, 3, 1, 1, 3, 1, 1, 1, 1, 3});
			barcodeSymbols['\x34'] = new BarcodeSymbol('\x34',52,new byte []{3, 1, 1, 3, 3, 1, 1, 1, 1, 3});
			barcodeSymbols['\x35'] = new BarcodeSymbol('\x35',53,new byte []{3, 3, 1, 3, 3, 1, 1, 1, 1, 1});
			barcodeSymbols['\x36'] = new BarcodeSymbol('\x36',54,new byte []{3, 1, 1, 1, 3, 3, 1, 1, 1, 3});
			barcodeSymbols['\x37'] = new BarcodeSymbol('\x37',55,new byte []{3, 3, 1, 1, 3, 3, 1, 1, 1, 1});
			barcodeSymbols['\x38'] = new BarcodeSymbol('\x38',56,new byte []{3, 1, 1, 3, 3, 3, 1, 1, 1, 1});
			barcodeSymbols['\x39'] = new BarcodeSymbol('\x39',57,new byte []{3, 1, 1, 1, 3, 1, 1, 3, 1, 3});
			barcodeSymbols['\x3A'] = new BarcodeSymbol('\x3A',58,new byte []{3, 3, 1, 1, 3, 1, 1, 3, 1, 1});
			barcodeSymbols['\x3B'] = new BarcodeSymbol('\x3B',59,new byte []{3, 1, 1, 3, 3, 1, 1, 3, 1, 1});
			barcodeSymbols['\x3C'] = new BarcodeSymbol('\x3C',60,new byte []{1, 1, 3, 1, 3, 3, 1, 3, 1, 1});
			barcodeSymbols['\x3D'] = new BarcodeSymbol('\x3D',61,new byte []{1, 3, 3, 1, 3, 1, 1, 1, 1, 3});
			barcodeSymbols['\x3E'] = new BarcodeSymbol('\x3E',62,new byte []{1, 1, 3, 3, 3, 1, 1, 1, 1, 3});
			barcodeSymbols['\x3F'] = new BarcodeSymbol('\x3F',63,new byte []{1, 3, 3, 3, 3, 1, 1, 1, 1, 1});
			barcodeSymbols['\x40'] = new BarcodeSymbol('\x40',64,new byte []{1, 1, 3, 1, 3, 3, 1, 1, 1, 3});
			barcodeSymbols['\x41'] = new BarcodeSymbol('\x41',65,new byte []{1, 3, 3, 1, 3, 3, 1, 1, 1, 1});
			barcodeSymbols['\x42'] = new BarcodeSymbol('\x42',66,new byte []{1, 1, 3, 3, 3, 3, 1, 1, 1, 1});
			barcodeSymbols['\x43'] = new BarcodeSymbol('\x43',67,new byte []{1, 1, 3, 1, 3, 1, 1, 3, 1, 3});
			barcodeSymbols['\x44'] = new BarcodeSymbol('\x44',68,new byte []{1, 3, 3, 1, 3, 1, 1, 3, 1, 1});
			barcodeSymbols['\x45'] = new BarcodeSymbol('\x45',69,new byte []{1, 1, 3, 3, 3, 1, 1, 3, 1, 1});
			barcodeSymbols['\x46'] = new BarcodeSymbol('\x46',70,new byte []{1, 1, 1, 1, 1, 3, 3, 3, 3, 1});
			barcodeSymbols['\x47'] = new BarcodeSymbol('\x47',71,new byte []{1, 3, 1, 1, 1, 1, 3, 1, 3, 3});
			barcodeSymbols['\x48'] = new BarcodeSymbol('\x48',72,new byte []{1, 1, 1, 3, 1, 1, 3, 1, 3, 3});
			barcodeSymbols['\x49'] = new BarcodeSymbol('\x49',73,new byte []{1, 3, 1, 3, 1, 1, 3, 1, 3, 1});
			barcodeSymbols['\x4A'] = new BarcodeSymbol('\x4A',74,new byte []{1, 1, 1, 1, 1, 3, 3, 1, 3, 3});
			barcodeSymbols['\x4B'] = new BarcodeSymbol('\x4B',75,new byte []{1, 3, 1, 1, 1, 3, 3, 1, 3, 1});
			barcodeSymbols['\x4C'] = new BarcodeSymbol('\x4C',76,new byte []{1, 1, 1, 3, 1, 3, 3, 1, 3, 1});
			barcodeSymbols['\x4D'] = new BarcodeSymbol('\x4D',77,new byte []{1, 1, 1, 1, 1, 1, 3, 3, 3, 3});
			barcodeSymbols['\x4E'] = new BarcodeSymbol('\x4E',78,new byte []{1, 3, 1, 1, 1, 1, 3, 3, 3, 1});
			barcodeSymbols['\x4F'] = new BarcodeSymbol('\x4F',79,new byte []{1, 1, 1, 3, 1, 1, 3, 3, 3, 1});
			barcodeSymbols['\x50'] = new BarcodeSymbol('\x50',80,new byte []{3, 1, 1, 1, 1, 3, 3, 3, 1, 1});
			barcodeSymbols['\x51'] = new BarcodeSymbol('\x51',81,new byte []{3, 3, 1, 1, 1, 1, 3, 1, 1, 3});
			barcodeSymbols['\x52'] = new BarcodeSymbol('\x52',82,new byte []{3, 1, 1, 3, 1, 1, 3, 1, 1, 3});
			barcodeSymbols['\x53'] = new BarcodeSymbol('\x53',83,new byte []{3, 3, 1, 3, 1, 1, 3, 1, 1, 1});
			barcodeSymbols['\x54'] = new BarcodeSymbol('\x54',84,new byte []{3, 1, 1, 1, 1, 3, 3, 1, 1, 3});
			barcodeSymbols['\x55'] = new BarcodeSymbol('\x55',85,new byte []{3, 3, 1, 1, 1, 3, 3, 1, 1, 1});
			barcodeSymbols['\x56'] = new BarcodeSymbol('\x56',86,new byte []{3, 1, 1, 3, 1, 3, 3, 1, 1, 1});
			barcodeSymbols['\x57'] = new BarcodeSymbol('\x57',87,new byte []{3, 1, 1, 1, 1, 1, 3, 3, 1, 3});
			barcodeSymbols['\x58'] = new BarcodeSymbol('\x58',88,new byte []{3, 3, 1, 1, 1, 1, 3, 3, 1, 1});
			barcodeSymbols['\x59'] = new BarcodeSymbol('\x59',89,new byte []{3, 1, 1, 3, 1, 1, 3, 3, 1, 1});
			barcodeSymbols['\x5A'] = new BarcodeSymbol('\x5A',90,new byte []{1, 1, 3, 1, 1, 3, 3, 3, 1, 1});
			barcodeSymbols['\x5B'] = new BarcodeSymbol('\x5B',91,new byte []{1, 3, 3, 1, 1, 1, 3, 1, 1, 3});
			barcodeSymbols['\x5C'] = new BarcodeSymbol('\x5C',92,new byte []{1, 1, 3, 3, 1, 1, 3, 1, 1, 3});
			barcodeSymbols['\x5D'] = new BarcodeSymbol('\x5D',93,new byte []{1, 3, 3, 3, 1, 1, 3, 1, 1, 1});
			barcodeSymbols['\x5E'] = new BarcodeSymbol('\x5E',94,new byte []{1, 1, 3, 1, 1, 3, 3, 1, 1, 3});
			barcodeSymbols['\x5F'] = new BarcodeSymbol('\x5F',95,new byte []{1, 3, 3, 1, 1, 3, 3, 1, 1, 1});
			barcodeSymbols['\x60'] = new BarcodeSymbol('\x60',96,new byte []{1, 1, 3, 3, 1, 3, 3, 1, 1, 1});
			barcodeSymbols['\x61'] = new BarcodeSymbol('\x61',97,new byte []{1, 1, 3, 1, 1, 1, 3, 3, 1, 3});
			barcodeSymbols['\x62'] = new BarcodeSymbol('\x62',98,new byte []{1, 3, 3, 1, 1, 1, 3, 3, 1, 1});
			barcodeSymbols['\x63'] = new BarcodeSymbol('\x63',99,new byte []{1, 1, 3, 3, 1, 1, 3, 3, 1, 1});

			// The start and stop entries have four and three widths instead of ten, and both use
			// value 0, the same value as the '\x00' pair entry, so the value alone does not tell
			// these entries apart.
			barcodeSymbols['þ'] = new BarcodeSymbol('þ',0,new byte []{1, 1, 1, 1});
			barcodeSymbols['ÿ'] = new BarcodeSymbol('ÿ',0,new byte []{2, 1, 1});
		}

		/// <summary>
		/// Returns barcode symbols with start, stop and check symbols included.
		/// </summary>
		/// <returns>Barcode symbols</returns>
		protected override string GetBarcodeSymbols()
		{
            // Builds the final string in a fixed order: start character, then the encoded data
            // with any check characters included, then the stop character.
            string finalData;
			// A start or stop character equal to 0 means "none" and gives an empty string;
			// Initialize sets both to nonzero characters, so both are present unless a subclass
			// changes them afterwards.
			string start = (this.startSymbol == 0) ? "" : new string(this.startSymbol,1);
            string stop = (this.stopSymbol == 0) ? "" : new string(this.stopSymbol, 1);
			// When checksums are disabled or no check characters come back, checkSymbols stays
			// null and checkSym stays empty, so the data is encoded unchanged.
			char [] checkSymbols = null;
			string checkSym = "";

            if (this.enableCheckSum)
			{
                // A null result is tolerated by the guard below; any returned characters are
                // joined in order after the data.
                checkSymbols = GetCheckSumSymbols();

				if (checkSymbols != null)
				{
                    for (int i = 0; i < checkSymbols.Length; i++)
					{
						checkSym += checkSymbols[i];
					}
				}
			}

            // Check characters are joined to the raw digits before pairing, so they count toward
            // the even-length test and can end up paired with a data digit. For example, data
            // "1234" with check "5" becomes "12345", is padded to "012345" and yields '\x01',
            // '\x17', '\x2D' between start and stop. A null data string with no check characters
            // concatenates as empty, giving just start plus stop.
            finalData = start + GetDataToEncode(data + checkSym) + stop;

            return finalData;
		}

		/// <summary>
		/// Get the data that symbology must encode.
		/// </summary>
        /// <param name="originalData">Data to be encoded.</param>
		/// <returns>A string containing encoded data.</returns>
        protected override string GetDataToEncode(string originalData)
        {
            // The builder receives one character per digit pair, so the result is half the length
            // of the padded input.
            StringBuilder finalData = new StringBuilder();
            string dataBuffer = originalData;

            // Add a zero prefix for turn the number of characters to a even number
            if (dataBuffer.Length % 2 == 1)
                dataBuffer = "0" + dataBuffer;

            // The loop steps by two; because of the padding above, Substring(i, 2) never runs past
            // the end of dataBuffer. An empty input skips the loop entirely and returns an empty
            // string.
            for (int i = 0; i < dataBuffer.Length; i += 2)
            {
                // A single-digit input such as "7" reaches this point as "07" and is parsed to 7,
                // giving '\x07'. A pair that int.Parse cannot read as a number throws
                // FormatException, which ends the whole encoding instead of skipping that pair.
                string characters = dataBuffer.Substring(i, 2);
                // The ASCII value is a char code representation in barcode symbology
                char asciiValue = (char)int.Parse(characters);
                // Adds the character to the result string
                finalData.Append(asciiValue);
            }

            // The returned string contains only control-range characters keyed in the table from
            // Initialize, not the original digits.
            return finalData.ToString();
        }
		#endregion
	}

	#endregion

}
