/*
 * Builds and draws a Data Matrix two-dimensional barcode. Encoding turns the data bytes into
 * codewords with one of three schemes, and the smallest fitting entry of a fixed symbol table is
 * chosen. Pad and Reed-Solomon codewords are then appended, and a placement map decides which
 * module carries which codeword bit before the modules are painted. DataMatrixBarcode drives the
 * path Encode → FindSymbol → CalculateEC → DataMatrixPlacement.ComputePlacement → drawing, and its
 * size queries repeat Encode and FindSymbol, so sizing and drawing both work from the current data
 * and settings. DataMatrixSymbol holds one table row and derives the data-region sizes, while
 * DataMatrixPlacement keeps the grid size and the map in fields for one ComputePlacement call.
 */
using System;
using System.Drawing;
using GARSALIX.Barcode4NET.Base;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Stores only the user's size and encoding choices; every size query and Render re-encode from
	/// GetData(), so no encoded result is kept between calls.
	/// </summary>
	public class DataMatrixBarcode : BidimensionalBarcode
	{
		/// <summary>
		/// Passed as the field polynomial, with field size 256, to each Reed-Solomon call in
		/// CalculateEC.
		/// </summary>
		private const int DataMatrixPolynomial = 301;

		private DataMatrixSymbolSize symbolSize;
		private DataMatrixEncoding encoding;

		public DataMatrixBarcode() : base()
		{
			// Defaults: size picked from the table automatically and ASCII encoding, so automatic
			// encoding selection runs only after Encoding is set to Auto. Quiet zones are one
			// module on every side, counted in modules by the size queries and Render.
			this.symbolSize = DataMatrixSymbolSize.Auto;
			this.encoding = DataMatrixEncoding.ASCII;
			this.leftQuietZone = this.rightQuietZone = 1;
			this.topQuietZone = this.bottomQuietZone = 1;
		}

		public DataMatrixBarcode(string data) : this()
		{
			base.Data = data;
		}

		#region Public Members
		public DataMatrixSymbolSize SymbolSize
		{
			get { return this.symbolSize; }
			set { this.symbolSize = value; }
		}

		public DataMatrixEncoding Encoding
		{
			get { return this.encoding; }
			set { this.encoding = value; }
		}
		#endregion

		#region Protected Members
		/// <summary>
		/// Width in inches is (symbol columns + left and right quiet zones) times the module size;
		/// e.g. 10x10, quiet zones 1 and a 0.01 in module give (10+1+1)*0.01 = 0.12 in. Returns -1
		/// when no table entry holds the data.
		/// </summary>
		protected override float GetActualWidth()
		{
			float width = -1;
			byte[] encodedData = this.Encode();
			DataMatrixSymbol symbol = this.FindSymbol(encodedData);
			if (symbol != null)
			{
				float xDimension = Units.ValueInInches(this.xDimension, this.xDimensionUnit);
				width = (symbol.SymbolColumns + this.leftQuietZone + this.rightQuietZone) * xDimension;
			}

			return width;
		}

		/// <summary>
		/// Same as the width but on rows with the top and bottom quiet zones; the base class height
		/// is then added, and it is added to -1 as well when no symbol fits.
		/// </summary>
		protected override float GetActualHeight()
		{
			float height = -1;
			byte[] encodedData = this.Encode();
			DataMatrixSymbol symbol = this.FindSymbol(encodedData);
			if (symbol != null)
			{
				float xDimension = Units.ValueInInches(this.xDimension, this.xDimensionUnit);
				height = (symbol.SymbolRows + this.topQuietZone + this.bottomQuietZone) * xDimension;
			}

			return height + base.GetActualHeight();
		}

		/// <summary>
		/// Randomizes a pad codeword by its 0-based array index: adds 149*(position+1) mod 253 + 1
		/// and wraps sums above 254 by subtracting 254. E.g. index 5: 149*6 = 894, 894 mod 253 =
		/// 135, +1 = 136; 129+136 = 265 &gt; 254 gives 11.
		/// </summary>
		private byte StreamCipher(int d, int position)
		{
			int randomNumber = 149 * (position + 1) % 253 + 1;
			int dTick = d + randomNumber;
			if (dTick <= 254)
			{
				return (byte)dTick;
			}
			else
			{
				return (byte)(dTick - 254);
			}
		}

		/// <summary>
		/// Returns the Encoding property unless it is Auto. In that case data made only of '0'..'9'
		/// selects Numeric, a set oddation flag selects Base256 and anything else ASCII. Empty data
		/// leaves isNumeric true and so selects Numeric.
		/// </summary>
		DataMatrixEncoding SelectEncodingForData()
		{
			DataMatrixEncoding encodingScheme = DataMatrixEncoding.ASCII;
			if (this.encoding != DataMatrixEncoding.Auto)
				encodingScheme = this.encoding;
			else
			{
				bool isNumeric = true;
				bool oddation = false;
				int extendedChars = 0;
				byte[] rawData = this.GetData();

				for (int i = 0; i < rawData.Length; i++)
				{
					if (rawData[i] < 48 || rawData[i] > 57)
					{
						isNumeric = false;
					}
					else if (rawData[i] > 127)
					{
						extendedChars++;
						if (extendedChars > 3)
						{
							oddation = true;
							break;
						}
					}
				}

				if (isNumeric)
					encodingScheme = DataMatrixEncoding.Numeric;
				else if (oddation)
					encodingScheme = DataMatrixEncoding.Base256;
				else
					encodingScheme = DataMatrixEncoding.ASCII;
			}
			return encodingScheme;
		}

		/// <summary>
		/// Any value other than Numeric and Base256, Auto included, gets the ASCII scheme; a new
		/// scheme object is made on each call.
		/// </summary>
		DataMatrixEncodingScheme SelectEncodingScheme(DataMatrixEncoding encoding)
		{
			DataMatrixEncodingScheme encodingScheme = null;

			switch (encoding)
			{
				case DataMatrixEncoding.Numeric:
					encodingScheme = new NumericEncodingScheme();
					break;
				case DataMatrixEncoding.Base256:
					encodingScheme = new Base256EncodingScheme();
					break;
				default:
					encodingScheme = new ASCIIEncodingScheme();
					break;
			}

			return encodingScheme;
		}

		/// <summary>
		/// Yields only data codewords, with no pad or error correction; their count is what
		/// FindSymbol compares with symbol capacities.
		/// </summary>
		byte[] Encode()
		{
			DataMatrixEncoding encoding = this.SelectEncodingForData();
			DataMatrixEncodingScheme encodingScheme = this.SelectEncodingScheme(encoding);

			//first step of data encodation
			byte[] encodedData = encodingScheme.Encode(this.GetData());

			return encodedData;
		}
		/// <summary>
		/// With Auto, returns the first table entry whose data capacity is enough. Square entries
		/// come first and reach 1558, and no rectangular entry holds more than 49, so Auto never
		/// picks a rectangular size. Null means the data does not fit.
		/// </summary>
		private DataMatrixSymbol FindSymbol(byte[] encodedData)
		{
			DataMatrixSymbol symbolTmp = null;
			if (this.symbolSize != DataMatrixSymbolSize.Auto)
			{
				// Indexes the table by the enum's integer value, so the enum values must match the
				// row numbers noted in the table; data that overflows the chosen size gives null.
				symbolTmp = DataMatrixBarcode.symbols[(int)this.symbolSize];
				if (encodedData.Length > symbolTmp.DataCodewords)
					symbolTmp = null;
			}
			else
			{
				for (int i = 0; i < DataMatrixBarcode.symbols.Length; i++)
				{
					if (encodedData.Length <= DataMatrixBarcode.symbols[i].DataCodewords)
					{
						symbolTmp = DataMatrixBarcode.symbols[i];
						break;
					}
				}
			}
			return symbolTmp;
		}
		/// <summary>
		/// Fills up to the symbol's data capacity: the first pad byte is 129 as is, each later one
		/// is 129 randomized by its index. E.g. 3 codewords in a 5-codeword symbol: index 3 gets
		/// 129, index 4 gets StreamCipher(129, 4). Input that is already full is returned as the
		/// same array.
		/// </summary>
		byte[] AddPad(byte[] encodedData, DataMatrixSymbol symbol)
		{
			byte[] paddedEncodedData = encodedData;
			if (encodedData.Length < symbol.DataCodewords)
			{
				paddedEncodedData = new byte[symbol.DataCodewords];
				Array.Copy(encodedData, 0, paddedEncodedData, 0, encodedData.Length);
				for (int i = encodedData.Length; i < paddedEncodedData.Length; i++)
				{
					if (i == encodedData.Length)
						paddedEncodedData[i] = 129;
					else
						paddedEncodedData[i] = this.StreamCipher(129, i);
				}
			}
			return paddedEncodedData;
		}
		/// <summary>
		/// Pads the data, then appends Reed-Solomon codewords so data and error correction sit in
		/// one array that Render reads by codeword number. One-block symbols get a single run over
		/// all padded data. Larger ones split the data round-robin into blocks, compute error
		/// correction per block and interleave it back the same way.
		/// </summary>
		byte[] CalculateEC(byte[] encodedData, DataMatrixSymbol symbol)
		{
			byte[] eccEncodedData = null;
			byte[] paddedEncodedData = this.AddPad(encodedData, symbol);

			if (symbol.InterleavedBlocks == 1)
			{
				byte[] eccData = ReedSolomonErrorCorrection.CalculateECC(paddedEncodedData, symbol.ErrorCorrectionCodewords, 256, DataMatrixPolynomial);
				eccEncodedData = new byte[paddedEncodedData.Length + eccData.Length - 1];
				Array.Copy(paddedEncodedData, 0, eccEncodedData, 0, paddedEncodedData.Length);					//data codeword
				Array.Copy(eccData, 0, eccEncodedData, paddedEncodedData.Length, eccData.Length - 1);			//EC codeword
			}
			else
			{
				// Only 144x144 has unequal blocks: 1558 data codewords over 10 blocks of 156 means
				// the last two carry 155 each (8*156 + 2*155 = 1558).
				bool reducedECCount = (symbol.SymbolRows == 144 && symbol.SymbolColumns == 144); //144x144

				byte[][] interleavedEncodedData = new byte[symbol.InterleavedBlocks][];
				byte[][] interleavedECData = new byte[symbol.InterleavedBlocks][];

				int interleavedDataCount = symbol.InterleavedDataBlock;
				// E.g. 52x52: 84 error correction codewords over 2 blocks gives 42 per block.
				int interleavedEcCodewordCount = symbol.ErrorCorrectionCodewords/symbol.InterleavedBlocks;

				for (int block = 0; block < symbol.InterleavedBlocks; block++)
				{
					interleavedEncodedData[block] = new byte[interleavedDataCount];
				}
				for (int data = 0; data < interleavedDataCount; data++)
				{
					for (int block = 0; block < symbol.InterleavedBlocks; block++)
					{
						// Codeword k goes to block k mod blocks at position k div blocks; with 2
						// blocks, codewords 0, 2, 4… fill block 0 and 1, 3, 5… block 1. Slots past
						// the padded length stay 0.
						int index = data * symbol.InterleavedBlocks + block;
						if (index < paddedEncodedData.Length)
							interleavedEncodedData[block][data] = paddedEncodedData[index];
					}
				}

				for (int block = 0; block < symbol.InterleavedBlocks; block++)
				{
					int dataBlockCount = interleavedEncodedData[block].Length;
					// For 144x144 this lowers the data count to 155 for blocks 8 and 9, matching
					// the split above.
					if (reducedECCount && block >= symbol.InterleavedBlocks-2)
					{
						dataBlockCount--;
					}
					interleavedECData[block] = ReedSolomonErrorCorrection.CalculateECC(interleavedEncodedData[block], dataBlockCount, interleavedEcCodewordCount, 256, DataMatrixPolynomial);
				}
                
				byte[] allInterleavedECData = new byte[symbol.ErrorCorrectionCodewords];
				// Error correction byte e of block b lands at e*blocks + b, the same interleave
				// used for the data.
				for (int ecc = 0; ecc < interleavedEcCodewordCount; ecc++)
				{
					for (int block = 0; block < symbol.InterleavedBlocks; block++)
					{
						allInterleavedECData[ecc * symbol.InterleavedBlocks + block] = interleavedECData[block][ecc];
					}
				}

				//Add error data to encoded data
				eccEncodedData = new byte[paddedEncodedData.Length + allInterleavedECData.Length];
				Array.Copy(paddedEncodedData, 0, eccEncodedData, 0, paddedEncodedData.Length);					//data codeword
				Array.Copy(allInterleavedECData, 0, eccEncodedData, paddedEncodedData.Length, allInterleavedECData.Length);	//EC codeword
			}

			return eccEncodedData;
		}
		/// <summary>
		/// Throws BarcodeEncodingException when no table entry fits. Paints the background and
		/// trial message, then for each data region the solid left column and bottom row and the
		/// alternating top row and right column, and last the data modules from the placement map.
		/// Modules are square, xDimension on both sides.
		/// </summary>
		protected internal override void Render()
		{
			//Compute encoded data
			byte[] encodedData = this.Encode();

			//Finds a symbol that fits
			DataMatrixSymbol symbol = this.FindSymbol(encodedData);
			if (symbol == null)
				throw new BarcodeEncodingException("The data can not be encoded as a DataMatrix barcode.");

			//calculates EC codewords & add to encoded data.
			byte[] eccEncodedData = this.CalculateEC(encodedData, symbol);

			//Generates the placement file
			DataMatrixPlacement placementAlg = new DataMatrixPlacement();
			// The map covers only the data area, the symbol size minus region borders; e.g. 32x32
			// with 2x2 regions gives a 28x28 map.
			int[] placementFile = placementAlg.ComputePlacement(symbol.SymbolDataHeight, symbol.SymbolDataWidth);
			placementAlg = null;

			//each data bit has a bounding box of xDimension x xDimension, and each data region is surrounded by its finder and timing patterns.
			//for each value 1 (one) in placement file a black square is printed at x,y coordinates.
			float xDimension = Units.ValueInInches(this.xDimension, this.xDimensionUnit);
			float yDimension = xDimension;

			// The size calls include quiet zones and the base height, so the background covers the
			// whole barcode; each call encodes and searches the table again.
			SmartGraphics.Graphics.FillRectangle(left, top, this.GetActualWidth(), this.GetActualHeight(), backColor);
			SizeF trialMsgSize = this.RenderTrialMessage();

			float xPos = left + this.leftQuietZone * xDimension;
			// The trial message height moves the symbol down below it.
			float yPos = top + this.topQuietZone * yDimension + trialMsgSize.Height;

			// One data region plus its two border modules in each direction; e.g. 32x32 has 14
			// data modules per region, so 16 modules.
			float totalSymbolWidth = (symbol.HorizontalDataRegionsPerDataRegion + 2) * xDimension;  //limits + data
			float totalSymbolHeight = (symbol.VerticalDataRegionsPerDataRegion + 2) * yDimension;//limits + data

			//draw limits
			for (int row = 0; row < symbol.NumberOfRowsOfDataRegions; row++)
			{
				for (int col = 0; col < symbol.NumberOfColumnsOfDataRegions; col++)
				{
					//LEFT and BOTTOM
					SmartGraphics.Graphics.FillRectangle(xPos + col * totalSymbolWidth, yPos + row * totalSymbolHeight, xDimension, totalSymbolHeight, barColor);
					SmartGraphics.Graphics.FillRectangle(xPos + col * totalSymbolWidth, yPos + row * totalSymbolHeight + totalSymbolHeight - yDimension, totalSymbolWidth, yDimension, barColor);

					//TOP and RIGHT
					for (int v = 0; v < symbol.HorizontalDataRegionsPerDataRegion; v++)
					{
						// Only odd v are dark; the extra xDimension skips the region's left border
						// column, giving the alternating top edge.
						if (v % 2 == 1)
							SmartGraphics.Graphics.FillRectangle(xPos + col * totalSymbolWidth + xDimension + v * xDimension, yPos + row * totalSymbolHeight, xDimension, yDimension, barColor);
					}
					for (int h = 0; h < symbol.VerticalDataRegionsPerDataRegion; h++)
					{
						// Right border column, dark at odd h counted from the region's top row.
						if (h % 2 == 1)
							SmartGraphics.Graphics.FillRectangle(xPos + col * totalSymbolWidth + totalSymbolWidth - xDimension, yPos + row * totalSymbolHeight + h * yDimension, xDimension, yDimension, barColor);
					}
				}
			}

			//draw data bits
			xPos = left + this.leftQuietZone * xDimension + xDimension;//add top LEFT corner limit to xPos
			// Both start points move past the quiet zone and one border module, so data bit (0,0)
			// sits inside the first region.
			yPos = top + this.topQuietZone * yDimension + trialMsgSize.Height + yDimension; //add limit above the first data row 
			for (int rowBit = 0; rowBit < symbol.SymbolDataHeight; rowBit++)
			{
				for (int colBit = 0; colBit < symbol.SymbolDataWidth; colBit++)
				{

					// 0 leaves the module light, 1 is a fixed dark module, any other value is
					// 10*codeword + bit with codewords counted from 1.
					int valuePos = placementFile[rowBit * symbol.SymbolDataWidth + colBit];
					if (valuePos != 0)
					{
						float newXpos = xPos + colBit * xDimension;
						float newYpos = yPos + rowBit * yDimension;

						//add positions for limits
						newXpos += colBit / symbol.HorizontalDataRegionsPerDataRegion * 2 * xDimension;
						newYpos += rowBit / symbol.VerticalDataRegionsPerDataRegion * 2 * yDimension;

						if (valuePos == 1)
						{
							SmartGraphics.Graphics.FillRectangle(newXpos, newYpos, xDimension, yDimension, barColor);
						}
						else
						{
							//read the position of bit in encoded data
							int codeWordIndex = (valuePos / 10) - 1;//get dataword
							// E.g. 42: codeword index 3 and bit 2, with bit 1 the MSB, so the byte
							// is shifted right by 6 and its lowest bit tested.
							int bitPos = valuePos % 10; //get bit in word

							byte codeWordValue = eccEncodedData[codeWordIndex];
							codeWordValue = (byte)(codeWordValue >> (8 - bitPos)); //move the bit to the lowest position
							if ((codeWordValue & 1) == 1) //test if the bit is on
							{
								//set the pixel at rowBit, colBit to 1
								SmartGraphics.Graphics.FillRectangle(newXpos, newYpos, xDimension, yDimension, barColor);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Only Numeric limits characters, to '0'..'9'; every other encoding accepts any byte. The
		/// check uses the encoding that the current data selects.
		/// </summary>
		public override bool IsValidCharacterCode(byte characterCode)
		{
			DataMatrixEncoding usedEncoding = this.SelectEncodingForData();
			return (usedEncoding != DataMatrixEncoding.Numeric || (characterCode >= 48 && characterCode <= 57));
		}
		#endregion

		#region Private members

		/// <summary>
		/// Searched in order by FindSymbol; the row numbers must match DataMatrixSymbolSize values.
		/// Rows give the full size with borders, data regions across and down, data and error
		/// correction codeword counts, block count and data codewords per block.
		/// </summary>
		static readonly DataMatrixSymbol[] symbols = new DataMatrixSymbol[]
		{
			// Square format
			//  rows cols hregions vregions datacodewords eccodewords interleavedblocks interleaveddatablock
			new DataMatrixSymbol(10,  10,  1,   1,   3,   5,   1,   3), //0
			new DataMatrixSymbol(12,  12,  1,   1,   5,   7,   1,   5), //1
			new DataMatrixSymbol(14,  14,  1,   1,   8,  10,   1,   8), //2
			new DataMatrixSymbol(16,  16,  1,   1,  12,  12,   1,  12), //3
			new DataMatrixSymbol(18,  18,  1,   1,  18,  14,   1,  18), //4
			new DataMatrixSymbol(20,  20,  1,   1,  22,  18,   1,  22), //5
			new DataMatrixSymbol(22,  22,  1,   1,  30,  20,   1,  30), //6
			new DataMatrixSymbol(24,  24,  1,   1,  36,  24,   1,  32), //7
			new DataMatrixSymbol(26,  26,  1,   1,  44,  28,   1,  44), //8
			new DataMatrixSymbol(32,  32,  2,   2,  62,  36,   1,  62), //9
			new DataMatrixSymbol(36,  36,  2,   2,  86,  42,   1,  86), //10
			new DataMatrixSymbol(40,  40,  2,   2, 114,  48,   1, 114), //11
			new DataMatrixSymbol(44,  44,  2,   2, 144,  56,   1, 144), //12
			new DataMatrixSymbol(48,  48,  2,   2, 174,  68,   1, 174), //13
			new DataMatrixSymbol(52,  52,  2,   2, 204,  84,   2, 102), //14
			new DataMatrixSymbol(64,  64,  4,   4, 280,  112,  2, 140), //15
			new DataMatrixSymbol(72,  72,  4,   4, 368,  144,  4,  92), //16
			new DataMatrixSymbol(80,  80,  4,   4, 456,  192,  4, 114), //17
			new DataMatrixSymbol(88,  88,  4,   4, 576,  224,  4, 144), //18
			new DataMatrixSymbol(96,  96,  4,   4, 696,  272,  4, 174), //19
			new DataMatrixSymbol(104, 104, 4,   4, 816,  336,  6, 136), //20
			new DataMatrixSymbol(120, 120, 6,   6, 1050, 408,  6, 175), //21
			new DataMatrixSymbol(132, 132, 6,   6, 1304, 496,  8, 163), //22
			new DataMatrixSymbol(144, 144, 6,   6, 1558, 620, 10, 156), //23

			// Rectangular format
			//  rows cols hregions vregions datacodewords eccodewords interleavedblocks interleaveddatablock
			new DataMatrixSymbol(  8,  18, 1, 1,   5,   7, 1,   5), //24
			new DataMatrixSymbol(  8,  32, 2, 1,  10,  11, 1,  10), //25
			new DataMatrixSymbol( 12,  26, 1, 1,  16,  14, 1,  16), //26
			new DataMatrixSymbol( 12,  36, 2, 1,  22,  18, 1,  22), //27
			new DataMatrixSymbol( 16,  36, 2, 1,  32,  24, 1,  32), //28
			new DataMatrixSymbol( 16,  48, 2, 1,  49,  28, 1,  49), //29
		};

		#endregion
	}

	/// <summary>
	/// Writes a Base256 field: the latch codeword, one or two length bytes and the raw data, with
	/// everything after the latch randomized.
	/// </summary>
	internal class Base256EncodingScheme : DataMatrixEncodingScheme
	{
		internal Base256EncodingScheme() : base()
		{
		}

		/// <summary>
		/// Randomizes by array position: adds 149*(position+1) mod 255 + 1 and subtracts 256 when
		/// the sum exceeds 255. E.g. position 1: 298 mod 255 = 43, +1 = 44.
		/// </summary>
		private byte StreamCipher(int d, int position)
		{
			int randomNumber = 149 * (position + 1) % 255 + 1;
			int dTick = d + randomNumber;
			if (dTick <= 255)
			{
				return (byte)dTick;
			}
			else
			{
				return (byte)(dTick - 256);
			}
		}

		/// <summary>
		/// Null gives null. Up to 249 bytes use one length byte equal to the length; longer data
		/// uses two, length/250 + 249 and length mod 250. E.g. 300 bytes give 250 and 50, so 1 + 2
		/// + 300 = 303 codewords.
		/// </summary>
		public byte[] Encode(byte[] data)
		{
			if (data == null)
				return null;

			int numberOfLenghtCodewords = 1;
			if (data.Length > 249)
				numberOfLenghtCodewords++;

			byte[] encodedBytes = new byte[1 + numberOfLenghtCodewords + data.Length];
			encodedBytes[0] = (byte)231; //general base 256 codeword
			if (data.Length <= 249)
			{
				encodedBytes[1] = (byte)data.Length;
			}
			else
			{
				encodedBytes[1] = (byte)(data.Length / 250 + 249);
				encodedBytes[2] = (byte)(data.Length % 250);
			}
			Array.Copy(data, 0, encodedBytes, 1 + numberOfLenghtCodewords, data.Length);

			//length and data codewords are randomized
			for (int i = 1; i < encodedBytes.Length; i++)
			{
				encodedBytes[i] = this.StreamCipher(encodedBytes[i], i);
			}
			return encodedBytes;
		}
	}

	/// <summary>
	/// Builds the module-to-bit map for the data area by the diagonal Data Matrix placement; the
	/// fields hold the grid for one ComputePlacement call at a time.
	/// </summary>
	internal class DataMatrixPlacement
	{
		int numberOfRows;
		int numberOfCols;
		int[] placementFile;

		public DataMatrixPlacement()
		{
		}

		#region Private Members

		/// <summary>
		/// Places a codeword bit in the position specified. Negative positions are
		/// wrapped around the symbol (ISO 16022, Annex F).
		/// Bit 1 is the MSB, bit 8 is the LSB.
		/// </summary>
		private void PlaceBit(int row, int col, int codeword, int bit)
		{
			// E.g. 10 rows: row -1 becomes 9 and col moves by 4 - 14 mod 8 = -2. The column check
			// runs next, so a column pushed below zero here is wrapped as well.
			if (row < 0)
			{
				row += this.numberOfRows;
				col = col + 4 - (this.numberOfRows + 4) % 8;
			}
			if (col < 0)
			{
				col += this.numberOfCols;
				row = row + 4 - (this.numberOfCols + 4) % 8;
			}
			// Bits fit in one decimal digit, so Render recovers codeword and bit with /10 and %10.
			this.placementFile[row * this.numberOfCols + col] = 10 * codeword + bit;
		}
		/// <summary>
		/// Places a codeword's eight bits in a block whose bottom-right module is (row, col): two
		/// bits in row-2, three in row-1 and three in row, MSB at the top left. Out-of-range
		/// positions wrap in PlaceBit.
		/// </summary>
		private void PlaceRegularSymbolChar(int row, int col, int codeword)
		{
			this.PlaceBit(row - 2, col - 2, codeword, 1);
			this.PlaceBit(row - 2, col - 1, codeword, 2);
			this.PlaceBit(row - 1, col - 2, codeword, 3);
			this.PlaceBit(row - 1, col - 1, codeword, 4);
			this.PlaceBit(row - 1, col, codeword, 5);
			this.PlaceBit(row, col - 2, codeword, 6);
			this.PlaceBit(row, col - 1, codeword, 7);
			this.PlaceBit(row, col, codeword, 8);
		}
		/// <summary>
		/// Places a corner codeword onto the symbol.
		/// </summary>
		private void PlaceSpecialChar1(int row, int col, int codeword)
		{
			this.PlaceBit(this.numberOfRows - 1, 0, codeword, 1);
			this.PlaceBit(this.numberOfRows - 1, 1, codeword, 2);
			this.PlaceBit(this.numberOfRows - 1, 2, codeword, 3);
			this.PlaceBit(0, this.numberOfCols - 2, codeword, 4);
			this.PlaceBit(0, this.numberOfCols - 1, codeword, 5);
			this.PlaceBit(1, this.numberOfCols - 1, codeword, 6);
			this.PlaceBit(2, this.numberOfCols - 1, codeword, 7);
			this.PlaceBit(3, this.numberOfCols - 1, codeword, 8);
		}
		/// <summary>
		/// Corner patterns 2 to 4 differ only in which bottom-left and top-right modules they take;
		/// positions come from the grid size alone.
		/// </summary>
		private void PlaceSpecialChar2(int row, int col, int codeword)
		{
			this.PlaceBit(this.numberOfRows - 3, 0, codeword, 1);
			this.PlaceBit(this.numberOfRows - 2, 0, codeword, 2);
			this.PlaceBit(this.numberOfRows - 1, 0, codeword, 3);
			this.PlaceBit(0, this.numberOfCols - 4, codeword, 4);
			this.PlaceBit(0, this.numberOfCols - 3, codeword, 5);
			this.PlaceBit(0, this.numberOfCols - 2, codeword, 6);
			this.PlaceBit(0, this.numberOfCols - 1, codeword, 7);
			this.PlaceBit(1, this.numberOfCols - 1, codeword, 8);
		}
		private void PlaceSpecialChar3(int row, int col, int codeword)
		{
			this.PlaceBit(this.numberOfRows - 3, 0, codeword, 1);
			this.PlaceBit(this.numberOfRows - 2, 0, codeword, 2);
			this.PlaceBit(this.numberOfRows - 1, 0, codeword, 3);
			this.PlaceBit(0, this.numberOfCols - 2, codeword, 4);
			this.PlaceBit(0, this.numberOfCols - 1, codeword, 5);
			this.PlaceBit(1, this.numberOfCols - 1, codeword, 6);
			this.PlaceBit(2, this.numberOfCols - 1, codeword, 7);
			this.PlaceBit(3, this.numberOfCols - 1, codeword, 8);
		}
		private void PlaceSpecialChar4(int row, int col, int codeword)
		{
			this.PlaceBit(this.numberOfRows - 1, 0, codeword, 1);
			this.PlaceBit(this.numberOfRows - 1, this.numberOfCols - 1, codeword, 2);
			this.PlaceBit(0, this.numberOfCols - 3, codeword, 3);
			this.PlaceBit(0, this.numberOfCols - 2, codeword, 4);
			this.PlaceBit(0, this.numberOfCols - 1, codeword, 5);
			this.PlaceBit(1, this.numberOfCols - 3, codeword, 6);
			this.PlaceBit(1, this.numberOfCols - 2, codeword, 7);
			this.PlaceBit(1, this.numberOfCols - 1, codeword, 8);
		}
		#endregion

		#region Public Members

		/// <summary>
		/// Returns an int array containing, for each position in the symbol,
		/// 1 if the position is a dark module,
		/// a number corresponding to the bit position in codewords array eg 11 (first codeword and first bit position MSB), 42 (fourth codeword and second bit position)
		/// 0 if there is no place in the codewords
		/// </summary>
		/// <param name="numberOfRows"></param>
		/// <param name="numberOfCols"></param>
		/// <returns></returns>
		public int[] ComputePlacement(int numberOfRows, int numberOfCols)
		{
			this.numberOfRows = numberOfRows;
			this.numberOfCols = numberOfCols;

			this.placementFile = new int[this.numberOfRows * this.numberOfCols];

			for (int i = 0; i < this.numberOfRows; i++)
				for (int j = 0; j < this.numberOfCols; j++)
					this.placementFile[i * this.numberOfCols + j] = 0;

			int pos = 1;
			int row = 4;
			int col = 0;
			do
			{
				//check corner cases
				if (row == this.numberOfRows && col == 0)
				{
					this.PlaceSpecialChar1(row, col, pos++);
				}
				if (row == this.numberOfRows - 2 && col == 0 && this.numberOfCols % 4 != 0)
				{
					this.PlaceSpecialChar2(row, col, pos++);
				}
				if (row == this.numberOfRows - 2 && col == 0 && this.numberOfCols % 8 == 4)
				{
					this.PlaceSpecialChar3(row, col, pos++);
				}
				if (row == this.numberOfRows + 4 && col == 2 && this.numberOfCols % 8 == 0)
				{
					this.PlaceSpecialChar4(row, col, pos++);
				}

				//sweep upward diagonal
				do
				{
					if ((row < this.numberOfRows) && (col >= 0) && this.placementFile[row * this.numberOfCols + col] == 0)
						this.PlaceRegularSymbolChar(row, col, pos++);
					row -= 2;
					col += 2;
				} while ((row >= 0) && (col < this.numberOfCols));
				// Moves to the start of the next diagonal: one row down and three columns right
				// after an upward sweep.
				row++;
				col += 3;

				//sweep downward diagonal
				do
				{
					if ((row >= 0) && (col < this.numberOfCols) && this.placementFile[row * this.numberOfCols + col] == 0)
						this.PlaceRegularSymbolChar(row, col, pos++);
					row += 2;
					col -= 2;
				} while ((row < this.numberOfRows) && (col >= 0));
				// After a downward sweep, three rows down and one column right.
				row += 3;
				col++;

			} while ((row < this.numberOfRows) || (col < this.numberOfCols));

			// If the bottom-right module got no bit, it and the module at (rows-2, cols-2) become
			// fixed dark modules.
			if (this.placementFile[this.numberOfRows * this.numberOfCols - 1] == 0)
			{
				this.placementFile[this.numberOfRows * this.numberOfCols - 1] = 1;
				this.placementFile[this.numberOfRows * this.numberOfCols - this.numberOfCols - 2] = 1;
			}
			return this.placementFile;
		}

		#endregion
	}

	internal class NumericEncodingScheme : DataMatrixEncodingScheme
	{
		internal NumericEncodingScheme() : base()
		{
		}


		/// <summary>
		/// Packs digit pairs as pair value + 130, and an odd last digit as its character code + 1.
		/// E.g. "123": 12+130 = 142, then '3' (51) + 1 = 52, two codewords. Null gives null; a
		/// non-digit throws BarcodeEncodingException naming its position.
		/// </summary>
		public byte[] Encode(byte[] data)
		{
			if (data == null)
				return null;

			byte[] dataTmp = data;

			//last digit of odd length data is encoded alone
			if (dataTmp.Length % 2 == 1)
			{
				dataTmp = new byte[data.Length - 1];
				Array.Copy(data, 0, dataTmp, 0, data.Length - 1);
			}

			byte[] encodedBytes = new byte[(data.Length + 1) / 2];
			for (int i = 0; i < dataTmp.Length / 2; i++)
			{
				if (dataTmp[2 * i] < 48 || dataTmp[2 * i] > 57)
				{
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + (2 * i));
				}
				if (dataTmp[2 * i + 1] < 48 || dataTmp[2 * i + 1] > 57)
				{
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + (2 * i + 1));
				}

				encodedBytes[i] = (byte)((dataTmp[2 * i] - 48) * 10 + (dataTmp[2 * i + 1] - 48) + 130); //add 130
			}
			if (data.Length % 2 == 1)
			{
				int last = data.Length - 1;
				if (data[last] < 48 || data[last] > 57)
				{
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + last);
				}
				encodedBytes[encodedBytes.Length - 1] = (byte)(data[last] + 1); //ASCII value + 1
			}
			return encodedBytes;
		}
	}

	/// <summary>
	/// One table row; values are set once in the constructor and the region properties are derived
	/// from them.
	/// </summary>
	internal class DataMatrixSymbol
	{
		private int symbolRows;
		private int symbolColumns;
		private int horizontalDataRegions;
		private int verticalDataRegions;
		private int dataCodewords;
		private int errorCorrectionCodewords;
		private int interleavedBlocks;
		private int interleavedDataBlock;

		public DataMatrixSymbol(int symbolRows, int symbolColumns, int horizontalDataRegions, int verticalDataRegions, int dataCodewords, int errorCorrectionCodewords, int interleavedBlocks, int interleavedDataBlock)
		{
			this.symbolRows = symbolRows;
			this.symbolColumns = symbolColumns;
			this.horizontalDataRegions = horizontalDataRegions;
			this.verticalDataRegions = verticalDataRegions;
			this.dataCodewords = dataCodewords;
			this.errorCorrectionCodewords = errorCorrectionCodewords;
			this.interleavedBlocks = interleavedBlocks;
			this.interleavedDataBlock = interleavedDataBlock;
		}

		public int SymbolRows
		{
			get
			{
				return this.symbolRows;
			}
		}
		public int SymbolColumns
		{
			get
			{
				return this.symbolColumns;
			}
		}
		/// <summary>
		/// Rows minus two border modules per region, divided among regions; e.g. 64 rows, 4
		/// regions: (64-8)/4 = 14.
		/// </summary>
		public int VerticalDataRegionsPerDataRegion
		{
			get
			{
				return (this.symbolRows - 2 * this.verticalDataRegions) / this.verticalDataRegions;
			}
		}
		public int HorizontalDataRegionsPerDataRegion
		{
			get
			{
				return (this.symbolColumns - 2 * this.horizontalDataRegions) / this.horizontalDataRegions;
			}
		}
		public int NumberOfColumnsOfDataRegions
		{
			get
			{
				return this.horizontalDataRegions;
			}
		}
		public int NumberOfRowsOfDataRegions
		{
			get
			{
				return this.verticalDataRegions;
			}
		}
		/// <summary>
		/// Data rows over all regions, the height of the placement grid; e.g. 64x64 gives 56.
		/// </summary>
		public int SymbolDataHeight
		{
			get
			{
				return this.VerticalDataRegionsPerDataRegion * this.verticalDataRegions;
			}
		}
		public int SymbolDataWidth
		{
			get
			{
				return this.HorizontalDataRegionsPerDataRegion * this.horizontalDataRegions;
			}
		}
		public int DataCodewords
		{
			get
			{
				return this.dataCodewords;
			}
		}
		public int ErrorCorrectionCodewords
		{
			get
			{
				return this.errorCorrectionCodewords;
			}
		}
		public int InterleavedBlocks
		{
			get
			{
				return this.interleavedBlocks;
			}
		}
		public int InterleavedDataBlock
		{
			get
			{
				return this.interleavedDataBlock;
			}
		}

	}
}
