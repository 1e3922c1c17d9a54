/*
 * Builds an interleaved code from 13 digits plus a check digit computed here, and formats the
 * readable text into dotted groups. The check digit is switched back on for encoding and for
 * display each time the symbols or the text are requested.
 */
using System;

namespace GARSALIX.Barcode4NET
{
    public class LeitcodeBarcode:Code25InterleavedBarcode
    {
        public LeitcodeBarcode()
        {
        }

        public LeitcodeBarcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize(); 
            requiredLength = new int[]{13}; 
            displayCheckSum = true; 
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            char[] result = null; 
            if (data != null)
            {
                result = new char[1]; 
                int sum = 0; 
                // The weights alternate 4 and 9 from the left, and the check brings the total to a
                // multiple of 10. For example, "21" gives 2*4+1*9=17, remainder 7, so the check is
                // 3.
                int[] weights = new int[]{4, 9}; 
                for (int i = 0; i < data.Length; i++)
                    sum += (data[i] - '0' ) * weights[i % 2]; 
                sum %= 10; 
                // The extra %10 turns a remainder of 0 into a check of 0 rather than 10.
                sum = (10 - sum) % 10; 
                result[0] = (char) ('0' + sum); 
            }
            return result; 
        }

        protected override String GetBarcodeSymbols()
        {
            enableCheckSum = true; 
            return base.GetBarcodeSymbols(); 
        }

        protected override String GetBarcodeText()
        {
            displayCheckSum = true; 
            String result = base.GetBarcodeText(); 
            if (result != null)
                result = result.Substring(0, 5 ) + "." + result.Substring(5, 3 ) + " " + result.Substring(8, 3 ) + "." + result.Substring(11, 2 ) + " " + result.Substring(13, 1 ); 
            else 
                result = ""; 
            return result; 
        }
    }
}
