/*
 * EANBarcode subclass; its empty Initialize skips EANBarcode.Initialize and that method's Render
 * call.
 */
namespace GARSALIX.Barcode4NET
{
    public class ISBNBarcode : EANBarcode
    {
        public ISBNBarcode()
        {
        }
        public ISBNBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {

        }
    }
}
