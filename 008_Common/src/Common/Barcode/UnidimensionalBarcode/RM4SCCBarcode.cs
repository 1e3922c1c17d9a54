/*
 * HeightModulatedBarcode subclass with its own empty Initialize; it inherits the empty Render.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class RM4SCCBarcode : HeightModulatedBarcode
    {
        
        public RM4SCCBarcode()
        {
        }
        
        public RM4SCCBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
