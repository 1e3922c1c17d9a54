using System;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
	/// <remarks>This is a base class for the EAN barcode implementations.</remarks>
	public abstract class EANBarcode : UnidimensionalBarcode
	{
		/// <summary>Group Encode Count - used for data splitting on display</summary>
		protected int groupEncodeCount;

		/// <summary>Group Display Count - used for data splitting on display</summary>
		protected int groupDisplayCount;

		///<summary> Supplemental Text</summary>
		protected string supplement;

		///<summary> Location on Bar</summary>
		protected BarcodeTextLocation supplementDisplayLocation;

		///<summary> Y Dimension for the Supplement in inches</summary>
		protected float supplementYDimension;

		///<summary> Size of Barcode Patterns</summary>
		private int barcodeSize;

		/// <summary> Determines wheter the check digit will be displayed to the
		/// right of the barcode or it will be included in the embedded data.</summary>
		protected bool separateCheckDigit;

		/// <summary> Determines wheter the data will be divided in two sections or not</summary>
		protected bool splitData;

		/// <summary> Indicates whether the middle symbol should be displayed or not</summary>
		protected char middleSymbol;
		
		/// <summary> Stores the two supplement digit pattern.</summary>
		private byte[][] supplementSymbol1;

		/// <summary> Stores the five supplement digit pattern.</summary>
		private byte[][] supplementSymbol2;

		///<summary> Supplement Gap size</summary>
		private float supplementGap;

		///<summary>Parities for data symbols.</summary>
		private byte[][] symbolEncodings;

		///<summary> Initialises an instance of the EANBarcode</summary>
		public EANBarcode()
		{
			// Initialize also assigns Above. This constructor does not set anything else.
			this.supplementDisplayLocation = BarcodeTextLocation.Above;
		}
		public EANBarcode(string data) : base(data)
		{
		}

		/// <summary> Gets or sets the supplemental data that goes with EAN-13 Bar data.  Can only be 2 or 5 digits.</summary>
		public string Supplement
		{
			get{return this.supplement;}
			set
			{
				// Null or empty skips validation and clears the supplement.
				if( value != null && value.Length > 0)
				{
					for(int i=0; i<value.Length; i++)
					{
						if(this.allowedSymbols.IndexOf(value[i]) == -1)
						{
							throw new System.ArgumentOutOfRangeException("Supplement");
						}
					}
					// Characters are checked first, so a non-digit is rejected before the length
					// is looked at. Both failures raise the same exception.
					if(value.Length != 2 && value.Length != 5)
					{
						throw new System.ArgumentOutOfRangeException("Supplement");
					}
				}
				this.supplement = value;
			}
		}

		/// <summary>Gets or sets the the supplement text display location.</summary>
		public BarcodeTextLocation SupplementDisplayLocation
		{
			get{return this.supplementDisplayLocation;}
			set{this.supplementDisplayLocation = value;}
		}

		/// <summary> Gets or sets the the supplement Y dimenstions in inches.</summary>
		/// <exception cref="System.ArgumentOutOfRangeException">Thrown when value value is less than or equals zero.</exception>
		public float SupplementYDimension
		{
			get{return this.supplementYDimension;}
			set
			{
				// Zero and negative heights are rejected. Any positive value is accepted.
				if(value <=0)
				{
					throw new System.ArgumentOutOfRangeException("YDimension");
				}
				this.supplementYDimension = value;
			}
		}


		/// <summary>Initializes the specific members of each EANBarcode implementation</summary>
		/// <remarks>This method initialises the members which are inherited by all EANBarcode types.</remarks>
		protected override void Initialize()
		{
			// This is used with groupEncodeCount and requiredLength to size the text under the
			// bars.
			this.barcodeSize = 7;  //Number of Horizontal Modules in one code
			// This gap is added in GetSupplementWidth and subtracted again when the supplement is
			// placed.
			this.supplementGap =  10 ;  //Gap (as Number of modules) between Barcode End Pattern and
															//Supplement Start Pattern

			//Initialise the font
			if(this.font != null)
			{
				this.font.Dispose();
			}
			// Initialize can find a font already set, so the old font is disposed before it is
			// replaced.
			this.font = new Font("Tahoma", 8, FontStyle.Regular);
												 
			//Set the default value for the inherited properties from UnidimensionalBarcode.
			this.startSymbol = 'ý';
			this.middleSymbol = 'þ';
			this.stopSymbol = 'ÿ';	
			// This also governs Supplement validation, which makes supplements digits only.
			this.allowedSymbols = "0123456789";
			this.intercharacterGapSize = 0.0f;			
			this.enableCheckSum = true;
			this.displayCheckSum = true;
			this.dataDisplayLocation = BarcodeTextLocation.BelowEmbedded;
			this.supplementDisplayLocation = BarcodeTextLocation.Above;
			this.supplementYDimension = 200f;
			this.supplement="";

			//Fill the encoding codes (parities)
			this.symbolEncodings = new byte[10][];
			// Rows are indexed by the first digit of the text. Each entry is added to one of the
			// six left-hand digits. Row 0 adds nothing, so all six use the '\x0000' block.
			this.symbolEncodings[0]= new byte[]{0,0,0,0,0,0};
			this.symbolEncodings[1]= new byte[]{0,0,16,0,16,16};
			this.symbolEncodings[2]= new byte[]{0,0,16,16,0,16};
			this.symbolEncodings[3]= new byte[]{0,0,16,16,16,0};
			this.symbolEncodings[4]= new byte[]{0,16,0,0,16,16};
			this.symbolEncodings[5]= new byte[]{0,16,16,0,0,16};
			this.symbolEncodings[6]= new byte[]{0,16,16,16,0,0};
			this.symbolEncodings[7]= new byte[]{0,16,0,16,0,16};
			this.symbolEncodings[8]= new byte[]{0,16,0,16,16,0};
			this.symbolEncodings[9]= new byte[]{0,16,16,0,16,0};
			
			//Prepare the supplement symbol
	
			//*******************************
			//Supplement Check Digit masks - 2 Digit
			//*******************************
			this.supplementSymbol1 = new byte[4][];
			// Indexed by the 2-digit supplement value modulo 4.
			this.supplementSymbol1[0] = new byte[]{0,0};
			this.supplementSymbol1[1] = new byte[]{0,16};
			this.supplementSymbol1[2] = new byte[]{16,0};
			this.supplementSymbol1[3] = new byte[]{16,16};
	
			//*******************************
			//Supplement Check Digit masks - 5 Digit
			//*******************************		
			this.supplementSymbol2 = new byte[10][];
			// Indexed by the weighted 5-digit sum modulo 10.
			this.supplementSymbol2[0] = new byte[]{16,16,0,0,0}; //0
			this.supplementSymbol2[1] = new byte[]{16,0,16,0,0}; //1
			this.supplementSymbol2[2] = new byte[]{16,0,0,16,0}; //2
			this.supplementSymbol2[3] = new byte[]{16,0,0,0,16}; //3
			this.supplementSymbol2[4] = new byte[]{0,16,16,0,0}; //4
			this.supplementSymbol2[5] = new byte[]{0,0,16,16,0}; //5
			this.supplementSymbol2[6] = new byte[]{0,0,0,16,16}; //6
			this.supplementSymbol2[7] = new byte[]{0,16,0,16,0}; //7
			this.supplementSymbol2[8] = new byte[]{0,16,0,0,16}; //8
			this.supplementSymbol2[9] = new byte[]{0,0,16,0,16}; //9
			
			//*******************************
			//Code Definition
			//*******************************
			//           {Odd,Even,Right}
			
			barcodeSymbols['\x0000'] = new BarcodeSymbol('\x0000',0,new byte[]{0,3,2,1,1}); //0
			barcodeSymbols['\x0001'] = new BarcodeSymbol('\x0001',1,new byte[]{0,2,2,2,1}); //1
			barcodeSymbols['\x0002'] = new BarcodeSymbol('\x0002',2,new byte[]{0,2,1,2,2}); //2
			barcodeSymbols['\x0003'] = new BarcodeSymbol('\x0003',3,new byte[]{0,1,4,1,1}); //3
			barcodeSymbols['\x0004'] = new BarcodeSymbol('\x0004',4,new byte[]{0,1,1,3,2});	//4
			barcodeSymbols['\x0005'] = new BarcodeSymbol('\x0005',5,new byte[]{0,1,2,3,1});	//5
			barcodeSymbols['\x0006'] = new BarcodeSymbol('\x0006',6,new byte[]{0,1,1,1,4});	//6	
			barcodeSymbols['\x0007'] = new BarcodeSymbol('\x0007',7,new byte[]{0,1,3,1,2});	//7
			barcodeSymbols['\x0008'] = new BarcodeSymbol('\x0008',8,new byte[]{0,1,2,1,3});	//8
			barcodeSymbols['\x0009'] = new BarcodeSymbol('\x0009',9,new byte[]{0,3,1,1,2}); //9
			
			// This block is keyed by digit + 16 (char codes 16 to 25), which is what a parity of
			// 16 produces. The block above is keyed by digit + 0. Codes 10 to 15 have no entry, so
			// the parity values in the tables must stay 0 or 16.
			barcodeSymbols['\x0010'] = new BarcodeSymbol('\x0010',0,new byte[]{0,1,1,2,3}); //0
			barcodeSymbols['\x0011'] = new BarcodeSymbol('\x0011',1,new byte[]{0,1,2,2,2}); //1
			barcodeSymbols['\x0012'] = new BarcodeSymbol('\x0012',2,new byte[]{0,2,2,1,2}); //2
			barcodeSymbols['\x0013'] = new BarcodeSymbol('\x0013',3,new byte[]{0,1,1,4,1}); //3
			barcodeSymbols['\x0014'] = new BarcodeSymbol('\x0014',4,new byte[]{0,2,3,1,1}); //4
			barcodeSymbols['\x0015'] = new BarcodeSymbol('\x0015',5,new byte[]{0,1,3,2,1}); //5	
			barcodeSymbols['\x0016'] = new BarcodeSymbol('\x0016',6,new byte[]{0,4,1,1,1}); //6
			barcodeSymbols['\x0017'] = new BarcodeSymbol('\x0017',7,new byte[]{0,2,1,3,1});	//7
			barcodeSymbols['\x0018'] = new BarcodeSymbol('\x0018',8,new byte[]{0,3,1,2,1});	//8
			barcodeSymbols['\x0019'] = new BarcodeSymbol('\x0019',9,new byte[]{0,2,1,1,3}); //9
					
			// Right-half digits keep their own characters, so they are looked up here and not in
			// the offset blocks above.
			barcodeSymbols['0'] = new BarcodeSymbol('0',0,new byte[]{3,2,1,1});	//0
			barcodeSymbols['1'] = new BarcodeSymbol('1',1,new byte[]{2,2,2,1});	//1
			barcodeSymbols['2'] = new BarcodeSymbol('2',2,new byte[]{2,1,2,2});	//2
			barcodeSymbols['3'] = new BarcodeSymbol('3',3,new byte[]{1,4,1,1});	//3
			barcodeSymbols['4'] = new BarcodeSymbol('4',4,new byte[]{1,1,3,2});	//4
			barcodeSymbols['5'] = new BarcodeSymbol('5',5,new byte[]{1,2,3,1});	//5	
			barcodeSymbols['6'] = new BarcodeSymbol('6',6,new byte[]{1,1,1,4});	//6
			barcodeSymbols['7'] = new BarcodeSymbol('7',7,new byte[]{1,3,1,2});	//7
			barcodeSymbols['8'] = new BarcodeSymbol('8',8,new byte[]{1,2,1,3});	//8
			barcodeSymbols['9'] = new BarcodeSymbol('9',9,new byte[]{3,1,1,2});	//9
			
			// 'ð' begins every supplement string built by GetSupplementSymbols.
			barcodeSymbols['ð'] = new BarcodeSymbol('ð',0,new byte[]{1,1,2});	
			barcodeSymbols['ñ'] = new BarcodeSymbol('ñ',1,new byte[]{0,1,1}); //Supplement character delineator
			barcodeSymbols['ý'] = new BarcodeSymbol('ý',0,new byte[]{1,1,1});	
			barcodeSymbols['þ'] = new BarcodeSymbol('þ',0,new byte[]{0,1,1,1,1,1});	
			barcodeSymbols['ÿ'] = new BarcodeSymbol('ÿ',0,new byte[]{1,1,1});
		}

		/// <summary>
		/// Callers treat an empty result as having no lead digit. Substring throws if the text
		/// itself is empty.
		/// </summary>
		protected virtual string GetFirstDigit()
		{
			string barText = GetBarcodeText();
			return barText.Substring(0,1);
		}

		///<summary> Works out the overall width, including supplement</summary>
		protected override float GetActualWidth()
		{
			//Get the original Barcode Width
			float width = base.GetActualWidth();

			//Add in the width of the Lead Display Text
			float allGroupWidth = 0.0f;
			// Only the embedded layouts place the lead digit and the separate check digit beside
			// the bars, so only they widen the symbol.
			if(dataDisplayLocation == BarcodeTextLocation.AboveEmbedded || dataDisplayLocation == BarcodeTextLocation.BelowEmbedded)
			{
				string leftGroup = GetFirstDigit();
				if(leftGroup. Length > 0)
				{
					allGroupWidth += graphicsUtil.MeasureText(font,leftGroup).Width;
				}
				if(separateCheckDigit)
				{
					char[] checkSumSymbols = GetCheckSumSymbols();
					allGroupWidth += graphicsUtil.MeasureText(font,new string(checkSumSymbols)).Width;
				}
				else
				{
					if(leftGroup.Length > 0)
					{
						allGroupWidth += graphicsUtil.MeasureText(font,leftGroup).Width;
					}
				}
			}
			width += allGroupWidth;

			//Add in supplement here
			width +=  GetSupplementWidth();

			return width;
		}

		///<summary> Works out overall height for the supplement</summary>
		protected override float GetActualHeight()
		{
			//Calculate the Horizontal Size of the Bars
			float horizontalSize = graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit);
			
			//Initialize the result
			float height = graphicsUtil.ConvertToPointsY(yDimension,xDimensionUnit) + 
				(this.topQuietZone + this.bottomQuietZone) * horizontalSize;
			if(dataDisplayLocation != BarcodeTextLocation.None)
			{
				// "Ag" has both a tall letter and a descender, so the measured height covers any
				// digit line.
				float textHeight = graphicsUtil.MeasureText(font,"Ag").Height;
				if(dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.Below)
				{
					height += textHeight;
				}
				if(dataDisplayLocation == BarcodeTextLocation.AboveEmbedded|| dataDisplayLocation == BarcodeTextLocation.BelowEmbedded)
				{
					// Embedded text overlaps the shortened bars, so only half its height extends
					// below or above them.
					height += textHeight/ 2;
				}
			}
			//Add the trial Height
			height += GetTrialMessageHeight();  

			return height;
		}

		/// <summary>Calculates the check sum value.</summary>
		protected internal override char[] GetCheckSumSymbols()
		{
			// The check digit covers GetDataPrefix() followed by data, not the displayed text.
			return GetCheckSumSymbols(data);		
		}

		///<summary> Calculates the check sum value for EAN.</summary>
		///<param name="data">Barcode data</param>
		///<returns>Check sum</returns>
		protected char[] GetCheckSumSymbols(string data)
		{
			//Determine how many elements there are in total for the barcode without checksum
			char[] checkSum = new char[1];
			int totalSumOdd = 0;
			bool isOdd = true;

			//Go through from right to left, weighting the digits alternately by 3 and 1
			string barFormattedData = GetDataPrefix() + data;

			byte[] multiply = new byte[]{3,1};
			// Digits are weighted from the rightmost digit leftward, starting with 3. For "12":
			// 2*3 + 1*1 = 7, so the check digit is 10 - 7 = 3.
			for (int i=barFormattedData.Length -1; i>=0;i--)
			{
				int indexm = (isOdd ? 0 : 1);
				int actualValue = barFormattedData[i] - '0';
				
				int productValue = actualValue * multiply[indexm];

				totalSumOdd += productValue;

				isOdd = !isOdd;
			}
				
			//Now check the modulo remainder - if zero then check value is zero.
			//Otherwise its 10 -remainder
			if (totalSumOdd % 10 == 0)
			{
				// The check digit must be one digit, so a total that is a multiple of 10 gives '0'
				// and not 10 - 0.
				checkSum[0] = '0';
			}
			else
			{
				checkSum[0] = (char) ('0'+(10-totalSumOdd % 10));
			}

			return checkSum;
		}

		/// <summary>Gets the text to be encoded and displayed.</summary>
		/// <remarks>It adds the check sum character to the data given originally.</remarks>
		/// <returns> Text to be encoded.</returns>
		protected override string GetBarcodeText()
		{
			char[] checkSum=null;
			string checkSumString ="";
			if(enableCheckSum)
			{
				checkSum = GetCheckSumSymbols();
				for(int i=0; i<checkSum.Length; i++)
				{
					checkSumString = checkSumString + checkSum[i]; 
				}
			}
			// With the check sum disabled, the text is only the prefix plus data. The encoder then
			// takes its first character as the parity selector, as usual.
			return (GetDataPrefix() + data + checkSumString);
		}

		/// <summary>Gets the data appended at the beginning when encoding or calculating the check digit.</summary>
		/// <returns> Text to be encoded.</returns>
		protected virtual string GetDataPrefix()
		{
			return "";
		}

		///<summary> Gets the bar code symbols to render to represent the data</summary>
		protected override string GetBarcodeSymbols()
		{
			// A symbol value of 0 means no start or stop pattern is drawn.
			string startSymbolStr = (startSymbol == 0 ? "" : new string(startSymbol,1));
			string stopSymbolStr = (stopSymbol == 0 ? "" : new string(stopSymbol,1));

			string barText = GetBarcodeText();
			
			// GetDataToEncode receives the full text, including the prefix and check digit. Its
			// first character is therefore the digit that selects the parities.
			string symbols = startSymbolStr + GetDataToEncode(barText) + stopSymbolStr;

			return symbols;
		}

		///<summary> Outputs the data to encode.</summary>
		///<param name="originalData"> The original data</param>
		///<returns> Data to encode</returns>
		protected override string GetDataToEncode(string originalData)
		{
			System.Text.StringBuilder result;
			result = new System.Text.StringBuilder();

			//Get the value of the first data digit
			int sysType = originalData[0] - '0';

			//Retrieve the encoding parities for the system number
			byte[] parities =	symbolEncodings[sysType];
			
			//Number of digits to the left of the middle symbol
			int fullBarcodeWidthInSymbols = (originalData.Length - 1) / 2;
			
			//Loop through the data
			for (int i=1;i<=fullBarcodeWidthInSymbols ;i++)
			{

				//Create the data to encode adding to each data digit
				//the corresponding parity value.  
				int data = originalData[i] - '0';
				// A parity of 0 or 16 moves the digit into one of two symbol blocks. For example,
				// digit 5 with parity 16 becomes char code 21, which is the '\x0015' entry. The
				// row has 6 entries, so the text may be at most 13 characters.
				data +=  parities[i-1];
				result.Append( (char) data);

			}

			//Place in the middle the middle symbol 
			result.Append(middleSymbol);
			
			//Add the digits to the right of the middle symbol
			result.Append( originalData.Substring(fullBarcodeWidthInSymbols+1) );
			
			return result.ToString();
		}

		///<summary> Calculates the supplemental compression  </summary>
		private int GetSupplementCompressionIndex()
		{
			int cs = 0;
			if(supplement.Length == 2)
			{									  
				int supplementAsInt = int.Parse(supplement);
				// Example: for "34", 34 % 4 = 2, which selects the parity row {16,0}. Any other
				// length, including an empty supplement, leaves the index at 0.
				cs = supplementAsInt % 4;
			}
			if(supplement.Length == 5)
			{									  
				int v0 = supplement[0] - '0';
				int v1 = supplement[1] - '0';
				int v2 = supplement[2] - '0';
				int v3 = supplement[3] - '0';
				int v4 = supplement[4] - '0';
			
				//Calculate the cs value
				int odds = ((v0 + v2 + v4) * 3);
				int evens = ((v1 + v3) * 9);
				// Example: for "52495", (5+4+5)*3 = 42 and (2+9)*9 = 99. The total is 141, so the
				// index is 1 and the parities are {16,0,16,0,0}.
				cs = (odds + evens) % 10;
			}			
			return cs;
		}

		///<summary> Creates Supplement Symbols</summary>
		private string GetSupplementSymbols()
		{
			System.Text.StringBuilder result = new System.Text.StringBuilder();
			result.Append('ð'); //Add Supplement Start Symbol
			int cs = GetSupplementCompressionIndex();

			//Get the Symbol Encoding Parities
			byte[] parities = (supplement.Length == 2 ?
												supplementSymbol1[cs] :
												supplementSymbol2[cs]);

			for(int i = 0; i < supplement.Length; i++ )
			{
				int data = supplement[i] - '0';
				data = data + parities[i];
				result.Append( (char) data);
				// 'ñ' goes only between digits. "34" becomes 'ð', char 19, 'ñ', char 4, which is
				// four symbols.
				if(i != supplement.Length-1)
				{
					result.Append('ñ'); //Add Character Delineator
				}
			}

			return result.ToString();

		}

		/// <summary> Calculate The Supplement Total Width</summary>
		private float GetSupplementWidth()
		{
			float totalWidth = 0.0f;
			if(supplement != null && supplement.Length > 0)
			{
				//Calculate the Horizontal Size of the Bars
				float horizontalSize = graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit); 
				
				string symbols = GetSupplementSymbols();
				for(int i=0; i< symbols.Length; i++)
				{
					// Every character produced by GetSupplementSymbols must have an entry here.
					// Each width is in modules, scaled by the module size in points.
					BarcodeSymbol barSymbol = (BarcodeSymbol) barcodeSymbols[symbols[i]];
					totalWidth += barSymbol.GetWidth(1f) * horizontalSize;
				}
				
				//Add the Supplement Gap and one more right hand quiet zone area
				totalWidth +=  supplementGap * horizontalSize + rightQuietZone * horizontalSize;
			}
			return totalWidth;
		}

		///<summary> Renders the barcode</summary>
		protected internal override void Render()
		{	
			//Calculate the Horizontal Size of the Bars
			float horizontalSize = graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit);
			float definedHeight = graphicsUtil.ConvertToPointsY(yDimension,xDimensionUnit);
			float height = this.GetActualHeight();
			float definedWidth = ActualWidth;
			float textWidth = 0;
			float textHeight = 0;

			//Get the measurements from the text which will be displayed
			string barText = GetBarcodeText();
			SizeF measure1 = graphicsUtil.MeasureText(font,barText);
			textWidth = measure1.Width;
			textHeight = measure1.Height;
			SizeF trialSize = RenderTrialMessage();
			
			if(dataDisplayLocation != BarcodeTextLocation.AboveEmbedded && dataDisplayLocation != BarcodeTextLocation.BelowEmbedded)
			{
				base.Render();
				RenderSupplement((height-(this.topQuietZone+this.bottomQuietZone)*horizontalSize),textHeight,trialSize.Height);
			}
			else
			{
				//Get the Barcode Symbols String
				string symbols = GetBarcodeSymbols();
				float barcodeWidth = GetBarcodeWidth();
				// With zero width nothing is drawn, not even the background or the supplement.
				if(barcodeWidth == 0)
				{
					return;
				}
						
				//Draw Background Rectangle
				if(!backColor.IsEmpty)
				{
					graphicsUtil.FillRectangle(left,top,definedWidth,height,backColor);	
				}

				//Draw Message on Top if Trial
				trialSize = RenderTrialMessage();

				float Y = top + this.topQuietZone*horizontalSize + trialSize.Height;
				height = height - (this.topQuietZone + this.bottomQuietZone)*horizontalSize;
				float X=0;

				//Get the measurements from the lead data groups (the ones displayed by the 
				//first and last digit).
				float leftDigitsW = 0;
				float rightDigitsW = 0;
				string leftGroup = GetFirstDigit();
				SizeF measureLG= graphicsUtil.MeasureText(font,leftGroup);
				leftDigitsW = measureLG.Width;

				if(separateCheckDigit)
				{
					char[] checkSumSymbols = GetCheckSumSymbols();
					SizeF measureRG = graphicsUtil.MeasureText(font,new string(checkSumSymbols));
					rightDigitsW = measureRG.Width;
				}

				//Now nice and boringly render the barcode
				X = leftDigitsW + leftQuietZone * horizontalSize; ;
				float addedWidth=0;
				float extraY =0;
				float digitH = 0;
				for (int i=0;i<symbols.Length;i++)
				{
					//The extended guards are half the length of the text
					if (i == 0 || i == symbols.Length-1 || (splitData && i==symbols.Length/2))
					{
						digitH = 0;
					}
					else
					{
						digitH = textHeight/2;
					}

					//Adjust the height if the data is displayed embedded
					if(dataDisplayLocation == BarcodeTextLocation.AboveEmbedded)
					{
						// With text above, the bars are pushed down by the amount they were
						// shortened plus half the text height, so their bottoms line up.
						extraY = digitH + textHeight/2;
						
					}

					addedWidth = RenderCharacter(symbols[i],X,Y+extraY,definedHeight-digitH,horizontalSize);  
					X+= addedWidth;
				}

				//Draw the string to the right and left						
				TextAlignment format = (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded ?
					TextAlignment.TopCenter : TextAlignment.BottomCenter);
				if(leftDigitsW > 0)
				{
					graphicsUtil.DrawText(GetFirstDigit(),font,left+leftQuietZone * horizontalSize,
						Y + textHeight/2,leftDigitsW,height-textHeight-trialSize.Height,leftDigitsW,format,textColor, Color.Empty);
				}

				//Now divide the barcode data into two sections
				float leftWidth = 3 * graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit);
				if(splitData)
				{
					// When a lead digit is drawn outside the bars, the displayed groups start
					// after it.
					int begindigit=leftDigitsW>0 ?1:0;
					float newWidth = barcodeSize * graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit) * groupEncodeCount;
					string leftData = barText.Substring(begindigit,groupDisplayCount);
					SizeF measuredLeftGroup =  graphicsUtil.MeasureText(font,leftData);
					textWidth = measuredLeftGroup.Width;
					graphicsUtil.DrawText(leftData,font,left+leftQuietZone * horizontalSize + leftDigitsW + leftWidth,
						Y,newWidth,height-trialSize.Height,textWidth,format,textColor, Color.Empty);
					string rightData = barText.Substring( groupDisplayCount+begindigit);
					if(separateCheckDigit)
					{
						// The last character is the check digit. It is drawn on its own to the
						// right of the bars further down.
						rightData = rightData.Substring(0,rightData.Length-1);
					}
					textWidth = graphicsUtil.MeasureText(font,rightData).Width;
					graphicsUtil.DrawText(rightData,font,left+leftQuietZone * horizontalSize + leftDigitsW + leftWidth + newWidth + leftWidth + horizontalSize,
						Y,newWidth,height-trialSize.Height ,textWidth,format,textColor, Color.Empty);
				}
				else
				{
					textWidth = barcodeSize * graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit) * requiredLength[0] + leftWidth;
					string theData=barText;
					if(leftDigitsW > 0)
					{
						// The lead digit was already drawn to the left of the bars.
						theData = theData.Substring(1);
					}
					if(separateCheckDigit)
					{
						theData = theData.Substring(0,theData.Length-1);
					}						  
					graphicsUtil.DrawText(theData,font,left+leftQuietZone * horizontalSize + leftDigitsW + 1 + leftWidth,
						Y,textWidth,height-trialSize.Height,textWidth,format,textColor, Color.Empty);
				}

				//Draw the check digit.
				if(separateCheckDigit)
				{
					// This is the width of the bars alone, so the check digit is placed right
					// after the stop pattern.
					float realDataWidth = base.GetActualWidth() - (leftQuietZone+rightQuietZone)*horizontalSize;	
					string rightGroup = barText.Substring(barText.Length-1);
					graphicsUtil.DrawText(rightGroup,font,left+leftQuietZone * horizontalSize + leftDigitsW + realDataWidth,
						Y + textHeight/2,rightDigitsW,height-textHeight-trialSize.Height,rightDigitsW,format,textColor, Color.Empty);
				}

				RenderSupplement(height-(this.topQuietZone+this.bottomQuietZone)*horizontalSize,textHeight,trialSize.Height);
			}		
		}
		private void RenderSupplement(float height, float textHeight, float trialHeight)
		{
			if(supplement != null && supplement.Length > 0)
			{
				//Calculate the Horizontal Size of the Bars
				float horizontalSize = graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit);
				float supplementDefinedHeight = graphicsUtil.ConvertToPointsY(supplementYDimension,xDimensionUnit);
				float sDefinedH2 = supplementDefinedHeight;
				if(supplementDisplayLocation != BarcodeTextLocation.None)
				{
					// When text is shown, the block height includes it, and the centring above
					// uses that height.
					sDefinedH2 += textHeight;
				}
				// The gap is excluded so that it lies between the main symbol and the supplement.
				// The supplement itself is drawn flush with the right edge.
				float supplementWidth = GetSupplementWidth() - supplementGap * horizontalSize;
				float X = ActualWidth  - supplementWidth;	
				float supplementHeight = 0;
				// Vertically centres the supplement block, including its text, within the bar
				// height.
				float Y = top + this.topQuietZone*horizontalSize + trialHeight + (height- sDefinedH2)/2;

				//Adjust the height if the supplement data is displayed above
				float supplementYOff = Y;
				if(supplementDisplayLocation == BarcodeTextLocation.Above || 
					supplementDisplayLocation == BarcodeTextLocation.AboveEmbedded)
				{
					// The bars move down by one text line so the text can sit above them.
					supplementYOff = supplementYOff + textHeight;
				}
			
				//Draw the Supplement Pattern
				string barText = GetSupplementSymbols();
				for(int i=0; i<barText.Length; i++)
				{
					supplementHeight =RenderCharacter(barText[i],X,supplementYOff,supplementDefinedHeight,horizontalSize);  
					X += supplementHeight;
				}

				//Draw the Supplement Text 
				if(supplementDisplayLocation != BarcodeTextLocation.None)
				{
					TextAlignment format = (supplementDisplayLocation == BarcodeTextLocation.AboveEmbedded || 
						supplementDisplayLocation == BarcodeTextLocation.Above ? 
						TextAlignment.TopCenter : TextAlignment.BottomCenter);
					
					float textWidth = graphicsUtil.MeasureText(font,supplement).Width;
					graphicsUtil.DrawText(supplement,font,left+ActualWidth - supplementWidth,Y,supplementWidth,
						sDefinedH2,textWidth ,format,textColor, Color.Empty);
				}
			}
		}

	}
}
