using System;
using System.Drawing;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Height modulated barcode that includes checksum features
	/// </summary>
	public abstract class HeightModulatedBarcode : UnidimensionalBarcode
	{
		/// <summary>
		/// default constructor
		/// </summary>
		public HeightModulatedBarcode()
		{
		}

		public HeightModulatedBarcode(String data) : base(data)
		{
		}

        /// <summary>
        /// initialized to the barcode standard values
        /// </summary>
        protected override void Initialize()
		{
			// The checksum is on by default for height modulated codes.
			enableCheckSum = true;
		}

		/// <summary>
		/// override the method to account for checksum character
		/// </summary>
		protected override float GetActualHeight()
		{
			float xdim = GARSALIX.Barcode4NET.BarcodeGraphics.ConvertUnit(xDimension,xDimensionUnit);

			float height = GARSALIX.Barcode4NET.BarcodeGraphics.ConvertUnit(yDimension,xDimensionUnit) + (topQuietZone + bottomQuietZone) * xdim;
			if (dataDisplayLocation != BarcodeTextLocation.None)
				height += BarcodeGraphics.MeasureString(font, "Ag").Height;

			return height + this.GetTrialMessageHeight();
		}

		/// <summary>
		/// Renders the barcode
		/// </summary>
		protected internal override void Render()
		{
			string barcodeSymbols = GetBarcodeSymbols();

			float barcodeWidth = GetBarcodeWidth();

			if (barcodeWidth == 0)
				return;

			float xdim = GARSALIX.Barcode4NET.BarcodeGraphics.ConvertUnit(xDimension,xDimensionUnit);
			float topLeftX = 0;
			float topLeftY = 0;
			float actualYDimMM = GARSALIX.Barcode4NET.BarcodeGraphics.ConvertUnit(yDimension,xDimensionUnit);

			float textFontHeight = actualYDimMM;
			float actualWidth = GetActualWidth();
			// The y position of the bar tops. Text above shifts them down by one line.
			float height = top + topQuietZone * xdim;
			string text = GetBarcodeText();

			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				SizeF size = BarcodeGraphics.MeasureString(font,text);

				topLeftX = size.Width;
				topLeftY = size.Height;
				textFontHeight = actualYDimMM + topLeftY;

				if (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.AboveEmbedded)
					height = height + topLeftY;
			}

			//fill the background color first
			if (!backColor.IsEmpty)
				DrawRectangle(left, top, GetActualWidth(), GetActualHeight(), backColor);

            SizeF messageSize = this.RenderTrialMessage();
            height = height + messageSize.Height;

			// The x offsets exclude this.left, because RenderSymbol adds it.
			float tempLeft = leftQuietZone * xdim;
			for(int i=0; i < barcodeSymbols.Length; i++)
			{
				float tempWidth = RenderSymbol(barcodeSymbols[i], tempLeft, height,  actualYDimMM, xdim);
				//tempWidth the width of each alignment bar
				tempLeft = tempLeft + tempWidth + intercharacterGapSize * xdim;
			}
			

			//draw the text
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				BarcodeTextLocation textLocation = (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.AboveEmbedded) ? BarcodeTextLocation.Above : BarcodeTextLocation.Below;
				DrawText(text, font, left, height, //x & y
					actualWidth, textFontHeight + topQuietZone * xdim, //width and height
					topLeftX, textLocation, //size required to display text and its location
					textColor, backColor); 
			}
		}

		/// <summary>
		/// Renders a height modulated barcode symbol
		/// </summary>
		/// <param name="chValue">barcode symbol to be rendered</param>
		/// <param name="top">top-left x position of the barcode</param>
		/// <param name="left">top-left y position of the barcode</param>
		/// <param name="height">height of the barcode</param>
		/// <param name="unitPerPixel">width of the xdimension</param>
		internal override float RenderSymbol(char chValue, float top, float left, float height, float unitPerPixel)
		{
			// Here top carries the x position and left the y position. A symbol that is not found
			// draws nothing and returns 0.
			HeightModulatedSymbol item = (HeightModulatedSymbol)barcodeSymbols[chValue];
			float originalLeft = top;

			//add quiet zone
			top = this.left + top;

			if (item != null)
			{
				// By bar value: 2 draws full height, 1 the lower half, 3 the top 62.5%, 0 the band
				// from 37.5% to 62.5%, and 6 from 37.5% to the bottom. Other values draw nothing
				// but still take space.
				for(int i=0; i < item.Bars.Length; i++)
				{
					if (item.Bars[i] == 1)
					{
						DrawRectangle(top, left + height/2, unitPerPixel, height/2, barColor);
					}

					if (item.Bars[i] == 2)
					{
						DrawRectangle(top, left , unitPerPixel,height, barColor);
					}


					if (item.Bars[i] == 3)
					{
						DrawRectangle(top, left , unitPerPixel,0.625f*height, barColor);
					}

					if (item.Bars[i] == 0)
					{
						DrawRectangle(top, left+0.375f*height , unitPerPixel , 0.25f*height, barColor);
					}

					if (item.Bars[i] == 6)
					{
						DrawRectangle(top, left+0.375f*height , unitPerPixel , 0.625f*height, barColor);
					}
					// Each bar is one module wide and is followed by a one-module space, except
					// the last. E.g. 4 bars take 7 modules.
					top = top + unitPerPixel;

					//add space after each bar if not the last one
					if (i != item.Bars.Length - 1)
						top = top + unitPerPixel;
				}

			}

			//remove off-set for quiet zone
			return top - this.left - originalLeft;
		}
	}

	//define a custom class to implement its own get width
	internal class HeightModulatedSymbol : BarcodeSymbol
	{
		public HeightModulatedSymbol()
		{
		}

		public HeightModulatedSymbol(char symbol, int checkValue, byte[] bars) : base(symbol, checkValue, bars)
		{
		}

		/// <summary>
		/// Matches RenderSymbol: n bars plus n-1 spaces give 2n-1 modules, whatever unitPerPixel
		/// is. The width is zero when Bars is null.
		/// </summary>
		public override float GetWidth(float unitPerPixel)
		{
			float width = 0;
			if (Bars != null)
				width = (Bars.Length * 2 - 1);

			return width;
		}

	}
}
