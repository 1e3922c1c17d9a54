/*
 * Code128CBarcode subclass whose Initialize returns at once without calling
 * Code128CBarcode.Initialize.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class SSCC18Barcode : Code128CBarcode
    {
       
        public SSCC18Barcode()
        {
        }
        
        public SSCC18Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
                return;
        }
    }
}
