using System.Text;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Represents the base class for two-dimensional barcodes.
	/// </summary>
	public abstract class BidimensionalBarcode : Barcode
	{
		// a byte array which stores binary source data
		protected byte[] alternateData;
		
		/// <summary>
		/// Creates a new instance of the BidimensionalBarcode class.
		/// </summary>
		public BidimensionalBarcode()
		{
			data = null;
		}
		
		/// <summary>
		/// Gets or sets the bytes which stores binary source data.
		/// </summary>
		public byte[] AlternateData
		{
			get {return alternateData;}

			set {alternateData = value;}
		}

		/// <summary>
		/// Gets raw barcode data.
		/// </summary>
		/// <returns>a byte array that stores raw barcode data.</returns>
		protected byte[] GetData()
		{
			// Binary data takes precedence, so the text in data is ignored whenever AlternateData
			// is set.
			if (alternateData != null)
			{
				return alternateData;
			}
			else if (data != null)
			{
				// ISO-8859-1 turns each character into exactly one byte, so the byte count equals
				// the string length.
				return Encoding.GetEncoding("iso-8859-1").GetBytes(data);
			}
			// Null when neither source has been set.
			return null;
		}
        
		/// <summary>
		/// Validates the barcode data.
		/// </summary>
		/// <param name="rawData">the raw barcode data.</param>
		protected internal override bool ValidateData(string rawData)
		{
			return true;
		}
	}
}
