/*
 * Abstract base of PlanetBarcode, PostnetBarcode and RM4SCCBarcode; its Initialize and Render
 * overrides are both empty, and each of those subclasses replaces Initialize with another empty
 * one.
 */
namespace GARSALIX.Barcode4NET
{
    public abstract class HeightModulatedBarcode : UnidimensionalBarcode
    {
        public HeightModulatedBarcode()
        {
        }

        public HeightModulatedBarcode(string data) : base(data)
        {
        }

        protected override void Initialize()
        {

        }

        protected internal override void Render()
        {

        }
    }
}
