/*
 * EANBarcode subclass; its empty Initialize skips EANBarcode.Initialize and that method's Render
 * call.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class JAN13Barcode : EANBarcode
    {
        public JAN13Barcode()
        {
        }
        public JAN13Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
