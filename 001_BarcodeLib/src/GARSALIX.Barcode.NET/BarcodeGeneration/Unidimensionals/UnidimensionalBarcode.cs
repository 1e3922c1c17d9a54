using System;
using System.Drawing;
using System.Collections; 	// Hashtable
namespace GARSALIX.Barcode4NET
{
	///<summary>Base class for 1D barcodes. All 1D barcodes have the exact same properties</summary>
	public abstract class UnidimensionalBarcode : Barcode
	{
		///<summary>Whether the checksum is calculated and encoded</summary>
		protected bool enableCheckSum;
		///<summary>Location of text representation of barcode</summary>
		protected BarcodeTextLocation dataDisplayLocation;
		///<summary>Display check sum character?</summary>
		protected bool displayCheckSum;
		///<summary>Display Start / Stop symbols?</summary>
		protected bool displayStartStopSymbols;
		///<summary>Required length of barcode</summary>
		protected int[] requiredLength;
		///<summary>Start character of barcode</summary>
		protected char startSymbol;
		///<summary>Stop character of barcode</summary>
		protected char stopSymbol;
		///<summary>Size of gap between barcode characters</summary>
		protected float intercharacterGapSize;
		///<summary>If raw data is used, this member restricts the characters which are allowed to be found in raw data</summary>
		protected string allowedSymbols;
	    ///<summary>Individual symbol commands</summary>
	    protected Hashtable barcodeSymbols;
		///<summary>Constructor</summary>
		public UnidimensionalBarcode()
		{
			enableCheckSum       = false;
			xDimension           = 12.0f;
			yDimension           = 500.0f;
			dataDisplayLocation  = BarcodeTextLocation.Below;
			displayCheckSum      = false;
			intercharacterGapSize= 1.0f;
			leftQuietZone = rightQuietZone = 2.0f;
			topQuietZone  = bottomQuietZone= 2.0f;
			requiredLength       = null;
			startSymbol          = '\0';
			stopSymbol           = '\0';
			displayStartStopSymbols = true;
			allowedSymbols       = "";
		    barcodeSymbols       = new Hashtable();
			// Runs last so a subclass can override these defaults. It runs before the subclass
			// constructor body, so it must not depend on state set there.
			Initialize();
		}
		///<summary>Constructor</summary>
		///<param name="data">Data to be encoded into barcode</param>
		public UnidimensionalBarcode(string data): this()
		{
			// Set after Initialize, so the symbol tables already exist when Data is assigned.
			Data = data;
		}
		///<summary>Whether the checksum is calculated and encoded</summary>
		public bool EnableCheckSum
		{
			get { return enableCheckSum; }
			set { enableCheckSum = value; }
		}
		///<summary>Location of text representation of barcode</summary>
		public BarcodeTextLocation DataDisplayLocation
		{
			get { return dataDisplayLocation; }
			set { dataDisplayLocation = value; }
		}
		///<summary>Display check sum character?</summary>
		public bool DisplayCheckSum
		{
			get { return displayCheckSum; }
			set { displayCheckSum = value; }
		}
	    ///<summary>Display Start / Stop symbols?</summary>
	    public bool DisplayStartStopSymbols
	    {
			get { return displayStartStopSymbols; }
			set { displayStartStopSymbols = value; }
	    }
		///<summary>Required length of barcode</summary>
		internal int[] RequiredLength
		{
			get { return requiredLength; }
			set { requiredLength = value; }
		}
		///<summary>Start character of barcode</summary>
		internal char StartSymbol
		{
			get { return startSymbol; }
			set { startSymbol = value; }
		}
		///<summary>Stop character of barcode</summary>
		internal char StopSymbol
		{
			get { return stopSymbol; }
			set { stopSymbol = value; }
		}
		///<summary>Size of gap between barcode characters</summary>
		internal float IntercharacterGapSize
		{
			get { return intercharacterGapSize; }
			set { intercharacterGapSize = value; }
		}
		///<summary>Characters which are allowed to be found in raw data</summary>
		internal string AllowedSymbols
		{
			get { return allowedSymbols; }
			set { allowedSymbols = value; }
		}
		///<summary>Individual symbol commands</summary>
		internal Hashtable BarcodeSymbols
		{
			get { return barcodeSymbols; }
			set { barcodeSymbols = value; }
		}
		///<summary>Derived classes should override it with their own initialization logic</summary>
		protected override void Initialize()
		{
		}
		///<summary>Actual width of this barcode / 2D symbol</summary>
		protected override float GetActualWidth()
		{
			// GetBarcodeWidth is in modules. Multiplying by the X dimension in millimeters gives
			// the printed width.
			float xDimensionValue = CBarcodeHelper.ConvertToMilimeter (XDimension, XDimensionUnit);
			float barcodeWidth    = GetBarcodeWidth() * xDimensionValue;
			return barcodeWidth;
		}
		///<summary>Actual height of this barcode, inclulding the optional text representation</summary>
		protected override float GetActualHeight()
		{
			float xDimensionValue = CBarcodeHelper.ConvertToMilimeter(XDimension, XDimensionUnit);
			// Quiet zones are counted in X-dimension units, not in millimeters.
			float barHeight = CBarcodeHelper.ConvertHeightToMilimeter(YDimension, XDimensionUnit) + (TopQuietZone + BottomQuietZone) * xDimensionValue;
			if (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.Below)
			{
				// "Ag" is measured to get a line height with both ascender and descender. Embedded
				// text locations add no height.
				barHeight += CBarcodeHelper.MeasureString(Font, "Ag").Height;
			}
			return (barHeight + base.GetActualHeight());
		}
		///<summary>Validate raw data before begining to encode</summary>
		///<param name="rawData">Raw data</param>
		///<returns>If rawData contains invalid characters or has invalid length, return false</returns>
		protected internal override bool ValidateData(string rawData)
		{
			// Null or empty data passes without any check.
			if (rawData == null || rawData.Length == 0) // empty data is valid
				return true;

			for (int i = 0; i < rawData.Length; i++)
			{
				if (allowedSymbols.IndexOf(rawData[i]) == -1)
					return false;
			}

			// requiredLength lists the exact lengths that are accepted. Null means any length.
			if (requiredLength != null)
			{
				for (int i = 0; i < requiredLength.Length; i++)
				{
					if (rawData.Length == requiredLength[i])
						return true;
				}
				return false;
			}
			else
			{
				return true;
			}
		}
		///<summary>Render this barcode</summary>
		protected internal override void Render()
		{
			string barcodeSymbols = GetBarcodeSymbols();

			float barWidth = CBarcodeHelper.ConvertToMilimeter(XDimension, XDimensionUnit);
			float barcodeWidth = GetBarcodeWidth() * barWidth;
			if (barcodeWidth == 0.0f) // no valid characters, don't render the text as well
				return;

			float textWidth = 0.0f;
			float textHeight= 0.0f;

			float actualHeight = GetActualHeight();
			float actualWidth  = base.GetTotalWidth();

			// Bars start below the top quiet zone. The trial message height is added to this
			// below.
			float y = Top + TopQuietZone * barWidth;

			string text = GetBarcodeText();

			SizeF textSize;
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				textSize   = CBarcodeHelper.MeasureString(Font, text);
				textWidth  = textSize.Width;
				textHeight = textSize.Height;
			}
			if (!BackColor.IsEmpty)
			{
				CBarcodeHelper.FillRectangle(Left, Top, actualWidth, actualHeight, BackColor);
			}
			// drawing trial message is same for all 1D barcodes
			SizeF trialMessageSize = RenderTrialMessage ();
			// above the bar there is trial message, need to add some vertical offset
			y = y + trialMessageSize.Height;

			// The text box excludes the quiet zones.
			actualHeight = actualHeight - (TopQuietZone + BottomQuietZone) * barWidth;
			float barHeight = CBarcodeHelper.ConvertHeightToMilimeter(YDimension, XDimensionUnit);
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				if (dataDisplayLocation == BarcodeTextLocation.Above ||
					dataDisplayLocation == BarcodeTextLocation.Below
				   )
				{
					if (dataDisplayLocation == BarcodeTextLocation.Above)
					{
						// Text placed above pushes the bars down by one text height.
						y += textHeight;
					}
				}
			}

			// Offsets are relative to Left, and Render(char, ...) adds Left itself.
			float offset = LeftQuietZone * barWidth;
			for (int i = 0; i < barcodeSymbols.Length; i++)
			{
                float length = Render(barcodeSymbols[i], offset, y, barHeight, barWidth);
				// A gap follows every symbol, including the last. This moves only the offset and
				// draws nothing.
				offset = offset + length + this.intercharacterGapSize * barWidth;
			}
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				// Above and AboveEmbedded are centered; every other location uses Far alignment.
				BarcodeAlignment ba = (BarcodeAlignment)(((this.dataDisplayLocation == BarcodeTextLocation.Above) ||
					(this.dataDisplayLocation == BarcodeTextLocation.AboveEmbedded)) ? BarcodeAlignment.Center : BarcodeAlignment.Far);

				float top = Top + TopQuietZone * barWidth + trialMessageSize.Height;
				CBarcodeHelper.DrawText (text, Font,
					Left,
					top,
					barcodeWidth,
					(actualHeight - trialMessageSize.Height),
					textWidth,
					ba,
					TextColor,
					BackColor
					);
			}
		}
		///<summary>Actually encode a character of the barcode</summary>
		///<param name="b">Character of the barcode</param>
		///<param name="offsetX">X coordinates for next charcter</param>
		///<param name="y">Top Y position of this character</param>
		///<param name="height">Height of this character</param>
		///<param name="barWidth">Width of a space used for calculation</param>
		internal override float Render(char b, float offsetX, float y, float height, float barWidth)
		{
            // A character missing from the table draws nothing and returns width 0.
            var symb = (BarcodeSymbol)barcodeSymbols[b];
			var initialOffset = offsetX;

			offsetX = Left + offsetX;
			if (symb != null)
			{
				for(int i = 0; i < symb.Representation.Length; i++)
				{
					if (i % 2 == 0)
					{
						CBarcodeHelper.FillRectangle(offsetX, y, symb.Representation[i] * barWidth, height, barColor);
					}
					offsetX += symb.Representation[i] * barWidth;
				}
			}
			// The width drawn, relative to the start. For elements {1, 1, 2} at barWidth 0.5 this
			// is 2.0.
			return offsetX - Left - initialOffset;
		}
		///<summary>Returns the width of a given character</summary>
		///<param name="b">Character of barcode</param>
		internal virtual float GetSymbolWidth(char b)
		{
            var symb = (BarcodeSymbol)barcodeSymbols[b];
			if (symb == null)
				return 0.0f;

		    // Width in modules, at one unit per module.
		    return symb.GetWidth(1.0f);
		}
		///<summary>Returns the width of the barcode</summary>
		protected internal virtual float GetBarcodeWidth()
		{
			// Quiet zones are included. Gaps go only between symbols. Widths 10, 9, 10 with gap 1
			// and quiet zones 2 give 2+10+1+9+1+10+2 = 35.
			float width = LeftQuietZone;
			string barcodeSymbols = GetBarcodeSymbols();

			for (int i = 0; i < barcodeSymbols.Length; i++)
			{
				width += GetSymbolWidth(barcodeSymbols[i]);
				if (i != (barcodeSymbols.Length - 1))
					width += intercharacterGapSize;
			}

			width += RightQuietZone;
			return width;
		}
		///<summary>
		/// Given a check value, returns associated barcode character
		///</summary>
		///<param name="checkValue">Given checksum representation</param>
		protected char GetSymbolByValue(int checkValue)
		{
            // Hashtable enumeration order is unspecified, so check values must be unique for a
            // stable result. Returns '\0' when nothing matches.
            foreach (DictionaryEntry kvp in this.barcodeSymbols)
		    {
                var barcode4NetSymbol = (BarcodeSymbol)kvp.Value;
                if (barcode4NetSymbol.CheckValue == checkValue)
                    return barcode4NetSymbol.Character;
		     }
		    return '\0';
		}
		///<summary>Derived class should override this method and calculate the 1D checksum</summary>
		protected internal virtual char[] GetCheckSumSymbols()
		{
			return null;
		}
		///<summary>Returns the raw data, including header / footer chars</summary>
		protected virtual string GetBarcodeSymbols()
		{
			// '\0' means the barcode has no start or stop symbol.
			string start = startSymbol == '\0' ? "" : new String(startSymbol, 1);
			string stop  = stopSymbol  == '\0' ? "" : new String(stopSymbol,  1);
			char[] checkSumSymbols = null;
			string checkSumSymbolsString = "";
			if (enableCheckSum)
			{
				// Only called when the checksum is enabled, and a null result adds nothing.
				checkSumSymbols = GetCheckSumSymbols();
				if (checkSumSymbols != null) 
				{
					for (int i = 0; i < checkSumSymbols.Length; i++) 
					{
						checkSumSymbolsString += checkSumSymbols[i];
					}
				}
			}
			// Order is start, data, checksum, stop.
			string barcodeSymbols = start + GetDataToEncode(this.data) + checkSumSymbolsString + stop;
			return barcodeSymbols;
		}
		///<summary>Returns the human readable text</summary>
		protected virtual string GetBarcodeText()
		{
			// Start and stop symbols never appear in the text. Check characters appear only when
			// displayCheckSum is set, and GetCheckSumSymbols returns null when the checksum is
			// disabled.
			string text = this.data;
			char[] checkSumSymbols = GetCheckSumSymbols();
			if (displayCheckSum && checkSumSymbols != null)
			{
				for (int i = 0; i < checkSumSymbols.Length; i++) 
				{
					text += checkSumSymbols[i];
				}
			}
			return text;
		}
		///<summary>Derived class possible wants to remove the stop/start character from original data</summary>
		///<param name="originalData">Original data</param>
		protected virtual string GetDataToEncode(string originalData)
		{
			return originalData;
		}
		///<summary>Derived class should respond to this method - to indicate which characters can be embedded in raw data, for a given barcode</summary>
		///<param name="characterCode">Chracter to check</param>
		public override bool IsValidCharacterCode(byte characterCode)
		{
			// The byte is cast to char, so only codes 0 to 255 can be tested.
			return (allowedSymbols.IndexOf((char)characterCode) != -1);
		}
	}
}
