/*
 * Base of the COOP25, interleaved, IATA25 and Matrix25 variants; its Initialize is empty, and none
 * of them call it.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code25Barcode : UnidimensionalBarcode
    {
        public Code25Barcode()
        {
        }
        
        public Code25Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
