namespace GARSALIX.Barcode4NET
{
    
    public partial class Code16KBarcode : BidimensionalBarcode
    {
        public Code16KBarcode()
        {
        }
        
        public override float YDimension 
        {
            set
            {
                yDimension = value;
            }
        }
        
        public int Rows 
        {
            set
            {
                rows = value;
            }
        }
        
        public int Columns 
        {
            get
            {
                return columns;
            }
        }
        protected internal override void Render()
        {
        }
    }
}
