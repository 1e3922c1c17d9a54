using System;
using System.Text;

namespace GARSALIX.Barcode4NET.DataMatrix
{
	/// <summary>
	/// Base 256 encodation
	/// </summary>
	internal class DataMatrixBase256 : Encoder
	{
		internal DataMatrixBase256()
		{
		}

		/// <summary>
		/// Clause 10.1 - Data Randomisation
		/// </summary>
		private byte randomize255State(int codeword, int position)
		{
			// Identify next number in pseudo-random sequence (1-255)
			int newindex = 149 * (position+1) % 255 + 1;

			// Add it to current data value
			int next = codeword + newindex;

			// The sum runs from 2 to 510; subtracting 256 brings it back into byte range, e.g. 200
			// + 100 = 300 becomes 44.
			if (next <= 255) 
			{
				return (byte)next;
			} 
			else 
			{
				return (byte) (next - 256);
			}
		}

		// clause 10.2
		public byte[] EncodeData(byte[] data)
		{
			if (data == null)
			{
				return null;
			}

			int headerLength = 1;
			if (data.Length > 249)
			{
				headerLength++;
			}
			// latch + length header + data
			byte[] returnData = new byte[1 + headerLength + data.Length];

			
			// Latch to Base 256 encodation
			returnData[0] = 231;

			// Length field: one codeword up to 249 bytes, two codewords above
			if (data.Length <= 249)
			{
				returnData[1] = (byte) data.Length;
			}
			else
			{
				// The two-codeword length splits the byte count by 250, e.g. 300 bytes gives 250
				// then 50.
				returnData[1] = (byte) (data.Length / 250 + 249);
				returnData[2] = (byte) (data.Length % 250);
			}
			
			// Copy all data in now
			Array.Copy(data, 0, returnData, 1 + headerLength, data.Length);

			// Step E - Perform Data Randomisation
			for (int i = 1; i < returnData.Length; i++)
			{
				// The position is the index in this array, and the loop starts at 1, so the latch
				// at index 0 is left unrandomised.
				returnData[i] = this.randomize255State(returnData[i], i);
			}
			
			return returnData;
		}
	}
}
