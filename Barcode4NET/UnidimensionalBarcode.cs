using System;
using System.Drawing;
using System.Collections;
namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// Represents an unidimensional barcode.(Abstract class)
    /// </summary>
    public abstract class UnidimensionalBarcode : Barcode
    {
        /// <summary>
        /// Checksum-enabled flag. If checksum is enabled barcode data is followed by its check symbol(s).
        /// </summary>
        protected bool enableCheckSum;
        /// <summary>
        /// Defines data text location for this barcode.
        /// </summary>
        protected BarcodeTextLocation dataDisplayLocation;
        /// <summary>
        /// Defines if the checksum symbol as export in textual data.
        /// </summary>
        protected bool displayCheckSum;
        /// <summary>
        /// Defines if the barcode start and stop markers are rendered graphically.
        /// </summary>
        protected bool displayStartStopSymbols;
        /// <summary>
        /// Required lengths for barcode data.
        /// </summary>
        protected int[] requiredLength;
        /// <summary>
        /// Barcode starting symbol.
        /// </summary>
        protected char startSymbol;
        /// <summary>
        /// Barcode ending symbol.
        /// </summary>
        protected char stopSymbol;
        /// <summary>
        /// Size of gaps among barcode data symbols.
        /// </summary>
        protected float intercharacterGapSize;
        /// <summary>
        /// Allowed barcode symbols.
        /// </summary>
        protected string allowedSymbols;
        /// <summary>
        /// List of available barcode symbols.
        /// </summary>
        protected Hashtable barcodeSymbols;
        /// <summary>
        /// Default ctor.
        /// </summary>
        public UnidimensionalBarcode()
        {
            this.enableCheckSum = false;
            this.xDimension = 12.0f;
            this.yDimension = 500f;
            this.dataDisplayLocation = BarcodeTextLocation.Below;
            this.displayCheckSum = false;
            this.intercharacterGapSize = 1f;
            // Quiet zones are counted in modules; rendering and width code multiply them by the
            // module size.
            leftQuietZone = rightQuietZone = 2;
            topQuietZone = bottomQuietZone = 2;
            this.requiredLength = null;
            this.startSymbol = '\0';
            this.stopSymbol = '\0';
            this.displayStartStopSymbols = true;
            // With no allowed symbols, any non-empty data fails ValidateData and
            // IsValidCharacterCode returns false for every code.
            this.allowedSymbols = "";
            this.barcodeSymbols = new Hashtable();
            // Initialize runs last so a subclass override can replace these defaults; this virtual
            // call executes before any derived constructor body.
            Initialize();
        }
        /// <summary>
        /// Constructs an unidimensional barcode using the specified data.
        /// </summary>
        /// <param name="data">Barcode data</param>
        public UnidimensionalBarcode(string data)
            : this()
        {
            // Data is assigned only after Initialize, so it is set once the subclass symbol rules
            // are in place.
            this.Data = data;
        }
        /// <summary>
        /// Gets/Sets the Checksum-enabled flag. 
        /// If checksum is enabled barcode data is followed by its check symbol(s).
        /// </summary>
        /// <remarks>for details on barcode symbols checksum one must refer to appropriate reference fonts</remarks>
        public bool EnableCheckSum
        {
            get
            {
                return enableCheckSum;
            }
            set
            {
                enableCheckSum = value;
            }
        }
        /// <summary>
        /// Gets/Sets the barcode data text display location. 
        /// </summary>
        public BarcodeTextLocation DataDisplayLocation
        {
            get
            {
                return this.dataDisplayLocation;
            }
            set
            {
                this.dataDisplayLocation = value;
            }
        }
        /// <summary>
        /// Gets/Sets if the checksum symbol as export in textual data.
        /// </summary>
        public bool DisplayCheckSum
        {
            get
            {
                return displayCheckSum;
            }
            set
            {
                displayCheckSum = value;
            }
        }
        /// <summary>
        /// Gets/Sets if the barcode start and stop markers are rendered graphically.
        /// </summary>
        public bool DisplayStartStopSymbols
        {
            get
            {
                return displayStartStopSymbols;
            }
            set
            {
                displayStartStopSymbols = value;
            }
        }
        /// <summary>
        /// Gets/Sets the required lengths for barcode data.
        /// </summary>
        internal int[] RequiredLength
        {
            get
            {
                return requiredLength;
            }
            set
            {
                requiredLength = value;
            }
        }
        /// <summary>
        /// Gets/Sets the barcode starting symbol.
        /// </summary>
        internal char StartSymbol
        {
            get
            {
                return startSymbol;
            }
            set
            {
                startSymbol = value;
            }
        }
        /// <summary>
        /// Gets/Sets the barcode ending symbol.
        /// </summary>
        internal char StopSymbol
        {
            get
            {
                return stopSymbol;
            }
            set
            {
                stopSymbol = value;
            }
        }
        /// <summary>
        /// Gets/Sets the size of gaps among barcode data symbols.
        /// </summary>
        internal float IntercharacterGapSize
        {
            get
            {
                return intercharacterGapSize;
            }
            set
            {
                intercharacterGapSize = value;
            }
        }
        /// <summary>
        /// Gets/Sets the allowed barcode symbols.
        /// </summary>
        internal string AllowedSymbols
        {
            get
            {
                return allowedSymbols;
            }
            set
            {
                allowedSymbols = value;
            }
        }
        /// <summary>
        /// Gets/Sets the list of available barcode symbols.
        /// </summary>
        internal Hashtable BarcodeSymbols
        {
            get
            {
                return barcodeSymbols;
            }
            set
            {
                barcodeSymbols = value;
            }
        }
        /// <summary>
        /// Initializes barcode properties with appropriate values.
        /// </summary>
        protected override void Initialize()
        {
        }
        /// <summary>
        /// Gets barcode width.
        /// </summary>
        /// <returns>Width</returns>
        protected override float GetActualWidth()
        {
            float baseCharWidth = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            // Module count from GetBarcodeWidth times one module in points; for example, 39
            // modules at 0.5 points give 19.5 points.
            float barcodeWidth = (GetBarcodeWidth() * baseCharWidth);
            return barcodeWidth;
        }
        /// <summary>
        /// Gets the barcode height.
        /// </summary>
        /// <returns>Height</returns>
        protected override float GetActualHeight()
        {
            float baseCharWidth = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            // The module width also serves as the vertical unit for the top and bottom quiet
            // zones.
            float barcodeHeight = graphicsUtil.ConvertToPointsY(yDimension, xDimensionUnit) + (topQuietZone + bottomQuietZone) * baseCharWidth;//quiet zones
            if (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.Below)
            {// +two text display locations
                // Only Above and Below reserve an extra text line; "Ag" gives a height that covers
                // ascender and descender. Other locations get no extra space.
                barcodeHeight += graphicsUtil.MeasureText(font, "Ag").Height;
            }
            return barcodeHeight + base.GetActualHeight();// Base class behavior
        }
        /// <summary>
        /// Checks if the specified data complies with the underlying barcode standard.
        /// </summary>
        /// <param name="rawData">Data to check</param>
        /// <returns>True if underlying data complies with the underlying barcode standard</returns>
        protected internal override bool ValidateData(string rawData)
        {
            // Null or empty data counts as valid, so clearing the data never fails here.
            if (rawData == null || rawData.Length == 0)
            {
                return true;
            }
            for (int i = 0; i < rawData.Length; i++)
            {
                if (allowedSymbols.IndexOf(rawData[i]) == -1)
                    return false;
            }
            // A null list accepts any length; otherwise the length must equal one entry exactly,
            // so {21, 29} accepts 21 or 29 characters and nothing between.
            if (requiredLength != null)
            {
                for (int i = 0; i < requiredLength.Length; i++)
                {
                    if (rawData.Length == requiredLength[i])
                        return true;
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Renders barcode using GDI+.
        /// </summary>
        protected internal override void Render()
        {
            string barcodeSymbols = GetBarcodeSymbols();
            float moduleUnit = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            float barcodeWidth = GetBarcodeWidth() * moduleUnit;
            // With zero width nothing is drawn, not even the background.
            if (barcodeWidth == 0)
                return;
            float textSectionWidth = 0;
            float textSectionHeight = 0;
            float barcodeHeight = GetActualHeight();
            float backgroundWidth = base.ActualWidth;
            float y = this.top + this.topQuietZone * moduleUnit;
            string barcodeText = GetBarcodeText();
            if (this.dataDisplayLocation != BarcodeTextLocation.None)
            {
                SizeF textSize = graphicsUtil.MeasureText(this.font, barcodeText);
                textSectionWidth = textSize.Width;
                textSectionHeight = textSize.Height;
            }
            if (!backColor.IsEmpty)
            {
                graphicsUtil.FillRectangle(left, top, backgroundWidth, barcodeHeight, backColor);
            }
            // Bars start below whatever height RenderTrialMessage reports.
            SizeF trialMessageSize = RenderTrialMessage();
            y += trialMessageSize.Height;
            // From here on barcodeHeight excludes the quiet zones; it bounds the text box drawn
            // below.
            barcodeHeight -= (this.topQuietZone + this.bottomQuietZone) * moduleUnit;
            float barcodeSymbolHeight = graphicsUtil.ConvertToPointsY(this.yDimension, xDimensionUnit);
            if (this.dataDisplayLocation != BarcodeTextLocation.None)
            {
                if (this.dataDisplayLocation == BarcodeTextLocation.Above || this.dataDisplayLocation == BarcodeTextLocation.Below)
                {
                    if (this.dataDisplayLocation == BarcodeTextLocation.Above)
                    {
                        // Above moves the bars down by one text line; Below leaves the text under
                        // the bars, in the space GetActualHeight reserved.
                        y += textSectionHeight;
                    }
                }
            }
            // X is relative to left; RenderCharacter adds left itself.
            float currentCharX = this.leftQuietZone * moduleUnit;
            for (int i = 0; i < barcodeSymbols.Length; i++)
            {
                float wh = RenderCharacter(barcodeSymbols[i], currentCharX, y, barcodeSymbolHeight, moduleUnit);
                currentCharX += wh + this.intercharacterGapSize * moduleUnit;
            }
            if (this.dataDisplayLocation != BarcodeTextLocation.None)
            {
                // Only Above and AboveEmbedded align the text to the top; every other location
                // aligns it to the bottom.
                TextAlignment dataDisplayMethod = this.dataDisplayLocation == BarcodeTextLocation.Above || this.dataDisplayLocation == BarcodeTextLocation.AboveEmbedded ? TextAlignment.TopCenter : TextAlignment.BottomCenter;
                graphicsUtil.DrawText(barcodeText, font, left, top + topQuietZone * moduleUnit + trialMessageSize.Height,
                    barcodeWidth, barcodeHeight - trialMessageSize.Height
                    , textSectionWidth, dataDisplayMethod, this.textColor, backColor);
            }
        }
        /// <summary>
        /// Rendres a character.
        /// </summary>
        /// <param name="charToRender">Character to render</param>
        /// <param name="x">X coord.</param>
        /// <param name="y">Y coord.</param>
        /// <param name="height">Height</param>
        /// <param name="moduleUnit">Module unit.</param>
        /// <returns>Rendered character width.</returns>
        internal override float RenderCharacter(char charToRender, float x, float y, float height, float moduleUnit)
        {
            // Bars alternate bar and space starting with a bar, so only even indices are filled.
            // Example: Bars {2, 1, 1} at 0.5 points per module draws 1 point of bar, skips 0.5,
            // draws 0.5, and returns 2.
            Barcode4NET.BarcodeSymbol bs = (BarcodeSymbol)barcodeSymbols[charToRender];
            float initialX = x;
            x += this.left;
            // A character with no entry in barcodeSymbols draws nothing and has zero width.
            if (bs != null)
            {
                for (int i = 0; i < bs.Bars.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        graphicsUtil.FillRectangle(x, y, bs.Bars[i] * moduleUnit, height, barColor);
                    }
                    x += bs.Bars[i] * moduleUnit;
                }
            }
            // Returns the width only, without the left offset added above.
            return x - this.left - initialX;
        }
        /// <summary>
        /// Gets the character width.
        /// </summary>
        /// <param name="charToRender">Character to render.</param>
        /// <returns>Character width.</returns>
        internal virtual float GetCharWidth(char charToRender)
        {
            Barcode4NET.BarcodeSymbol bs = (BarcodeSymbol)barcodeSymbols[charToRender];
            if (bs == null)
                return 0;
            return bs.GetWidth(1);
        }
        /// <summary>
        /// Gets the barcode width.
        /// </summary>
        /// <returns>Barcode width.</returns>
        protected internal virtual float GetBarcodeWidth()
        {
            // Width is in modules: left quiet zone, symbol widths, one gap between neighbours,
            // then the right quiet zone. Example: 3 symbols of 11 modules with gap 1 and quiet
            // zones of 2 give 2 + 33 + 2 + 2 = 39.
            float width = leftQuietZone;
            string barcodeSymbols = GetBarcodeSymbols();
            for (int i = 0; i < barcodeSymbols.Length; i++)
            {
                width += GetCharWidth(barcodeSymbols[i]);
                if (i != barcodeSymbols.Length - 1)
                {
                    width += this.intercharacterGapSize;
                }
            }
            width += rightQuietZone;
            return width;
        }
        /// <summary>
        /// Gets the symbol representing the specified value from barcode list.
        /// </summary>
        /// <param name="checkValue">Value used to retrieve barcode symbol</param>
        /// <returns>Barcode symbol</returns>
        protected char GetSymbolByValue(int checkValue)
        {
            foreach (DictionaryEntry d in barcodeSymbols)
            {
                BarcodeSymbol bs = (BarcodeSymbol)d.Value;
                // Start and stop symbols are skipped even if they share the check value. Hashtable
                // order is unspecified, so when several symbols share a value the first match is
                // not predictable; '\0' means none matched.
                if (bs.CheckValue == checkValue && bs.Symbol != startSymbol && bs.Symbol != stopSymbol)
                    return bs.Symbol;
            }
            return '\0';
        }
        /// <summary>
        /// Gets Barcode checksum symbols.
        /// </summary>
        /// <returns>List of check symbols.</returns>
        protected internal virtual char[] GetCheckSumSymbols()
        {
            // Null means no check symbols; callers here test for it.
            return null;
        }
        /// <summary>
        /// Gets Barcode symbols (with start and stop markers and checksum) 
        /// </summary>
        /// <returns>List of barcode symbols</returns>
        protected virtual string GetBarcodeSymbols()
        {
            // '\0' marks no start or stop symbol. This version adds them whenever set, regardless
            // of displayStartStopSymbols.
            string startSymbol = (this.startSymbol == '\0') ? "" : new string(this.startSymbol, 1);
            string stopSymbol = (this.stopSymbol == '\0') ? "" : new string(this.stopSymbol, 1);
            char[] checkSumSymbols = null;
            string checkSymbol = "";
            if (enableCheckSum)
            {
                checkSumSymbols = GetCheckSumSymbols();
                if (checkSumSymbols != null)
                {
                    for (int i = 0; i < checkSumSymbols.Length; i++)
                    {
                        checkSymbol = checkSymbol + checkSumSymbols[i];
                    }
                }
            }
            // Order is start, data, check symbols, then stop.
            string barcodeSymbols = startSymbol + GetDataToEncode(this.data) + checkSymbol + stopSymbol;
            return barcodeSymbols;
        }
        /// <summary>
        /// Gets barcode data text.
        /// </summary>
        /// <returns>Data text.</returns>
        protected virtual string GetBarcodeText()
        {
            //start and stop should not appear here...
            string dataToShow = this.data;
            char[] checkSumSymbols = GetCheckSumSymbols();
            // Whether check symbols appear in the text depends only on displayCheckSum, not on
            // enableCheckSum.
            if (this.displayCheckSum && checkSumSymbols != null)
            {
                for (int i = 0; i < checkSumSymbols.Length; i++)
                {
                    dataToShow = dataToShow + checkSumSymbols[i];
                }
            }
            return dataToShow;
        }
        /// <summary>
        /// Gets data to encode based on original data
        /// Usefull for Barcode128 where data to encode doesnt resemble 
        /// the encoded data.
        /// </summary>
        /// <param name="originalData">Original data</param>
        /// <returns>Data to encode.</returns>
        protected virtual string GetDataToEncode(string originalData)
        {
            // By default the data is encoded as given.
            return originalData;
        }
        /// <summary>
        /// Checks if the specified character code could be rendered using this type of barcode.
        /// </summary>
        /// <param name="characterCode">Character to check.</param>
        /// <returns><b>true</b> if the specified character code could be rendered using this type of barcode.</returns>
        public override bool IsValidCharacterCode(byte characterCode)
        {
            // The byte covers codes 0 to 255 only.
            return (allowedSymbols.IndexOf((char)characterCode) != -1);
        }
    }

}
