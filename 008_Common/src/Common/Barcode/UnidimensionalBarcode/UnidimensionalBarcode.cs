/*
 * Abstract base of one-dimensional types, adding write-only checksum and text display settings.
 * Its Initialize calls Render, which returns at once, so a subclass draws only through its own
 * overrides.
 */
namespace GARSALIX.Barcode4NET
{
    public abstract partial class UnidimensionalBarcode : Barcode
    {
        public UnidimensionalBarcode()
        {
        }

        public UnidimensionalBarcode(string data) : this()
        {
            // Data is set before Initialize, so validation runs first, and an invalid value throws
            // before any Initialize override has run.
            Data = data;
            Initialize();
        }
        
        public bool EnableCheckSum 
        {
            set
            {
                enableCheckSum = value;
            }
        }
        
        public BarcodeTextLocation DataDisplayLocation 
        {
            set
            {
                dataDisplayLocation = value;
            }
        }
        
        public bool DisplayCheckSum 
        {
            set
            {
                displayCheckSum = value;
            }
        }
        protected override void Initialize()
        {
                Render();
        }
        
        protected internal override void Render()
        {
                return;
        }
    }
}
