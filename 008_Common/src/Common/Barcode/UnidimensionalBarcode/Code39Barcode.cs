namespace GARSALIX.Barcode4NET
{
    
    public partial class Code39Barcode : UnidimensionalBarcode
    {
        public Code39Barcode()
        {
        }
        
        public Code39Barcode(string data) : base(data)
        {
        }
        
        public float WideToNarrowRatio 
        {
            set
            {
                wideToNarrowRatio = value;
            }
        }
        protected override void Initialize()
        {
        }
    }
}
