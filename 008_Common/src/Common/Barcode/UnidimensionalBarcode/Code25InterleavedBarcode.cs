/*
 * Code25Barcode subclass with an empty Initialize, so the data constructor only stores the data.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code25InterleavedBarcode : Code25Barcode
    {
        public Code25InterleavedBarcode()
        {
        }
        
        public Code25InterleavedBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
