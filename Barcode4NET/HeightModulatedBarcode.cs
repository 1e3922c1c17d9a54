using System;
using System.Drawing;
namespace GARSALIX.Barcode4NET
{
	/// <remarks>This class can be used to create and save a Height-Modulated Barcode.</remarks>
	public abstract class HeightModulatedBarcode : UnidimensionalBarcode
	{
		public HeightModulatedBarcode()
		{		
		}
		public HeightModulatedBarcode(string data) : base(data)
		{
		}

		protected override void Initialize()
		{
			enableCheckSum = true;
		}
		/// <summary>
		/// Total height is bar height, top and bottom quiet zones counted in X-dimension modules,
		/// one text line if shown, and the trial message.
		/// </summary>
		protected override float GetActualHeight()
		{
			//Calculate the Horizontal Size of the Bars
			float horizontalSize = graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit);
			
			//Initialize the result
			float height = graphicsUtil.ConvertToPointsY(yDimension,xDimensionUnit) + 
				(this.topQuietZone + this.bottomQuietZone) * horizontalSize;
			if(dataDisplayLocation != BarcodeTextLocation.None)
			{
				height += graphicsUtil.MeasureText(font,"Ag").Height;
			}
			//Add the trial Height
			height += GetTrialMessageHeight();  

			return height;
		}


	
		protected internal override void Render()
		{	
			//Get the Barcode Symbols String
			string symbols = GetBarcodeSymbols();
			float barcodeWidth = GetBarcodeWidth();
			// Nothing is drawn when the symbols have no width.
			if(barcodeWidth == 0)
			{
				return;
			}
						
			//Calculate the Horizontal Size of the Bars
			float horizontalSize = graphicsUtil.ConvertToPoints(xDimension,xDimensionUnit);
			float textWidth = 0;
			float textHeight = 0;
			float height = graphicsUtil.ConvertToPointsY(yDimension,xDimensionUnit);
			float definedHeight = height;  

			float definedWidth = ActualWidth;
			// Bars start below the top quiet zone; text placed above pushes them further down.
			float Y = top + this.topQuietZone*horizontalSize;
			//Get the measurements from the text which will be displayed
			string text = GetBarcodeText(); 
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{			
			
				SizeF measure = graphicsUtil.MeasureText(font,text);
				textWidth = measure.Width;
				textHeight = measure.Height;
				definedHeight = height + textHeight;  //To account for text at bottom or top -add extra space
				if(dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.AboveEmbedded)
				{
					//Add the text height to the top of the barcode
					Y += textHeight;
				}
			}
			
			//Draw Background Rectangle
			if(!backColor.IsEmpty)
			{
				graphicsUtil.FillRectangle(left,top,GetActualWidth(),GetActualHeight(),backColor);	
			}
			
			//Draw Message on Top if Trial
			SizeF trialsize = RenderTrialMessage();
			Y += trialsize.Height;
			// X is relative to left; RenderCharacter adds left itself.
			float X = leftQuietZone * horizontalSize;
			for (int i=0;i<symbols.Length;i++)
			{
				float addedWidth = RenderCharacter(symbols[i],X,Y,height,horizontalSize);  
				// Each character is followed by intercharacterGapSize modules.
				X+= addedWidth + intercharacterGapSize*horizontalSize;
			}
			
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				TextAlignment format = (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.AboveEmbedded ?
					TextAlignment.TopCenter : TextAlignment.BottomCenter);
				graphicsUtil.DrawText(text,font,left,(format == TextAlignment.TopCenter ? Y - textHeight : Y),definedWidth,definedHeight+this.topQuietZone*horizontalSize,textWidth,format,textColor, backColor);
			}
		}

		/// <summary> Renders a char code to its representative Barcode pattern</summary>
		/// <param name="code">Character to draw</param>
		/// <param name="X">An X coordinate- Left</param>
		/// <param name="Y">A Y coordinate- Top</param>
		/// <param name="height">height of barcode</param>
		/// <param name="horizontalSize">Horizontal Element Size (X-Dimension)</param>
		internal override float RenderCharacter(char code, float X, float Y, float height, float horizontalSize)
		{
			//Now Check if it's one of the Symbols
			HeightModulatedSymbol barcodeSymbol = (HeightModulatedSymbol) barcodeSymbols[code];
			float oldX = X;
			X= left+X;  //calculate drawing postiion
			// A null entry draws nothing and adds no width.
			if (barcodeSymbol != null)
			{
				for (int j =0; j<barcodeSymbol.Bars.Length ; j++)
				{
					// Bar code 1 fills the lower half, 2 the full height, 3 the top 62.5%, 0 the
					// middle quarter, 6 the bottom 62.5%; other values leave an empty module but
					// still advance X.
					if (barcodeSymbol.Bars[j] == 1)
					{
						graphicsUtil.FillRectangle(X,Y+height/2f,horizontalSize,height/2f, barColor); 
					}
					if (barcodeSymbol.Bars[j] == 2 )
					{
						graphicsUtil.FillRectangle(X,Y,horizontalSize, height, barColor);
					}
					if (barcodeSymbol.Bars[j] == 3)
					{
						graphicsUtil.FillRectangle(X,Y,horizontalSize, 0.625f*height, barColor);
					}
					if (barcodeSymbol.Bars[j] == 0)
					{
						graphicsUtil.FillRectangle(X,Y + 0.375f *height, horizontalSize, 0.25f*height, barColor);
					}
					if (barcodeSymbol.Bars[j] == 6 )
					{
						graphicsUtil.FillRectangle(X, Y+ 0.375f*height,horizontalSize, 0.625f*height,barColor);
					}
					
					X+= horizontalSize;
				    // Every bar takes one module plus a one-module gap, except the last, so n bars
				    // span 2n-1 modules as in HeightModulatedSymbol.GetWidth.
				    if (j!= barcodeSymbol.Bars.Length-1 )
				    {
					    X+= horizontalSize;
				    }
				}
			}
			return X-left-oldX;   //total width added
		}
	}
}

namespace GARSALIX.Barcode4NET
{
	/// <summary>Symbol whose bars are separated by a gap of one module.</summary>
	internal class HeightModulatedSymbol : BarcodeSymbol
	{
		public HeightModulatedSymbol()
		{
		}
		public HeightModulatedSymbol(char symbol, int checkValue, byte[] bars) : base(symbol, checkValue, bars)
		{
		}

		public override float GetWidth(float scale)
		{
			float width = 0f;
			if (bBars != null)
			{
				// Width in modules is 2n-1 regardless of scale, e.g. 5 bars give 9.
				width = 2 * bBars.Length - 1;
			}
			return width;
		}
	}
}
