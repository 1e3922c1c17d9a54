/*
 * Codabar symbol type whose Initialize calls Render without calling base; Render is still
 * UnidimensionalBarcode's, which returns at once.
 */
namespace GARSALIX.Barcode4NET
{
    public class CodabarBarcode : UnidimensionalBarcode
    {
        public CodabarBarcode() : base()
        {
        }
        
        public CodabarBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
                Render();
            return;
        }
    }
}
