namespace GARSALIX.Barcode4NET
{
    /// <summary>
    /// Reed-Solomon error correction codeword calculation.
    /// </summary>
    internal class barcode4net_symbol061
    {
        protected barcode4net_symbol061()
        {
        }
		#region Standard multiply
		/// <summary>
		/// Multiplies through the log/antilog tables. Zero has no logarithm, so it is caught before
		/// the tables are read. Exponents add modulo nLogSize-1, the order of the multiplicative
		/// group.
		/// </summary>
		static private int multiply(int a, int b, int[] log, int[] alog, int alog_range)
		{
			if (a == 0 || b == 0)
				return 0;
			else
				return alog[(log[a] + log[b]) % (alog_range - 1)];
		}
		#endregion

        /// <summary>
        /// Method to calculate CRC error correction codewords.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nCRCs">Number of CRCs to calculate.</param>
        /// <param name="nLogSize">Size of Galois Table.</param>
        /// <remarks>
        /// Reed-Solomon error correction for 2D barcode symbols with variable
        /// polynomial power and numbers of CRCs. Elementary roots are created dynamically
        /// from the Galois Field of size nLogSize.
        /// </remarks>
        /// <returns>CRC error correction codewords</returns>
        public static byte[] ec(byte[] data, int nCRCs, int nLogSize, int polynome)
        {
            // Treats the whole array as data codewords.
            return ec(data, data.Length, nCRCs, nLogSize, polynome);
        }
        /// <summary>
        /// Method to calculate CRC error correction codewords.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nDataCodeWords"></param>
        /// <param name="nCRCs">Number of CRCs to calculate.</param>
        /// <param name="nLogSize">Size of Galois Table.</param>
        /// <param name="polynome"></param>
        /// <remarks>
        /// Reed-Solomon error correction for 2D barcode symbols with variable
        /// polynomial power and numbers of CRCs. Elementary roots are created dynamically
        /// from the Galois Field of size nLogSize.
        /// </remarks>
        /// <returns>CRC error correction codewords</returns>
        public static byte[] ec(byte[] data, int nDataCodeWords, int nCRCs, int nLogSize, int polynome)
        {
            // Generate tables
            int i, j, T1;
            int[] log = new int[nLogSize];
            int[] alog = new int[nLogSize];
            // Placeholder only; multiply never reads log[0] because it returns early on a zero
            // operand.
            log[0] = 1 - nLogSize;
            alog[0] = 1;
            for (i = 1; i < nLogSize; i++)
            {
                alog[i] = alog[i - 1] * 2;
                // polynome must include the nLogSize bit so the XOR brings the value back below
                // nLogSize. With nLogSize 8 and polynome 11, alog becomes 1,2,4,3,6,7,5,1.
                if (alog[i] >= (nLogSize))
                    alog[i] ^= polynome;
                // For a primitive polynome the last pass wraps to 1 and stores log[1] =
                // nLogSize-1, which the modulo in multiply treats as 0.
                log[alog[i]] = i;
            }

            // Elementary roots
            int[] roots = new int[nCRCs + 1];
            // roots[k] is the coefficient of x^k in the product of (x + alog[i]) for i = 1..nCRCs;
            // the top coefficient ends as 1.
            roots[0] = 1;
            for (i = 1; i <= nCRCs; i++)
            {
                roots[i] = 0;
            }

            // Generate the generator polynomial
            for (i = 1; i <= nCRCs; i++)
            {
                // Multiply previous polynomial by the new root
                roots[i] = roots[i - 1];
                j = i - 1;
                // Runs downward so roots[j-1] still holds the previous polynomial when it is read.
                // In the 8-element field with nCRCs 2, roots ends as 3,6,1.
                while (j >= 1)
                {
                    roots[j] = roots[j - 1] ^ multiply(roots[j], alog[i], log, alog, nLogSize);
                    j--;
                }
                roots[0] = multiply(roots[0], alog[i], log, alog, nLogSize);
            }

            // Generate error correction

            // Create CRC space
            byte[] res = new byte[nCRCs + 1];
            // data must hold at least nDataCodeWords entries, each below nLogSize, or log is
            // indexed out of range.
            for (i = 0; i < nDataCodeWords; i++)
            {
                // Feedback term of the shift-register division; res[0] holds the highest-order
                // remainder coefficient.
                T1 = res[0] ^ data[i];
                for (j = 0; j < nCRCs; j++)
                {
                    // res[nCRCs] is never written and stays 0, so the result carries one trailing
                    // zero after the nCRCs codewords. The byte cast keeps only 8 bits, so nLogSize
                    // must not exceed 256.
                    res[j] = (byte)(res[j + 1] ^ multiply(T1, roots[(nCRCs - j - 1)], log, alog, nLogSize));
                }
            }
            return res;
        }

        /// <summary>
        /// Method to calculate CRC error correction codewords.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="nDataCodeWords"></param>
        /// <param name="nCRCs">Number of CRCs to calculate.</param>
        /// <param name="nLogSize">Size of Galois Table.</param>
        /// <param name="polynome"></param>
        /// <remarks>
        /// Reed-Solomon error correction for 2D barcode symbols with variable
        /// polynomial power and numbers of CRCs. Elementary roots are created dynamically
        /// from the Galois Field of size nLogSize.
        /// </remarks>
        /// <returns>CRC error correction codewords</returns>
        public static short[] ec(short[] data, int nDataCodeWords, int nCRCs, int nLogSize, int polynome)
        {
            // Generate tables
            int i, j, T1;
            // Same steps as the byte overload, for field values wider than a byte; keep both in
            // step.
            int[] log = new int[nLogSize];
            int[] alog = new int[nLogSize];
            log[0] = 1 - nLogSize;
            alog[0] = 1;
            for (i = 1; i < nLogSize; i++)
            {
                alog[i] = alog[i - 1] * 2;
                if (alog[i] >= (nLogSize))
                    alog[i] ^= polynome;
                log[alog[i]] = i;
            }

            // Elementary roots
            int[] roots = new int[nCRCs + 1];
            roots[0] = 1;
            for (i = 1; i <= nCRCs; i++)
            {
                roots[i] = 0;
            }

            // Generate the generator polynomial
            for (i = 1; i <= nCRCs; i++)
            {
                // Multiply previous polynomial by the new root
                roots[i] = roots[i - 1];
                j = i - 1;
                while (j >= 1)
                {
                    roots[j] = roots[j - 1] ^ multiply(roots[j], alog[i], log, alog, nLogSize);
                    j--;
                }
                roots[0] = multiply(roots[0], alog[i], log, alog, nLogSize);
            }

            // Generate error correction

            // Create CRC space
            short[] res = new short[nCRCs + 1];
            for (i = 0; i < nDataCodeWords; i++)
            {
                T1 = res[0] ^ data[i];
                for (j = 0; j < nCRCs; j++)
                {
                    res[j] = (short)(res[j + 1] ^ multiply(T1, roots[(nCRCs - j - 1)], log, alog, nLogSize));
                }
            }
            return res;
        }
	}
}
