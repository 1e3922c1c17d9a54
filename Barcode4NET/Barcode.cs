using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Represents the base class for barcodes.
	/// </summary>
	public abstract class Barcode
	{
		// the graphics utility used for rendering
		internal GraphicsUtil graphicsUtil;
		
		// indicates the evaluation mode
		protected bool isEvaluationMode;
		// the X coordinate for the barcode
		protected float left;
		// the Y coordinate for the barcode
		protected float top;
		// the width of barcode
		protected float width;
		// the barcode rotation
		protected BarcodeRotation rotation;
		// font for text display
		protected Font font;
		// the background color
		protected Color backColor;
		// the bar color
		protected Color barColor;
		// the text color
		protected Color textColor;
		// the serial number
		protected string serialNumber;
		// the raw barcode data
		protected string data;
		// the left quiet zone
		protected float leftQuietZone;
		// the right quiet zone
		protected float rightQuietZone;
		// the top quiet zone
		protected float topQuietZone;
		// the bottom quiet zone
		protected float bottomQuietZone;
		// the unit for X and Y dimensions
		protected XYDimensionUnit xDimensionUnit;
		// the X dimension
		protected float xDimension;
		// the Y dimension
		protected float yDimension;

		/// <summary>
		/// Initialize a new instance of the Barcode class.
		/// </summary>
		public Barcode()
		{
			this.isEvaluationMode = true;
			this.backColor = Color.White;
			this.barColor = Color.Black;
			this.textColor = Color.Black;
			this.xDimension = 12;
			this.xDimensionUnit = XYDimensionUnit.Mil;
			this.leftQuietZone =	2;
			this.rightQuietZone =	2;
			this.topQuietZone =		2;
			this.bottomQuietZone =	2;
			this.font = new Font("Arial", 8, GraphicsUnit.Point);
			this.rotation = BarcodeRotation.NoRotation;
		}

		/// <summary>
		/// Gets or sets the graphics utility used for rendering.
		/// </summary>
		internal GraphicsUtil GraphicsUtility
		{
			get {return graphicsUtil;}

			set {graphicsUtil = value;}
		}

		/// <summary>
		/// Gets or sets the actual X coordinate for the barcode.
		/// </summary>
		internal float Left
		{
			get {return left;}

			set {left = value;}
		}

		/// <summary>
		/// Gets or sets the actual Y coordinate for the barcode.
		/// </summary>
		internal float Top
		{
			get {return top;}

			set {top = value;}
		}

		/// <summary>
		/// Gets the actual width for barcode or sets the barcode width.
		/// </summary>
		internal float ActualWidth
		{
			get {return GetActualWidth();}

			set {width = value;}
		}

		/// <summary>
		/// Gets or sets barcode rotation.
		/// </summary>
		public BarcodeRotation Rotation
		{
			get {return rotation;}

			set {rotation = value;}
		}

		/// <summary>
		/// Gets or sets barcode text font, this font is used for human readable interpretation.
		/// </summary>
		public Font Font
		{
			get {return font;}

			set {font = value;}
		}

		/// <summary>
		/// Gets or sets barcode background color.
		/// </summary>
		public Color BackColor
		{
			get {return backColor;}

			set {backColor = value;}
		}

		/// <summary>
		/// Gets or sets color of bars.
		/// </summary>
		public Color BarColor
		{
			get {return barColor;}

			set {barColor = value;}
		}

		/// <summary>
		/// Gets or sets barcode text color is used for human readable interpretation.
		/// </summary>
		public Color TextColor
		{
			get {return textColor;}

			set {textColor = value;}
		}

		/// <summary>
		/// Gets or sets serial number for barcode. Please set your serial number which accompanied with the barcode package.
		/// </summary>
		public string SerialNumber
		{
			get {return serialNumber;}
			
			set 
			{
				serialNumber = value;
				isEvaluationMode = !global::Barcode4NET.Licensing.LicenseValidator.ValidateLicense(serialNumber, "GARSALIX.Barcode4NET.Library.Barcode4NET.lic", "GARSALIX.Barcode4NET.LicenseSignKeys.Barcode4NET.plsk");
			}
		}
		
		/// <summary>
		/// Gets or sets barcode data.
		/// </summary>
		public string Data
		{
			get {return data;}

			set 
			{
				if (ValidateData(value))
				{
					data = value;
				}
				else
				{
					throw (new ArgumentOutOfRangeException("Data", value,
						"Data contains characters that are not accepted by the barcode specification or the data does not have the required length."));
				}
			}
		}

		/// <summary>
		/// Gets or sets the left quiet zone.
		/// </summary>
		public float LeftQuietZone
		{
			get {return leftQuietZone;}

			set 
			{
				// validate the value
				if (value < 0)
				{
					throw (new ArgumentOutOfRangeException("LeftQuietZone","LeftQuietZone can not be less than zero."));
				}

				leftQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the right quiet zone.
		/// </summary>
		public float RightQuietZone
		{
			get {return rightQuietZone;}

			set 
			{
				// validate the value
				if (value < 0)
				{
					throw (new ArgumentOutOfRangeException("RightQuietZone","RightQuietZone can not be less than zero."));
				}

				rightQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the top quiet zone.
		/// </summary>
		public float TopQuietZone
		{
			get {return topQuietZone;}

			set 
			{
				// validate the value
				if (value < 0)
				{
					throw (new ArgumentOutOfRangeException("TopQuietZone","TopQuietZone can not be less than zero."));
				}

				topQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the bottom quiet zone.
		/// </summary>
		public float BottomQuietZone
		{
			get {return bottomQuietZone;}

			set 
			{
				// validate the value
				if (value < 0)
				{
					throw (new ArgumentOutOfRangeException("BottomQuietZone","BottomQuietZone can not be less than zero."));
				}

				bottomQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the unit for X and Y dimensions.
		/// </summary>
		public XYDimensionUnit DimensionUnit
		{
			get {return xDimensionUnit;}

			set {xDimensionUnit = value;}
		}

		/// <summary>
		/// Gets or sets the X dimension in user units.
		/// </summary>
		public float XDimension
		{
			get {return xDimension;}

			set 
			{
				// validate the dimention
				if (value <= 0)
				{
					throw (new ArgumentOutOfRangeException("XDimension","XDimension can not be less than or equal to zero."));
				}
				
				xDimension = value;
			}
		}

		/// <summary>
		/// Gets or sets the Y dimension in user units.
		/// </summary>
		public virtual float YDimension
		{
			get {return yDimension;}

			set 
			{
				// validate the dimention
				if (value <= 0)
				{
					throw (new ArgumentOutOfRangeException("YDimension","YDimension can not be less than or equal to zero."));
				}

				yDimension = value;
			}
		}

		/// <summary>
		/// Performs any pre-rendering initialization absolutely required by the specific barcode type.
		/// </summary>
		protected virtual void Initialize() {}

		/// <summary>
		/// Returns the actual width of barcode image.
		/// </summary>
		/// <returns>the actual width of barcode image</returns>
		protected virtual float GetActualWidth()
		{
			return width;
		}

		/// <summary>
		/// Returns the actual height of barcode image.
		/// </summary>
		/// <returns>the actual height of barcode image</returns>
		protected virtual float GetActualHeight()
		{
			return GetTrialMessageHeight();
		}

		/// <summary>
		/// Validates the barcode data.
		/// </summary>
		/// <param name="rawData">the raw barcode data.</param>
		protected internal virtual bool ValidateData(string rawData)
		{
			return true;
		}

		/// <summary>
		/// Gets trial message height.
		/// </summary>
		/// <returns>the height of the trial message.</returns>
		protected float GetTrialMessageHeight()
		{
			float trialHeight = 0;
			float fontSize = 0;
			if (isEvaluationMode)
			{
				fontSize = graphicsUtil.ConvertToPoints(YDimension/4, DimensionUnit);
				if (fontSize < 10) { fontSize = 10; }
				using (Font barcodeTrialFont = new Font("Tahoma", fontSize, FontStyle.Bold, GraphicsUnit.Point))
				{
					trialHeight = graphicsUtil.MeasureText(barcodeTrialFont, "TRIAL").Height;
				}
			}
			return trialHeight;
		}

		/// <summary>
		/// Render trial message
		/// </summary>
		protected SizeF RenderTrialMessage()
		{
			SizeF trialMessageSize = new SizeF(0, 0);
			float fontSize = 0;
			if (isEvaluationMode)
			{
				fontSize = graphicsUtil.ConvertToPoints(YDimension / 4, DimensionUnit);
				if (fontSize < 10) { fontSize = 10; }
				using (Font barcodeTrialFont = new Font("Tahoma", fontSize, FontStyle.Bold, GraphicsUnit.Point))
				{
					trialMessageSize = graphicsUtil.MeasureText(barcodeTrialFont, "TRIAL");
					graphicsUtil.DrawText("TRIAL", barcodeTrialFont, this.left, this.top, trialMessageSize.Width, trialMessageSize.Height, trialMessageSize.Width, TextAlignment.TopCenter, Color.Red, Color.Empty);
				}
			}
			return trialMessageSize;
		}

		/// <summary>
		/// Renders the barcode image.
		/// </summary>
		protected internal virtual void Render()
		{
		}

		internal virtual float RenderCharacter(char character, float x, float y, float characterWidth, float characterHeight)
		{
			return 0.0F;
		}

		/// <summary>
		/// Render the bars
		/// </summary>
		/// <param name="bars">the bars and spaces array</param>
		/// <param name="left">the left position</param>
		/// <param name="top">the top position</param>
		/// <param name="barWidth">the width of the bar</param>
		/// <param name="barHeight">the height of the bar</param>
		/// <param name="evenIsBar">the evenIsBar</param>
		/// <returns>returns the actual bars width</returns>
		protected internal float RenderBars(byte[] bars, float left, float top, float barWidth, float barHeight, bool evenIsBar)
		{
			float start = left;
			bool isBar = evenIsBar;
			for (int i = 0; i < bars.Length; i++)
			{
				if (isBar)
				{
					graphicsUtil.FillRectangle(left, top, bars[i] * barWidth, barHeight, this.barColor);
				}
				left += bars[i] * barWidth;
				isBar = !isBar;
			}
			return left - start;
		}
		
		/// <summary>
		/// Decodes EAN/UPC bar code character into according byte array.
		/// </summary>
		/// <param name="bitCode">the bit code.</param>
		/// <param name="bitCount">the bit count.</param>
		/// <param name="barCount">the bar count.</param>
		/// <param name="stopBarWidth">the stop bar width.</param>
		/// <returns>returns the bar and space array.</returns>
		protected internal byte[] GetBarsArray(int bitCode, byte bitCount, int barCount, byte stopBarWidth)
		{
			byte[] bars = new byte[stopBarWidth > 0 ? barCount +1 : barCount];
			int barCountIndex = bars.Length -1;

			//add stop bar
			if (stopBarWidth > 0)
			{
				bars[barCountIndex] = stopBarWidth;
				barCountIndex --;
			}

			//decode EAN/UPC bar code character into bar array
			byte currentBarWidth = 0;
			int predigit = bitCode & 1;
			int digit;
			for(int i = 0; i < bitCount; i ++)
			{
				digit = (bitCode >> i) & 1;
				if (digit == predigit)
				{
					currentBarWidth ++;
				}
				else
				{
					bars[barCountIndex] = currentBarWidth;
					barCountIndex --;
					currentBarWidth = 1;
				}
				predigit = digit;
			}
			bars[barCountIndex] = currentBarWidth;

			return bars;
		}
		
		private void SaveEmf(Stream stream, float dpiX, float dpiY)
		{
			Bitmap referenceBitmap = new Bitmap(1, 1);
			Graphics referenceGraphics = Graphics.FromImage(referenceBitmap);
			IntPtr hdc = referenceGraphics.GetHdc();

			SizeF barcodeSize = GetSize(referenceBitmap.HorizontalResolution, referenceBitmap.VerticalResolution);
			Metafile metafile = new Metafile(stream, hdc, new RectangleF(0, 0, barcodeSize.Width, barcodeSize.Height), MetafileFrameUnit.Pixel);
			Graphics metafileGraphics = Graphics.FromImage(metafile);

            if (rotation == BarcodeRotation.Rotation90Degrees)
                metafileGraphics.TranslateTransform(0, barcodeSize.Height);
            if (rotation == BarcodeRotation.Rotation180Degrees)
                metafileGraphics.TranslateTransform(barcodeSize.Width, barcodeSize.Height);
            if (rotation == BarcodeRotation.Rotation270Degrees)
                metafileGraphics.TranslateTransform(barcodeSize.Width, 0);
			
			Draw(metafileGraphics);

			metafileGraphics.Dispose();
			metafile.Dispose();
			referenceGraphics.ReleaseHdc(hdc);
			referenceGraphics.Dispose();
			referenceBitmap.Dispose();
		}

		private void SavePdf(Stream stream)
		{
			PdfGraphicsUtil pdfUtil = new GARSALIX.Barcode4NET.PdfGraphicsUtil(0.0F, 0.0F);
			SizeF barcodeSize = MeasureBarcode(0, 0, pdfUtil);
			if (this.rotation == BarcodeRotation.NoRotation || this.rotation == BarcodeRotation.Rotation180Degrees)
			{
				pdfUtil.SetWidth(barcodeSize.Width);
				pdfUtil.SetHeight(barcodeSize.Height);
			}
			else
			{
				pdfUtil.SetWidth(barcodeSize.Height);
				pdfUtil.SetHeight(barcodeSize.Width);
			}
			pdfUtil.SetRotation((int) this.rotation);
			graphicsUtil = pdfUtil;
			pdfUtil.BeginDocument();
			Render();
			pdfUtil.WriteTo(stream);
			graphicsUtil = null;
		}

		private void SavePostScript(Stream stream, bool encapsulated)
		{
			PostScriptGraphicsUtil postScriptUtil = new GARSALIX.Barcode4NET.PostScriptGraphicsUtil(0.0F, 0.0F, this.font.Size, encapsulated);
			SizeF barcodeSize = MeasureBarcode(0.0F, 0.0F, postScriptUtil);
			if (this.rotation == BarcodeRotation.NoRotation || this.rotation == BarcodeRotation.Rotation180Degrees)
			{
				postScriptUtil.SetWidth(barcodeSize.Width);
				postScriptUtil.SetHeight(barcodeSize.Height);
			}
			else
			{
				postScriptUtil.SetWidth(barcodeSize.Height);
				postScriptUtil.SetHeight(barcodeSize.Width);
			}
			postScriptUtil.SetRotation((int) this.rotation);
			graphicsUtil = postScriptUtil;
			string fontName = "Helvetica";
			if (this.font != null)
			{
				fontName = this.font.Name.Replace(" ", "");
			}
			postScriptUtil.SetFontName(fontName);
			Render();
			postScriptUtil.EndDocument();
			postScriptUtil.Save(stream);
			graphicsUtil = null;
		}

		private void SaveSvg(Stream stream)
		{
			SvgGraphicsUtil svgUtil = new GARSALIX.Barcode4NET.SvgGraphicsUtil(0.0F, 0.0F);
			SizeF barcodeSize = MeasureBarcode(0.0F, 0.0F, svgUtil);
			svgUtil.SetWidth(barcodeSize.Width);
			svgUtil.SetHeight(barcodeSize.Height);
			svgUtil.SetRotation((int) this.rotation);
			graphicsUtil = svgUtil;
			svgUtil.BeginDocument();
			Render();
			svgUtil.EndDocument();
			svgUtil.Save(stream);
			graphicsUtil = null;
		}

		private SizeF MeasureBarcode(float x, float y, GraphicsUtil graphicsUtil)
		{
			left = x;
			top = y;
			this.graphicsUtil = graphicsUtil;
			SizeF barcodeSize = new System.Drawing.SizeF(0f, 0f);
			barcodeSize.Width = this.GetActualWidth();
			barcodeSize.Height = this.GetActualHeight();
			if ((this.rotation == BarcodeRotation.Rotation90Degrees) || (this.rotation == BarcodeRotation.Rotation270Degrees))
			{
				float swap = barcodeSize.Width;
				barcodeSize.Width = barcodeSize.Height;
				barcodeSize.Height = swap;
			}
			graphicsUtil = null;
			return barcodeSize;
		}

		private void DrawBarcode(Graphics graphics, float dpiX, float dpiY, float x, float y, float scaleX, float scaleY)
		{
			System.Drawing.Drawing2D.GraphicsState state = null;
			if ((this.rotation != BarcodeRotation.NoRotation) || (scaleX != 1.0F) || (scaleY != 1.0F))
			{
				state = graphics.Save();
                graphics.TranslateTransform(x, y, MatrixOrder.Append);
				if (this.rotation != BarcodeRotation.NoRotation)
				{
					if (this.rotation == BarcodeRotation.Rotation90Degrees)
                        graphics.RotateTransform(-90, MatrixOrder.Prepend);
					if (this.rotation  == BarcodeRotation.Rotation180Degrees)
                        graphics.RotateTransform(-180, MatrixOrder.Prepend);
					if (this.rotation == BarcodeRotation.Rotation270Degrees)
                        graphics.RotateTransform(90, MatrixOrder.Prepend);
				}
				if ((scaleX != 1.0F) || (scaleY != 1.0F))
				{
                    graphics.ScaleTransform(scaleX, scaleY, MatrixOrder.Prepend);
				}
				x = 0;
				y = 0;
			}
			left = x;
			top = y;
			graphicsUtil = new GARSALIX.Barcode4NET.GdiGraphicsUtil(graphics, dpiX, dpiY);
			Render();
			graphicsUtil = null;
			if (state != null)
			{
				graphics.Restore(state);
			}
		}
		
		/// <summary>
		/// Gets the validation value to see whether or not a byte character is acceptable.
		/// </summary>
		/// <param name="characterCode">the chatacter code.</param>
		/// <returns>true if it is valid. false if it is not valid.</returns>
		public virtual bool IsValidCharacterCode(byte characterCode)
		{
			return true;
		}

		/// <summary>
		/// Renders the barcode to the specified Graphics object, painting it inside the bounds of a rectangle with an upper-left corner specified by a point. 
		/// </summary>
		/// <param name="g">the Graphics object on which to render the barcode.</param>
		public void Draw(Graphics g)
		{
			Draw(g, 0, 0);
		}

		/// <summary>
		/// Renders the barcode to the specified Graphics object, painting it inside the bounds of a rectangle with an upper-left corner specified by a point. 
		/// </summary>
		/// <param name="g">the Graphics object on which to render the barcode.</param>
		/// <param name="x">the x-coordinate of the upper-left corner of the rendered barcode.</param>
		/// <param name="y">the y-coordinate of the upper-left corner of the rendered barcode.</param>
		public void Draw(Graphics g, int x, int y)
		{
			Draw(g, (float) x, (float) y);
		}

		/// <summary>
		/// Renders the barcode to the specified Graphics object, painting it inside the bounds of a rectangle with an upper-left corner specified by a point. 
		/// </summary>
		/// <param name="g">the Graphics object on which to render the barcode.</param>
		/// <param name="x">the x-coordinate of the upper-left corner of the rendered barcode.</param>
		/// <param name="y">the y-coordinate of the upper-left corner of the rendered barcode.</param>
		public void Draw(Graphics g, float x, float y)
		{
			DrawBarcode(g, g.DpiX, g.DpiY, x, y, 1, 1);
		}

		/// <summary>
		/// Renders the barcode to the specified Graphics object, painting it inside the bounds of a rectangle with an upper-left corner specified by a point. 
		/// </summary>
		/// <param name="g">the Graphics object on which to render barcode.</param>
		/// <param name="x">the x-coordinate of the upper-left corner of the rendered barcode.</param>
		/// <param name="y">the y-coordinate of the upper-left corner of the rendered barcode.</param>
		/// <param name="scaleX">the scaling of the rendered barcode in the x direction.</param>
		/// <param name="scaleY">the scaling of the rendered barcode in the y direction.</param>
		public void Draw(Graphics g, float x, float y, float scaleX, float scaleY)
		{
			DrawBarcode(g, g.DpiX, g.DpiY, x, y, scaleX, scaleY);
		}

		/// <summary>
		/// Gets the barcode bounding size, where dpi is the resolution, in dots per inch, to use to render the barcode.
		/// </summary>
		/// <param name="dpi">the resolution in dots per inch</param>
		/// <returns>the barcode bounding size.</returns>
		public SizeF GetSize(float dpi)
		{
			return GetSize(dpi, dpi);
		}

		/// <summary>
		/// Gets the barcode bounding size, where dpiX and dpiY are the horizontal and vertical resolutions 
		/// in dots per inch, to use to render the barcode.
		/// </summary>
		/// <param name="dpiX">the horizontal resolution in dots per inch</param>
		/// <param name="dpiY">the vertical resolution in dots per inch</param>
		/// <returns>the barcode bounding size.</returns>
		public SizeF GetSize(float dpiX, float dpiY)
		{
			MeasureGraphicsUtil g = new GARSALIX.Barcode4NET.MeasureGraphicsUtil(dpiX, dpiY);
			SizeF n = MeasureBarcode(0.0F, 0.0F, g);
			n.Width = (float)Math.Ceiling(n.Width);
			n.Height = (float)Math.Ceiling(n.Height);
			g.Dispose();
			return n;
		}

		/// <summary>
		/// Gets a Bitmap representing the barcode.
		/// </summary>
		/// <param name="dpi">the resolution in dots per inch</param>
		/// <returns>a Bitmap representing the barcode.</returns>
		public Bitmap GetImage(float dpi)
		{
			return GetImage(dpi, dpi);
		}

		/// <summary>
		/// Gets a Bitmap representing the barcode, where dpiX and dpiY are the horizontal and vertical resolutions 
		/// in dots per inch, to use to render the barcode.
		/// </summary>
		/// <param name="dpiX">the horizontal resolution in dots per inch</param>
		/// <param name="dpiY">the vertical resolution in dots per inch</param>
		/// <returns>a Bitmap representing the barcode.</returns>
		public Bitmap GetImage(float dpiX, float dpiY)
		{
			SizeF barcodeSize = GetSize(dpiX, dpiY);
			if ((barcodeSize.Width != -1) && (barcodeSize.Height != -1))
			{
				Bitmap image = null;
				Graphics g = null;
				try
				{
					image = new Bitmap((int) Math.Round(barcodeSize.Width), (int) Math.Round(barcodeSize.Height));
					if (this.xDimensionUnit != XYDimensionUnit.Pixel)
					{
						image.SetResolution(dpiX, dpiY);
					}
					g = Graphics.FromImage(image);

					if (rotation == BarcodeRotation.Rotation90Degrees)
						g.TranslateTransform(0, barcodeSize.Height);
					if (rotation == BarcodeRotation.Rotation180Degrees)
						g.TranslateTransform(barcodeSize.Width, barcodeSize.Height);
					if (rotation == BarcodeRotation.Rotation270Degrees)
						g.TranslateTransform(barcodeSize.Width, 0);

					Draw(g);
					g.Dispose();
					return image;
				}
				catch
				{
					if (image != null) 
					{ image.Dispose(); }
					if (g != null) 
					{ g.Dispose(); }
					throw;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Gets image data.
		/// </summary>
		/// <param name="barcodeImageFormat">the specified barcode image format.</param>
		/// <param name="dpi">the specified DPI.</param>
		/// <returns>the image data.</returns>
		public byte[] GetImageData(BarcodeImageFormat barcodeImageFormat, float dpi)
		{
			MemoryStream memoryStream = new MemoryStream();
			Save(memoryStream, barcodeImageFormat, dpi);

			byte[] barcodeImageData = memoryStream.ToArray();
			memoryStream.Close();
			memoryStream = null;
			return barcodeImageData;
		}
		
		/// <summary>
		/// Saves barcode image to file.
		/// </summary>
		/// <param name="fileName">file name.</param>
		/// <param name="barcodeImageFormat">the specified barcode image format.</param>
		/// <param name="dpi">the specified DPI.</param>
		public void Save(string fileName, BarcodeImageFormat barcodeImageFormat, float dpi)
		{
			FileStream fileStream = null;
			try
			{
				fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
				Save(fileStream, barcodeImageFormat, dpi);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
		}

		/// <summary>
		/// Saves barcode image to stream.
		/// </summary>
		/// <param name="stream">the specified stream.</param>
		/// <param name="barcodeImageFormat">the barcode image format.</param>
		/// <param name="dpi">the specified DPI.</param>
		public void Save(Stream stream, BarcodeImageFormat barcodeImageFormat, float dpi)
		{
			if (dpi <= 0 && this.DimensionUnit != XYDimensionUnit.Pixel)
			{
				throw new ArgumentOutOfRangeException("dpi", "dpi can not be less than or equal to zero when DimensionUnit property is not Pixel.");
			}
			if (barcodeImageFormat == BarcodeImageFormat.Bmp
				|| barcodeImageFormat == BarcodeImageFormat.Gif
				|| barcodeImageFormat == BarcodeImageFormat.Jpeg
				|| barcodeImageFormat == BarcodeImageFormat.Png
				|| barcodeImageFormat == BarcodeImageFormat.Tiff)
			{
				using (Bitmap barcodeImage = GetImage(dpi))
				if (barcodeImage != null)
				{
					switch (barcodeImageFormat)
					{
						case BarcodeImageFormat.Bmp:
							barcodeImage.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
							break;
						case BarcodeImageFormat.Gif:
							barcodeImage.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
							break;
						case BarcodeImageFormat.Jpeg:
							barcodeImage.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
							break;
						case BarcodeImageFormat.Png:
							barcodeImage.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
							break;
						case BarcodeImageFormat.Tiff:
							barcodeImage.Save(stream, System.Drawing.Imaging.ImageFormat.Tiff);
							break;
						default:
							barcodeImage.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
							break;
					}
				}
			}

			if (barcodeImageFormat == BarcodeImageFormat.Emf)
			{
				SaveEmf(stream, dpi, dpi);
			}
			if (barcodeImageFormat == BarcodeImageFormat.Eps)
			{
				SavePostScript(stream, true);
			}
			if (barcodeImageFormat == BarcodeImageFormat.Pdf)
			{
				SavePdf(stream);
			}
			if (barcodeImageFormat == BarcodeImageFormat.Ps)
			{
				SavePostScript(stream, false);
			}
			if (barcodeImageFormat == BarcodeImageFormat.Svg)
			{
				SaveSvg(stream);
			}
		}
	}
}
