using System.Drawing;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// USPS Horizontal barcode symbology.
	/// </summary>
	public class USPSHorizontalBarcode : UnidimensionalBarcode
	{
		/// <summary>
		/// Create a new instance of USPS Horizontal barcode.
		/// </summary>
		public USPSHorizontalBarcode() : base ()
		{
		}
		
		public USPSHorizontalBarcode (string data) : base (data)
		{
		}

		/// <summary>
		/// Bars run horizontally and stack from top to bottom, so width and height swap their usual
		/// roles.
		/// </summary>
		protected override void Initialize()
		{
			// Quiet zones are measured in modules, one on each side.
			leftQuietZone = rightQuietZone = topQuietZone = bottomQuietZone = 1;
			stopSymbol = 'E';

			dataDisplayLocation = BarcodeTextLocation.None;

			allowedSymbols = "1";
			xDimension = 9;
			// yDimension is the length of each horizontal bar, converted with xDimensionUnit.
			yDimension = 72;
			intercharacterGapSize = 0;

			//Initialize symbols
			barcodeSymbols ['1'] = new BarcodeSymbol ('1', 1, new byte [] {1, 1});
			barcodeSymbols ['E'] = new BarcodeSymbol ('E', 1, new byte [] {1});
		}

		/// <summary>
		/// Get the actual width (in pixels)of barcode.
		/// </summary>
		/// <returns>Actual width of barcode.</returns>
		protected override float GetActualWidth()
		{
			float moduleW = graphicsUtil.ConvertToPoints (xDimension, xDimensionUnit);
			// Width is one bar length plus the left and right quiet zones. For a unit that passes
			// unscaled, that is 72 + 2 × 9 = 90.
			float actualW = graphicsUtil.ConvertToPointsY (yDimension, xDimensionUnit) + (leftQuietZone + rightQuietZone)* moduleW;

			return actualW;
		}

		/// <summary>
		/// Get the actual height (in pixels) of barcode.
		/// </summary>
		/// <returns>Actual height of barcode.</returns>
		protected override float GetActualHeight()
		{
			float moduleW = graphicsUtil.ConvertToPoints (xDimension, xDimensionUnit);
			// The symbol runs vertically, so its left and right quiet zones are traded for top and
			// bottom ones.
			float actualH = (GetBarcodeWidth () - leftQuietZone - rightQuietZone + topQuietZone + bottomQuietZone) * moduleW;

			return actualH + base.GetActualHeight();
		}
		
		/// <summary>
		/// Do main tasks of rendering barcode graphic.	
		/// </summary>
		protected internal override void Render ()
		{
			string barcodeSymbols = GetBarcodeSymbols ();

			float moduleW = graphicsUtil.ConvertToPoints (xDimension, xDimensionUnit);
			float barcodeW = GetBarcodeWidth () * moduleW;

			// An empty symbol draws nothing, not even the background.
			if (barcodeW == 0)
			{
				return;
			}
			
			float dataH = 0;
			float actualH = GetActualHeight ();
			float actualW = ActualWidth;
			
			float currentT = top + topQuietZone * moduleW;

			string text = GetBarcodeText ();
			
			// Draw data area and get text height
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				SizeF sizeText = graphicsUtil.MeasureText (font, text);
				float textH = sizeText.Height;
				float textW = sizeText.Width;

				dataH = textH;
			}
			
			// Draw background
			if (backColor != Color.Empty)
			{
				graphicsUtil.FillRectangle (left, top, actualW, actualH, backColor);
			}
			
			// Draw trial message if any
			SizeF messageLocation = RenderTrialMessage ();

			currentT += messageLocation.Height;
			actualH -= (topQuietZone + bottomQuietZone) * moduleW;

			// Get bar height
			float barH = graphicsUtil.ConvertToPointsY (yDimension, xDimensionUnit);

			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				if (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.Below)
				{
					if (dataDisplayLocation == BarcodeTextLocation.Above)
					{
						currentT += dataH;
					}
				}
			}
			
			// Draw bars
			float currentL = leftQuietZone * moduleW + left;

			for (int i = 0; i < barcodeSymbols.Length; i ++)
			{
				// barH and moduleW are passed as width and height, which gives a horizontal bar
				// one module tall.
				graphicsUtil.FillRectangle (currentL, currentT, barH, moduleW, barColor);
				// Each bar is followed by a one-module gap.
				currentT += 2 * moduleW;
			}
		}

		/// <summary>
		/// Transform human readable data into data to be encoded.
		/// </summary>
		/// <param name="originalData">Data to be encoded into barcode.</param>
		/// <returns>Data to be encoded into barcode.</returns>
		protected override string GetDataToEncode (string originalData)
		{
			if (originalData != null && originalData.Length > 0)
			{
				// Only the count matters: n characters become n - 1 '1' symbols, and null or empty
				// data gives none.
				return "".PadLeft (originalData.Length - 1, '1');
			}

			return"";
		}
	}
}
