/*
 * Reuses the EANBarcode setup with ten required digits, six-wide encode and display groups, and
 * the two-digit prefix "49" from GetDataPrefix.
 */
using System;

namespace GARSALIX.Barcode4NET
{
    public class JAN13Barcode:EANBarcode
    {
        public JAN13Barcode()
        {
        }

        public JAN13Barcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            // Runs first so that the assignments below take precedence over anything the base
            // assigns.
            base.Initialize(); 
            separateCheckDigit = false; 
            splitData = true; 
            requiredLength = new int[]{10}; 
            groupEncodeCount = 6; 
            groupDisplayCount = 6; 
        }

        protected override String GetDataPrefix()
        {
            return "49"; 
        }
    }
}
