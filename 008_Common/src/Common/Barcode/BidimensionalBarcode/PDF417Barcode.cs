namespace GARSALIX.Barcode4NET
{
    public partial class PDF417Barcode : BasePDF417Barcode
    {
        public PDF417Barcode()
        {
        }
        
        public int Rows 
        {
            set
            {
                rows = value;
            }
        }
        
        public int ActualRows 
        {
            get
            {
                return actualRows;
            }
        }
        
        public int Columns 
        {
            set
            {
                columns = value;
            }
        }
        
        public int ActualColumns 
        {
            get
            {
                return actualColumns;
            }
        }
        
        public PDF417ErrorCorrectionLevel ErrorCorrectionLevel 
        {
            set
            {
                eccLevel = value;
            }
        }
        protected internal override void Render()
        {
        }
    }
}
