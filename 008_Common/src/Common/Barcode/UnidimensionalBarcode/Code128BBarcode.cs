/*
 * Code 128 set B subclass; its Initialize returns at once without calling
 * Code128Barcode.Initialize.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code128BBarcode : Code128Barcode
    {
        public Code128BBarcode()
        {
        }
        
        public Code128BBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
                return;
        }
    }
}
