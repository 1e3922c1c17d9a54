/*
 * Code93 symbol type and base of Code93ExtendedBarcode; its Initialize override is empty.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code93Barcode : UnidimensionalBarcode
    {
        public Code93Barcode()
        {
        }
        
        public Code93Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
