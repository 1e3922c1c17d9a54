/*
 * Abstract base of the EAN-family types. Supplement, its display location and its bar height are
 * stored without checks. Initialize calls Render, which is empty here, but EAN8, EAN13, ISBN,
 * ISMN, ISSN, JAN13, UPCA and UPCE each override Initialize without calling it.
 */
namespace GARSALIX.Barcode4NET
{
    
    public abstract partial class EANBarcode : UnidimensionalBarcode
    {
        public EANBarcode()
        {
        }
        
        public EANBarcode(string data) : base(data)
        {
        }
        
        public string Supplement
        {
            set
            {
                supplement = value;
            }
        }
        
        public BarcodeTextLocation SupplementDisplayLocation 
        {
            set
            {
                supplementDisplayLocation = value;
            }
        }
        
        public float SupplementYDimension 
        {
            set
            {
                supplementYDimension = value;
            }
        }
        protected override void Initialize()
        {
                Render();
            return;
        }
        protected internal override void Render()
        {
        }
    }
}
