using System.Text;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// The base class for the bidimensional barcode support
	/// Contains methods for processing and converting data
	/// into raw encoded bytes array
	/// </summary>
	public abstract class BidimensionalBarcode : Barcode
	{
		/// <summary>
		/// Raw byte array of binary data stream which should be encoded
		/// </summary>
		protected byte[] alternateData;

		public BidimensionalBarcode() : base()
		{
			data = null;
		}

		/// <summary>
		/// Gets or set the alternate data (in the form of a byte array) 
		/// to be encoded into bars.
		/// </summary>
		public byte[] AlternateData
		{
			get { return this.alternateData; }
			set { this.alternateData = value; }
		}

		/// <summary>
		/// Takes the payload data and converts it into a byte array.
		/// </summary>
		/// <returns>
		/// The data as a byte array, where each element in the byte array represents a code word
		/// </returns>
		protected byte[] GetData()
		{
			// AlternateData takes priority over Data when both are set. The same array instance is
			// returned, not a copy.
			if (this.alternateData != null)
			{
				return this.alternateData;
			}
			else if (this.data != null)
			{
				// This part allows you to set the Data property with an ISO-8859-1 (latin) 
				// binary data
				return Encoding.GetEncoding("iso-8859-1").GetBytes(this.data);
			}

			// Null when neither source is set; callers must handle it.
			return null;
		}

		/// <summary>
		/// Every string, including null, is accepted, so the Data setter never throws for these
		/// barcodes.
		/// </summary>
		protected internal override bool ValidateData(string rawData)
		{
			// no validation for bidimensional barcodes
			return true;
		}
	}
}
