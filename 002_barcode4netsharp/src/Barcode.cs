using System;
using System.Drawing;
using System.IO;

namespace GARSALIX.Barcode4NET
{
	/// <summary>
	/// Define the barcode symbology to use for barcode generation.
	/// </summary>
	public abstract class Barcode
	{
		////////////////////
		protected 	bool					isEvaluationMode;

		/// <summary>
		/// Null except while MeasureSize or one of the render or save paths runs. Each of those
		/// sets it on entry and clears it on exit, so it must be reassigned after any MeasureSize
		/// call.
		/// </summary>
		internal	barcode4net_symbol03.barcode4net_symbol03					renderer;
		protected 	float					left;
		protected 	float						top;
		protected 	float						width;

		// common attributes
		protected 	Font				font;
		protected 	Color					backColor;
		protected 	Color					barColor;
		protected 	Color					textColor;
		protected 	string						serialNumber;
		protected	string						data;

		protected	float			leftQuietZone;
		protected	float			rightQuietZone;
		protected	float			topQuietZone;
		protected	float			bottomQuietZone;

		protected 	XYDimensionUnit	xDimensionUnit;
		protected 	float					xDimension;
		protected	float					yDimension;

		/// <summary>
		/// YDimension is not set here and stays 0 until assigned. Its setter rejects 0, so 0 can
		/// only mean "never set".
		/// </summary>
		public Barcode()
		{
			isEvaluationMode = true;
			backColor = Color.White;
			barColor  = Color.Black;
			textColor = Color.Black;
			xDimension = 12;
			xDimensionUnit = XYDimensionUnit.Mil;
			leftQuietZone = 2;
			rightQuietZone = 2;
			topQuietZone = 2;
			bottomQuietZone = 2;
			font = new Font("Tahoma", 8, FontStyle.Regular);
		}

		internal barcode4net_symbol03.barcode4net_symbol03 Renderer
		{
			get { return this.renderer; }
			set { this.renderer = value; }
		}

		internal float Left
		{
			get { return this.left; }
			set { this.left = value; }
		}

		internal float Top
		{
			get { return this.top; }
			set { this.top = value; }
		}

		internal float Width
		{
			// The getter returns GetActualWidth while the setter stores the raw width. A subclass
			// that overrides GetActualWidth may therefore not read back the value that was set.
			get { return this.GetActualWidth(); }
			set { this.width = value; }
		}

		/// <summary>
		/// Gets or sets the font that is used when the barcode is printed.
		/// </summary>
		public Font Font
		{
			get { return this.font; }
			set { this.font = value; }
		}

		/// <summary>
		/// Gets or sets the color of the extra area around the barcode, and also, the barcode area behind the bars.
		/// </summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; }
		}

		/// <summary>
		/// Gets or sets the color of the barcode bars.
		/// </summary>
		public Color BarColor
		{
			get { return this.barColor; }
			set { this.barColor = value; }
		}

		/// <summary>
		/// Gets or sets the color of the text that is rendered below the barcode bars.
		/// </summary>
		public Color TextColor
		{
			get { return this.textColor; }
			set { this.textColor = value; }
		}

		/// <summary>
		/// Gets or set the serial number associated with the barcode.
		/// </summary>
		public string SerialNumber
		{
			get { return this.serialNumber; }
			set { this.serialNumber = value; }
		}

		/// <summary>
		/// Gets or sets the data to be encoded into bars.
		/// </summary>
		public string Data
		{
			get { return this.data; }
			set
			{
				// Validation runs before the store, so a rejected value leaves the previous data
				// in place.
				if (!this.ValidateData(value))
				{
					throw new ArgumentOutOfRangeException("Data");
				}
				this.data = value;
			}
		}

		/// <summary>
		/// Gets or sets the extra amount of space drawn around the barcode (quiet zone) on the left. Default is 2mils.
		/// </summary>
		public float LeftQuietZone
		{
			get { return this.leftQuietZone; }
			set
			{
				// Zero is allowed and gives no quiet zone; only negative values are rejected.
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("LeftQuietZone");
				}
				this.leftQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the extra amount of space drawn around the barcode (quiet zone) on the right. Default is 2mils.
		/// </summary>
		public float RightQuietZone
		{
			get { return this.rightQuietZone; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("RightQuietZone");
				}
				this.rightQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the extra amount of space drawn around the barcode (quiet zone) on the top. Default is 2mils.
		/// </summary>
		public float TopQuietZone
		{
			get { return this.topQuietZone; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("TopQuietZone");
				}
				this.topQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the extra amount of space drawn around the barcode (quiet zone) on the bottom. Default is 2mils.
		/// </summary>
		public float BottomQuietZone
		{
			get { return this.bottomQuietZone; }
			set
			{
				if (value < 0)
				{
					throw new ArgumentOutOfRangeException("BottomQuietZone");
				}
				this.bottomQuietZone = value;
			}
		}

		/// <summary>
		/// Gets or sets the unit of measurement of the barcode image X and Y dimensions.
		/// </summary>
		public XYDimensionUnit DimensionUnit
		{
			get { return this.xDimensionUnit; }
			set { this.xDimensionUnit = value; }
		}

		/// <summary>
		/// Gets or sets the X dimension of the barcode image.
		/// </summary>
		public float XDimension
		{
			get { return this.xDimension; }
			set
			{
				// Zero is rejected as well, unlike the quiet zones.
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("XDimension");
				}
				this.xDimension = value;
			}
		}

		/// <summary>
		/// Gets or sets the Y dimension of the barcode image.
		/// </summary>
		public virtual float YDimension
		{
			get { return this.yDimension; }
			set
			{
				if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("YDimension");
				}
				this.yDimension = value;
			}
		}



		/// <summary>
		/// Initialize any remaining properties or fields
		/// </summary>
		protected virtual void Initialize()
		{
		}

		/// <summary>
		/// Calculates the total width of a barcode image, including leftQuietZone and rightQuietZone.
		/// </summary>
		/// <returns>The total width of the barcode image</returns>
		protected virtual float GetActualWidth()
		{
			return this.width;
		}

		/// <summary>
		/// Calculates the total height of a barcode image, including topQuietZone and bottomQuietZone.
		/// </summary>
		/// <returns>The total height of the barcode image</returns>
		protected virtual float GetActualHeight()
		{
			return GetTrialMessageHeight();
		}

		/// <summary>
		/// Validate if a data string can be encoded with the symbology rules.
		/// </summary>
		/// <param name="rawData">Data to be validated</param>
		/// <returns>True if validation is successful, otherwise false</returns>
		protected internal virtual bool ValidateData(string rawData)
		{
			return true;
		}


		/// <summary>
		/// Needs renderer to be non-null whenever evaluation mode is on, so it is only valid inside
		/// MeasureSize or a render path. Returns 0 when evaluation mode is off.
		/// </summary>
		protected float GetTrialMessageHeight()
		{
			float height = 0;

			// insert the trial version message if the component has not been bought
			if (this.isEvaluationMode)
			{
				// This size computation must stay identical to the one in RenderTrialMessage, or
				// the measured height will not match the drawn text. The converted quarter of
				// YDimension is floored at 10 and then truncated: 7.3 becomes 10, 12.8 becomes 12.
				float fontSize = this.renderer.barcode4net_symbol01(this.YDimension / 4f, this.DimensionUnit);
				if (fontSize < 10)
				{
					fontSize = 10;
				}
				using (Font f = new Font("Tahoma", (int)fontSize, FontStyle.Bold))
				{
					height = this.renderer.melrolin(f, "TRIAL").Height;
				}
			}

			return height;
		}

		protected SizeF RenderTrialMessage()
		{
			SizeF returnSize = new SizeF(0, 0);
			// insert the trial version message if the component
			// has not been bought
			if (this.isEvaluationMode)
			{
				float fontSize = this.renderer.barcode4net_symbol01(this.YDimension / 4, this.DimensionUnit);
				if (fontSize < 10)
				{
					fontSize = 10;
				}
				using (Font f = new Font("Tahoma", (int)fontSize, FontStyle.Bold))
				{
					returnSize = this.renderer.melrolin(f, "TRIAL");
					// At the top of the barcode image
					this.renderer.barcode4net_symbol05("TRIAL", f, this.left, this.top, returnSize.Width, returnSize.Height, returnSize.Width, global::barcode4net_symbol03.barcode4net_symbol01.TopCenter, Color.Red, Color.Empty);
				}
			}
			return returnSize;
		}

		/// <summary>
		/// Handles the painting of the actual barcode bars.
		/// </summary>
		protected internal virtual void Render()
		{
		}

		internal virtual float RenderCharacter(char character, float x, float y, float characterWidth, float characterHeight)
		{
			return 0f;
		}
		/// <summary>
		/// Prints barcode bars on a graphics context as vertical slim boxes.
		/// </summary>
		/// <param name="bars">The Barcode bars array, expressed as modules wide</param>
		/// <param name="left">Left position of the barcode bars</param>
		/// <param name="top">Top position of the barcode bars</param>
		/// <param name="barWidth">The width of each "1" module wide bar</param>
		/// <param name="barHeight">The height of each bar</param>
		/// <param name="evenIsBar">True if the first element of the array is a bar</param>
		/// <returns>The total width of the rendered bars</returns>
		protected internal float RenderBars(byte[] bars, float left, float top, float barWidth, float barHeight, bool evenIsBar)
		{
			float oldLeft = left;
			bool paintBar = evenIsBar;
			// Elements alternate bar and space, starting with whichever evenIsBar selects. For
			// {1,2,1} with barWidth 2 and evenIsBar true, this draws 2 wide, skips 4, draws 2, and
			// returns 8.
			for (int i = 0; i < bars.Length; i++)
			{
				if (paintBar)
				{
					// Only bar elements are drawn. Space elements just advance the x position
					// below.
					this.renderer.barcode4net_symbol04(left, top, bars[i] * barWidth, barHeight, this.barColor);
				}
				left += bars[i] * barWidth;
				paintBar = !paintBar;
			}
			return left - oldLeft;
		}

		/// <summary>
		/// Gets the array of bar widths from an encoded representation.
		/// </summary>
		/// <param name="bitCode">The bit sequence representing the bars to be rendered</param>
		/// <param name="bitCount">How many bits do we have to read</param>
		/// <param name="barCount">The number of bars we have to pack</param>
		/// <param name="stopBarWidth">The width of the stop bar (if any)</param>
		/// <returns>The bar widths array</returns>
		protected internal byte[] GetBarsArray(int bitCode, byte bitCount, int barCount, byte stopBarWidth)
		{
			// barCount must equal the number of colour runs in the low bitCount bits. Too few
			// gives an index out of range, too many leaves leading zero widths. The stop bar, if
			// any, occupies the last slot.
			byte[] bars = new byte[stopBarWidth > 0 ? barCount + 1 : barCount];
			int barIndex = bars.Length - 1;
			if (stopBarWidth > 0)
			{
				bars[barIndex] = stopBarWidth;
				barIndex--;
			}
			byte runWidth = 0;
			// Seeding with bit 0 makes the first iteration count as a match, so the first run
			// starts at width 1.
			int previousColor = bitCode & 0x01;
			// Bits are read from least significant upward while slots fill from the end backward,
			// so the highest run comes first. For bitCode 6 with 4 bits and 3 bars, the result is
			// {1,2,1}.
			for (int i = 0; i < bitCount; i++)
			{
				int currentColor = (bitCode >> i) & 0x01;
				if (currentColor == previousColor)
				{
					runWidth++;
				}
				else
				{
					bars[barIndex] = runWidth;
					barIndex--;
					runWidth = 1;
				}
				previousColor = currentColor;
			}
			bars[barIndex] = runWidth;
			return bars;
		}

		/// <summary>
		/// Draws the barcode on a PDF vector image stream
		/// </summary>
		/// <param name="stream">The selected image stream</param>
		private void SavePdf(Stream stream)
		{
			barcode4net_symbol01.e encoder = new barcode4net_symbol01.e(0f, 0f);
			// Measuring must come first because MeasureSize clears renderer. That is why the
			// encoder is assigned to renderer only afterwards.
			SizeF size = this.MeasureSize(0f, 0f, encoder);
			encoder.barcode4net_symbol06(size.Width);
			encoder.barcode4net_symbol07(size.Height);
			this.renderer = encoder;
			// The document is sized to the barcode itself, so drawing starts at the origin.
			this.left = 0f;
			this.top = 0f;
			encoder.vp();
			this.Render();
			encoder.barcode4net_symbol051(stream);
			this.renderer = null;
		}

		/// <summary>
		/// Draws the barcode on a PostScript or EPS vector image stream
		/// </summary>
		/// <param name="stream">The selected image stream</param>
		/// <param name="encapsulated">True for EPS, false for PostScript</param>
		private void SavePostScript(Stream stream, bool encapsulated)
		{
			// Font.Size is read here before the null check below.
			barcode4net_symbol01.f encoder = new barcode4net_symbol01.f(0f, 0f, this.font.Size, encapsulated);
			SizeF size = this.MeasureSize(0f, 0f, encoder);
			encoder.barcode4net_symbol06(size.Width);
			encoder.barcode4net_symbol07(size.Height);
			this.renderer = encoder;
			this.left = 0f;
			this.top = 0f;
			string fontName = "Helvetica";
			if (this.font != null)
			{
				// Spaces are stripped from the font name. With no font, Helvetica is used instead.
				fontName = this.font.Name.Replace(" ", "");
			}
			encoder.barcode4net_symbol06(fontName);
			this.Render();
			encoder.vq();
			encoder.barcode4net_symbol06(stream);
			this.renderer = null;
		}

		/// <summary>
		/// Draws the barcode on an SVG vector image stream
		/// </summary>
		/// <param name="stream">The selected image stream</param>
		private void SaveSvg(Stream stream)
		{
			barcode4net_symbol01.h encoder = new barcode4net_symbol01.h(0f, 0f);
			SizeF size = this.MeasureSize(0f, 0f, encoder);
			encoder.barcode4net_symbol06(size.Width);
			encoder.barcode4net_symbol07(size.Height);
			this.renderer = encoder;
			this.left = 0f;
			this.top = 0f;
			encoder.vs();
			this.Render();
			encoder.vt();
			encoder.barcode4net_symbol06(stream);
			this.renderer = null;
		}

		/// <summary>
		/// Measures the barcode using the given renderer.
		/// </summary>
		/// <param name="x">Left border of the barcode</param>
		/// <param name="y">Top border of the barcode</param>
		/// <param name="measuringRenderer">Renderer used for the measurement</param>
		/// <returns>SizeF with width and height</returns>
		private SizeF MeasureSize(float x, float y, barcode4net_symbol03.barcode4net_symbol03 measuringRenderer)
		{
			// GetActualWidth and GetActualHeight, including the trial message height, read
			// this.renderer, so it has to be swapped in for the measurement.
			this.renderer = measuringRenderer;

			SizeF size = new SizeF(0, 0);
			size.Width = GetActualWidth();
			size.Height = GetActualHeight();

			// Cleared on exit; callers that go on to render must set renderer again themselves.
			this.renderer = null;

			return size;
		}

		/// <summary>
		/// Draws the barcode on a graphics object.
		/// </summary>
		/// <param name="graphics">Graphics context</param>
		/// <param name="xDpi">The x resolution</param>
		/// <param name="yDpi">The y resolution</param>
		/// <param name="left">Left position in pixels of the barcode image</param>
		/// <param name="top">Top position in pixels of the barcode image</param>
		/// <param name="resizeFactorX"></param>
		/// <param name="resizeFactorY"></param>
		private void RenderToGraphics(Graphics graphics, float xDpi, float yDpi, float left, float top, float resizeFactorX, float resizeFactorY)
		{
			// The position is stored in fields because Render and RenderTrialMessage take no
			// coordinates.
			this.left = left;
			this.top = top;
			this.renderer = new barcode4net_symbol00.b(graphics, xDpi, yDpi);

			this.Render();

			this.renderer = null;
		}

		/// <summary>
		/// Validates a single data byte that is going to be encoded in a numeric barcode.
		/// Can therefore be used to validate a Code 39 character or, as an example,
		/// a UPC-A digit
		/// </summary>
		/// <param name="characterCode">Character code of the data char</param>
		/// <returns>True if the character verifies all rules, otherwise false</returns>
		public virtual bool IsValidCharacterCode(byte characterCode)
		{
			return true;
		}

		/// <summary>
		/// Draws the barcode on a graphics context.
		/// The origin of the barcode (the top left corner) will be at coordinate (0, 0).
		/// </summary>
		/// <param name="g">Graphics context where we would like to print the barcode</param>
		public void Draw(Graphics g)
		{
			this.Draw(g, 0, 0);
		}

		/// <summary>
		/// Draws the barcode on a graphics context
		/// </summary>
		/// <param name="g">Graphics context where we would like to print the barcode</param>
		/// <param name="x">X position</param>
		/// <param name="y">Y position</param>
		public void Draw(Graphics g, int x, int y)
		{
			this.Draw(g, (float)x, (float)y);
		}

		/// <summary>
		/// Draws the barcode on a graphics context
		/// </summary>
		/// <param name="g">Graphics context where we would like to print the barcode</param>
		/// <param name="x">X position</param>
		/// <param name="y">Y position</param>
		public void Draw(Graphics g, float x, float y)
		{
			// 96 dpi here matches the measuring renderer in GetSize, so GetImage's bitmap fits
			// what Draw paints.
			this.RenderToGraphics(g, 96f, 96f, x, y, 1f, 1f);
		}

		/// <summary>
		/// Gets a SizeF object representing the dimensions of the barcode image.
		/// </summary>
		/// <returns>Barcode image dimensions expressed in pixels</returns>
		public SizeF GetSize()
		{
			barcode4net_symbol03.c measuringRenderer = new barcode4net_symbol03.c(96f, 96f);
			SizeF size = this.MeasureSize(0f, 0f, measuringRenderer);
			// Disposed before returning; the size is a plain value and does not depend on the
			// renderer.
			measuringRenderer.Dispose();
			return size;
		}

		/// <summary>
		/// Creates a barcode image and return it as a Bitmap object
		/// </summary>
		/// <returns>The created Bitmap object, null in case of error</returns>
		public Bitmap GetImage()
		{
			SizeF imageSize = this.GetSize();

			// valid barcode, calculate image dimensions and create a graphics context based on them
			if (imageSize.Width != -1 &&
				imageSize.Height != -1)
			{
				// create the bitmap
				Bitmap image = new Bitmap((int)imageSize.Width, (int)imageSize.Height);

				// create graphics object for drawing
				Graphics g = Graphics.FromImage(image);

				// draw the barcode
				this.Draw(g);

				// Only the Graphics is released; the bitmap stays valid.
				g.Dispose();

				// return a reference to the generated bitmap
				return image;
			}

			// invalid barcode
			return null;
		}

		/// <summary>
		/// Saves a barcode image as file, using the specified image format.
		/// </summary>
		/// <param name="fileName">File name where we would like to save the barcode image</param>
		/// <param name="barcodeImageFormat">Selection for the image format</param>
		/// <param name="dpi">Dots/Inch to be used in case the barcode XDimension unit is mils or cm</param>
		public void Save(string fileName, BarcodeImageFormat barcodeImageFormat, float dpi)
		{
			FileStream stream = null;
			try
			{
				// FileMode.Create truncates an existing file. FileShare.None keeps others from
				// opening it until the stream is closed.
				stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
				this.Save(stream, barcodeImageFormat, dpi);
			}
			catch
			{
				throw;
			}
			finally
			{
				// The stream is closed whether or not saving throws; any exception is rethrown
				// unchanged.
				if (stream != null)
				{
					stream.Close();
				}
			}
		}

		/// <summary>
		/// Saves a barcode image into a stream, using the specified image format.
		/// </summary>
		/// <param name="stream">Stream where we would like to save the barcode image</param>
		/// <param name="barcodeImageFormat">Selection for the image format</param>
		/// <param name="dpi">Dots/Inch to be used in case the barcode XDimension unit is mils or cm</param>
		public void Save(Stream stream, BarcodeImageFormat barcodeImageFormat, float dpi)
		{
			// A positive dpi is only required when the unit is not Pixel.
			if (dpi <= 0 && this.DimensionUnit != XYDimensionUnit.Pixel)
			{
				throw new ArgumentOutOfRangeException("dpi");
			}

			// Only these four formats are written. Any other value returns without writing to the
			// stream.
			if (barcodeImageFormat == BarcodeImageFormat.Eps)
			{
				this.SavePostScript(stream, true);
			}
			if (barcodeImageFormat == BarcodeImageFormat.Pdf)
			{
				this.SavePdf(stream);
			}
			if (barcodeImageFormat == BarcodeImageFormat.Ps)
			{
				this.SavePostScript(stream, false);
			}
			if (barcodeImageFormat == BarcodeImageFormat.Svg)
			{
				this.SaveSvg(stream);
			}
		}
	}

	/// <summary>
	/// Exception that tipically occurs when data cannot be legally
	/// encoded.
	/// </summary>
	public class BarcodeEncodingException : ApplicationException
	{
		/// <summary>
		/// Main constructor.
		/// </summary>
		/// <param name="message">Message attached to the exception</param>
		public BarcodeEncodingException(string message) : base(message)
		{
		}
	}
}
