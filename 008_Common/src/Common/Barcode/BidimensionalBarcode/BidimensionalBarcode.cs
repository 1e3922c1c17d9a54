/*
 * Base for two-dimensional symbol types; AlternateData keeps the caller's array reference as
 * given, without checks.
 */
namespace GARSALIX.Barcode4NET
{
    public abstract partial class BidimensionalBarcode : Barcode
    {
        public BidimensionalBarcode()
        {
        }
       
        public byte[] AlternateData 
        {
            set{ 
				alternateData = value;
            }
        }	
    }
}
