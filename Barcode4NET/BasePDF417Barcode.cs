/*
 * Shared encoding and drawing for the PDF417 and MicroPDF417 types. EncodeData turns the data
 * bytes into codewords and switches among Text, Byte and Numeric Compaction for each run. The
 * derived EncodeSymbol methods pad those codewords, append the check codewords from
 * GetErrorCorrection and set isValid. Their GetRow methods build each row from GetBars and
 * GetCodewordBars, and RenderRow draws the row through RenderCodeword.
 */
using System.Collections.Generic;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    public abstract partial class BasePDF417Barcode : BidimensionalBarcode
    {
        // the data compaction mode (ISO/IEC 15438 5.4)
        protected PDF417DataCompactionMode compactionMode;
        // true when the data fitted in the symbol at the last encoding
        protected bool isValid;

        public BasePDF417Barcode()
        {
        }
        
        public PDF417DataCompactionMode CompactionMode 
        {
            get
            {
                return compactionMode;
            }
            set
            {
                compactionMode = value;
            }
        }
        
        /// <summary>
        /// Reflects the last EncodeSymbol call, and GetActualWidth, GetActualHeight and Render each
        /// make one, so it is false after any of them fails on the current data.
        /// </summary>
        public bool IsValid 
        {
            get
            {
                return isValid;
            }
        }
        protected internal void RenderCodeword(float left, float top, float width, float height, byte[] codeword, Color color)
        {
                // The for-increment moves left only after the body, so each bar starts where the
                // widths before it end; even indexes are filled bars and odd ones are spaces. With
                // widths {3,1,2} and width w, it fills 3w at left and 2w at left + 4w.
                for (int i = 0; i < codeword.Length; left += codeword[i] * width, i += 1)
                    if (i % 2 == 0) graphicsUtil.FillRectangle(left, top, codeword[i] * width, height, color);
                return;
                
        }

        // Text Compaction: the Mixed (values 0-24) and Punctuation (values 0-28) sub-mode characters (ISO/IEC 15438 5.4.1)
        private const string mixedCharacters = "0123456789&\r\t,:#-.$/+%*=^";
        /// <summary>
        /// A character's index in either string is its value in that sub-mode, and CR, tab, comma,
        /// colon, hyphen, period, $, / and * appear in both. Together with letters and space, the
        /// two strings cover every byte IsText accepts, so EncodeText always finds a value.
        /// </summary>
        private const string punctuationCharacters = ";<>@[\\]_`~!\r\t,:\n-.$/\"|*()?{}'";

        // Compacts the data into codewords in the chosen mode (ISO/IEC 15438 5.4). The symbol starts in the mode
        // given by its latch codeword (PDF417: Text Compaction 900, Alpha sub-mode; MicroPDF417: Byte 901). Characters the mode cannot take go in the mode that can: Text mode puts
        // bytes that are no text characters in Byte Compaction, Numeric mode puts non-digits in Text (or Byte) Compaction.
        internal int[] EncodeData(byte[] data, int latch)
        {
            List<int> codewords = new List<int>();
            // Null data encodes as no codewords, the same as empty data.
            if (data == null) data = new byte[0];
            int position = 0;
            while (position < data.Length)
            {
                int length = 0;
                // Byte mode takes everything from here to the end as one byte run, text bytes
                // included, and falls through to the 901/924 latch below.
                if (compactionMode == PDF417DataCompactionMode.Byte)
                {
                    length = data.Length - position;
                }
                else if (compactionMode == PDF417DataCompactionMode.Numeric && IsDigit(data[position]))
                {
                    while (position + length < data.Length && IsDigit(data[position + length])) length++;
                    // Each digit run starts with 902; assigning latch records the change, so the
                    // next text run adds 900 again.
                    codewords.Add(latch = 902);
                    EncodeNumeric(data, position, length, codewords);
                    position += length;
                    continue;
                }
                else if (IsText(data[position]))
                {
                    // In Numeric mode the text run stops before a digit, so the digits get Numeric
                    // Compaction; in Text mode digits stay in the run through the Mixed sub-mode.
                    while (position + length < data.Length && IsText(data[position + length])
                        && !(compactionMode == PDF417DataCompactionMode.Numeric && IsDigit(data[position + length]))) length++;
                    // No latch is added while latch is still 900: PDF417 passes 900 as its start,
                    // so leading text needs none, while MicroPDF417 passes 901 and always latches.
                    if (latch != 900) codewords.Add(latch = 900);
                    EncodeText(data, position, length, codewords);
                    position += length;
                    continue;
                }
                else
                {
                    while (position + length < data.Length && !IsText(data[position + length])) length++;
                }
                // 924 is used when the run length is a multiple of 6 and 901 otherwise; 12 bytes
                // give 924 and 10 codewords, and 7 bytes give 901, 5 codewords and one more.
                codewords.Add(latch = (length % 6 == 0) ? 924 : 901);
                EncodeBytes(data, position, length, codewords);
                position += length;
            }
            return codewords.ToArray();
        }

        private static bool IsDigit(byte value)
        {
            return value >= '0' && value <= '9';
        }

        private static bool IsText(byte value)
        {
            // Accepts printable ASCII 32..126 plus CR, LF and tab; any other byte, including those
            // above 126, goes to Byte Compaction.
            return (value >= 32 && value <= 126) || value == '\r' || value == '\n' || value == '\t';
        }

        // Text Compaction (ISO/IEC 15438 5.4.1): sub-mode values with latches and shifts, two values per codeword
        private static void EncodeText(byte[] data, int start, int length, List<int> codewords)
        {
            List<int> values = new List<int>();
            // Each call starts in Alpha, whatever sub-mode an earlier text run ended in.
            TextSubMode subMode = TextSubMode.Alpha;
            for (int i = start; i < start + length; )
            {
                char c = (char)data[i];
                // Space counts as both upper and lower and has value 26 in Alpha, Lower and Mixed,
                // so only Punctuation has to leave its sub-mode for it.
                bool upper = (c >= 'A' && c <= 'Z') || c == ' ';
                bool lower = (c >= 'a' && c <= 'z') || c == ' ';
                int mixed = (c == ' ') ? 26 : mixedCharacters.IndexOf(c);
                int punctuation = punctuationCharacters.IndexOf(c);
                switch (subMode)
                {
                    case TextSubMode.Alpha:
                    case TextSubMode.Lower:
                        // Value 27 means LL when reached from Alpha but AS from Lower, while 28 is
                        // ML from either.
                        if (subMode == TextSubMode.Alpha ? upper : lower)
                        {
                            values.Add(c == ' ' ? 26 : (c >= 'a' ? c - 'a' : c - 'A'));
                            i++;
                        }
                        else if (subMode == TextSubMode.Lower && upper)
                        {
                            values.Add(27);             // AS: shift to Alpha for one character
                            values.Add(c - 'A');
                            i++;
                        }
                        else if (lower)
                        {
                            // LL and ML change subMode without advancing i, so the next pass
                            // encodes the same character in the new sub-mode.
                            values.Add(27);             // LL
                            subMode = TextSubMode.Lower;
                        }
                        else if (mixed >= 0)
                        {
                            values.Add(28);             // ML
                            subMode = TextSubMode.Mixed;
                        }
                        else
                        {
                            // Reached only for characters that are in Punctuation alone, so
                            // punctuation is never -1 here.
                            values.Add(29);             // PS: shift to Punctuation for one character
                            values.Add(punctuation);
                            i++;
                        }
                        break;
                    case TextSubMode.Mixed:
                        if (mixed >= 0)
                        {
                            values.Add(mixed);
                            i++;
                        }
                        else if (upper || lower)
                        {
                            values.Add(upper ? 28 : 27);   // AL or LL
                            subMode = upper ? TextSubMode.Alpha : TextSubMode.Lower;
                        }
                        else if (i + 1 < start + length && mixedCharacters.IndexOf((char)data[i + 1]) < 0
                            && punctuationCharacters.IndexOf((char)data[i + 1]) >= 0)
                        {
                            // Latching pays off only when the next character also needs
                            // Punctuation; otherwise a one-character PS keeps the Mixed sub-mode.
                            values.Add(25);             // PL
                            subMode = TextSubMode.Punctuation;
                        }
                        else
                        {
                            values.Add(29);             // PS
                            values.Add(punctuation);
                            i++;
                        }
                        break;
                    default:
                        if (punctuation >= 0)
                        {
                            values.Add(punctuation);
                            i++;
                        }
                        else
                        {
                            // Any character outside Punctuation, space included, latches back to
                            // Alpha, and a Mixed character then needs ML as well.
                            values.Add(29);             // AL
                            subMode = TextSubMode.Alpha;
                        }
                        break;
                }
            }
            // For "AB12" the values are 0, 1, 28 (ML), 1 and 2, and this pad makes six.
            if (values.Count % 2 == 1) values.Add(29);  // pad with PS
            for (int i = 0; i < values.Count; i += 2)
            {
                // hi × 30 + lo stays within 0..899, below the latch codewords of 900 and up;
                // "AB12" gives 1, 841 and 89.
                codewords.Add(values[i] * 30 + values[i + 1]);
            }
        }

        // Byte Compaction (ISO/IEC 15438 5.4.3): 6 bytes as 5 base-900 codewords, the rest one byte per codeword
        private static void EncodeBytes(byte[] data, int start, int length, List<int> codewords)
        {
            int i = start;
            for (; i + 6 <= start + length; i += 6)
            {
                long value = 0;
                // Six bytes make a 48-bit value, which fits in a long and is below 900^5, so five
                // base-900 digits always hold it.
                for (int j = 0; j < 6; j++) value = value * 256 + data[i + j];
                int[] group = new int[5];
                // Digits are filled from the last position back, so group[0] is the most
                // significant; bytes 0,0,0,0,0,1 give 0,0,0,0,1.
                for (int j = 4; j >= 0; j--, value /= 900) group[j] = (int)(value % 900);
                codewords.AddRange(group);
            }
            // With fewer than six bytes left, each byte becomes its own codeword, 0..255.
            for (; i < start + length; i++) codewords.Add(data[i]);
        }

        // Numeric Compaction (ISO/IEC 15438 5.4.4): up to 44 digits, led by a 1, as a base-900 number
        private static void EncodeNumeric(byte[] data, int start, int length, List<int> codewords)
        {
            for (int i = start; i < start + length; i += 44)
            {
                // Each group takes up to 44 digits, so a 45-digit run becomes a 44-digit group
                // followed by a 1-digit group.
                int count = System.Math.Min(44, start + length - i);
                int[] number = new int[count + 1];
                // The leading 1 keeps leading zeros in the digits from being lost in the base-900
                // conversion.
                number[0] = 1;
                for (int j = 0; j < count; j++) number[j + 1] = data[i + j] - '0';
                List<int> group = new List<int>();
                for (int first = 0; first < number.Length; )
                {
                    int remainder = 0;
                    // One long division of the decimal digit array by 900: the remainder is the
                    // next lowest base-900 digit, and the quotient stays in number for the next
                    // pass.
                    for (int j = first; j < number.Length; j++)
                    {
                        int current = remainder * 10 + number[j];
                        number[j] = current / 900;
                        remainder = current % 900;
                    }
                    // Inserting at 0 puts the most significant codeword first; the digits "123"
                    // become 1123 = 1 × 900 + 223, giving codewords 1 and 223.
                    group.Insert(0, remainder);
                    while (first < number.Length && number[first] == 0) first++;
                }
                codewords.AddRange(group);
            }
        }

        // Reed-Solomon error correction over GF(929) (ISO/IEC 15438 5.7 and Annex): generator (x-3)(x-3^2)...(x-3^k),
        // the check codewords are the complements of the remainder, highest power first.
        internal static int[] GetErrorCorrection(int[] data, int length, int count)
        {
            // coefficients[i] is the generator's coefficient of x^i, and each step multiplies by
            // (x - 3^j); count 2 gives (x - 3)(x - 9) = x^2 - 12x + 27, stored as 27, 917, 1.
            int[] coefficients = new int[count + 1];
            coefficients[0] = 1;
            int root = 1;
            for (int j = 1; j <= count; j++)
            {
                root = root * 3 % 929;
                // Adding 929 before subtracting keeps every intermediate value non-negative, and
                // products stay below 929 × 929, well within int.
                for (int i = j; i > 0; i--)
                    coefficients[i] = (coefficients[i - 1] + 929 - coefficients[i] * root % 929) % 929;
                coefficients[0] = (929 - coefficients[0] * root % 929) % 929;
            }
            int[] check = new int[count];
            // Only the first length entries of data are divided; the rest of the array, where the
            // check codewords go, is not read.
            for (int i = 0; i < length; i++)
            {
                // The feedback term is the incoming codeword plus the top register, as in long
                // division by the generator polynomial.
                int t = (data[i] + check[count - 1]) % 929;
                for (int j = count - 1; j > 0; j--)
                    check[j] = (check[j - 1] + 929 - t * coefficients[j] % 929) % 929;
                check[0] = (929 - t * coefficients[0] % 929) % 929;
            }
            int[] result = new int[count];
            for (int i = 0; i < count; i++)
                result[i] = (929 - check[count - 1 - i]) % 929;
            return result;
        }

        // The bar and space widths of a pattern of modules (1 = bar), first module a bar
        internal static byte[] GetBars(int pattern, int modules)
        {
            List<byte> bars = new List<byte>();
            int previous = -1;
            // Reads the given number of bits from the most significant down and counts runs;
            // pattern 1100101 over 7 modules gives 2, 2, 1, 1, 1.
            for (int i = modules - 1; i >= 0; i--)
            {
                int bit = (pattern >> i) & 1;
                // previous starts at -1, so the first bit always opens a new run; RenderCodeword
                // draws index 0 as a bar, so that bit has to be 1.
                if (bit == previous) bars[bars.Count - 1]++;
                else bars.Add(1);
                previous = bit;
            }
            return bars.ToArray();
        }

        // The bar and space widths of a codeword in cluster 0, 3 or 6
        internal static byte[] GetCodewordBars(int cluster, int codeword)
        {
            // cluster / 3 picks one block of 929 patterns for each of clusters 0, 3 and 6; the
            // shift adds a trailing 0, so module 17 is a space and the stored value supplies
            // modules 1 to 16.
            return GetBars(codewordPatterns[cluster / 3 * 929 + codeword] << 1, 17);
        }

        // Draws the bar-space patterns of one row from x, each element a number of modules wide
        internal void RenderRow(byte[][] row, float x, float y, float moduleWidth, float rowHeight)
        {
            foreach (byte[] codeword in row)
            {
                // RenderCodeword gets left by value, so the row position is moved here by the same
                // widths after each element.
                RenderCodeword(x, y, moduleWidth, rowHeight, codeword, this.barColor);
                foreach (byte element in codeword) x += element * moduleWidth;
            }
        }
    }
}
