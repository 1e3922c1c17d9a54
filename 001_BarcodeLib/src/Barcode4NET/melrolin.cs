namespace GARSALIX.Barcode4NET
{
	/// <summary>Selections for subset.</summary>
	internal enum CodeSet
	{
		/// <summary>No subset yet suggested.</summary>
		Unknown = -1,
		/// <summary>Subset A.</summary>
		CodeSetA = 0,
		/// <summary>Subset B.</summary>
		CodeSetB,
		/// <summary>Subset C.</summary>
		CodeSetC,
		/// <summary>Subset B and definitely FNC1.</summary>
		CodeSetBFnc1,
		/// <summary>Subset C and definitely FNC1.</summary>
		CodeSetCFnc1,
		/// <summary>Subset C with shift to subset B.</summary>
		CodeSetCShiftB,
		/// <summary>Subset C with double shift to subset B.</summary>
		CodeSetCDoubleShiftB
	}
}
