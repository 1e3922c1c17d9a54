/*
 * Common contract that turns raw input bytes into DataMatrix codewords.
 */
using System.Text;

namespace GARSALIX.Barcode4NET.DataMatrix
{
	internal interface Encoder
	{
		byte[] EncodeData(byte[] data);
	}
}
