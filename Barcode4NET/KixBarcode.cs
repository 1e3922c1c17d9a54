/*
 * Keeps the RM4SCCBarcode symbol table and settings, but clears the start and stop symbols to '\0'
 * and adds no check character.
 */
namespace GARSALIX.Barcode4NET
{
    public class KixBarcode:RM4SCCBarcode
    {
        public KixBarcode()
        {
        }

        public KixBarcode(string data)
            : base(data)
        {
        }

        protected override void Initialize()
        {
            base.Initialize(); 
            startSymbol = '\0'; 
            stopSymbol = '\0'; 
        }

        protected internal override char[] GetCheckSumSymbols()
        {
            return null; 
        }
    }
}
