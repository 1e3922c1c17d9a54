using System;
using System.Drawing.Design;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for SingaporePostBarcode.
	/// </summary>
	public class SingaporePostBarcode : RM4SCCBarcode
	{
		/// <summary>
		/// Adds only constructors; encoding and checksum come from RM4SCCBarcode.
		/// </summary>
		public SingaporePostBarcode() : base() {}
		public SingaporePostBarcode(String data) : base(data) {}
	}
}
