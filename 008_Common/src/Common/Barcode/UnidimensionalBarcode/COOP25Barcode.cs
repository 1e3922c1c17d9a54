/*
 * Code25Barcode subclass whose empty Initialize means the data constructor only stores the data.
 */
namespace GARSALIX.Barcode4NET
{
    public class COOP25Barcode : Code25Barcode
    {
        public COOP25Barcode()
        {
        }
        public COOP25Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {

        }
    }
}
