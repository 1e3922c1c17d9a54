/*
 * Abstract base of the Code 128 set classes; Initialize only returns, and Code128ABarcode calls it
 * before filling its table.
 */
namespace GARSALIX.Barcode4NET
{
    public abstract class Code128Barcode : UnidimensionalBarcode
    {
        public Code128Barcode()
        {
        }

        public Code128Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
            return;
        }
    }
}
