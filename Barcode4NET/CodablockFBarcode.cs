using System.Collections;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    
    public partial class CodablockFBarcode : BidimensionalBarcode
    {
        // AIM Europe USS Codablock F: 2..44 rows of Code 128 characters. Columns (7..65) counts the characters
        // between Start A and Stop: the code set character, the row indicator, 4..62 data characters and the row check.
        // Rows is the least number of rows; more are added when the data needs them.
        private int rows;
        private int columns;

        public CodablockFBarcode()
        {
            // The defaults are the least rows and columns the ranges allow.
            this.rows = 2;
            this.columns = 7;
            // row height 10X, quiet zones 10X
            this.yDimension = 10 * this.xDimension;
            this.leftQuietZone = this.rightQuietZone = 10;
        }
        
        public override float YDimension 
        {
            set
            {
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
                rows = value;
            }
        }
        
        public int Columns 
        {
            get
            {
                return columns;
            }
            set
            {
                columns = value;
            }
        }

        // the value of a row indicator or check character x (0..85): in code set C x itself, in code sets A and B
        // the code set A value of the x-th character of ASCII 0..95 without the digits
        private static int RowValue(int x, Code128CodeSet set)
        {
            if (set == Code128CodeSet.CodeSetC)
                return x;
            // Values below 48 are kept and the rest are moved past the ten digits; the result is
            // then mapped to its code set A value. Examples: 5 gives 69, 47 gives 15, and 48
            // becomes ':' and gives 26.
            int c = x < 48 ? x : x + 10;
            return c < 32 ? c + 64 : c - 32;
        }

        // Returns the symbol character values of each row: Start A, code set character, row indicator, data
        // (the last row ends with K1 and K2), row check, Stop; or null when the data needs more than 44 rows.
        internal int[][] EncodeRows()
        {
            byte[] text = GetData();
            if (text == null)
                text = new byte[0];
            // A row list holds the code set character and the data. The row indicator and row
            // check are added later, leaving columns - 3 data places.
            int dataColumns = columns - 3;

            // symbol check characters K1 and K2, modulo 86
            int k1 = 0;
            int k2 = 0;
            for (int i = 0; i < text.Length; i++)
            {
                // Computed over the raw data bytes; K1 weights from 1, K2 from 0. Example: "AB"
                // (65, 66) gives K1 = (65 + 132) % 86 = 25 and K2 = 66.
                k1 = (k1 + (i + 1) * text[i]) % 86;
                k2 = (k2 + i * text[i]) % 86;
            }

            ArrayList rowList = new ArrayList();
            int pos = 0;
            bool checksPlaced = false;
            while (!checksPlaced)
            {
                // More than 44 rows gives null, which Render turns into an exception and
                // GetActualHeight into -1.
                if (rowList.Count == 44)
                    return null;
                // each row states the code set it starts in
                Code128CodeSet set = Code16KBarcode.StartSet(text, pos);
                ArrayList row = new ArrayList();
                row.Add(set == Code128CodeSet.CodeSetA ? 98 : (set == Code128CodeSet.CodeSetB ? 100 : 99));
                while (pos < text.Length)
                {
                    // a character with its shift or FNC4 stays in one row
                    ArrayList character = new ArrayList();
                    Code128CodeSet characterSet = set;
                    // The character is encoded into a copy of the set. When it does not fit, the
                    // row keeps its set and pos stays on that character for the next row.
                    int next = Code16KBarcode.EncodeCharacter(text, pos, ref characterSet, character);
                    if (row.Count - 1 + character.Count > dataColumns)
                        break;
                    row.AddRange(character);
                    set = characterSet;
                    pos = next;
                }
                int reserved = 0;
                // K1 and K2 go in only when all data is placed, this row reaches the minimum row
                // count and two data places remain. Otherwise another row follows, possibly
                // holding only fill.
                if (pos == text.Length && rowList.Count + 1 >= rows && row.Count - 1 + 2 <= dataColumns)
                {
                    checksPlaced = true;
                    reserved = 2;
                }
                // fill the row with Code C and Code B latches
                while (row.Count - 1 < dataColumns - reserved)
                {
                    row.Add(set == Code128CodeSet.CodeSetC ? 100 : 99);
                    set = set == Code128CodeSet.CodeSetC ? Code128CodeSet.CodeSetB : Code128CodeSet.CodeSetC;
                }
                if (checksPlaced)
                {
                    row.Add(RowValue(k1, set));
                    row.Add(RowValue(k2, set));
                }
                rowList.Add(row);
            }

            int[][] symbol = new int[rowList.Count][];
            for (int r = 0; r < symbol.Length; r++)
            {
                ArrayList row = (ArrayList)rowList[r];
                // row indicator: the number of rows - 2 in the first row, the row index + 42 in the others
                row.Insert(1, RowValue(r == 0 ? symbol.Length - 2 : r + 42, (int)row[0] == 99 ? Code128CodeSet.CodeSetC : Code128CodeSet.CodeSetB));
                // row check character, modulo 103, as in Code 128
                int check = 103;
                for (int i = 0; i < row.Count; i++)
                    check += (i + 1) * (int)row[i];
                row.Insert(0, 103);
                row.Add(check % 103);
                row.Add(106);
                symbol[r] = (int[])row.ToArray(typeof(int));
            }
            return symbol;
        }

        protected override float GetActualWidth()
        {
            float module = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            // Start A, each column and Stop are 11 modules wide, and Stop takes 2 more. Example: 7
            // columns with quiet zones of 10 give 10 + 99 + 2 + 10 = 121 modules.
            return (leftQuietZone + (columns + 2) * 11 + 2 + rightQuietZone) * module;
        }

        protected override float GetActualHeight()
        {
            int[][] symbol = EncodeRows();
            if (symbol == null)
                return -1;
            float module = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            float rowHeight = graphicsUtil.ConvertToPointsY(yDimension, xDimensionUnit);
            // One module per horizontal bar: top, bottom and one separator between each pair of
            // rows, symbol.Length + 1 in all. The rows are encoded again on every call.
            return (topQuietZone + bottomQuietZone + symbol.Length + 1) * module + symbol.Length * rowHeight + base.GetActualHeight();
        }

        protected internal override void Render()
        {
            int[][] symbol = EncodeRows();
            if (symbol == null)
            {
                throw new BarcodeEncodingException("The data can not be encoded as a Codablock F barcode.");
            }
            float module = graphicsUtil.ConvertToPoints(xDimension, xDimensionUnit);
            float rowHeight = graphicsUtil.ConvertToPointsY(yDimension, xDimensionUnit);
            float symbolWidth = ((columns + 2) * 11 + 2) * module;

            graphicsUtil.FillRectangle(left, top, GetActualWidth(), GetActualHeight(), backColor);
            SizeF trialMessageSize = RenderTrialMessage();

            float x = left + leftQuietZone * module;
            float y = top + topQuietZone * module + trialMessageSize.Height;
            // top boundary bar
            graphicsUtil.FillRectangle(x, y, symbolWidth, module, barColor);
            for (int r = 0; r < symbol.Length; r++)
            {
                y += module;
                float cx = x;
                foreach (int value in symbol[r])
                    cx += RenderBars(Code16KBarcode.Code128Pattern(value), cx, y, module, rowHeight, true);
                y += rowHeight;
                if (r < symbol.Length - 1)
                    // separator bar between rows, clear of the Start A and Stop characters
                    graphicsUtil.FillRectangle(x + 11 * module, y, symbolWidth - 24 * module, module, barColor);
                else
                    // bottom boundary bar
                    graphicsUtil.FillRectangle(x, y, symbolWidth, module, barColor);
            }
        }
    }
}
