using System;
using System.Drawing;
using System.Drawing.Design;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Summary description for USPSHorizontalBarcode.
	/// </summary>
	public class USPSHorizontalBarcode : UnidimensionalBarcode
	{
		public USPSHorizontalBarcode() : base(){}
		public USPSHorizontalBarcode(String data) : base(data) {}
		
		protected override void Initialize() 
		{
			leftQuietZone			= 1;
			rightQuietZone			= 1;
			topQuietZone			= 1;
			bottomQuietZone			= 1;

			stopSymbol				= 'E';
			dataDisplayLocation		= BarcodeTextLocation.None;
			allowedSymbols			= "1";
			xDimension				= 9.0f;
			yDimension				= 72.0f;
			intercharacterGapSize	= 0;

			barcodeSymbols['1']		= new Barcode4NETBarcodeSymbol('1', 1, new byte[] {1, 1});
			barcodeSymbols['E']		= new Barcode4NETBarcodeSymbol('E', 1, new byte[] {1});
		}

		/// <summary>
		/// The barcode is drawn rotated, so width is the bar length (yDimension) plus the left and
		/// right quiet zones.
		/// </summary>
		protected override float GetActualWidth()
		{
			// Compute barcode width in pixel
			float unitSize = _BarcodeDrawer.ToPixels(xDimension, xDimensionUnit);
			float actualWidth = 
				_BarcodeDrawer.ToVerticalPixels(yDimension, xDimensionUnit) + 
				((leftQuietZone + rightQuietZone) * unitSize) ;

			return actualWidth;
		}
		
		/// <summary>
		/// Height is the module count with the left/right quiet zones swapped for the top/bottom
		/// ones, since modules run downwards.
		/// </summary>
		protected override float GetActualHeight()
		{
			// Compute barcode height in pixel
			float unitSize = _BarcodeDrawer.ToPixels(xDimension, xDimensionUnit);
			float actualHeight = 
				(GetBarcodeWidth() - leftQuietZone - rightQuietZone + 
				topQuietZone + bottomQuietZone) * unitSize;

			return actualHeight;
		}

		/// <summary>
		/// Render the barcode to the specified graphic object.
		/// </summary>
		protected internal override void Render()
		{
			string typeCode = GetBarcodeSymbols();
			
			// Unit size
			float unitSize = _BarcodeDrawer.ToPixels(xDimension, xDimensionUnit);

			// Compute barcode dimension in pixel
			float padWidth = GetBarcodeWidth() * unitSize;
			// Nothing to draw for empty data.
			if (padWidth == 0) 
				return ;

			// Compute barcode dimension in pixel
			float actualWidth = GetRenderWidth();
			float actualHeight = GetActualHeight();
			float textHeight = 0;
			
			// Compute start position in pixel
			float xOffset = left;
			float yOffset = top + (topQuietZone * unitSize);

			// Compute text dimension
			string dataText = GetBarcodeText();
			
			// The field ddText is used here only it's height is returned
			SizeF ddText;
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				ddText = _BarcodeDrawer.GetTextSize(font, dataText);
				textHeight = ddText.Height;
			}
			
			// Draw background
			if (backColor != Color.Empty)
			{
				// Create solid brush
				_BarcodeDrawer.DrawRectangle(left, top,
					actualWidth, actualHeight, backColor);
			}
			

			// Draw Trial Message while doing evaluation
			SizeF sizeCopyright	= RenderTrialMessage();
			// Bars start below the trial message.
			yOffset				+= sizeCopyright.Height;		
			
			// Adjust height to exclude quiet zone
			actualHeight -= (topQuietZone + bottomQuietZone) * unitSize;

			// Compute bar width
			float barSize = _BarcodeDrawer.ToVerticalPixels(yDimension, xDimensionUnit);

			// Draw Data Text Before
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				if (dataDisplayLocation == BarcodeTextLocation.Above || 
					dataDisplayLocation == BarcodeTextLocation.Below)
				{
					if (dataDisplayLocation == BarcodeTextLocation.Above)
					{
						// Do Nothing here, cause that the barcode is rendered vertical;
						yOffset += textHeight;
					}
				}
			}

			// Every bar shares one x position; only y advances.
			float xTempOffset = (leftQuietZone * unitSize) + left;
			// Draw the bars
			for (int i = 0; i < typeCode.Length; i++)
			{
				_BarcodeDrawer.DrawRectangle(xTempOffset, yOffset, 
					barSize, unitSize, barColor);
				
				// One unit of bar plus one unit of gap per symbol.
				yOffset += 2 * unitSize;
			}
		}

		/// <summary>
		/// Data of n characters encodes as n - 1 '1' symbols, e.g. "1111" becomes "111"; null or
		/// empty data gives "".
		/// </summary>
		protected override string GetDataToEncode(string originalData)
		{
			if (originalData != null && originalData.Length > 0)
				return "".PadLeft(originalData.Length - 1, '1');
			return "";
		}
	}
}
