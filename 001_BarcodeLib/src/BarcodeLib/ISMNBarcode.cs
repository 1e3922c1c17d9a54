namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the ISMN (International Standard Music Number) symbology.
	/// </summary>
	public class ISMNBarcode : EANBarcode
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <c>ISMNBarcode</c> class.
		/// </summary>
		public ISMNBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>ISMNBarcode</c> class.
		/// </summary>
		/// <param name="data">The digits of the ISMN (without the last checksum digit as it will be automatically generated).</param>
		public ISMNBarcode(string data):base(data) {}
		#endregion

		#region Methods
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize() 
		{
			// The base settings are applied first so that the assignments below replace them.
			base.Initialize ();
			this.separateCheckDigit = false;
			this.splitData = true;
			// Nine digits plus the three-digit prefix from GetDataPrefix make twelve. The check
			// digit is generated, not supplied.
			this.requiredLength = new int[] { 9 };
			this.groupEncodeCount = 6;
			this.groupDisplayCount = 6;
		}
		#region NotOverride
		/// <summary>
		/// Overridable. This method gets the encoding prefix number set.
		/// </summary>
		/// <returns>The encoding prefix number set to use when encoding the data.</returns>
		protected override string GetDataPrefix()
		{
			return "979";
		}
		#endregion

		#endregion
	}
}
