/*
 * Holds one entry of the symbology list: its image-list index, display name, description text and
 * the symbology it selects.
 */
using GARSALIX.Barcode4NET;
namespace GARSALIX.Barcode4NET.WinControls.Design
{
	internal class SymbologySummary
	{
		public int ImageIndex;
		public string Name;
		public string Description;
		public BarcodeSymbology Value;
		public SymbologySummary(
			int imageIndex,
			string name,
			string description,
			BarcodeSymbology symbology
			)
		{
			ImageIndex = imageIndex;
			Name = name;
			Description = description;
			Value = symbology;
		}
	}
}
