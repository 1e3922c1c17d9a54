using System.Text;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Implements the Pharmacode symbology.
	/// </summary>
	public class PharmacodeBarcode : UnidimensionalBarcode
	{
		#region Attributes
		/// <summary>
		/// Ratio width of bar versus width of space.
		/// </summary>
		protected float wideToNarrowRatio;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <c>PharmacodeBarcode</c> class.
		/// </summary>
		public PharmacodeBarcode() {}

		/// <summary>
		/// Initializes a new instance of the <c>PharmacodeBarcode</c> class.
		/// </summary>
		/// <param name="data">The Pharmacode data to encode.</param>
		public PharmacodeBarcode(string data):base(data) {}
		#endregion

		#region PharmacodeBarcode properties
		/// <summary>
		/// The ratio between the bar and space element thickness (3:1 or 2.5:1).
		/// </summary>
		public float WideToNarrowRatio 
		{
			get {return(wideToNarrowRatio);}
			set {wideToNarrowRatio = value;}
		}

		/// <summary>
		/// The interspacing between bars.
		/// </summary>
		public float BarSpacing 
		{
			get {return(intercharacterGapSize);}
			set {intercharacterGapSize = value;}
		}
		#endregion

		#region Methods
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.Initialize.
		/// </summary>
		protected override void Initialize()
		{
			startSymbol = '\0';
			stopSymbol = '\0';
			xDimension = 20;
			wideToNarrowRatio = 3;
			intercharacterGapSize = 3;
			allowedSymbols = "0123456789";
			barcodeSymbols['0'] = new barcode4net_symbol081('0', 0, new byte[]{3});
			barcodeSymbols['1'] = new barcode4net_symbol081('1', 1, new byte[]{1});
		}

		/// <summary>
		/// Draws the bar of a single character and returns the width it takes.
		/// </summary>
		internal override float barcode4net_symbol00(char c, float offset, float top, float height, float narrowWidth)
		{
			barcode4net_symbol081 symbol = (barcode4net_symbol081)barcodeSymbols[c];

			float startOffset = offset;
			
			offset = left + offset;
			
			if (symbol.Bars[0] > 1)
			{ // wide bar
				s.barcode4net_symbol04(offset, top, narrowWidth * wideToNarrowRatio, height, barColor);
				offset += narrowWidth * wideToNarrowRatio;
			}
			else
			{ // narrow bar
				s.barcode4net_symbol04(offset, top, narrowWidth, height, barColor);
				offset += narrowWidth;
			}

			return (offset - left - startOffset);
		}
		
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.GetDataToEncode.
		/// </summary>
		/// <param name="originalData">The data to encode.</param>
		/// <returns>a string representing the data to encode.</returns>
		protected override string GetDataToEncode(string originalData) 
		{
			StringBuilder temp = new StringBuilder();

			if (originalData != null && originalData.Length > 0)
			{
				int val = int.Parse(originalData);
				while(val != 0) 
				{
					if( (val%2) == 0) 
					{
						temp.Insert(0, "0");
						val = (val - 2) / 2;
					}
					else
					{
						temp.Insert(0, "1");
						val = (val - 1) / 2;
					}                 
				}              
			}
			return temp.ToString();
		}
		/// <summary>
		/// This member overrides GARSALIX.Barcode4NET.Barcode.ValidateData.
		/// </summary>
		protected internal override bool ValidateData(string rawData) 
		{
			bool ret = base.ValidateData(rawData);
			if(ret) 
			{
				int val;
				ret = int.TryParse(rawData, out val) && val >= 3 && val <= 131070;
			}

			return ret;
		}
		#endregion
	}
}
