/*
 * Turns a number into a row of single narrow or wide bars. GetDataToEncode rewrites the number as
 * '1' (narrow) and '0' (wide) symbols, and RenderCharacter draws each symbol as one bar whose
 * width depends only on whether it is wide. ValidateData limits input to whole numbers from 3 to
 * 131070, and properties adjust the spacing and the wide-to-narrow ratio.
 */
using System;
using System.Text;

namespace GARSALIX.Barcode4NET
{
    public class PharmacodeBarcode:UnidimensionalBarcode
    {
        protected float wideToNarrowRatio; 
        public PharmacodeBarcode()
        {
        }

        public PharmacodeBarcode(string data)
            : base(data)
        {
        }

        public float WideToNarrowRatio
        {
            get
            {
                return wideToNarrowRatio; 
            }

            set
            {
                wideToNarrowRatio = value; 
            }
        }

        /// <summary>
        /// Exposes the intercharacter gap, which here is the space between single bars.
        /// </summary>
        public float BarSpacing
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

        protected override void Initialize()
        {
            startSymbol = '\0'; 
            stopSymbol = '\0'; 
            xDimension = 20; 
            wideToNarrowRatio = 3.0f; 
            intercharacterGapSize = 3; 
            allowedSymbols = "0123456789"; 
            barcodeSymbols['0'] = new BarcodeSymbol('0', 0, new byte[]{3}); 
            barcodeSymbols['1'] = new BarcodeSymbol('1', 1, new byte[]{1}); 
        }

        /// <summary>
        /// currentX arrives relative to left. The bar is drawn at the absolute position, and the
        /// advance it took is returned; with barWidth 2 and ratio 3, a wide bar advances 6.
        /// </summary>
        internal override float RenderCharacter(char data, float currentX, float barY, float barHeight, float barWidth)
        {
            BarcodeSymbol barcodeSymbol = (BarcodeSymbol) barcodeSymbols[data]; 
            float startX = currentX; 
            currentX = left + currentX; 
            if (barcodeSymbol.Bars[0] > 1)
            {
                graphicsUtil.FillRectangle(currentX, barY, barWidth * wideToNarrowRatio, barHeight, barColor); 
                currentX += barWidth * wideToNarrowRatio; 
            }
            else 
            {
                graphicsUtil.FillRectangle(currentX, barY, barWidth, barHeight, barColor); 
                currentX += barWidth; 
            }
            return currentX - left - startX; 
        }

        /// <summary>
        /// Gives the width in narrow-bar units: the ratio for a wide bar and 1 for a narrow one.
        /// Only Bars[0] &gt; 1 is tested, so the stored 3 never sets the width itself.
        /// </summary>
        internal override float GetCharWidth(char data)
        {
            BarcodeSymbol barcodeSymbol = (BarcodeSymbol) barcodeSymbols[data]; 
            return barcodeSymbol.Bars[0] > 1 ? wideToNarrowRatio : 1; 
        }

        protected override String GetDataToEncode(String originalData)
        {
            StringBuilder result = new StringBuilder(); 
            if ((originalData != null) && (originalData.Length > 0))
            {
                // Each step emits the lowest symbol and prepends it. For 9: it is odd, giving "1"
                // and leaving 4; 4 is even, giving "01" and leaving 1; 1 gives "101" and leaves 0.
                // Null or empty input gives an empty string.
                int value = int.Parse(originalData); 
                while (value != 0)
                {
                    if (value % 2 == 0)
                    {
                        result.Insert(0, "0"); 
                        value = (value - 2) / 2; 
                    }
                    else 
                    {
                        result.Insert(0, "1"); 
                        value = (value - 1) / 2; 
                    }
                }
            }
            return result.ToString(); 
        }

        protected internal override bool ValidateData(String rawData)
        {
            bool valid = base.ValidateData(rawData); 
            if (valid)
            {
                int value; 
                valid = int.TryParse(rawData, out value) && value >= 3 && value <= 131070 ; 
            }
            return valid; 
        }
    }
}
