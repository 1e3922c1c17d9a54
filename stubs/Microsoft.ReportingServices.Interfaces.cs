// Stand-in for LocalizedNameAttribute of SQL Server 2005 Reporting Services
// (namespace Microsoft.ReportingServices.Interfaces in Microsoft.ReportingServices.Interfaces.dll), which no package
// serves. Barcode4NET.RS.Design (BarcodeDesigner) gives its toolbox name with it.
using System;

namespace Microsoft.ReportingServices.Interfaces
{
	/// <summary>Stands in for LocalizedNameAttribute, the name an extension shows to the user.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class LocalizedNameAttribute : Attribute
	{
		/// <summary>
		/// This stub drops the name; the real attribute exposes it as Name.
		/// </summary>
		public LocalizedNameAttribute(string name)
		{
		}
	}
}
