/*
 * DataMatrix symbol type: SymbolSize and Encoding are only stored, and its Render override is
 * empty, so the inherited Initialize, which calls Render, draws nothing.
 */
namespace GARSALIX.Barcode4NET
{
    public partial class DataMatrixBarcode : BidimensionalBarcode
    {
        public DataMatrixBarcode()
        {
        }
        public DataMatrixSymbolSize SymbolSize 
        {
            set
            {
                symbolSize = value;
            }
        }

        public DataMatrixEncoding Encoding 
        {
            set
            {
                encoding = value;
            }
        }
        

        protected internal override void Render()
        {
        }
        
        
    }
}
