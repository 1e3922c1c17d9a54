using System;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Represents the exception that is thrown when a error accurs during barcode encoding.
	/// </summary>
	public class BarcodeEncodingException : ApplicationException
	{
		/// <summary>
		/// Initializes a new instance of the BarcodeEncodingException class.
		/// </summary>
		/// <param name="message">a message that describes the error.</param>
		public BarcodeEncodingException(string message) : base(message)
		{
		}
	}
}
