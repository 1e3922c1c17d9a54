using System.Drawing;

namespace GARSALIX.Barcode4NET
{
    public abstract partial class BasePDF417Barcode : BidimensionalBarcode
    {
        public BasePDF417Barcode()
        {
        }
        
        public PDF417DataCompactionMode CompactionMode 
        {
            set
            {
                compactionMode = value;
            }
        }
        
        public bool IsValid 
        {
            get
            {
                return isValid;
            }
        }
        protected internal void RenderCodeword(float left, float top, float width, float height, byte[] codeword, Color color)
        {
                predicate.AddRectangle(left,top,width,height,color);
                return;
                
        }
    }
}
