/*
 * Computes Reed-Solomon check symbols over a Galois field of gfSize elements built from the
 * primitive value. Each Encode call rebuilds the antilog and log tables, forms a generator
 * polynomial from them, and divides the message by it in a shift-register loop. Multiply does
 * field products through the tables. No state is kept between calls.
 */
#region Using directives

using barcode4net_symbol03;

#endregion

namespace GARSALIX.Barcode4NET
{
    internal class ReedSolomon
    {
        protected ReedSolomon()
        {
        }

        /// <summary>
        /// Multiplies by adding logarithms, reduced modulo gfSize - 1 because powers of the
        /// generator repeat with that period. In GF(8) with primitive 11, 3 * 6 has logs 3 and 4,
        /// which sum to 7 and reduce to 0, so it returns 1. Zero has no logarithm and is handled
        /// first.
        /// </summary>
        private static int Multiply(int a, int b, int[] bexpa, int[] aexpb, int gfSize)
        {
            if (0 == a || 0 == b)
                return (0);

            int ea = bexpa[a];
            int eb = bexpa[b];
            int sum = (ea + eb) % (gfSize - 1);

            return aexpb[sum];
        }

        public static byte[] Encode(byte[] msg, int checkLen, int gfSize, int primitive)
        {
            return Encode(msg, msg.Length, checkLen, gfSize, primitive);
        }

        /// <summary>
        /// msgLen allows encoding just a prefix of msg and must not exceed msg.Length. The byte
        /// cast keeps results whole only while gfSize is at most 256.
        /// </summary>
        public static byte[] Encode(byte[] msg, int msgLen, int checkLen, int gfSize, int primitive)
        {
            int i;
            int[] bexpa = new int[gfSize];
            int[] aexpb = new int[gfSize];
            int d, fdiv;

            // aexpb[d] is the generator to the power d, made by doubling and XORing with primitive
            // whenever it leaves the field; bexpa inverts it. For gfSize 8 and primitive 11, aexpb
            // runs 1, 2, 4, 3, 6, 7, 5, 1.
            bexpa[0] = 1 - gfSize;
            aexpb[0] = 1;
            d = 1;
            while (d < gfSize)
            {
                aexpb[d] = aexpb[d - 1] * 2;
                if (aexpb[d] >= gfSize)
                    aexpb[d] = aexpb[d] ^ primitive;
                bexpa[aexpb[d]] = d;
                d = d + 1;
            }

            // The generator is the product of (x + aexpb[d]) for d from 1 to checkLen. genpoly[0]
            // holds the constant term and genpoly[checkLen] the leading 1; after d = 1 it is [2,
            // 1].
            int[] genpoly = new int[checkLen + 1];
            genpoly[0] = 1;
            for (d = 1; d <= checkLen; d++)
                genpoly[d] = 0;

            d = 1;
            while (d <= checkLen)
            {
                genpoly[d] = genpoly[d - 1];
                for (i = d - 1; i >= 1; i--)
                    genpoly[i] = genpoly[i - 1] ^
                        Multiply(genpoly[i], aexpb[d], bexpa,
                        aexpb, gfSize);
                genpoly[0] = Multiply(genpoly[0], aexpb[d], bexpa,
                    aexpb, gfSize);
                d = d + 1;
            }

            // fdiv is the feedback from the leading remainder term, and each step shifts the
            // remainder toward index 0 while adding fdiv times the generator. cw[checkLen] is
            // never written and stays 0, so the check symbols occupy cw[0..checkLen-1] with the
            // highest order first.
            byte[] cw = new byte[checkLen + 1];
            d = 0;
            while (d < msgLen)
            {
                fdiv = cw[0] ^ msg[d];
                i = 0;
                while (i < checkLen)
                {
                    cw[i] = (byte)(cw[i + 1] ^
                        Multiply(fdiv, genpoly[checkLen - i - 1],
                        bexpa, aexpb, gfSize));
                    ++i;
                }
                ++d;
            }

            return cw;
        }

        /// <summary>
        /// Same algorithm, with short symbols so that fields of more than 256 elements fit.
        /// </summary>
        public static short[] Encode(short[] msg, int msgLen, int checkLen, int gfSize, int primitive)
        {
            int i;
            int[] bexpa = new int[gfSize];
            int[] aexpb = new int[gfSize];
            int d, fdiv;

            bexpa[0] = 1 - gfSize;
            aexpb[0] = 1;
            d = 1;
            while (d < gfSize)
            {
                aexpb[d] = aexpb[d - 1] * 2;
                if (aexpb[d] >= gfSize)
                    aexpb[d] = aexpb[d] ^ primitive;
                bexpa[aexpb[d]] = d;
                d = d + 1;
            }

            int[] genpoly = new int[checkLen + 1];
            genpoly[0] = 1;
            for (d = 1; d <= checkLen; d++)
                genpoly[d] = 0;

            d = 1;
            while (d <= checkLen)
            {
                genpoly[d] = genpoly[d - 1];
                for (i = d - 1; i >= 1; i--)
                    genpoly[i] = genpoly[i - 1] ^
                        Multiply(genpoly[i], aexpb[d], bexpa,
                        aexpb, gfSize);
                genpoly[0] = Multiply(genpoly[0], aexpb[d], bexpa,
                    aexpb, gfSize);
                d = d + 1;
            }

            short[] cw = new short[checkLen + 1];
            d = 0;
            while (d < msgLen)
            {
                fdiv = cw[0] ^ msg[d];
                i = 0;
                while (i < checkLen)
                {
                    cw[i] = (short)(cw[i + 1] ^
                        Multiply(fdiv, genpoly[checkLen - i - 1],
                        bexpa, aexpb, gfSize));
                    ++i;
                }
                ++d;
            }

            return cw;
        }
    }
}
