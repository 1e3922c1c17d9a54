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
		protected override float GetActualHeight()
		{
			//Calculate the Horizontal Size of the Bars
			float horizontalSize = GraphicsUnitConvertor.ConvertHorizontal(xDimension,xDimensionUnit);
			
			//Initialize the result
			float height = GraphicsUnitConvertor.ConvertVertical(yDimension,xDimensionUnit) + 
				(this.topQuietZone + this.bottomQuietZone) * horizontalSize;
			if(dataDisplayLocation != BarcodeTextLocation.None)
			{
				height += GraphicsUnitConvertor.MeasureString(font,"Ag").Height;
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
			if(barcodeWidth == 0)
			{
				return;
			}
						
			//Calculate the Horizontal Size of the Bars
			float horizontalSize = GraphicsUnitConvertor.ConvertHorizontal(xDimension,xDimensionUnit);
			float textWidth = 0;
			float textHeight = 0;
			float height = GraphicsUnitConvertor.ConvertVertical(yDimension,xDimensionUnit);
			float definedHeight = height;  

			float definedWidth = GetTotalWidth();
			float Y = top + this.topQuietZone*horizontalSize;
			//Get the measurements from the text which will be displayed
			string text = GetBarcodeText(); 
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{			
			
				SizeF measure = GraphicsUnitConvertor.MeasureString(font,text);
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
				GraphicsUnitConvertor.FillRectangle(left,top,GetActualWidth(),GetActualHeight(),backColor);	
			}
			
			//Draw Message on Top if Trial
			SizeF trialsize = RenderTrialMessage();
			Y += trialsize.Height;
			float X = leftQuietZone * horizontalSize;
			for (int i=0;i<symbols.Length;i++)
			{
				float addedWidth = RenderSymbol(symbols[i],X,Y,height,horizontalSize);  
				X+= addedWidth + intercharacterGapSize*horizontalSize;
			}
			
			if (dataDisplayLocation != BarcodeTextLocation.None)
			{
				TextPlacement.Alignment format = (dataDisplayLocation == BarcodeTextLocation.Above || dataDisplayLocation == BarcodeTextLocation.AboveEmbedded ?
					TextPlacement.Alignment.TopCenter : TextPlacement.Alignment.BottomCenter);
				GraphicsUnitConvertor.DrawText(text,font,left,Y,definedWidth,definedHeight+this.topQuietZone*horizontalSize,textWidth,format,textColor, backColor);
			}
		}

		/// <summary> Renders a char code to its representative Barcode pattern</summary>
		/// <param name="code">Character to draw</param>
		/// <param name="X">An X coordinate- Left</param>
		/// <param name="Y">A Y coordinate- Top</param>
		/// <param name="height">height of barcode</param>
		/// <param name="horizontalSize">Horizontal Element Size (X-Dimension)</param>
		internal override float RenderSymbol(char code, float X, float Y, float height, float horizontalSize)
		{
			//Now Check if it's one of the Symbols
			HeightModulatedSymbols.HeightModulatedSymbol barcodeSymbol = (HeightModulatedSymbols.HeightModulatedSymbol) barcodeSymbols[code];
			float oldX = X;
			X= left+X;  //calculate drawing postiion
			if (barcodeSymbol != null)
			{
				for (int j =0; j<barcodeSymbol.GetBars().Length ; j++)
				{
					if (barcodeSymbol.GetBars()[j] == 1)
					{
						GraphicsUnitConvertor.FillRectangle(X,Y+height/2f,horizontalSize,height/2f, barColor); 
					}
					if (barcodeSymbol.GetBars()[j] == 2 )
					{
						GraphicsUnitConvertor.FillRectangle(X,Y,horizontalSize, height, barColor);
					}
					if (barcodeSymbol.GetBars()[j] == 3)
					{
						GraphicsUnitConvertor.FillRectangle(X,Y,horizontalSize, 0.625f*height, barColor);
					}
					if (barcodeSymbol.GetBars()[j] == 0)
					{
						GraphicsUnitConvertor.FillRectangle(X,Y + 0.375f *height, horizontalSize, 0.25f*height, barColor);
					}
					if (barcodeSymbol.GetBars()[j] == 6 )
					{
						GraphicsUnitConvertor.FillRectangle(X, Y+ 0.375f*height,horizontalSize, 0.625f*height,barColor);
					}
					
					X+= horizontalSize;
				    if (j!= barcodeSymbol.GetBars().Length-1 )
				    {
					    X+= horizontalSize;
				    }
				}
			}
			return X-left-oldX;   //total width added
		}
	}
}

namespace HeightModulatedSymbols
{
	/// <summary>Symbol whose bars are separated by a gap of one module.</summary>
	internal class HeightModulatedSymbol : SymbolDefinitions.BarcodeSymbol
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
			if (bars != null)
			{
				width = 2 * bars.Length - 1;
			}
			return width;
		}
	}
}
