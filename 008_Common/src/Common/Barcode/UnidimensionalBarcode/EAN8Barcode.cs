/*
 * EANBarcode subclass with an empty Initialize, so EANBarcode.Initialize and its Render call are
 * skipped.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class EAN8Barcode : EANBarcode
    {
        public EAN8Barcode()
        {
        }
        
        public EAN8Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
