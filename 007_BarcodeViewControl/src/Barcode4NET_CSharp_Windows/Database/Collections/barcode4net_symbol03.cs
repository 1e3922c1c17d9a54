using System;

namespace melrolin
{
	/// <summary>
	/// The exception ProtectableCollectionBase throws when a protected collection is changed.
	/// It exists nowhere else; no string table holds its message keys, so the key is the message.
	/// </summary>
	internal class barcode4net_symbol03 : Exception
	{
		public barcode4net_symbol03(string key, object[] args)
			: base(key + " " + String.Join(" ", args))
		{
		}
	}
}
