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
			if ((returnData.Length % 2) == 1)
			{
				// Step A - If there is an odd number of characters then pad with '0' first...
				returnData = new byte[data.Length + 1];
				returnData[0] = 48;
				
				Array.Copy(data, 0, returnData, 1, data.Length);
			}
			
			// Work out how long we will return
			byte[] contentData = new byte[returnData.Length / 2];
			
			// Clause 16.8.14:1-2
			for (int i = 0; i < contentData.Length; i++)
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
