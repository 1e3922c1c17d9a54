/*
 * PDF417 symbol type. EncodeSymbol compacts the data, picks the rows and columns, and adds the
 * length descriptor, pads and error correction; it records the chosen size in actualRows and
 * actualColumns. GetRow builds each row's start pattern, row indicators, data and stop pattern.
 * GetActualWidth, GetActualHeight and Render each call EncodeSymbol again, so all of them read the
 * size from the latest call.
 */
using System;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    public partial class PDF417Barcode : BasePDF417Barcode
    {
        // the requested rows and columns (0 = automatic), the ones the symbol took, the error correction level
        private int rows;
        private int columns;
        private int actualRows;
        private int actualColumns;
        private PDF417ErrorCorrectionLevel eccLevel;

        public PDF417Barcode()
        {
            // ISO/IEC 15438 5.8.2: row height 3X
            this.yDimension = 3 * this.xDimension;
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
        
        public int ActualRows 
        {
            get
            {
                return actualRows;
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
        
        public int ActualColumns 
        {
            get
            {
                return actualColumns;
            }
        }
        
        public PDF417ErrorCorrectionLevel ErrorCorrectionLevel 
        {
            get
            {
                return eccLevel;
            }
            set
            {
                eccLevel = value;
            }
        }
        // Data codewords (length descriptor, data, pads 900) and error correction codewords of the symbol
        // (ISO/IEC 15438 5.5-5.7); sets the rows and columns the symbol takes: the requested ones, grown
        // (columns first from the requested or automatic count, then fewer) when the data does not fit.
        internal int[] EncodeSymbol()
        {
            int[] data = EncodeData(GetData(), 900);
            // An enum value of n gives 2 << n check codewords, so 0 gives 2 and 8 gives 512.
            int eccCount = 2 << (int)eccLevel;
            // The 1 is for the length descriptor in codewords[0].
            int needed = 1 + data.Length + eccCount;
            isValid = false;
            actualRows = actualColumns = 0;
            // Requested columns take priority; otherwise requested rows give ceil(needed / rows),
            // and otherwise the count is about sqrt(needed / 3) rounded. With needed 20 and
            // nothing requested, sqrt(6.67) + 0.5 = 3.08, so 3 columns.
            int preferred = columns > 0 ? columns : rows > 0 ? (needed + rows - 1) / rows : (int)(0.5 + Math.Sqrt(needed / 3.0));
            preferred = Math.Max(1, Math.Min(30, preferred));
            for (int step = 0; step < 30 && actualRows == 0; step++)
            {
                // Counts up from the preferred width to 30 and then down from 30 - step, so a
                // preferred 28 tries 28, 29, 30, 27, 26 and so on.
                int c = preferred + step <= 30 ? preferred + step : 30 - step;
                // At least 3 rows; 20 codewords in 3 columns need 7 rows.
                int r = Math.Max(3, (needed + c - 1) / c);
                // Requested rows only raise r, and only while that count still fits within 928
                // codewords at this width.
                if (r * c <= 928 && rows * c <= 928) r = Math.Max(r, rows);
                // The first width within the 90-row and 928-codeword limits ends the search; if no
                // width fits, EncodeSymbol returns null and IsValid stays false.
                if (r <= 90 && r * c <= 928)
                {
                    actualRows = r;
                    actualColumns = c;
                }
            }
            if (actualRows == 0) return null;
            int[] codewords = new int[actualRows * actualColumns];
            int dataCount = codewords.Length - eccCount;
            // The length descriptor counts itself, the data and the pads, but not the check
            // codewords; 7 × 3 with 17 data codewords gives 19, one pad at index 18 and checks at
            // 19 and 20.
            codewords[0] = dataCount;
            Array.Copy(data, 0, codewords, 1, data.Length);
            for (int i = 1 + data.Length; i < dataCount; i++) codewords[i] = 900;
            GetErrorCorrection(codewords, dataCount, eccCount).CopyTo(codewords, dataCount);
            isValid = true;
            return codewords;
        }

        // Row r: start, left row indicator, data, right row indicator, stop, in cluster (r mod 3) * 3 (ISO/IEC 15438 5.3)
        private byte[][] GetRow(int[] codewords, int row)
        {
            byte[][] parts = new byte[actualColumns + 4][];
            // Rows cycle through clusters 0, 3 and 6.
            int cluster = row % 3 * 3;
            // The three indicator values carry the rows, the error level with the rows, and the
            // columns; the left indicator uses indicators[row % 3] and the right one
            // indicators[(row + 2) % 3], both plus 30 for each group of three rows.
            int[] indicators = new int[] { (actualRows - 1) / 3, (int)eccLevel * 3 + (actualRows - 1) % 3, actualColumns - 1 };
            parts[0] = new byte[] { 8, 1, 1, 1, 1, 1, 1, 3 };
            parts[1] = GetCodewordBars(cluster, row / 3 * 30 + indicators[row % 3]);
            for (int i = 0; i < actualColumns; i++)
                parts[i + 2] = GetCodewordBars(cluster, codewords[row * actualColumns + i]);
            parts[actualColumns + 2] = GetCodewordBars(cluster, row / 3 * 30 + indicators[(row + 2) % 3]);
            parts[actualColumns + 3] = new byte[] { 7, 1, 1, 3, 1, 1, 1, 2, 1 };
            return parts;
        }

        protected override float GetActualWidth()
        {
            float actualWidth = -1;
            if (EncodeSymbol() != null)
            {
                // 17 modules per codeword and row indicator, start 17, stop 18
                float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
                // Three columns give 17 × 7 + 1 = 120 modules, plus the quiet zones, which are
                // also counted in modules.
                actualWidth = (17 * (actualColumns + 4) + 1 + this.leftQuietZone + this.rightQuietZone) * moduleWidth;
            }
            return actualWidth;
        }

        protected override float GetActualHeight()
        {
            float actualHeight = -1;
            if (EncodeSymbol() != null)
            {
                float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
                // Three module widths per row, the same row height Render draws.
                actualHeight = (3 * actualRows + this.topQuietZone + this.bottomQuietZone) * moduleWidth;
            }
            return actualHeight + base.GetActualHeight();
        }

        protected internal override void Render()
        {
            int[] codewords = EncodeSymbol();
            if (codewords == null)
            {
                throw new BarcodeEncodingException("The data can not be encoded as a PDF417 barcode.");
            }
            float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
            graphicsUtil.FillRectangle(this.left, this.top, this.GetActualWidth(), this.GetActualHeight(), this.backColor);
            SizeF trialMessageSize = RenderTrialMessage();
            float x = this.left + this.leftQuietZone * moduleWidth;
            // The height returned by RenderTrialMessage moves the symbol below whatever that call
            // drew.
            float y = this.top + this.topQuietZone * moduleWidth + trialMessageSize.Height;
            for (int row = 0; row < actualRows; row++)
            {
                RenderRow(GetRow(codewords, row), x, y + row * 3 * moduleWidth, moduleWidth, 3 * moduleWidth);
            }
        }
    }
}
