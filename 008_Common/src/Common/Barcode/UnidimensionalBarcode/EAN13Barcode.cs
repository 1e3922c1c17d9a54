/*
 * EANBarcode subclass whose Initialize returns at once, skipping EANBarcode.Initialize and its
 * Render call.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class EAN13Barcode : EANBarcode
    {
        public EAN13Barcode()
        {
        }
        
        public EAN13Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
            return;
        }
    }
}
