/*
 * Code128CBarcode subclass whose Initialize returns at once without calling
 * Code128CBarcode.Initialize.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class SCC14Barcode : Code128CBarcode
    {
        public SCC14Barcode()
        {
        }
        
        public SCC14Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
                return;
        }
    }
}
