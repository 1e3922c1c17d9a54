/*
 * Reuses the EANBarcode setup with nine required digits, six-wide encode and display groups, and
 * the prefix "977" from GetDataPrefix.
 */
using System;

namespace GARSALIX.Barcode4NET
{
    public class ISSNBarcode:EANBarcode
    {
        public ISSNBarcode()
        {
        }

        public ISSNBarcode(string data)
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
            requiredLength = new int[]{9}; 
            groupEncodeCount = 6; 
            groupDisplayCount = 6; 
        }

        protected override String GetDataPrefix()
        {
            return "977"; 
        }
    }
}
