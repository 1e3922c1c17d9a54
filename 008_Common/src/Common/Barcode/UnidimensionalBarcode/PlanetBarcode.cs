/*
 * HeightModulatedBarcode subclass with its own empty Initialize; it inherits the empty Render.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class PlanetBarcode : HeightModulatedBarcode
    {
        
        public PlanetBarcode()
        {
        }
        
        public PlanetBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
