using System;
using System.Text;

namespace GARSALIX.Barcode4NET.DataMatrix
{
	/// <summary>
	/// Clause 10.5.7 - Number character
	/// </summary>
	internal class DataMatrixNumeric : Encoder
	{
		internal DataMatrixNumeric()
		{
		}

		// Clause 10.3.3
		// Clause 16.8.14
		public byte[] EncodeData(byte[] data)
		{
			if (data == null)
			{
				return null;
			}

			byte[] returnData = data;
			// Work out how long we will return
			byte[] contentData = new byte[(returnData.Length + 1) / 2];
			if ((returnData.Length % 2) == 1)
			{
				// Step A - If there is an odd number of characters then the last one is encoded as ASCII data (digit + 1)
				if (returnData[returnData.Length - 1] < 48 || returnData[returnData.Length - 1] > 57)
				{
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + (returnData.Length - 1));
				}
				// The last slot is filled before the loop, which covers only Length / 2 pairs and
				// so never overwrites it.
				contentData[contentData.Length - 1] = (byte) (returnData[returnData.Length - 1] + 1);
			}
			
			// Clause 16.8.14:1-2
			for (int i = 0; i < returnData.Length / 2; i++)
			{
				// Validate character code(s)
				if (returnData[2*i] < 48 || returnData[2*i] > 57)
				{
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + (2*i));
				}
				if (returnData[2*i+1] < 48 || returnData[2*i+1] > 57)
				{
					throw new BarcodeEncodingException("Data can not be encoded using DataMatrix Numeric encoding because it contains an invalid character in position " + (2*i+1));
				}
					
				// Clause 16.8.14:2/3
				contentData[i] = (byte) ((returnData[2*i] - 48) * 10 + (returnData[2*i+1] - 48) + 130);
			}

			return contentData;
		}
	}
}
