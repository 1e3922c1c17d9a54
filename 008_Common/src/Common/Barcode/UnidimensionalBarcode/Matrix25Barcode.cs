/*
 * Code25Barcode subclass with an empty Initialize, so construction with data only stores the data.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Matrix25Barcode : Code25Barcode
    {
        
        public Matrix25Barcode()
        {
        }
        
        public Matrix25Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
