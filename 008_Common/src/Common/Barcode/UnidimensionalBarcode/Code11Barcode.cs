/*
 * Code 11 symbol type with an empty Initialize override, so construction with data never reaches
 * Render.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code11Barcode : UnidimensionalBarcode
    {
        public Code11Barcode()
        {
        }
        
        public Code11Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
