namespace GARSALIX.Barcode4NET
{
    
    public class Code128ABarcode : Code128Barcode
    {
        public Code128ABarcode()
        {
        }
        
        public Code128ABarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
