/*
 * Code 128 set C subclass and base of SCC14Barcode and SSCC18Barcode; its Initialize returns
 * without calling base.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code128CBarcode : Code128Barcode
    {
        public Code128CBarcode()
        {
        }
        
        public Code128CBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
            return;
        }
    }
}
