/*
 * Declares two internal enums: license states with power-of-two values, and combinable size flags
 * whose composites are sums of Medium, Large and Huge.
 */
using System;

namespace LicenseInfo
{
	internal enum LicenseStatus : int
	{
		Unknown = 0,
		Valid = 2,
		Invalid = 4,
		NeedsUser = 8,
	}
}

namespace SizeSupport
{
	[Flags]
	internal enum SizeOptions : int
	{
		None = 0,
		[Obsolete("Small values cannot be deterministically supported and result in incosistent results.", true)]
		Small = 1,
		Medium = 2,
		Large = 4,
		Huge = 8,
		All = 14,
		MediumAndBigger = 14,
		LargeAndBigger = 12,
		Recommended = 10,
	}
}
