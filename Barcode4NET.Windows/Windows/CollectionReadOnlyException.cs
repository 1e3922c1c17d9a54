using System;

namespace Barcode4NET.Windows
{
	/// <summary>
	/// The exception ProtectableCollectionBase throws when a protected collection is changed.
	/// It exists nowhere else; no string table holds its message keys, so the key is the message.
	/// </summary>
	internal class CollectionReadOnlyException : Exception
	{
		/// <summary>
		/// The message is the key, a space, then each argument's string form, space-separated.
		/// </summary>
		public CollectionReadOnlyException(string key, object[] args)
			: base(key + " " + String.Join(" ", args))
		{
		}
	}
}
