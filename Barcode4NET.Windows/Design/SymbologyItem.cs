/*
 * Holds one row of the symbology picker: the index of its preview image, its display name, its
 * description text and the symbology that row selects.
 */
namespace GARSALIX.Barcode4NET.WinControls.Design
{
    using GARSALIX.Barcode4NET;

    internal class SymbologyItem
    {
        public int ImageIndex;
        public string Name;
        public string Description;
        public BarcodeSymbology Symbology;

        public SymbologyItem(int imageIndex, string name, string description, BarcodeSymbology symbology)
        {
            this.ImageIndex = imageIndex;
            this.Name = name;
            this.Description = description;
            this.Symbology = symbology;
        }
    }
}
