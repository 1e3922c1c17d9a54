using System;

namespace GARSALIX.Barcode4NET.DataMatrix
{
	/// <summary>
	/// ASCII encodation
	/// </summary>
	internal class DataMatrixASCII : Encoder
	{
		internal DataMatrixASCII()
		{
		}

		// ISO/IEC 16022 clause 5.2.3
		public byte[] EncodeData(byte[] data)
		{
			if (data == null)
			{
				return null;
			}

			// at most two codewords per data byte
			byte[] returnData = new byte[2 * data.Length];
			int length = 0;

			for (int i = 0; i < data.Length; i++)
			{
				// A digit pair folds into one codeword, e.g. "42" becomes 4*10 + 2 + 130 = 172.
				if (i + 1 < data.Length && data[i] >= 48 && data[i] <= 57 && data[i+1] >= 48 && data[i+1] <= 57)
				{
					// Double digit numerics: 130 + numeric value
					returnData[length++] = (byte) ((data[i] - 48) * 10 + (data[i+1] - 48) + 130);
					i++;
				}
				else if (data[i] > 127)
				{
					// Upper Shift, then the extended ASCII value - 127
					returnData[length++] = 235;
					// E.g. byte 200 becomes 235, then 73.
					returnData[length++] = (byte) (data[i] - 127);
				}
				else
				{
					// ASCII data: ASCII value + 1
					returnData[length++] = (byte) (data[i] + 1);
				}
			}

			byte[] contentData = new byte[length];
			Array.Copy(returnData, 0, contentData, 0, length);
			return contentData;
		}
	}
}
