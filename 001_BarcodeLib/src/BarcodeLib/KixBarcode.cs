namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the Kix 4-State Customer Barcode symbology.
	/// </summary>
	public class KixBarcode : RM4SCCBarcode
	{
		/// <summary>
		/// Initializes a new instance of the <c>KixBarcode</c> class.
		/// </summary>
		public KixBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>KixBarcode</c> class.
		/// </summary>
		/// <param name="data">The KIX barcode data to encode.</param>
		public KixBarcode(string data):base(data) {}

		#region Members
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize ();
			// Must run after base.Initialize so that the '(' and ')' set there are cleared.
			startSymbol = '\0';
			stopSymbol = '\0';
		}
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetCheckSumSymbols.
		/// </summary>
		/// <returns>The CheckSum digit(s)</returns>
		protected internal override char[] GetCheckSumSymbols()
		{
			// No check character is produced, replacing the RM4SCC calculation.
			return null;
		}
		#endregion
	}
}
