namespace GARSALIX.Barcode4NET
{
    
    public partial class CodablockFBarcode : BidimensionalBarcode
    {
        public CodablockFBarcode()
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
            set
            {
                columns = value;
            }
        }
        protected internal override void Render()
        {
        }
    }
}
