using System;
using System.Drawing;
using GARSALIX.Barcode4NET.DataMatrix;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Represents a DataMatrix barcode symbol.
	/// </summary>
	public class DataMatrixBarcode : BidimensionalBarcode
	{
		/// <summary>
		/// Passed as the modulus, with field size 256, to every ReedSolomon.Encode call; changing
		/// it changes every error codeword.
		/// </summary>
		private const int MODULUSX = 301;

		/// <summary>
		/// Creates an instance of the DataMatrixBarcode class.
		/// </summary>
		public DataMatrixBarcode()
		{
			this.symbolSize = DataMatrixSymbolSize.Auto;
			this.encoding = DataMatrixEncoding.ASCII;

			// clause 10.4.2
			this.leftQuietZone = this.rightQuietZone = 1.0f;
			this.topQuietZone = this.bottomQuietZone = 1.0f;
			// Modules are square; rendering also uses xDimension for both directions.
			this.yDimension = this.xDimension;
		}

		/// <summary>
		/// Creates an instance of the DataMatrixBarcode class and sets the data that will be encoded.
		/// </summary>
		/// <param name="data">
		/// A string that represents the data to encode.
		/// </param>
		/// <exception cref="System.NullReferenceException">
		/// The data parameter is null.
		/// </exception>
		public DataMatrixBarcode(string data) : this()
		{
			this.Data = data;
		}

		private DataMatrixSymbolSize symbolSize;
		/// <summary>
		/// Gets or sets the symbol size.
		/// </summary>
		public DataMatrixSymbolSize SymbolSize
		{
			get
			{
				return this.symbolSize;
			}
			set
			{
				this.symbolSize = value;
			}
		}

		private DataMatrixEncoding encoding;
		/// <summary>
		/// Gets or sets the kind of encoding.
		/// </summary>
		public DataMatrixEncoding Encoding
		{
			get
			{
				return this.encoding;
			}
			set
			{
				this.encoding = value;
			}
		}

		// clause 10.5.1
		// IEC16022:1998(E)  Page 37
		protected override float GetActualWidth()
		{
			float actualWidth = -1;
			// Width re-encodes the data on each call and stays -1 when no symbol size can hold it.
			byte[] encodedData = EncodeData();
			DataMatrixSymbolInfo symbolSize = FindSymbolSize(encodedData);
			if (symbolSize != null)
			{
				// 10.5.1 Width
				// Width = (Symbol Columns + Left/Right Quiet Zone) * Module Width
				float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
				// E.g. a 10x10 symbol with one-module quiet zones spans 12 modules.
				actualWidth = (symbolSize.SymbolColumns() + this.leftQuietZone + this.rightQuietZone) * moduleWidth;
			}
			return actualWidth;
		}

		// Clause 10.5.1
		protected override float GetActualHeight()
		{
			float actualHeight = -1.0f;
			byte[] encodedData = EncodeData();
			DataMatrixSymbolInfo symbolSize = FindSymbolSize(encodedData);
			if (symbolSize != null)
			{
				// 10.5.1 Height
				// Height = (Symbol Rows + Top/Bottom Quiet Zone) * Module Height
				float moduleHeight = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
                actualHeight = (symbolSize.SymbolRows() + this.topQuietZone + this.bottomQuietZone) * moduleHeight;
			}
            return actualHeight + base.GetActualHeight();
		}

		/// <summary>
		/// Clause 10.1 - Data Randomisation
		/// </summary>
		private byte randomize253State(int codeword, int position)
		{
			// Identify next number in pseudo-random sequence (1-254)
			int newindex = 149 * (position + 1) % 253 + 1;

			// Add it to current data value
			int next = codeword + newindex;

			// The result always stays within 1-254. At position 5, 149*6 % 253 + 1 = 136, and 129
			// + 136 = 265 wraps to 11.
			if (next <= 254) 
			{
				return (byte)next;
			} 
			else 
			{
				return (byte)(next - 254);
			}
		}

		/// <summary>
		/// Clause 10.7.2 Automatic selection by symbol character type
		/// 
		/// 
		/// The encodation scheme with the greatest efficiency for the input data shall be used to encode the data.
		/// <ol>
		/// <li>If there more than three consecutive non-numeric digit characters exist within the input data then the encodation processor shall 
		/// use Base 256 encodation by assigning the value 231 to the first codeword of the symbol character sequence.</li>
		/// <li>If the input data is entirely comprised of pairs of numeric data and is not shorter than two successive numeric digits,
		/// then Numeric encodation shall be used to generate the symbol character sequence.</li>
		/// <li>Otherwise ASCII character encodation shall be used to encode the input data.</li>
		/// </ol>
		/// </summary>
		private DataMatrixEncoding GetEncoding()
		{
			DataMatrixEncoding encoder = DataMatrixEncoding.ASCII;
			// An explicit encoding always wins; only Auto scans the data.
			if ((this.encoding != DataMatrixEncoding.Auto))
			{
				encoder = this.encoding;
			}
			else
			{
				// Is there more than three consecutive non-numeric digit characters?
				bool isNumeric = true;
				bool useBase256 = false;
				int excededLength = 0;
				// Null data is scanned as empty.
				byte[] bData = GetData() ?? new byte[0];
				for (int i = 0; i < bData.Length; i++)
				{
					if (bData[i] < 48 || bData[i] > 57)
					{
						isNumeric = false;
					} 
					if (bData[i] > 127)
					{
						// This counts every byte above 127 without resetting on other bytes, so
						// the fourth such byte anywhere selects Base256.
						excededLength++;
						if (excededLength > 3)
						{
							useBase256 = true;
							break;
						}
					}
				}

				// clause 10.7.2:1-2
				if (isNumeric)
				{
					// A byte above 127 has already cleared isNumeric before the break. Empty data
					// stays numeric and encodes to zero codewords.
					encoder = DataMatrixEncoding.Numeric;
				} 
				else if (useBase256)
				{
					encoder = DataMatrixEncoding.Base256;
				} 
				else
				{
					encoder = DataMatrixEncoding.ASCII;
				} 
			} 
			return encoder;
		}

		/// <summary>
		/// Clause 10.7.2 Automatic selection by symbol character type
		/// </summary>
		private Encoder GetEncoder(DataMatrixEncoding encoding)
		{
			Encoder encoder = null;
			switch (encoding)
			{
				case DataMatrixEncoding.Numeric :
					encoder = new DataMatrixNumeric();
					break;
				case DataMatrixEncoding.Base256 :
					encoder = new DataMatrixBase256();
					break;
				case DataMatrixEncoding.ASCII :
				// Auto never reaches this switch, because GetEncoding resolves it first.
				default :
					encoder = new DataMatrixASCII();
					break;
			}
			return encoder;
		}
		
		private byte[] EncodeData()
		{
			DataMatrixEncoding encoding = GetEncoding();
			Encoder encoder = GetEncoder(encoding);
			byte[] encodedData = encoder.EncodeData(GetData() ?? new byte[0]);
			return encodedData;
		}
		
		private DataMatrixSymbolInfo FindSymbolSize(byte[] encodedData)
		{
			DataMatrixSymbolInfo symbolSize = null;
			
			// A fixed size yields null when too small, which Render turns into an exception.
			if (this.symbolSize != DataMatrixSymbolSize.Auto)
			{
				// The enum value indexes symbolSizes directly, so the enum must follow the table
				// order.
				symbolSize = symbolSizes[(int)this.symbolSize];
				if (encodedData.Length > symbolSize.DataCodewords())
				{
					symbolSize = null;
				}
			}
			else
			{
				// The first entry that fits wins. The square sizes come first and the largest
				// holds 1558, so Auto never reaches the rectangular entries 24-29.
				for (int i = 0; i < symbolSizes.Length; i++)
				{
					if (encodedData.Length <= symbolSizes[i].DataCodewords())
					{
						symbolSize = symbolSizes[i];
						break;
					}
				}
			}

			return symbolSize;
		}
		
		// Clause 10.2 - Error correction encodation		
		private byte[] PadData(byte[] data, DataMatrixSymbolInfo symbolSize)
		{
			byte[] newData = data;
			// Data that already fills the capacity is returned as the same array.
			if (data.Length < symbolSize.DataCodewords())
			{
				newData = new byte[symbolSize.DataCodewords()];
				Array.Copy(data, 0, newData, 0, data.Length);

				for (int i = data.Length; i < newData.Length; i++)
				{
					// The first pad codeword is plain 129; later ones are randomized by their
					// zero-based index in the symbol.
					if (i == data.Length)
					{
						// clause 10.2.3 First data character of symbol
						newData[i] = 129;
					}
					else
					{
						// clause 10.2.4 Subsequent data character of symbol
						newData[i] = this.randomize253State(129, i);
					}
				}
			}
			return newData;
		}

		// Clause 11
		private byte[] Interleaving(byte[] originalData, DataMatrixSymbolInfo symbolSize)
		{
			// Partition encoded data into numbers of blocks identifid in 
			//	'Table 8 of JIS X 0510(E)' " or 'Table 7 of BS ISO/IEC 16022:2000(E)''
			// The maximum number of blocks is 10 and their labels are 0-9
			byte[] data = null;
			byte[] originalDataWithPadding = this.PadData(originalData, symbolSize);
			if (symbolSize.InterleavedBlocks() == 1)
			{
				byte[] block0ErrorData = ReedSolomon.Encode(originalDataWithPadding, symbolSize.ErrorCorrectionCodewords(), 256, MODULUSX);
								
				data = new byte[originalDataWithPadding.Length + block0ErrorData.Length - 1];
				Array.Copy(originalDataWithPadding, 0, data, 0, originalDataWithPadding.Length);
				Array.Copy(block0ErrorData, 0, data, originalDataWithPadding.Length, block0ErrorData.Length - 1);
			}
			else
			{
				// For 144x144, 8 blocks of 156 plus 2 of 155 give 8*156 + 2*155 = 1558, the
				// capacity in its table row.
				bool lastBlockShorter = (symbolSize.SymbolRows() == 144 && symbolSize.SymbolColumns() == 144);
				
				// 1. Initialise variable(s)
				byte[][] block = new byte[symbolSize.InterleavedBlocks()][];
				byte[][] blockError = new byte[symbolSize.InterleavedBlocks()][];
				int maxBlockLength = symbolSize.InterleavedDataBlock();
				// E.g. the 52x52 row: 84 error codewords over 2 blocks is 42 per block.
				int maxErrorBlockLength = symbolSize.ErrorCorrectionCodewords() / symbolSize.InterleavedBlocks();
					
				// Create blocks
				int i;
				for (i = 0; i < symbolSize.InterleavedBlocks(); i++)
				{
					block[i] = new byte[maxBlockLength];
				}
							
				// 2. Partition encoded data into blocks
				// Clause 11.1 Interleaving Rules
				int j, k, n;
				// Codeword n goes to block n % blocks at index n / blocks; with 2 blocks,
				// codewords 0, 2, 4 fill block 0.
				for (j = 0; j < maxBlockLength; j++)
				{
					for (k = 0; k < symbolSize.InterleavedBlocks(); k++)
					{
						n = j * symbolSize.InterleavedBlocks() + k;
						// Slots past the data stay zero, which is the spare last codeword of the
						// short 144x144 blocks.
						if (n < originalDataWithPadding.Length)
						{
							// Copy a value from the encoded data into a block
							block[k][j] = originalDataWithPadding[n];
						}
					}
				}
							
				// Work out code words for blocks
				for (j = 0; j < symbolSize.InterleavedBlocks(); j++)
				{
					int blockLength = block[j].Length;
					if (lastBlockShorter && j >= symbolSize.InterleavedBlocks() - 2)
					{
						// The last two blocks of a 144x144 symbol have one less codeword
						blockLength--;
					}

					blockError[j] = ReedSolomon.Encode(block[j], blockLength, maxErrorBlockLength, 256, MODULUSX);
				}
							
				// Interweave blocks
				byte[] errorData = new byte[symbolSize.ErrorCorrectionCodewords()];
				// Error codewords are interleaved round-robin in the same way and follow all the
				// data codewords.
				for (j = 0; j < maxErrorBlockLength; j++)
				{
					for (k = 0; k < symbolSize.InterleavedBlocks(); k++)
					{
						errorData[j * symbolSize.InterleavedBlocks() + k] = blockError[k][j];
					}
				}
				
				data = new byte[originalDataWithPadding.Length + errorData.Length];
				Array.Copy(originalDataWithPadding, 0, data, 0, originalDataWithPadding.Length);
				Array.Copy(errorData, 0, data, originalDataWithPadding.Length, errorData.Length);
			}
			return data;
		}

		/// <summary>
		/// Draws the barcode to a GDI+ Graphics object.
		/// </summary>
		protected internal override void Render()
		{
			//Clause 10.7.2 Selection of Encodation basedon Input Data
			byte[] encodedData = EncodeData();

			// Calculate symbol size
			DataMatrixSymbolInfo symbolSize= FindSymbolSize(encodedData);
			if (symbolSize == null)
			{
				throw new BarcodeEncodingException("The data can not be encoded as a DataMatrix barcode.");
			}

			// Clause 11.1 > Clause 16.8.14
			byte[] dataWithErrors = Interleaving(encodedData, symbolSize);
			
			// Clause 10.3  Data Encodation
			DataMatrixPlacement placement = new DataMatrixPlacement();
			// Indexed as row * MatrixColumns + column: 0 means no module, 1 a fixed dark module,
			// otherwise codeword number * 10 + bit number.
			int[] positions = placement.Placement(symbolSize.MatrixRows(), symbolSize.MatrixColumns());
			placement = null;
			
			float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
			float moduleHeight = moduleWidth;

			// Initial Clear
			graphicsUtil.FillRectangle(this.left, this.top, this.GetActualWidth(), this.GetActualHeight(), this.backColor);

			// clause 10.5.3
            SizeF trialMessageSize = RenderTrialMessage();

			float x = this.left + this.leftQuietZone * moduleWidth;
			float y = this.top + this.topQuietZone * moduleHeight + trialMessageSize.Height;

			// Each data region is widened by 2 modules for its surrounding border.
			float dataRegionWidth = (symbolSize.DataRegionColumns() + 2) * moduleWidth;
			float dataRegionHeight = (symbolSize.DataRegionRows() + 2) * moduleHeight;

			for (int verticalIndex = 0;
				 verticalIndex < symbolSize.VerticalDataRegions();
				 verticalIndex++)
			{
				for (int horzontalIndex = 0;
					 horzontalIndex < symbolSize.HorizontalDataRegions();
					 horzontalIndex++)
				{
					// Vertical Lines - Black
					// Horizontal Lines - Black
					// Generated top and bottom lines by clause 10.5.1
					graphicsUtil.FillRectangle(x + horzontalIndex * dataRegionWidth,
											   y + verticalIndex * dataRegionHeight,
											   moduleWidth,
											   dataRegionHeight,
											   this.barColor);						
					// Solid bottom edge of the region; the solid left edge is drawn just above.
					graphicsUtil.FillRectangle(x + horzontalIndex * dataRegionWidth,
											   (y + verticalIndex * dataRegionHeight) + dataRegionHeight - moduleHeight,
											   dataRegionWidth,
											   moduleHeight,
											   this.barColor);
					
					// Generated from clause 9.1
					for (int widthModIndex = 0; widthModIndex < symbolSize.DataRegionColumns(); widthModIndex++)
					{
						// Odd columns along the top give the alternating top edge.
						if ((widthModIndex % 2) == 1)
						{
							// Vertical surrounding Border lines
							graphicsUtil.FillRectangle(x + horzontalIndex * dataRegionWidth + moduleWidth + widthModIndex * moduleWidth,
													   y + verticalIndex * dataRegionHeight,
													   moduleWidth,
													   moduleHeight,
													   this.barColor);	
						}
					}
					
					// Generated from clause 9.11
					for (int heightModIndex = 0; heightModIndex < symbolSize.DataRegionRows(); heightModIndex++)
					{
						// Odd rows along the right give the alternating right edge.
						if ((heightModIndex % 2) == 1)
						{
							// Horizontal Surrounding border lines
							graphicsUtil.FillRectangle(x + horzontalIndex * dataRegionWidth + dataRegionWidth - moduleWidth ,
													   (y + verticalIndex * dataRegionHeight) + heightModIndex * moduleHeight,
													   moduleWidth,
													   moduleHeight,
													   this.barColor);	
						}
					}
				}
			}
			
			// One extra module skips the solid left and top edges of the first region.
			x = this.left + this.leftQuietZone * moduleWidth + moduleWidth;
			y = this.top + this.topQuietZone  * moduleHeight + trialMessageSize.Height + moduleHeight;

			// Flicking through the whole grid of cells
			// loop = (0;0) - (MatrixHeight;MatrixWidth)
			for (int heightModIndex = 0;
				 heightModIndex < symbolSize.MatrixRows();
				 heightModIndex++)
			{
				for (int widthModIndex = 0;
					 widthModIndex < symbolSize.MatrixColumns();
					 widthModIndex++)
				{
					int position = positions[heightModIndex * symbolSize.MatrixColumns() + widthModIndex];
					if (position != 0)
					{
						float symbolX = x + widthModIndex * moduleWidth;
						float symbolY = y + heightModIndex * moduleHeight;
						// Each crossing into the next data region adds 2 modules for the borders
						// between regions.
						symbolX += (widthModIndex / symbolSize.DataRegionColumns()) * 2 * moduleWidth;
						symbolY += (heightModIndex / symbolSize.DataRegionRows()) * 2 * moduleHeight;
						
						if (position == 1) 
						{
							//draw
							graphicsUtil.FillRectangle(symbolX, symbolY, moduleWidth, moduleHeight, this.barColor);
						} 
						else
						{
							// guarenteed to be within 1-8
							int bitIndex = (position / 10) - 1;
							// E.g. 23 reads dataWithErrors[1] shifted right by 5; bit 1 is the
							// most significant and bit 8 the least.
							int bitShift = position % 10;
							byte block = dataWithErrors[bitIndex];
							
							block >>= (8 - bitShift);
							if (((block & 0x01) == 1))
							{
								// draw
								graphicsUtil.FillRectangle(symbolX, symbolY, moduleWidth, moduleHeight, this.barColor);		
							}
						}				
					}
				}
			}
		}
		
		// Clause 5.21
		public override bool IsValidCharacterCode(byte characterCode)
		{
			// Only Numeric restricts input, to the digits 0-9.
			return this.encoding != DataMatrixEncoding.Numeric || ((characterCode >= 48) && (characterCode <= 57));
		}

		#region Inner Class
		/// <summary>
		/// Order matters: Auto takes the first entry that fits, and a fixed size indexes this array
		/// by its enum value.
		/// </summary>
		private static DataMatrixSymbolInfo[] symbolSizes = 
				 new DataMatrixSymbolInfo[]{
																   new DataMatrixSymbolInfo( 10,  10,  1,  1,  3,  5,  1,  3), // 0=10x10
																   new DataMatrixSymbolInfo( 12,  12,  1,  1,  5,  7,  1,  5), // 1=12x12
																   new DataMatrixSymbolInfo( 14,  14,  1,  1,  8, 10,  1,  8), // 2=14x14
																   new DataMatrixSymbolInfo( 16,  16,  1,  1, 12, 12,  1, 12), // 3=16x16
																   new DataMatrixSymbolInfo( 18,  18,  1,  1, 18, 14,  1, 18), // 4=18x18
																   new DataMatrixSymbolInfo( 20,  20,  1,  1, 22, 18,  1, 22), // 5=20x20
																   new DataMatrixSymbolInfo( 22,  22,  1,  1, 30, 20,  1, 30), // 6=22x22
																   new DataMatrixSymbolInfo( 24,  24,  1,  1, 36, 24,  1, 32), // 7=24x24
																   new DataMatrixSymbolInfo( 26,  26,  1,  1, 44, 28,  1, 44), // 8=26x26
																   new DataMatrixSymbolInfo( 32,  32,  2,  2, 62, 36,  1, 62), // 9=32x32
																   new DataMatrixSymbolInfo( 36,  36,  2,  2, 86, 42,  1, 86), // 10=36x36
																   new DataMatrixSymbolInfo( 40,  40,  2,  2,114, 48,  1,114), // 11=40x40
																   new DataMatrixSymbolInfo( 44,  44,  2,  2,144, 56,  1,144), // 12=44x44
																   new DataMatrixSymbolInfo( 48,  48,  2,  2,174, 68,  1,174), // 13=48x48
																   new DataMatrixSymbolInfo( 52,  52,  2,  2,204, 84,  2,102), // 14=52x52
																   new DataMatrixSymbolInfo( 64,  64,  4,  4,280,112,  2,140), // 15=64x64
																   new DataMatrixSymbolInfo( 72,  72,  4,  4,368,144,  4, 92), // 16=72x72
																   new DataMatrixSymbolInfo( 80,  80,  4,  4,456,192,  4,114), // 17=80x80
																   new DataMatrixSymbolInfo( 88,  88,  4,  4,576,224,  4,144), // 18=88x88
																   new DataMatrixSymbolInfo( 96,  96,  4,  4,696,272,  4,174), // 19=96x96
																   new DataMatrixSymbolInfo(104, 104,  4,  4,816,336,  6,136), // 20=104x104
																   new DataMatrixSymbolInfo(120, 120,  6,  6,1050,408,  6,175), // 21=120x120
																   new DataMatrixSymbolInfo(132, 132,  6,  6,1304,496,  8,163), // 22=132x132
																   new DataMatrixSymbolInfo(144, 144,  6,  6,1558,620, 10,156), // 23=144x144
																   new DataMatrixSymbolInfo(  8,  18,  1,  1,  5,  7,  1,  5), // 24=8x18
																   new DataMatrixSymbolInfo(  8,  32,  2,  1, 10, 11,  1, 10), // 25=8x32
																   new DataMatrixSymbolInfo( 12,  26,  1,  1, 16, 14,  1, 16), // 26=12x26
																   new DataMatrixSymbolInfo( 12,  36,  2,  1, 22, 18,  1, 22), // 27=12x36
																   new DataMatrixSymbolInfo( 16,  36,  2,  1, 32, 24,  1, 32), // 28=16x36
																   new DataMatrixSymbolInfo( 16,  48,  2,  1, 49, 28,  1, 49) // 29=16 x 48
															   };
		#endregion
	}
}
