/*
 * Holds one barcode character with its check value and element widths, and totals the width of
 * that pattern in modules.
 */
#region Using directives

using barcode4net_symbol03;

#endregion

namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// Base class for a barcode symbol.
    /// </summary>
    internal class BarcodeSymbol
    {
        public BarcodeSymbol()
        {
        }

        public BarcodeSymbol(char symbol, int checkValue, params byte[] bars)
        {
            sSymbol = symbol;
            iCheckValue = checkValue;
            bBars = bars;
        }

        public char Symbol
        {
            get { return sSymbol; }
            set { sSymbol = value; }
        }

        public int CheckValue
        {
            get { return iCheckValue; }
            set { iCheckValue = value; }
        }

        public byte[] Bars
        {
            get { return bBars; }
            set { bBars = value; }
        }

        /// <summary>
        /// With ratio 1, the stored widths are summed as given. Otherwise each element counts as 1
        /// when it is at most 1 and as ratio when it is larger. Elements {1,2,1,2} give 6 at ratio
        /// 1 and 7 at ratio 2.5, and null bars give 0.
        /// </summary>
        public virtual float GetWidth(float ratio)
        {
            float barWidth = 0;
            float unitWidth = 1;

            if (null != bBars)
            {
                if (1f == ratio)
                {
                    for (int i = 0; i < bBars.Length; i++)
                        barWidth += bBars[i];
                }
                else
                {
                    for (int i = 0; i < bBars.Length; i++)
                    {
                        if (bBars[i] > 1)
                            barWidth += ratio * unitWidth;
                        else
                            barWidth += unitWidth;
                    }
                }
            }

            return barWidth;
        }

        protected char sSymbol;
        protected int iCheckValue;
        protected byte[] bBars;
    }
}
