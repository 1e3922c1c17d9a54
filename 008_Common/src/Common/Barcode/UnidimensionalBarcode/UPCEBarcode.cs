/*
 * EANBarcode subclass; its empty Initialize skips EANBarcode.Initialize and that method's Render
 * call.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class UPCEBarcode : EANBarcode
    {
        public UPCEBarcode()
        {
        }
        
        public UPCEBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
