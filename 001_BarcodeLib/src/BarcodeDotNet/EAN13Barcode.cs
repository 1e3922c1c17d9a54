using System;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Barcode representing the EAN code. EAN-13 format encodes 13 digits.
	/// EAN-13 resolution is 7 modules wide.
	/// </summary>
	public class EAN13Barcode : EANBarcode
	{
		/// <summary>
		/// constructor that will be used to create an embedded EAN13 Barcode
		/// </summary>
		public EAN13Barcode()
		{
		}

        public EAN13Barcode(String data)
            : base(data)
        {
        }

        /// <summary>
        /// sets required values for the class
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            separateCheckDigit = false;
            splitData = true;

            // Twelve data digits are entered, and GetBarcodeText appends the check digit to make
            // thirteen.
            requiredLength = new int[] { 12 };

            // Six digits sit on each side of the middle guard.
            groupEncodeCount = 6;
            groupDisplayCount = 6;
        }
	}
}
