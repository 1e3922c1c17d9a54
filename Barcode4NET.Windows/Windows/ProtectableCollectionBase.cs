using System;
using System.Collections;
using Barcode4NET;

namespace Barcode4NET.Windows
{
	/// <summary>
	/// Base class for collections
	/// </summary>
	[Serializable]
	internal abstract class ProtectableCollectionBase : CollectionBase
	{
		/// <summary>
		/// True if the collection is read-only
		/// </summary>
		private bool readOnly;

		/// <summary>
		/// Protected constructor
		/// </summary>
		protected ProtectableCollectionBase()
		{
		}

		/// <summary>
		/// IsReadOnly
		/// </summary>
		public bool IsReadOnly
		{
			// A fresh instance starts writable; only SetProtected changes this.
			get { return this.readOnly; }
		}

		/// <summary>
		/// SetProtected
		/// </summary>
		public void SetProtected()
		{
			// This is a one-way switch: nothing here clears readOnly, so a protected collection
			// stays read-only.
			this.readOnly = true;
		}

		/// <summary>
		/// OnInsert
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			// CollectionBase calls this hook before storing the item, so a protected collection is
			// unchanged when this throws.
			if (this.readOnly)
				throw new CollectionReadOnlyException("E_CollectionReadOnly", new object[] { this.GetType() });
			base.OnInsert(index, value);
		}

		/// <summary>
		/// OnSet
		/// </summary>
		protected override void OnSet(int index, object oldValue, object value)
		{
			if (this.readOnly)
				throw new CollectionReadOnlyException("E_CollectionReadOnly", new object[] { this.GetType() });
			base.OnSet(index, oldValue, value);
		}

		/// <summary>
		/// OnRemove
		/// </summary>
		protected override void OnRemove(int index, object value)
		{
			if (this.readOnly)
				throw new CollectionReadOnlyException("E_CollectionReadOnly", new object[] { this.GetType() });
			base.OnRemove(index, value);
		}

		/// <summary>
		/// OnClear
		/// </summary>
		protected override void OnClear()
		{
			// CollectionBase calls OnClear even when the list is empty, so Clear on a protected
			// collection always throws.
			if (this.readOnly)
				throw new CollectionReadOnlyException("E_CollectionReadOnly", new object[] { this.GetType() });
			base.OnClear();
		}
	}
}
