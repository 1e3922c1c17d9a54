/*
 * Code93Barcode subclass whose empty Initialize does not call the base one.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code93ExtendedBarcode : Code93Barcode
    {
        public Code93ExtendedBarcode()
        {
        }
        
        public Code93ExtendedBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
