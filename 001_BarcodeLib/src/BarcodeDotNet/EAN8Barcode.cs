using System;
using System.Text;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Barcode representing the EAN code. EAN-8 format encodes 8 digits.
	/// EAN-8 resolution is 7 modules wide
	/// </summary>
	public class EAN8Barcode : EANBarcode
	{

		/// <summary>
		/// constructor that will be used to create an embedded EAN8 Barcode
		/// </summary>
		public EAN8Barcode()
		{

		}

        public EAN8Barcode(String data)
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

            // Seven data digits plus the computed check digit give eight.
            requiredLength = new int[] { 7 };

            groupEncodeCount = 4;
            groupDisplayCount = 4;
        }

        /// <summary>
        /// EAN8 has no first digit as such.
        /// </summary>
        protected override string GetFirstDigit()
        {
            // An empty first digit makes the width and rendering code skip the leading-digit text.
            return "";
        }

        /// <summary>
        /// Gets the encoded version of the data
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {

            StringBuilder encodedData = new StringBuilder();

            // Null input, or input shorter than four characters, yields an empty symbol string.
            if (originalData != null && originalData.Length > 3)
            {
                for(int i=0; i<4; i++)
                {
                    int orgChar = originalData[i] - '0';
                    encodedData.Append((char) orgChar);
                }

                //append the middle symbol first
                encodedData.Append(middleSymbol);

                encodedData.Append(originalData.Substring(4));
            }

            return encodedData.ToString();
        }

	}
}
