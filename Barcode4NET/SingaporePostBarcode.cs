namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Singapore Post barcode symbology is used in Singapore to streamline the process of sorting and delivering mail.
	/// </summary>
	public class SingaporePostBarcode : RM4SCCBarcode
	{
		/// <summary>
		/// Create a new instance of Singapore Post barcode.
		/// </summary>
		public SingaporePostBarcode () : base ()
		{
		}

		/// <summary>
		/// Create a new instance of Singapore Post barcode and assign the data.
		/// </summary>
		/// <param name="data">Data to be encoded into barcode.</param>
		public SingaporePostBarcode (string data) : base (data)
		{
		}
	}
}
