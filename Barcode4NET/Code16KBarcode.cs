using System.Collections;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    
    public partial class Code16KBarcode : BidimensionalBarcode
    {
        // AIM USS Code 16K (EN 12323): 2..16 rows of 5 symbol characters; rows 0 = as few as the data needs
        private int rows;
        /// <summary>
        /// Always 5: the constructor sets it and nothing else writes it, and EncodeRows and Render
        /// assume 5 values per row.
        /// </summary>
        private int columns;

        // start and stop patterns (EN 12323 tables 3 and 4); row r starts with pattern r mod 8 and stops with stopPattern[r] (table 5)
        private static readonly byte[][] startStopPatterns = new byte[][] {
            new byte[] {3, 2, 1, 1}, new byte[] {2, 2, 2, 1}, new byte[] {2, 1, 2, 2}, new byte[] {1, 4, 1, 1},
            new byte[] {1, 1, 3, 2}, new byte[] {1, 2, 3, 1}, new byte[] {1, 1, 1, 4}, new byte[] {3, 1, 1, 2}};
        /// <summary>
        /// Indexed by row 0..15. Rows r and r + 8 share a start pattern but get different stops, so
        /// the (start, stop) pair differs for every row.
        /// </summary>
        private static readonly int[] stopPattern = new int[] {0, 1, 2, 3, 4, 5, 6, 7, 4, 5, 6, 7, 0, 1, 2, 3};
        // values 0..105 are drawn as in Code 128; 106 is an 11-module character here (the Code 128 stop is 13)
        private static readonly byte[] value106 = new byte[] {2, 1, 1, 1, 3, 3};
        /// <summary>
        /// Fills the last row up to the two check characters. It counts in both checks like any
        /// other value.
        /// </summary>
        private const int Pad = 103;

        // Code 128 symbol patterns by value 0..106, taken from the 1D Code 128 classes
        private static byte[][] code128Patterns;

        public Code16KBarcode()
        {
            this.columns = 5;
            // row height 8X (the minimum), quiet zones 10X left and 1X right
            this.yDimension = 8 * this.xDimension;
            this.leftQuietZone = 10;
            this.rightQuietZone = 1;
        }
        
        public override float YDimension 
        {
            set
            {
                // Replaces the 8X default from the constructor. That default comes from xDimension
                // at construction only, and later xDimension changes do not touch it.
                yDimension = value;
            }
        }
        
        public int Rows 
        {
            get
            {
                return rows;
            }
            set
            {
                // Values of 2 or less leave the row count to the data. Values above 16 make
                // EncodeRows return null for any data.
                rows = value;
            }
        }
        
        public int Columns 
        {
            get
            {
                return columns;
            }
        }

        // Returns the Code 128 bars and spaces of a symbol character value (0..106; 106 = Stop).
        internal static byte[] Code128Pattern(int value)
        {
            // Built once from the three 1D Code 128 classes. In Code 128 a value's bars depend
            // only on the value, so a value defined by several classes is written with the same
            // pattern.
            if (code128Patterns == null)
            {
                byte[][] patterns = new byte[107][];
                UnidimensionalBarcode[] sources = new UnidimensionalBarcode[] {new Code128ABarcode(), new Code128BBarcode(), new Code128CBarcode()};
                foreach (UnidimensionalBarcode source in sources)
                {
                    foreach (BarcodeSymbol symbol in source.BarcodeSymbols.Values)
                    {
                        byte[] bars = symbol.Bars;
                        // Six elements (11 modules) is a plain character. A start character
                        // carries a leading pair whose first element is 0, and that pair is
                        // dropped. Anything else is the stop, and its first seven elements are
                        // kept.
                        if (bars.Length == 6)
                            patterns[symbol.CheckValue] = bars;
                        else if (bars[0] == 0)
                            // start character behind its quiet zone
                            patterns[symbol.CheckValue] = new byte[] {bars[2], bars[3], bars[4], bars[5], bars[6], bars[7]};
                        else
                            // stop character followed by its quiet zone
                            patterns[106] = new byte[] {bars[0], bars[1], bars[2], bars[3], bars[4], bars[5], bars[6]};
                    }
                }
                code128Patterns = patterns;
            }
            // Throws for a value outside 0..106. An entry no source defined stays null.
            return code128Patterns[value];
        }

        /// <summary>
        /// Length of the ASCII digit run starting at pos. It is 0 at the end or on a non-digit.
        /// </summary>
        private static int Digits(byte[] text, int pos)
        {
            int count = 0;
            while (pos + count < text.Length && text[pos + count] >= '0' && text[pos + count] <= '9')
                count++;
            return count;
        }

        // code set A if a control character comes before any lower case character, else B
        private static Code128CodeSet ChooseAB(byte[] text, int pos)
        {
            for (int i = pos; i < text.Length; i++)
            {
                // Masking folds 128..255 onto 0..127, so an extended character decides by the low
                // seven bits it is encoded with after FNC4.
                int b = text[i] & 127;
                if (b < 32)
                    return Code128CodeSet.CodeSetA;
                if (b >= 96)
                    return Code128CodeSet.CodeSetB;
            }
            // Also B when nothing is left to look at.
            return Code128CodeSet.CodeSetB;
        }

        // the code set to start in at pos: C for an even run of 4 or more digits (or 2 digits that end the data)
        internal static Code128CodeSet StartSet(byte[] text, int pos)
        {
            int digits = Digits(text, pos);
            // "1234AB", and "12" at the end, start in C. "123", "12A" and "12345" do not, since an
            // odd run leaves one digit over.
            if ((digits >= 4 && digits % 2 == 0) || (digits == 2 && pos + 2 == text.Length))
                return Code128CodeSet.CodeSetC;
            return ChooseAB(text, pos);
        }

        private static bool Fits(int b, Code128CodeSet set)
        {
            // After masking, set A holds 0..95 and set B holds 32..127.
            return set == Code128CodeSet.CodeSetA ? b < 96 : b >= 32;
        }

        private static int Value(int b, Code128CodeSet set)
        {
            // 'A' (65) is 33 in either set. NUL is 64 in A, and 'a' (97) is 65 in B.
            return (set == Code128CodeSet.CodeSetA && b < 32) ? b + 64 : b - 32;
        }

        // Adds the values for the character(s) at pos in code set A, B or C (ISO/IEC 15417), with the latches,
        // shifts and FNC4 (characters 128..255) they need; character 240 is FNC1 as in the 1D Code 128 classes.
        // Returns the position of the next character.
        internal static int EncodeCharacter(byte[] text, int pos, ref Code128CodeSet set, ArrayList values)
        {
            // pos must be below text.Length.
            int c = text[pos];
            if (c == 240)
            {
                // FNC1 is 102 in A, B and C and leaves the code set as it is.
                values.Add(102);
                return pos + 1;
            }
            int digits = Digits(text, pos);
            if (set == Code128CodeSet.CodeSetC)
            {
                if (digits >= 2)
                {
                    // "42" gives 42.
                    values.Add((c - '0') * 10 + text[pos + 1] - '0');
                    return pos + 2;
                }
                // Fewer than two digits left: latch to A (101) or B (100), then encode this
                // character there.
                set = ChooseAB(text, pos);
                values.Add(set == Code128CodeSet.CodeSetA ? 101 : 100);
            }
            else if (digits >= 4 && digits % 2 == 0)
            {
                // An even run of four or more digits gets a latch to C (99), and the recursive
                // call encodes the first pair. An odd run leaves one digit in A or B first:
                // "12345" gives '1', latch C, 23, 45.
                values.Add(99);
                set = Code128CodeSet.CodeSetC;
                return EncodeCharacter(text, pos, ref set, values);
            }
            int b = c & 127;
            if (!Fits(b, set))
            {
                Code128CodeSet other = set == Code128CodeSet.CodeSetA ? Code128CodeSet.CodeSetB : Code128CodeSet.CodeSetA;
                // A shift (98) borrows the other set for one character. It is used only when the
                // next character fits the current set, and never for 128..255, which also need
                // FNC4 in the set in use.
                if (c < 128 && pos + 1 < text.Length && Fits(text[pos + 1] & 127, set))
                {
                    values.Add(98);
                    values.Add(Value(b, other));
                    return pos + 1;
                }
                // Latch: 100 from A to B, 101 from B to A.
                values.Add(set == Code128CodeSet.CodeSetA ? 100 : 101);
                set = other;
            }
            // FNC4 is 101 in A and 100 in B.
            if (c >= 128)
                values.Add(set == Code128CodeSet.CodeSetA ? 101 : 100);
            values.Add(Value(b, set));
            return pos + 1;
        }

        // Returns the 5 symbol character values of each row (mode character first, two check characters last),
        // or null when the data needs more than 16 rows.
        internal int[][] EncodeRows()
        {
            byte[] text = GetData();
            if (text == null)
                text = new byte[0];
            ArrayList values = new ArrayList();
            // Placeholder for the mode character, set once the row count is known.
            values.Add(0);
            int pos = 0;
            // A leading 240 is consumed here. It shows through the mode for B or C, or as an
            // explicit 102 for A.
            bool fnc1 = text.Length > 0 && text[0] == 240;
            if (fnc1)
                pos = 1;
            Code128CodeSet set = StartSet(text, pos);
            Code128CodeSet mode = set;
            if (fnc1 && set != Code128CodeSet.CodeSetA)
                mode = set == Code128CodeSet.CodeSetB ? Code128CodeSet.CodeSetBFnc1 : Code128CodeSet.CodeSetCFnc1;
            else if (fnc1)
                values.Add(102);
            else if (set == Code128CodeSet.CodeSetB)
            {
                // one or two characters in code set B before a run of digits
                for (int shifted = 1; shifted <= 2 && pos + shifted < text.Length; shifted++)
                {
                    // Only 32..127 can be shifted in this way, as the value is taken as text - 32
                    // with no latch or FNC4.
                    if (text[pos + shifted - 1] < 32 || text[pos + shifted - 1] > 127)
                        break;
                    // "A1234" gives 33 for 'A', a one-shift mode, then 12 and 34. The loop bound
                    // requires at least one character after the shifted ones.
                    if (StartSet(text, pos + shifted) == Code128CodeSet.CodeSetC)
                    {
                        mode = shifted == 1 ? Code128CodeSet.CodeSetCShiftB : Code128CodeSet.CodeSetCDoubleShiftB;
                        for (int i = 0; i < shifted; i++)
                            values.Add(text[pos++] - 32);
                        set = Code128CodeSet.CodeSetC;
                        break;
                    }
                }
            }
            while (pos < text.Length)
                pos = EncodeCharacter(text, pos, ref set, values);

            // Data values plus two check characters, rounded up to rows of 5: 9 values give (9 + 2
            // + 4) / 5 = 3 rows.
            int symbolRows = (values.Count + 2 + 4) / 5;
            if (symbolRows < 2)
                symbolRows = 2;
            // Rows only raises the count and never lowers it below what the data needs.
            if (symbolRows < rows)
                symbolRows = rows;
            if (symbolRows > 16)
                return null;
            // Leaves exactly two slots for the checks: 3 rows hold 13 values.
            while (values.Count < symbolRows * 5 - 2)
                values.Add(Pad);
            // 7 per row above two, plus the mode, so the row count and the mode both come back
            // from this one value.
            values[0] = 7 * (symbolRows - 2) + (int)mode;

            // two check characters, modulo 107
            int check1 = 0;
            int check2 = 0;
            for (int i = 0; i < values.Count; i++)
            {
                // The mode character is weighted like the data.
                check1 += (i + 2) * (int)values[i];
                check2 += (i + 1) * (int)values[i];
            }
            check1 %= 107;
            // check1 enters check2 as the next value, with weight n + 1. For v0, v1: check1 = 2v0
            // + 3v1, and check2 = v0 + 2v1 + 3·check1, both mod 107.
            check2 = (check2 + check1 * (values.Count + 1)) % 107;
            values.Add(check1);
            values.Add(check2);

            int[][] symbol = new int[symbolRows][];
            for (int r = 0; r < symbolRows; r++)
            {
                symbol[r] = new int[5];
                // Row r takes values r*5 to r*5+4.
                values.CopyTo(r * 5, symbol[r], 0, 5);
            }
            return symbol;
        }

        protected override float GetActualWidth()
        {
            float module = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            // 70 modules per row: start 7, guard 1, five characters of 11, stop 7.
            return (leftQuietZone + 70 + rightQuietZone) * module;
        }

        protected override float GetActualHeight()
        {
            int[][] symbol = EncodeRows();
            if (symbol == null)
                return -1;
            float module = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            float rowHeight = graphicsUtil.ConvertToPointsY(yDimension, xDimensionUnit);
            // -1 when the data needs more than 16 rows. There are Length + 1 separators of 1X: one
            // above each row and one below the last.
            return (topQuietZone + bottomQuietZone + symbol.Length + 1) * module + symbol.Length * rowHeight + base.GetActualHeight();
        }

        protected internal override void Render()
        {
            int[][] symbol = EncodeRows();
            if (symbol == null)
            {
                throw new BarcodeEncodingException("The data can not be encoded as a Code 16K barcode.");
            }
            float module = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            float rowHeight = graphicsUtil.ConvertToPointsY(yDimension, xDimensionUnit);

            // Background first, since the bars are drawn over it.
            graphicsUtil.FillRectangle(left, top, GetActualWidth(), GetActualHeight(), backColor);
            SizeF trialMessageSize = RenderTrialMessage();

            float x = left + leftQuietZone * module;
            // Rows start below any trial message.
            float y = top + topQuietZone * module + trialMessageSize.Height;
            for (int r = 0; r < symbol.Length; r++)
            {
                // separator bar above each row; the top one spans the quiet zones too
                if (r == 0)
                    graphicsUtil.FillRectangle(left, y, GetActualWidth(), module, barColor);
                else
                    graphicsUtil.FillRectangle(x, y, 70 * module, module, barColor);
                y += module;
                // start pattern, 1X guard bar, 5 characters, stop pattern
                float cx = x + RenderBars(startStopPatterns[r % 8], x, y, module, rowHeight, true);
                // 1X guard bar between the start pattern and the first character.
                cx += RenderBars(new byte[] {1}, cx, y, module, rowHeight, true);
                for (int i = 0; i < 5; i++)
                    cx += RenderBars(symbol[r][i] == 106 ? value106 : Code128Pattern(symbol[r][i]), cx, y, module, rowHeight, false);
                // The width is not needed, since nothing follows in the row.
                RenderBars(startStopPatterns[stopPattern[r]], cx, y, module, rowHeight, false);
                y += rowHeight;
            }
            // The bottom separator spans the quiet zones like the top one.
            graphicsUtil.FillRectangle(left, y, GetActualWidth(), module, barColor);
        }
    }
}
