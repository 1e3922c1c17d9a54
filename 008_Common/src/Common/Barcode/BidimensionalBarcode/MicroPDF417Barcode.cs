namespace GARSALIX.Barcode4NET
{
    public partial class MicroPDF417Barcode : BasePDF417Barcode
    {
        public MicroPDF417Barcode()
        {
        }
       
        public MicroPDF417SymbolSize SymbolSize 
        {
            set
            {
                symbolSize = value;
            }
        }
        protected internal override void Render()
        {
        }
    }
}
