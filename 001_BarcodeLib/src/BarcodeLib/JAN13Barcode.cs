namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the JAN 13 (Japanese Article Number 13) symbology.
	/// </summary>
	public class JAN13Barcode : EANBarcode
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <c>JAN13Barcode</c> class.
		/// </summary>
		public JAN13Barcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>JAN13Barcode</c> class.
		/// </summary>
		/// <param name="data">The digits of the JAN (without the last checksum digit as it will be automatically generated).</param>
		public JAN13Barcode(string data):base(data) {}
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
			// Ten digits plus the two-digit prefix from GetDataPrefix make twelve. The check digit
			// is generated, not supplied.
			this.requiredLength = new int[] { 10 };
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
			return "49";
		}
		#endregion

		#endregion
	}
}
