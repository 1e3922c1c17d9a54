/*
 * Draws EAN-style barcodes in two layouts, with an optional two- or five-digit supplement after
 * the main symbol. Digits plus a computed check digit become a string of symbol keys: start, left
 * digits shifted into set A or set B by a per-first-digit table, middle, right digits as set C,
 * stop. The derived classes set the digit counts, grouping and split flags in Initialize. Sizing
 * and drawing share that key string. GetActualWidth and GetActualHeight add room for text drawn
 * inside the bar area and for the supplement. Render then draws bars, the grouped text, any
 * separate check digit and the supplement.
 */
using System;
using System.Text;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// Base class for EAN barcodes with an optional 2 or 5 digit supplement
    /// </summary>
    public abstract class EANBarcode : UnidimensionalBarcode
    {
        /// <summary>
        /// This is the interleaving number of digits encoded - depending on the type of EAN. 
        /// EAN_13 is 6 and EAN_8 is 4. 
        /// </summary>
        protected int groupEncodeCount;

        /// <summary>
        /// This is the number of characters displayed as data - depends on EAN_13 or EAN_8
        /// </summary>
        protected int groupDisplayCount;

        /// <summary>
        /// stores the supplement value (2 or 5 digit number)
        /// </summary>
        protected string supplement;

        /// <summary>
        /// Stores the display location of the supplement text
        /// </summary>
        protected BarcodeTextLocation supplementDisplayLocation;

        /// <summary>
        /// stores the height of the supplement
        /// </summary>
        protected float supplementYDimension;

        /// <summary>
        /// Number of modules per encoded digit (set to 7 in Initialize); Render multiplies it by
        /// the x-dimension and the group size to get the width of each text group.
        /// </summary>
        private int characterModules;
        /// <summary>
        /// Gap, in x-dimensions, between the main barcode and the supplement; getSupplementWidth
        /// adds it, and RenderSupplement takes it back off to find where the supplement bars start.
        /// </summary>
        private float supplementXdimStart;

        /// <summary>
        /// stores whether the checkdigit should be shown separately
        /// </summary>
        protected bool separateCheckDigit;

        /// <summary>
        /// stores whether the data should be displayed in chunks separated by the middlesymbol
        /// </summary>
        protected bool splitData;

        /// <summary>
        /// stores the value of the middle symbol (for splitting data display)
        /// </summary>
        protected char middleSymbol;

        /// <summary>
        /// Indexed by the first digit; each of the six entries is 0 or 16 and is added to one
        /// left-hand digit, moving it from the set A keys to the set B keys.
        /// </summary>
        byte[][] correctionLeft;
        /// <summary>
        /// Indexed by a two-digit supplement's value mod 4; supplies the 0 or 16 added to each of
        /// its two digits.
        /// </summary>
        byte[][] supplementTable01;
        /// <summary>
        /// Indexed by a five-digit supplement's check value (0 to 9); supplies the 0 or 16 added to
        /// each of its five digits.
        /// </summary>
        byte[][] supplementTable02;

        /// <summary>
        /// default constructor
        /// </summary>
        public EANBarcode()
        {
            // Default supplement height, converted with the same unit as the x-dimension when
            // drawn; an empty supplement means none is drawn or measured.
            supplementYDimension = 200;
            supplementDisplayLocation = BarcodeTextLocation.Above;
            supplement = "";
        }

        /// <summary>
        /// Same supplement defaults as the parameterless constructor, with the data passed on to
        /// the base class.
        /// </summary>
        public EANBarcode(String data)
            : base(data)
        {
            supplementYDimension = 200;
            supplementDisplayLocation = BarcodeTextLocation.Above;
            supplement = "";
        }

        /// <summary>
        /// Gets or sets the supplement value
        /// </summary>
        /// <remarks>
        /// Supplement needs to be either a two digit number or a 5 digit value for
        /// the supplement to work. These values are essentially like bullet riders.
        /// 5-digit supplements are typically used to indicate suggested retail price 
        /// there are other indicators too. Check EAN/UPC barcode standards for more information
        /// </remarks>
        public string Supplement
        {
            get
            {
                return supplement;
            }
            set
            {
                //only add supplement if length of 2 or 5
                if (value != null && value.Length > 0)
                {
                    for (int i = 0; i < value.Length; i++)
                    {
                        // Every character must appear in allowedSymbols, which Initialize sets to
                        // the ten digits, so letters or spaces throw before the length is checked.
                        if (allowedSymbols.IndexOf(value[i]) == -1)
                            throw new ArgumentOutOfRangeException("Supplement", value,
                                "Supplement contains characters that are not accepted by the barcode specification");
                    }
                    // Only lengths 2 and 5 pass, so "123" throws; null or empty skips every check
                    // and clears the supplement.
                    if (value.Length != 2 && value.Length != 5)
                        throw new ArgumentOutOfRangeException("Supplement", value,
                            "Supplement length must be 2 or 5 digits.");
                }

                supplement = value;
            }
        }

        /// <summary>
        /// Gets or sets the supplement display location (above or below primary barcode)
        /// </summary>
        public BarcodeTextLocation SupplementDisplayLocation
        {
            get { return supplementDisplayLocation; }
            set
            {
                supplementDisplayLocation = value;
            }
        }

        /// <summary>
        /// Gets or sets the supplement height (in mm or inch). This is different to the
        /// YDimension of the barcode which is of the primary barcode
        /// </summary>
        public float SupplementYDimension
        {
            get
            {
                return supplementYDimension;
            }
            set
            {
                // Zero or negative heights are refused so the supplement bars always have a
                // positive height.
                if (value <= 0)
                    throw new ArgumentOutOfRangeException("YDimension",
                        "YDimension can not be less than or equal to zero.");

                supplementYDimension = value;
            }
        }

        /// <summary>
        /// sets the default values
        /// </summary>
        protected override void Initialize()
        {
            // Must be set here because the splitData text layout in Render multiplies it by
            // groupEncodeCount.
            characterModules = 7;
            supplementXdimStart = 10;

            // Releases the previous font before replacing it, since Initialize may run on an
            // instance that already has one.
            if (font != null)
                font.Dispose();
            font = new Font("Arial", 8, GraphicsUnit.Point);

            // These three keys match the last entries of the symbol table below, so
            // GetBarcodeSymbols can wrap the data with them.
            startSymbol = '\u00FD';
            middleSymbol = '\u00FE';
            stopSymbol = '\u00FF';
            // Also governs which characters the Supplement setter accepts.
            allowedSymbols = "0123456789";
            intercharacterGapSize = 0;

            // With the checksum on, GetBarcodeText always appends one check digit, and every text
            // and encoding step below expects it there.
            enableCheckSum = true;
            displayCheckSum = true;

            dataDisplayLocation = BarcodeTextLocation.BelowEmbedded;
            supplementDisplayLocation = BarcodeTextLocation.Above;

            // initialize correctionLeft
            correctionLeft = new byte[10][];
            // Row 0 is all zeros, so with first digit 0 all six left digits stay in set A; row 1
            // moves the third, fifth and sixth into set B.
            correctionLeft[0] = new byte[] { 0, 0, 0, 0, 0, 0 };
            correctionLeft[1] = new byte[] { 0, 0, 16, 0, 16, 16 };
            correctionLeft[2] = new byte[] { 0, 0, 16, 16, 0, 16 };
            correctionLeft[3] = new byte[] { 0, 0, 16, 16, 16, 0 };
            correctionLeft[4] = new byte[] { 0, 16, 0, 0, 16, 16 };
            correctionLeft[5] = new byte[] { 0, 16, 16, 0, 0, 16 };
            correctionLeft[6] = new byte[] { 0, 16, 16, 16, 0, 0 };
            correctionLeft[7] = new byte[] { 0, 16, 0, 16, 0, 16 };
            correctionLeft[8] = new byte[] { 0, 16, 0, 16, 16, 0 };
            correctionLeft[9] = new byte[] { 0, 16, 16, 0, 16, 0 };

            supplementTable01 = new byte[4][];
            supplementTable01[0] = new byte[] { 0, 0 };
            supplementTable01[1] = new byte[] { 0, 16 };
            supplementTable01[2] = new byte[] { 16, 0 };
            supplementTable01[3] = new byte[] { 16, 16 };

            supplementTable02 = new byte[10][];
            supplementTable02[0] = new byte[] { 16, 16, 0, 0, 0 };
            supplementTable02[1] = new byte[] { 16, 0, 16, 0, 0 };
            supplementTable02[2] = new byte[] { 16, 0, 0, 16, 0 };
            supplementTable02[3] = new byte[] { 16, 0, 0, 0, 16 };
            supplementTable02[4] = new byte[] { 0, 16, 16, 0, 0 };
            supplementTable02[5] = new byte[] { 0, 0, 16, 16, 0 };
            supplementTable02[6] = new byte[] { 0, 0, 0, 16, 16 };
            supplementTable02[7] = new byte[] { 0, 16, 0, 16, 0 };
            supplementTable02[8] = new byte[] { 0, 16, 0, 0, 16 };
            supplementTable02[9] = new byte[] { 0, 0, 16, 0, 16 };

            // fill symbols into the hashtable
            // this member is defined in the base class and kept for all classes to use.
            // set A
            barcodeSymbols['\u0000'] = new BarcodeSymbol('\u0000', 0, new byte[] { 0, 3, 2, 1, 1 });
            // Set A keys are the raw values 0 to 9, reached as a digit minus '0' in
            // GetDataToEncode.
            barcodeSymbols['\u0001'] = new BarcodeSymbol('\u0001', 1, new byte[] { 0, 2, 2, 2, 1 });
            barcodeSymbols['\u0002'] = new BarcodeSymbol('\u0002', 2, new byte[] { 0, 2, 1, 2, 2 });
            barcodeSymbols['\u0003'] = new BarcodeSymbol('\u0003', 3, new byte[] { 0, 1, 4, 1, 1 });
            barcodeSymbols['\u0004'] = new BarcodeSymbol('\u0004', 4, new byte[] { 0, 1, 1, 3, 2 });
            barcodeSymbols['\u0005'] = new BarcodeSymbol('\u0005', 5, new byte[] { 0, 1, 2, 3, 1 });
            barcodeSymbols['\u0006'] = new BarcodeSymbol('\u0006', 6, new byte[] { 0, 1, 1, 1, 4 });
            barcodeSymbols['\u0007'] = new BarcodeSymbol('\u0007', 7, new byte[] { 0, 1, 3, 1, 2 });
            barcodeSymbols['\u0008'] = new BarcodeSymbol('\u0008', 8, new byte[] { 0, 1, 2, 1, 3 });
            barcodeSymbols['\t'] = new BarcodeSymbol('\t', 9, new byte[] { 0, 3, 1, 1, 2 });
            // set B
            barcodeSymbols['\u0010'] = new BarcodeSymbol('\u0010', 0, new byte[] { 0, 1, 1, 2, 3 });
            // Set B keys are the set A keys plus 16, reached by adding a correction entry of 16.
            barcodeSymbols['\u0011'] = new BarcodeSymbol('\u0011', 1, new byte[] { 0, 1, 2, 2, 2 });
            barcodeSymbols['\u0012'] = new BarcodeSymbol('\u0012', 2, new byte[] { 0, 2, 2, 1, 2 });
            barcodeSymbols['\u0013'] = new BarcodeSymbol('\u0013', 3, new byte[] { 0, 1, 1, 4, 1 });
            barcodeSymbols['\u0014'] = new BarcodeSymbol('\u0014', 4, new byte[] { 0, 2, 3, 1, 1 });
            barcodeSymbols['\u0015'] = new BarcodeSymbol('\u0015', 5, new byte[] { 0, 1, 3, 2, 1 });
            barcodeSymbols['\u0016'] = new BarcodeSymbol('\u0016', 6, new byte[] { 0, 4, 1, 1, 1 });
            barcodeSymbols['\u0017'] = new BarcodeSymbol('\u0017', 7, new byte[] { 0, 2, 1, 3, 1 });
            barcodeSymbols['\u0018'] = new BarcodeSymbol('\u0018', 8, new byte[] { 0, 3, 1, 2, 1 });
            barcodeSymbols['\u0019'] = new BarcodeSymbol('\u0019', 9, new byte[] { 0, 2, 1, 1, 3 });//9
            // set C -- invert bars and spaces of set A
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[] { 3, 2, 1, 1 });
            // Set C is keyed by the digit characters themselves, so the right half of the data is
            // appended unchanged.
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[] { 2, 2, 2, 1 });
            barcodeSymbols['2'] = new BarcodeSymbol('2', 2, new byte[] { 2, 1, 2, 2 });
            barcodeSymbols['3'] = new BarcodeSymbol('3', 3, new byte[] { 1, 4, 1, 1 });
            barcodeSymbols['4'] = new BarcodeSymbol('4', 4, new byte[] { 1, 1, 3, 2 });
            barcodeSymbols['5'] = new BarcodeSymbol('5', 5, new byte[] { 1, 2, 3, 1 });
            barcodeSymbols['6'] = new BarcodeSymbol('6', 6, new byte[] { 1, 1, 1, 4 });
            barcodeSymbols['7'] = new BarcodeSymbol('7', 7, new byte[] { 1, 3, 1, 2 });
            barcodeSymbols['8'] = new BarcodeSymbol('8', 8, new byte[] { 1, 2, 1, 3 });
            barcodeSymbols['9'] = new BarcodeSymbol('9', 9, new byte[] { 3, 1, 1, 2 });

            //supplements 
            barcodeSymbols['\u00F0'] = new BarcodeSymbol('\u00F0', 0, new byte[] { 1, 1, 2 });
            // Supplement start, supplement separator and the start, middle and stop keys;
            // GetSupplementData and GetBarcodeSymbols emit these exact characters.
            barcodeSymbols['\u00F1'] = new BarcodeSymbol('\u00F1', 1, new byte[] { 0, 1, 1 });
            barcodeSymbols['\u00FD'] = new BarcodeSymbol('\u00FD', 0, new byte[] { 1, 1, 1 });
            barcodeSymbols['\u00FE'] = new BarcodeSymbol('\u00FE', 0, new byte[] { 0, 1, 1, 1, 1, 1 });
            barcodeSymbols['\u00FF'] = new BarcodeSymbol('\u00FF', 0, new byte[] { 1, 1, 1 });
        }

        /// <summary>
        /// Returns the first digit of the actual data.
        /// </summary>
        protected virtual string GetFirstDigit()
        {
            // Takes the first character of the full displayed text, including any prefix, so it
            // comes from the same string that drives the correction table.
            string text = GetBarcodeText();
            return text.Substring(0, 1);
        }

        /// <summary>
        /// Gets the actual barcode width
        /// </summary>
        protected override float GetActualWidth()
        {
            // Starts from the base width of the bars and quiet zones, then adds space for text
            // that sits beside the bars.
            float width = base.GetActualWidth();
            //if embedded text then adjust for the gaps in the barcode
            if (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded
                || dataDisplayLocation == BarcodeTextLocation.BelowEmbedded)
            {
                // In the embedded layouts the first digit is drawn to the left of the bars, so its
                // measured width is added.
                string firstDigit = GetFirstDigit();
                if (firstDigit.Length > 0)
                    width += BarcodeGraphics.MeasureString(font, firstDigit).Width;

                // On the right, either the separate check digit's width is reserved or, if there
                // is none, a space as wide as the first digit, which balances the symbol.
                if (separateCheckDigit)
                {
                    char[] checkSum = GetCheckSumSymbols();
                    width += BarcodeGraphics.MeasureString(font, new String(checkSum)).Width;
                }
                else if (firstDigit.Length > 0)
                    width += BarcodeGraphics.MeasureString(font, firstDigit).Width;
            }

            // Supplement space is added in every layout; it is zero when no supplement is set.
            width += getSupplementWidth();
            return width;
        }

        /// <summary>
        /// Gets the actual height of the barcode
        /// </summary>
        protected override float GetActualHeight()
        {
            // The x-dimension in drawing units; the quiet zones are counted in modules and
            // multiplied by it.
            float xdim = BarcodeGraphics.ConvertUnit(xDimension, xDimensionUnit);

            float height = BarcodeGraphics.ConvertUnit(yDimension, xDimensionUnit) + (topQuietZone + bottomQuietZone) * xdim;
            if (dataDisplayLocation != BarcodeTextLocation.None)
            {
                // "Ag" is measured to get a full line height with both ascender and descender.
                float tempHeight = BarcodeGraphics.MeasureString(font, "Ag").Height;
                if (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.Below)
                {
                    height += tempHeight;
                }
                if (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded || dataDisplayLocation == BarcodeTextLocation.BelowEmbedded)
                {
                    // Embedded text only adds half a line, because the other half fits into the
                    // space left by the shortened data bars.
                    height += tempHeight / 2;
                }
            }

            // Adds room for the trial message that Render draws above the bars.
            return height + this.GetTrialMessageHeight();
        }

        /// <summary>
        /// gets the check sum symbol for the barcode
        /// </summary>
        protected internal override char[] GetCheckSumSymbols()
        {
            // Uses the current data field; the overload takes a string so other data can be
            // checked the same way.
            return GetCheckSumSymbols(data);
        }
        /// <summary>
        /// gets the check sum symbol for the given data
        /// </summary>
        protected char[] GetCheckSumSymbols(string data)
        {
            // Works on the prefix plus data, without a check digit, and returns one digit
            // character.
            char[] checkSymbols = new char[1];

            int accumulator = 0;
            bool weightOdd = true;

            string dataToEncode = GetDataPrefix() + data;
            // Walks from the rightmost digit, weighting it 3, then alternating 1 and 3; for
            // "1234567" the sum is 21+6+15+4+9+2+3 = 60.
            for (int i = dataToEncode.Length - 1; i >= 0; i--)
            {
                int weight = weightOdd ? 3 : 1;
                int value = dataToEncode[i] - '0';
                accumulator += value * weight;

                weightOdd = !weightOdd;
            }

            // A sum that is a multiple of ten gives '0', as with 60 above; otherwise the digit is
            // ten minus the remainder, so "12" (2×3 + 1×1 = 7) gives '3'.
            if (accumulator % 10 == 0)
            {
                checkSymbols[0] = '0';
            }
            else
            {
                checkSymbols[0] = (char)('0' + (10 - accumulator % 10));
            }

            return checkSymbols;
        }
        /// <summary>
        /// Gets the text that will be displayed on the barcode
        /// </summary>
        protected override string GetBarcodeText()
        {
            // Builds prefix + data + check digit; this string is both the displayed text and the
            // input to GetDataToEncode, so its first character selects the correction row.
            char[] checkSum = null;
            string checkSumData = "";

            if (enableCheckSum)
            {
                checkSum = GetCheckSumSymbols();
                for (int i = 0; i < checkSum.Length; i++)
                {
                    checkSumData += checkSum[i];
                }
            }
            return GetDataPrefix() + data + checkSumData;
        }

        /// <summary>
        /// method to be overriden by child class to return data appended at the start
        /// </summary>
        protected virtual string GetDataPrefix()
        {
            // Empty by default, which leaves the data unchanged in both the text and the checksum.
            return "";
        }
        /// <summary>
        /// Gets the symbols in ASCII format for rendering
        /// </summary>
        protected override string GetBarcodeSymbols()
        {
            // A zero start or stop character means no symbol, so none is added to the key string.
            string sSymbol = startSymbol == 0 ? "" : Convert.ToString(startSymbol);
            string eSymbol = stopSymbol == 0 ? "" : Convert.ToString(stopSymbol);

            string dataToEncode = GetBarcodeText();
            // For 12 data digits this gives 15 keys: start, six left digits, middle, six right
            // digits, stop; Render relies on that count to find the middle.
            string barcodeSymbols =  sSymbol + GetDataToEncode(dataToEncode) + eSymbol;
            return barcodeSymbols;
        }

        /// <summary>
        /// Gets the encoded version of the data
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            // Expects the full text with the check digit: the first character chooses the
            // correction row and is not itself encoded.
            StringBuilder encodedData = new StringBuilder();

            //find which correction table to use
            int dataChar = originalData[0] - '0';
            // The first character must be a digit; this indexes the ten-row table directly.
            byte[] correction = correctionLeft[(int)dataChar];

            //correct each character
            int dataLen = (originalData.Length - 1) / 2;
            for (int i = 1; i <= dataLen; i++)
            {
                int orgChar = originalData[i] - '0';
                orgChar += correction[i - 1];
                encodedData.Append((char)orgChar);
            }

            //append the middle symbol first
            encodedData.Append(middleSymbol);

            // Everything after the left half, here six characters including the check digit, goes
            // in as set C digit characters.
            encodedData.Append(originalData.Substring(dataLen + 1));
            return encodedData.ToString();
        }

        /// <summary>
        /// Gives the value that picks the supplement correction row; a supplement of any other
        /// length gives 0.
        /// </summary>
        private int GetCheckDigit()
        {
            int check = 0;
            if (supplement.Length == 2)
            {
                // Two-digit rule: the value mod 4, so "34" gives 2 and row {16, 0}.
                int val = int.Parse(supplement);
                check = val % 4;
            }

            if (supplement.Length == 5)
            {
                int digit1 = supplement[0] - '0';
                int digit2 = supplement[1] - '0';
                int digit3 = supplement[2] - '0';
                int digit4 = supplement[3] - '0';
                int digit5 = supplement[4] - '0';

                // Five-digit rule: positions 1, 3 and 5 are weighted 3 and positions 2 and 4
                // weighted 9; for "12345", 27 + 54 = 81, giving 1.
                int odd = (digit1 + digit3 + digit5) * 3;
                int even = (digit2 + digit4) * 9;

                check = (odd + even) % 10;
            }
            return check;
        }

        private string GetSupplementData()
        {
            // The key string starts with the supplement start key; each digit is shifted by its
            // correction entry, and a separator key goes between digits but not after the last.
            StringBuilder supplementData = new StringBuilder();
            supplementData.Append('\u00F0');

            int checkvalue = GetCheckDigit();

            // Chooses the table by length, so this relies on the setter having allowed only 2 or 5
            // digits; "34" becomes start, key 19 (3+16), separator, key 4.
            byte[] correction = supplement.Length == 2 ? supplementTable01[checkvalue] : supplementTable02[checkvalue];

            for (int i = 0; i < supplement.Length; i++)
            {
                int value = supplement[i] - '0';
                value += correction[i];
                supplementData.Append((char)value);
                if (i != supplement.Length - 1)
                    supplementData.Append('\u00F1');
            }
            return supplementData.ToString();
        }

        private float getSupplementWidth()
        {
            float sup_width = 0;
            // No supplement means zero width, so GetActualWidth and RenderSupplement add nothing.
            if (supplement != null && supplement.Length > 0)
            {
                float xdim = BarcodeGraphics.ConvertUnit(xDimension, xDimensionUnit);
                string supplementData = GetSupplementData();
                for (int i = 0; i < supplementData.Length; i++)
                {
                    // Every character from GetSupplementData has an entry in the symbol table
                    // filled in Initialize; its width at one unit per module is scaled by the
                    // x-dimension.
                    BarcodeSymbol symbol = (BarcodeSymbol)barcodeSymbols[supplementData[i]];
                        sup_width += symbol.GetWidth(1.0f) * xdim;
                }

                // Total is the symbol widths plus the gap in front and the right quiet zone.
                sup_width = sup_width + supplementXdimStart * xdim + rightQuietZone * xdim;
            }
            return sup_width;
        }

        /// <summary>
        /// Renders the barcode
        /// </summary>
        protected internal override void Render()
        {
            float xdim = BarcodeGraphics.ConvertUnit(xDimension, xDimensionUnit);
            float ydimMM = BarcodeGraphics.ConvertUnit(yDimension, xDimensionUnit);
            // Both sizes include the supplement and text space, so the background rectangle covers
            // everything drawn.
            float actualHeight = GetActualHeight();
            float actualWidth = GetActualWidth();
            float tempWidth = 0;
            float tempHeight = 0;

            // Text with the check digit, measured once; its height is used for bar shortening,
            // first-digit placement and supplement text.
            string primaryDataToEncode = GetBarcodeText();
            SizeF size = BarcodeGraphics.MeasureString(font, primaryDataToEncode);
            tempWidth = size.Width;
            tempHeight = size.Height;

            SizeF messageSize = this.RenderTrialMessage();

            // Layouts with text outside the bars use the base rendering unchanged, then only add
            // the supplement.
            if (dataDisplayLocation != BarcodeTextLocation.AboveEmbedded && dataDisplayLocation != BarcodeTextLocation.BelowEmbedded)
            {
                base.Render();
                RenderSupplement(actualHeight- (topQuietZone + bottomQuietZone) * xdim, tempHeight, messageSize.Height);
                return;
            }

            // The key string here matches the one GetActualWidth measured through the base class.
            string barcodeSymbols = GetBarcodeSymbols();
            float barcodeWidth = GetBarcodeWidth();

            // A zero bar width means nothing to encode, and nothing is drawn, not even the
            // background.
            if (barcodeWidth == 0)
                return;

            //draw background
            if (!backColor.IsEmpty)
                DrawRectangle(left, top, actualWidth, actualHeight, backColor);

            messageSize = this.RenderTrialMessage();
            // Bars start below the top quiet zone and the trial message.
            float barCodeTop = top + topQuietZone * xdim + messageSize.Height;
            actualHeight -= (topQuietZone + bottomQuietZone) * xdim;

            //draw barcode
            SizeF sizeFirstDigit = BarcodeGraphics.MeasureString(font, GetFirstDigit());
            float firstDigitWidth = sizeFirstDigit.Width;
            float checkNumberWidth = 0;

            if (separateCheckDigit)
            {
                char[] checkSum = GetCheckSumSymbols();
                SizeF size2 = BarcodeGraphics.MeasureString(font, new String(checkSum));
                checkNumberWidth = size2.Width;
            }

            // Bars start after the left quiet zone and the first-digit text width.
            float symbolLeft = firstDigitWidth + leftQuietZone * xdim;
            float embedOffset = 0;
            float defaultOffset = 0;
            float offset = 0;

            for (int i = 0; i < barcodeSymbols.Length; i++)
            {
                // Start, stop and the middle key keep full height; with 15 keys, 15 / 2 = 7 is the
                // middle, and with 11 keys, 5 is.
                if (i == 0 || i == (barcodeSymbols.Length - 1) || (splitData && i == (barcodeSymbols.Length / 2)))
                {
                    defaultOffset = 0;
                }
                else
                {//offset start/middle/end symbols
                    // Data bars are half a text line shorter, leaving room for the embedded
                    // digits.
                    defaultOffset = tempHeight / 2;
                }

                if (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded)
                {
                    // With text above, the bars are moved down half a line, so the shortened bars
                    // keep their bottom edges level with the guards.
                    offset = defaultOffset + tempHeight / 2;
                }

                // RenderSymbol returns the width it drew, which moves the next symbol along with
                // no extra gap.
                embedOffset = this.RenderSymbol(barcodeSymbols[i], symbolLeft, barCodeTop + offset, ydimMM - defaultOffset, xdim);
                symbolLeft += embedOffset;
            }

            //draw the first digit
            #region Draw First Digit

            BarcodeTextLocation textLocation = (dataDisplayLocation == BarcodeTextLocation.AboveEmbedded) ? BarcodeTextLocation.Above : BarcodeTextLocation.Below;
            // EAN-8 returns an empty first digit, which measures zero width, so nothing is drawn
            // left of the bars.
            if (firstDigitWidth > 0)
            {
                DrawText(GetFirstDigit(), font, this.left + leftQuietZone * xdim, barCodeTop + tempHeight / 2,  //x & y
                    firstDigitWidth, actualHeight - tempHeight - messageSize.Height, //width and height
                    firstDigitWidth, textLocation, //size required to display text and its location
                    textColor, Color.Empty);
            }
            #endregion

            #region Draw Rest of text
            // The text groups start three x-dimensions in from the first bar, past the start key.
            float xdimStart = (float)(3 * BarcodeGraphics.ConvertUnit(xDimension, xDimensionUnit));

            if (splitData)
            {
                // Skips the first digit when it is already drawn to the left of the bars.
                int startindex = (firstDigitWidth > 0) ? 1 : 0;
                // Each group's box is as wide as its encoded digits: 7 × 6 = 42 modules for six
                // digits.
                float width = this.characterModules * BarcodeGraphics.ConvertUnit(xDimension, xDimensionUnit) * this.groupEncodeCount;
                // First group: six characters for EAN-13, four for EAN-8.
                string data = primaryDataToEncode.Substring(startindex, groupDisplayCount);
                SizeF size1 = BarcodeGraphics.MeasureString(font, data);
                tempWidth = size1.Width;

                DrawText(data, font, this.left + leftQuietZone * xdim + firstDigitWidth + xdimStart, barCodeTop,  //x & y
                    width, actualHeight - messageSize.Height, //width and height
                    tempWidth, textLocation, //size required to display text and its location
                    textColor, Color.Empty);

                // Second group is the rest, which still ends with the check digit unless it is
                // shown separately.
                data = primaryDataToEncode.Substring(groupDisplayCount + startindex);
                if (separateCheckDigit)
                    data = data.Substring(0, data.Length - 1);
                tempWidth = BarcodeGraphics.MeasureString(font, data).Width;
                // Placed one group width, another three x-dimensions and one more module after the
                // first group.
                DrawText(data, font, this.left + leftQuietZone * xdim + firstDigitWidth + xdimStart + 
                    width + xdimStart + xdim, barCodeTop,  //x & y
                    width, actualHeight - messageSize.Height, //width and height
                    tempWidth, textLocation, //size required to display text and its location
                    textColor, Color.Empty);
            }
            else
            {
                // Single text box spanning requiredLength digits at seven modules each, plus the
                // start offset.
                tempWidth = (float)(this.characterModules * BarcodeGraphics.ConvertUnit(xDimension,
                    xDimensionUnit) * this.requiredLength[0] + xdimStart);

                string data = primaryDataToEncode;
                if (firstDigitWidth > 0)
                    data = data.Substring(1);
                if (separateCheckDigit)
                    data = data.Substring(0, data.Length - 1);

                DrawText(data, font, this.left + leftQuietZone * xdim + firstDigitWidth + 1 + xdimStart, barCodeTop,  //x & y
                    tempWidth, actualHeight - messageSize.Height, //width and height
                    tempWidth, textLocation, //size required to display text and its location
                    textColor, Color.Empty);
            }
            #endregion

            #region Draw Check Digit

            if (separateCheckDigit)
            {
                // Bar width without quiet zones, so the check digit is drawn just right of the
                // last bar.
                float barcodeActualWidth = base.GetActualWidth() - (leftQuietZone + rightQuietZone) * xdim;
                string checkdigit = primaryDataToEncode.Substring(primaryDataToEncode.Length - 1);
                DrawText(checkdigit, font, this.left + leftQuietZone * xdim + firstDigitWidth + barcodeActualWidth, 
                    barCodeTop + tempHeight / 2, //x & y
                    checkNumberWidth, actualHeight - tempHeight - messageSize.Height, //width and height
                    checkNumberWidth, textLocation, //size required to display text and its location
                    textColor, Color.Empty);

            }
            #endregion


            // The supplement is drawn last, after the main bars and text.
            RenderSupplement(actualHeight - (topQuietZone + bottomQuietZone) * xdim, tempHeight, messageSize.Height);
        }

        private void RenderSupplement(float height, float tempHeight, float messageHeight)
        {
            // An empty or null supplement draws nothing.
            if (supplement != null && supplement.Length > 0)
            {
                // this is a typical quiet zone followed by start, a few chars
                // followed by stop and then quite zone again.
                float xdim = BarcodeGraphics.ConvertUnit(xDimension, xDimensionUnit);
                float supplementHeight = BarcodeGraphics.ConvertUnit(supplementYDimension, xDimensionUnit);

                // The block's height includes a text line when its text is shown, and is used to
                // centre it vertically.
                float supplementActualHeight = supplementHeight;
                if (supplementDisplayLocation != BarcodeTextLocation.None)
                    supplementActualHeight += tempHeight;

                // Supplement bars plus the right quiet zone, leaving out the gap before it, so the
                // bars start that far back from the right edge.
                float widthConsumedSoFar = getSupplementWidth() - supplementXdimStart * xdim;

                float left = this.GetActualWidth() - widthConsumedSoFar;
                float temp = 0;
                // Centred within the given height, below the top quiet zone and trial message.
                float top = this.top + topQuietZone * xdim + messageHeight  + (height - supplementActualHeight) / 2;
                float symbolTop = top;

                // When the text goes above, the bars move down one text line to make room for it.
                if (supplementDisplayLocation == BarcodeTextLocation.Above || supplementDisplayLocation == BarcodeTextLocation.AboveEmbedded)
                    symbolTop += tempHeight;

                string supplementData = GetSupplementData();
                for (int i = 0; i < supplementData.Length; i++)
                {
                    // Each supplement key is drawn at its returned width in turn, with no extra
                    // gap between keys.
                    temp = RenderSymbol(supplementData[i], left, symbolTop, supplementHeight, xdim);
                    left += temp;
                }

                //draw the text
                if (supplementDisplayLocation != BarcodeTextLocation.None)
                {
                    BarcodeTextLocation textLocation = (supplementDisplayLocation == BarcodeTextLocation.AboveEmbedded 
                        || supplementDisplayLocation == BarcodeTextLocation.Above) 
                        ? BarcodeTextLocation.Above : BarcodeTextLocation.Below;
                    float width = BarcodeGraphics.MeasureString(font, supplement).Width;
                    // The supplement text box spans the same range as the bars, starting at
                    // this.left plus that offset.
                    DrawText(supplement, font, this.left + this.GetActualWidth() - widthConsumedSoFar, top, //x & y
                        widthConsumedSoFar, supplementActualHeight, //width and height
                        width, textLocation, //size required to display text and its location
                        textColor, Color.Empty);
                }
            }
        }
    }
}
