namespace GARSALIX.Barcode4NET
{
	/// <summary>An interface to receive validation events.</summary>
	internal interface IDataValidator
	{
		/// <summary>Receives validation events.</summary>
		/// <param name="data">The data to encode.
		/// The data can be changed at this point.
		/// The data returned will be really encoded.</param>
		/// <returns>The data to encode.</returns>
		byte[] Validate(byte[] data);
	}
}

namespace Validation
{
	/// <summary>
	/// Each status other than Unknown, which is zero, occupies its own bit.
	/// </summary>
	internal enum ValidationStatus
	{
		Unknown = 0,
		Valid = 2,
		Invalid = 4,
		NeedsUser = 8
	}
}
