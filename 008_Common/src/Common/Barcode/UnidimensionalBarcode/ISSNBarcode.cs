/*
 * EANBarcode subclass; its empty Initialize skips EANBarcode.Initialize and that method's Render
 * call.
 */
namespace GARSALIX.Barcode4NET
{
    public class ISSNBarcode : EANBarcode
    {
        public ISSNBarcode()
        {
        }
        public ISSNBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {

        }
    }
}
