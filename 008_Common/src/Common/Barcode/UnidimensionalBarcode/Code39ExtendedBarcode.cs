/*
 * Code39Barcode subclass whose Initialize calls Code39Barcode's, so it uses the same table, '*'
 * start and stop, and ratio 3.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class Code39ExtendedBarcode : Code39Barcode
    {
        public Code39ExtendedBarcode()
        {
        }
        
        public Code39ExtendedBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
            base.Initialize();
        }
    }
}
