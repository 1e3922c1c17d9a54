using System;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    public partial class MicroPDF417Barcode : BasePDF417Barcode
    {
        // the symbol size (ISO/IEC 24728 Table 1, in the enum's order)
        private MicroPDF417SymbolSize symbolSize;

        public MicroPDF417Barcode()
        {
            // Auto lets FindSymbolSize pick the smallest size that holds the data.
            this.symbolSize = MicroPDF417SymbolSize.Auto;
            // ISO/IEC 24728 5.8.2: row height 2X
            this.yDimension = 2 * this.xDimension;
        }
       
        public MicroPDF417SymbolSize SymbolSize 
        {
            get
            {
                return symbolSize;
            }
            set
            {
                symbolSize = value;
            }
        }
        // ISO/IEC 24728 Tables 1 and 10-12: columns, rows, error correction codewords, left, centre and right
        // RAP start, start cluster; the ECC index stays 0 (the generator is computed from the codeword count)
        private static PDF417SymbolInfo[] symbolSizes = new PDF417SymbolInfo[] {
            new PDF417SymbolInfo(1, 11,  7,  1,  0,  9, 0, 0), // 11x1
            new PDF417SymbolInfo(1, 14,  7,  8,  0,  8, 3, 0), // 14x1
            new PDF417SymbolInfo(1, 17,  7, 36,  0, 36, 6, 0), // 17x1
            new PDF417SymbolInfo(1, 20,  8, 19,  0, 19, 0, 0), // 20x1
            new PDF417SymbolInfo(1, 24,  8,  9,  0, 17, 6, 0), // 24x1
            new PDF417SymbolInfo(1, 28,  8, 25,  0, 33, 0, 0), // 28x1
            new PDF417SymbolInfo(2,  8,  8,  1,  0,  1, 0, 0), // 8x2
            new PDF417SymbolInfo(2, 11,  9,  1,  0,  9, 0, 0), // 11x2
            new PDF417SymbolInfo(2, 14,  9,  8,  0,  8, 3, 0), // 14x2
            new PDF417SymbolInfo(2, 17, 10, 36,  0, 36, 6, 0), // 17x2
            new PDF417SymbolInfo(2, 20, 11, 19,  0, 19, 0, 0), // 20x2
            new PDF417SymbolInfo(2, 23, 13,  9,  0, 17, 6, 0), // 23x2
            new PDF417SymbolInfo(2, 26, 15, 27,  0, 35, 6, 0), // 26x2
            new PDF417SymbolInfo(3,  6, 12,  1,  1,  1, 0, 0), // 6x3
            new PDF417SymbolInfo(3,  8, 14,  7,  7,  7, 0, 0), // 8x3
            new PDF417SymbolInfo(3, 10, 16, 15, 15, 15, 6, 0), // 10x3
            new PDF417SymbolInfo(3, 12, 18, 25, 25, 25, 0, 0), // 12x3
            new PDF417SymbolInfo(3, 15, 21, 37, 37, 37, 0, 0), // 15x3
            new PDF417SymbolInfo(3, 20, 26,  1, 17, 33, 0, 0), // 20x3
            new PDF417SymbolInfo(3, 26, 32,  1,  9, 17, 0, 0), // 26x3
            new PDF417SymbolInfo(3, 32, 38, 21, 29, 37, 6, 0), // 32x3
            new PDF417SymbolInfo(3, 38, 44, 15, 31, 47, 6, 0), // 38x3
            new PDF417SymbolInfo(3, 44, 50,  1, 25, 49, 0, 0), // 44x3
            new PDF417SymbolInfo(4,  4,  8, 47, 19, 43, 3, 0), // 4x4
            new PDF417SymbolInfo(4,  6, 12,  1,  1,  1, 0, 0), // 6x4
            new PDF417SymbolInfo(4,  8, 14,  7,  7,  7, 0, 0), // 8x4
            new PDF417SymbolInfo(4, 10, 16, 15, 15, 15, 6, 0), // 10x4
            new PDF417SymbolInfo(4, 12, 18, 25, 25, 25, 0, 0), // 12x4
            new PDF417SymbolInfo(4, 15, 21, 37, 37, 37, 0, 0), // 15x4
            new PDF417SymbolInfo(4, 20, 26,  1, 17, 33, 0, 0), // 20x4
            new PDF417SymbolInfo(4, 26, 32,  1,  9, 17, 0, 0), // 26x4
            new PDF417SymbolInfo(4, 32, 38, 21, 29, 37, 6, 0), // 32x4
            new PDF417SymbolInfo(4, 38, 44, 15, 31, 47, 6, 0), // 38x4
            new PDF417SymbolInfo(4, 44, 50,  1, 25, 49, 0, 0)  // 44x4
        };

        // ISO/IEC 24728 Table 2: the 52 left/right and the 52 centre row address patterns, 10 modules (1 = bar)
        private static readonly int[] sideRAPs = new int[] {
            0x322, 0x3A2, 0x3B2, 0x332, 0x372, 0x37A, 0x33A, 0x3BA, 0x39A, 0x3DA, 0x3CA, 0x38A, 0x30A,
            0x31A, 0x312, 0x392, 0x3D2, 0x3D6, 0x3D4, 0x394, 0x3B4, 0x3A4, 0x3A6, 0x3AE, 0x3AC, 0x3A8,
            0x328, 0x32C, 0x32E, 0x326, 0x336, 0x3B6, 0x396, 0x316, 0x314, 0x334, 0x374, 0x364, 0x366,
            0x36E, 0x36C, 0x368, 0x348, 0x358, 0x35C, 0x35E, 0x34E, 0x34C, 0x344, 0x346, 0x342, 0x362
        };
        private static readonly int[] centreRAPs = new int[] {
            0x2CE, 0x24E, 0x26E, 0x22E, 0x226, 0x236, 0x216, 0x212, 0x21A, 0x23A, 0x232, 0x222, 0x262,
            0x272, 0x27A, 0x2FA, 0x2F2, 0x2F6, 0x276, 0x274, 0x264, 0x266, 0x246, 0x242, 0x2C2, 0x2E2,
            0x2E6, 0x2E4, 0x2EC, 0x26C, 0x22C, 0x228, 0x268, 0x2E8, 0x2C8, 0x2CC, 0x2C4, 0x2C6, 0x286,
            0x28E, 0x28C, 0x29C, 0x298, 0x2B8, 0x2B0, 0x290, 0x2D0, 0x250, 0x258, 0x25C, 0x2DC, 0x2DE
        };

        // The size for the data: the chosen one, or with SymbolSize Auto the one of the least capacity that holds it
        private PDF417SymbolInfo FindSymbolSize(int dataCount)
        {
            PDF417SymbolInfo found = null;
            for (int i = 0; i < symbolSizes.Length; i++)
            {
                // An explicit size matches only the table entry whose index equals its enum value,
                // and yields null if too small. Strict < keeps the first of equal capacities.
                if ((symbolSize == MicroPDF417SymbolSize.Auto || (int)symbolSize == i) && symbolSizes[i].MaxData >= dataCount
                    && (found == null || symbolSizes[i].MaxData < found.MaxData))
                {
                    found = symbolSizes[i];
                }
            }
            return found;
        }

        // Data codewords (no length descriptor), pads 900, then the error correction codewords (ISO/IEC 24728 5.7)
        internal int[] EncodeSymbol(out PDF417SymbolInfo info)
        {
            // Unlike PDF417, no length descriptor is written; data starts at codeword 0.
            int[] data = EncodeData(GetData(), 901);
            info = FindSymbolSize(data.Length);
            // Cleared and set on every call; width, height and Render each re-encode.
            isValid = info != null;
            if (info == null) return null;
            // The table must satisfy MaxData + ECCWords == Rows * Columns, or the error correction
            // copy overruns or leaves gaps.
            int[] codewords = new int[info.Rows * info.Columns];
            data.CopyTo(codewords, 0);
            for (int i = data.Length; i < info.MaxData; i++) codewords[i] = 900;
            GetErrorCorrection(codewords, info.MaxData, info.ECCWords).CopyTo(codewords, info.MaxData);
            return codewords;
        }

        // Row layouts (ISO/IEC 24728 5.3): LRAP d RRAP | LRAP d d RRAP | LRAP d CRAP d d RRAP | LRAP d d CRAP d d RRAP,
        // then a 1X stop bar; RAPs run 1..52 and the clusters 0, 3, 6 from the size's start values
        private static byte[][] GetRow(int[] codewords, PDF417SymbolInfo info, int row)
        {
            int columns = info.Columns;
            // With 3 or more columns there are three RAPs plus the stop bar (columns + 4 parts);
            // otherwise two RAPs plus the stop bar (columns + 3).
            byte[][] parts = new byte[columns + (columns >= 3 ? 4 : 3)][];
            // Each row moves three clusters on, mod 9. For example, start cluster 6 at row 1 gives
            // 9 % 9 = 0.
            int cluster = (info.StartCluster + 3 * row) % 9;
            int part = 0;
            // RAP numbers are 1-based in the table, so subtract 1. Rows past 52 wrap around.
            parts[part++] = GetBars(sideRAPs[(info.LRAPStart - 1 + row) % 52], 10);
            for (int i = 0; i < columns; i++)
            {
                // The centre RAP is inserted before the second-to-last codeword. With 3 columns
                // that is after the first; with 4, after the second.
                if (columns >= 3 && i == columns - 2)
                    parts[part++] = GetBars(centreRAPs[(info.CRAPStart - 1 + row) % 52], 10);
                parts[part++] = GetCodewordBars(cluster, codewords[row * columns + i]);
            }
            parts[part++] = GetBars(sideRAPs[(info.RRAPStart - 1 + row) % 52], 10);
            parts[part] = new byte[] { 1 };
            return parts;
        }

        // Modules across: RAPs 10 each, codewords 17 each, stop bar 1
        private static int GetModuleColumns(PDF417SymbolInfo info)
        {
            // 31 = three RAPs * 10 + stop 1, and 21 = two RAPs * 10 + stop 1. For 4 columns: 17*4
            // + 31 = 99 modules.
            return 17 * info.Columns + (info.Columns >= 3 ? 31 : 21);
        }

        protected override float GetActualWidth()
        {
            // -1 marks data that fits no symbol size.
            float actualWidth = -1;
            PDF417SymbolInfo info;
            if (EncodeSymbol(out info) != null)
            {
                float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
                actualWidth = (GetModuleColumns(info) + this.leftQuietZone + this.rightQuietZone) * moduleWidth;
            }
            return actualWidth;
        }

        protected override float GetActualHeight()
        {
            float actualHeight = -1;
            PDF417SymbolInfo info;
            if (EncodeSymbol(out info) != null)
            {
                float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
                // Each row is 2 modules high, matching the row step in Render.
                actualHeight = (2 * info.Rows + this.topQuietZone + this.bottomQuietZone) * moduleWidth;
            }
            return actualHeight + base.GetActualHeight();
        }

        protected internal override void Render()
        {
            PDF417SymbolInfo info;
            int[] codewords = EncodeSymbol(out info);
            if (codewords == null)
            {
                // Thrown when no size, or not the chosen size, holds the data.
                throw new BarcodeEncodingException("The data can not be encoded as a MicroPDF417 barcode.");
            }
            float moduleWidth = graphicsUtil.ConvertToPoints(this.xDimension, this.xDimensionUnit);
            // The background is filled first so the rows drawn afterwards lie on top of it.
            graphicsUtil.FillRectangle(this.left, this.top, this.GetActualWidth(), this.GetActualHeight(), this.backColor);
            SizeF trialMessageSize = RenderTrialMessage();
            float x = this.left + this.leftQuietZone * moduleWidth;
            // Rows start below the trial message, whose height shifts the whole symbol down.
            float y = this.top + this.topQuietZone * moduleWidth + trialMessageSize.Height;
            for (int row = 0; row < info.Rows; row++)
            {
                RenderRow(GetRow(codewords, info, row), x, y + row * 2 * moduleWidth, moduleWidth, 2 * moduleWidth);
            }
        }
    }
}
