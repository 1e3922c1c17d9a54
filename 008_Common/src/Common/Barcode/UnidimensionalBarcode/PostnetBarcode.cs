/*
 * HeightModulatedBarcode subclass whose empty Initialize does not call base; it inherits the empty
 * Render.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class PostnetBarcode : HeightModulatedBarcode
    {
       
        
        public PostnetBarcode()
        {
        }
       
        
        public PostnetBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
