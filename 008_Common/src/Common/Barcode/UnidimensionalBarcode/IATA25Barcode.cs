/*
 * Code25Barcode subclass whose empty Initialize means construction with data only stores the data.
 */
namespace GARSALIX.Barcode4NET
{
    
    public class IATA25Barcode : Code25Barcode
    {
        public IATA25Barcode()
        {
        }
        
        public IATA25Barcode(string data) : base(data)
        {
        }
        protected override void Initialize()
        {
        }
    }
}
