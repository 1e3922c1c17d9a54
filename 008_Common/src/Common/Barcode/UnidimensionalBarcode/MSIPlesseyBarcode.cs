/*
 * UnidimensionalBarcode subclass whose empty Initialize replaces the base one that calls Render.
 */
namespace GARSALIX.Barcode4NET
{
    public class MSIPlesseyBarcode : UnidimensionalBarcode
    {
        public MSIPlesseyBarcode()
        {
        }
        public MSIPlesseyBarcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {

        }
    }
}
