/*
 * A Windows Forms text box that shows its text as a rendered barcode whenever it is not being
 * edited, and as ordinary editable text while it has focus. The control holds one active Barcode
 * object. Appearance and dimension properties pass straight through to it. Symbology-specific
 * settings are also kept in shadow fields, so SetSymbology can build a fresh Barcode of another
 * type and carry them over. Typed or pasted text is filtered to characters the active barcode
 * accepts, then pushed into Barcode.Data, and a rejected value marks the data invalid. Painting
 * runs through WndProc, Redraw and the focus handlers, which draw the centered barcode and the
 * border straight onto the window DC over whatever the base TextBox painted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms.VisualStyles;
using Barcode4NET.Windows;
using GARSALIX.Barcode4NET.WinControls.Design;

namespace GARSALIX.Barcode4NET.WinControls
{
	/// <summary>
	/// A windows forms control for displaying barcodes.
	/// </summary>
	[Designer(typeof(BarcodeTextBoxDesigner))]
   [System.Drawing.ToolboxBitmap(typeof(BarcodeTextBox), "WinControl.Images.BarcodeTextBox.ico")]
	public class BarcodeTextBox : System.Windows.Forms.TextBox
	{
      /// <summary>
      /// Returns a device context for the whole window, non-client border included. OnPaint draws
      /// onto it so the barcode and border cover the full control bounds.
      /// </summary>
      [DllImport("user32.dll")]
      private static extern IntPtr GetWindowDC(IntPtr hwnd);

      /// <summary>
      /// Every DC that OnPaint takes from GetWindowDC is handed back through this call once drawing
      /// ends.
      /// </summary>
      [DllImport("user32.dll")]
      private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

      private const int BarWidth = 15;
      
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.Container components = null;

      /// <summary>
      /// True while the control is not being edited: OnLostFocus sets it and OnGotFocus clears it.
      /// It gates the barcode overlay in Redraw and WndProc rather than meaning the control has
      /// focus. It starts true so the barcode shows before any focus change.
      /// </summary>
      private bool focused;
      /// <summary>
      /// False after the last attempt to assign text to barcode.Data threw. WndProc then skips the
      /// overlay, leaving the plain text on screen so it can be seen and corrected.
      /// </summary>
      private bool validData;

      /// <summary>
      /// The active symbol. SetSymbology replaces this instance, so a reference taken earlier from
      /// the Barcode property stops driving the display once the symbology changes.
      /// </summary>
      private Barcode barcode = new Code39Barcode();

      private System.Drawing.Color borderColor;
      private int borderWidth;
		/// <summary>
		/// Shadow copies of the symbology-specific settings. Each property setter stores its value
		/// here even when the active barcode is of another type. SetSymbology copies these fields
		/// into the new instance, so settings survive switching symbologies back and forth.
		/// </summary>
		private BarcodeTextLocation dataDisplayLocation;
		private bool enableCheckSum;
		private bool displayCheckSum;
		private int codablockF_rows, codablockF_columns;
		private int code16K_rows;
		private float code39_wnRatio;
		private DataMatrixSymbolSize dataMatrix_symbolSize;
		private DataMatrixEncoding dataMatrix_encoding;
		private string EAN128_appId;
		private string EAN_supplement;
		private BarcodeTextLocation EAN_supplementLocation;
		private float EAN_supplementYDim;
		private MicroPDF417SymbolSize microPDF417_symbolSize;
		private int pdf417_rows, pdf417_columns;
		private PDF417ErrorCorrectionLevel pdf417_ecLevel;
		private PDF417DataCompactionMode pdf417_dataCompactionMode;
		private float pharmaCode_wnRatio;
		private float pharmaCode_barSpacing;
      private BarcodeSymbology barcodeSymbology;

		/// <summary>
		/// Initializes a new instance of the <see cref="BarcodeTextBox"/> class.
		/// </summary>
		public BarcodeTextBox()
		{
			InitializeComponent();

         borderColor = Color.Black;
         borderWidth = 0;
         barcodeSymbology = BarcodeSymbology.Code39;

			// The barcode is configured before Text is assigned at the end of the constructor,
			// because the Text setter pushes its value into barcode.Data and needs these defaults
			// already in place.
			barcode = new Code39Barcode();
         barcode.Data = "0123456789";
			((Code39Barcode) barcode).WideToNarrowRatio = 3;
			barcode.DimensionUnit = XYDimensionUnit.Mil;
			barcode.XDimension = 12;
			barcode.YDimension = 500;
			((UnidimensionalBarcode) barcode).DataDisplayLocation = BarcodeTextLocation.Below;
			((UnidimensionalBarcode) barcode).EnableCheckSum = true;
         // The barcode text starts in the control's own font; BarcodeFont later keeps the two in
         // step.
         barcode.Font = this.Font;
			// The shadow fields mirror the values just put on the live Code39 barcode. Getters
			// therefore give the same answer whichever source they read, and a later SetSymbology
			// reproduces these defaults.
			dataDisplayLocation = BarcodeTextLocation.Below;
			enableCheckSum = true;
			displayCheckSum = false;
			code39_wnRatio = 3;
			codablockF_rows = 2;
			codablockF_columns = 7;
			EAN128_appId = "";
			EAN_supplement = "";
			EAN_supplementLocation = BarcodeTextLocation.Above;
			EAN_supplementYDim = 200;
			pharmaCode_wnRatio = 3;
			pharmaCode_barSpacing = 40;
			code16K_rows = 2;
			dataMatrix_symbolSize = DataMatrixSymbolSize.Auto;
			dataMatrix_encoding = DataMatrixEncoding.Auto;
			microPDF417_symbolSize = MicroPDF417SymbolSize.Auto;
			pdf417_rows = 3;
			pdf417_columns = 3;
			pdf417_ecLevel = PDF417ErrorCorrectionLevel.Level0;
			pdf417_dataCompactionMode = PDF417DataCompactionMode.Text;

         // Only when DesignMode is true, the serial number is read for the running assembly; the
         // key passed combines its major and minor version numbers with a dot between them.
         if (DesignMode)
         {
            Version libVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            barcode.SerialNumber = global::Barcode4NET.Licensing.LicenseValidator.ReadRegistryLicense("Windows", libVersion.Major + "." + libVersion.Minor);
         }
         // Both flags start true so the first paint overlays the barcode instead of the text.
         validData = true;
         focused = true;

         // Multiline lets the control take the 80-pixel DefaultSize height. AcceptsReturn and
         // AcceptsTab set to false keep Enter and Tab for form navigation rather than text entry.
         this.Multiline = true;
         this.AcceptsReturn = false;
         this.AcceptsTab = false;
         // This goes through the overridden Text setter, so the default data reaches both
         // barcode.Data and the text box.
         this.Text = "0123456789";
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.TextBox"></see> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

      /// <summary>
		/// Gets the background image displayed in the control.
		/// </summary>
		[Browsable(false)]
      public override Image BackgroundImage
      {
         get
         {
            // The property always reads null and the setter discards every value, so no background
            // image is painted under the barcode overlay.
            return null;
         }
         set
         {
         }
      }

      /// <summary>
		/// Gets the default size of the control.
		/// </summary>
      protected override Size DefaultSize
      {
         get
         {
            // Initial size of a newly placed control: 250 by 80 pixels.
            return new Size(250, 80);
         }
      }
		
		/// <summary>
		/// Gets the <see cref="GARSALIX.Barcode4NET.Barcode"/> instance.
		/// </summary>
		[Browsable(false)]
		public Barcode Barcode
		{
			// Returns the live instance, which is a different object after each Symbology
			// assignment.
			get {return barcode;}
		}

		/// <summary>
		/// Gets or sets the border color of the control.
		/// </summary>
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance"), Description("The border color for the barcode.")]
		public Color BorderColor
		{
			get {return borderColor;}
			set
			{
				// Only stored here. BorderDraw uses it only when BorderStyle is FixedSingle and
				// BorderWidth is above zero.
				borderColor = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the border width of the control.
		/// </summary>
		[DefaultValue(0), Description("The border width for the barcode.")]
		[Category("Appearance")]
		public int BorderWidth
		{
			get {return borderWidth;}
			set
			{
				// No range check is made: zero or negative widths simply leave the custom border
				// undrawn in BorderDraw. Redraw paints at once only when the control is not being
				// edited.
				borderWidth = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the background color for the control.
		/// </summary>
		[DefaultValue(typeof(Color), "White"), Description("The background color for the barcode.")]
		[Category("Appearance")]
		public override Color BackColor
		{
			get {return barcode.BackColor;}
			set
			{
				// Set on both objects so the editing view and the barcode view share one
				// background; the getter reads the barcode's copy.
				barcode.BackColor = value;
				base.BackColor = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the bar color for the control.
		/// </summary>
		[Description("The color used to draw the bars."), DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		public Color BarColor
		{
			get {return barcode.BarColor;}
			set
			{
				barcode.BarColor = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the text color of the control.
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "Black")]
		[Description("The color used to draw the barcode text.")]
		public Color BarcodeTextColor
		{
			get {return barcode.TextColor;}
			set
			{
				barcode.TextColor = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the font used to display the barcode data
		/// </summary>
		[Description("The font used to display the barcode data."), Category("Appearance")]
		public Font BarcodeFont
		{
			get {return barcode.Font;}
			set
			{
				// Mirrored into base.Font so the editable text uses the same font as the text
				// printed with the barcode.
				barcode.Font = value;
            base.Font = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the rotation angle of the barcode.
		/// </summary>
		[Editor(typeof(BarcodeRotationEditor), typeof(UITypeEditor)), Category("Appearance")]
		[Description("The rotation angle of the barcode."), DefaultValue(BarcodeRotation.NoRotation)]
		public BarcodeRotation  Rotation
		{
         get {return barcode.Rotation;}
			set
			{
				barcode.Rotation = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the width of the left quiet zone.
		/// </summary>
		[Description("The width of the left quiet zone."), Category("Dimension")]
		public float LeftQuietZone
		{
			get {return barcode.LeftQuietZone;}
			set
			{
				// Like the other pass-through properties, no local copy is kept. SetSymbology
				// copies the value from the outgoing barcode to the new one.
				barcode.LeftQuietZone = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the width of the right quiet zone.
		/// </summary>
		[Description("The width of the right quiet zone."), Category("Dimension")]
		public float RightQuietZone
		{
			get {return barcode.RightQuietZone;}
			set
			{
				barcode.RightQuietZone = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the width of the top quiet zone.
		/// </summary>
		[Description("The width of the top quiet zone."), Category("Dimension")]
		public float TopQuietZone
		{
			get {return barcode.TopQuietZone;}
			set
			{
				barcode.TopQuietZone = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the width of the bottom quiet zone.
		/// </summary>
		[Description("The width of the bottom quiet zone."), Category("Dimension")]
		public float BottomQuietZone
		{
			get {return barcode.BottomQuietZone;}
			set
			{
				barcode.BottomQuietZone = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the width of a narrow bar.
		/// </summary>
		[Description("The width of a narrow bar."), Category("Dimension"), DefaultValue(12)]
		public float XDimension
		{
			get {return barcode.XDimension;}
			set
			{
				barcode.XDimension = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the height of a bar.
		/// </summary>
		[Description("The height of a bar."), Category("Dimension"), DefaultValue(500)]
		public float YDimension
		{
			get {return barcode.YDimension;}
			set
			{
				barcode.YDimension = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the measurement unit for XDimension and YDimension properties.
		/// </summary>
		[DefaultValue(XYDimensionUnit.Mil), Category("Dimension"), Description("The measure unit for XDimension and YDimension properties.")]
		public XYDimensionUnit DimensionUnit
		{
			get {return barcode.DimensionUnit;}
			set
			{
				barcode.DimensionUnit = value;
            Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the location of the data.
		/// </summary>
      [Description("The location of the barcode data for 1D barcodes."), DefaultValue(BarcodeTextLocation.Below),
      Editor(typeof(TextLocationEditor), typeof(UITypeEditor)), Category("Symbology - 1D")]
		public BarcodeTextLocation DataDisplayLocation
		{
			get
			{
				// The same pattern repeats for every symbology-specific property. The getter reads
				// from the live barcode when it is of the matching type, otherwise from the shadow
				// field.
				UnidimensionalBarcode ubc = barcode as UnidimensionalBarcode;
				if (ubc != null)
					return ubc.DataDisplayLocation;

				return dataDisplayLocation; 
			}
			set
			{
				// The setter writes through to the live barcode and repaints only if the type
				// matches. It always records the value in the shadow field, so SetSymbology can
				// apply it to the next 1D barcode.
				UnidimensionalBarcode ubc = barcode as UnidimensionalBarcode;
				if (ubc != null)
				{
					ubc.DataDisplayLocation = value;
               Redraw();
				}

				dataDisplayLocation = value;
			}
		}

		/// <summary>
		/// Gets or sets if the checksum is enabled.
		/// </summary>
		[Category("Symbology - 1D"), DefaultValue(true), Description("Indicates whether the checksum is enabled.")]
		public bool EnableCheckSum
		{
			get
			{
				UnidimensionalBarcode ubc = barcode as UnidimensionalBarcode;
				if (ubc != null)
					return ubc.EnableCheckSum;

				return enableCheckSum; 
			}
			set
			{
				UnidimensionalBarcode ubc = barcode as UnidimensionalBarcode;
				if (ubc != null)
				{
					ubc.EnableCheckSum = value;
					this.Redraw();
				}

				enableCheckSum = value;
			}
		}

		/// <summary>
		/// Gets or sets if the checksum is displayed.
		/// </summary>
		[DefaultValue(false)
			, Category("Symbology - 1D"), Description("Indicates whether the checksum characters are displayed.")]
		public bool DisplayCheckSum
		{
			get
			{
				UnidimensionalBarcode ubc = barcode as UnidimensionalBarcode;
				if (ubc != null)
					return ubc.DisplayCheckSum;

				return displayCheckSum; 
			}
			set
			{
				UnidimensionalBarcode ubc = barcode as UnidimensionalBarcode;
				if (ubc != null)
				{
					ubc.DisplayCheckSum = value;
					this.Redraw();
				}

				displayCheckSum = value;
			}
		}

		/// <summary>
		/// Gets or sets the rows in a CODABLOCK F barcode.
		/// </summary>
		[Category("Symbology - CodablockF")]
      [DefaultValue(2), Description("The number of rows in a CODABLOCK F barcode.")]
		public int CodablockFRows
		{
			get
			{
				CodablockFBarcode cb = barcode as CodablockFBarcode;
				if (cb != null)
					return cb.Rows;

				return codablockF_rows; 
			}
			set
			{
				// The range is checked before anything changes. An out-of-range value such as 45
				// throws and leaves both the live barcode and codablockF_rows as they were.
				if (value < 2 || value > 44)
					throw new ArgumentOutOfRangeException("CodablockFRows", "CodablockFRows property can not be less than 2 or greater than 44.");

				CodablockFBarcode cb = barcode as CodablockFBarcode;
				if (cb != null)
				{
					cb.Rows = value;
               Redraw();
				}

				codablockF_rows = value;
			}
		}

		/// <summary>
		/// Gets or sets the columns in a CODABLOCK F barcode.
		/// </summary>
		[DefaultValue(7), Category("Symbology - CodablockF")]
      [Description("The number of columns in a CODABLOCK F barcode.")]
		public int CodablockFColumns
		{
			get
			{
				CodablockFBarcode cb = barcode as CodablockFBarcode;
				if (cb != null)
					return cb.Columns;

				return codablockF_columns; 
			}
			set
			{
				// Accepts 7 through 65. For example, 6 and 66 throw before any state is touched.
				if (value < 7 || value > 65)
					throw new ArgumentOutOfRangeException("CodablockFColumns", "CodablockFColumns property can not be less than 7 or greater than 65.");

				CodablockFBarcode cb = barcode as CodablockFBarcode;
				if (cb != null)
				{
					cb.Columns = value;
               Redraw();
				}

				codablockF_columns = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of rows in a Code 16K barcode.
		/// </summary>
		[Category("Symbology - Code16K"), DefaultValue(2), Description("The number of rows in a Code 16K barcode.")]
		public int Code16KRows
		{
			get
			{
				Code16KBarcode c16alt = barcode as Code16KBarcode;
				if (c16alt != null)
					return c16alt.Rows;

				return code16K_rows; 
			}
			set
			{
				// Accepts 0 or 2 through 16. The test rejects 1, negatives and anything above 16:
				// 1 and 17 throw, while 0 and 16 pass.
				if ((value < 2 && value != 0) || value > 16)
					throw new ArgumentOutOfRangeException("Code16KRows", "Code16KRows property can not be less than 2 or greater than 16.");

				Code16KBarcode c16alt = barcode as Code16KBarcode;
				if (c16alt != null)
				{
					c16alt.Rows = value;
                Redraw();
				}

				code16K_rows = value;
			}
		}

		/// <summary>
		/// Gets or sets the wide to narrow ratio in a Code 39 barcode.
		/// </summary>
		[DefaultValue(3), Description("The ratio between wide and narrow bars."), Category("Symbology - Code39")]
		public float Code39WideToNarrowRatio
		{
			get
			{
				Code39Barcode c39 = barcode as Code39Barcode;
				if (c39 != null)
					return c39.WideToNarrowRatio;

				return code39_wnRatio; 
			}
			set
			{
				// Rejects zero and negatives only. There is no upper bound, so any positive ratio
				// is passed on.
				if (value <= 0)
					throw new ArgumentOutOfRangeException("Code39WideToNarrowRatio", "Code39WideToNarrowRatio property can not be less than or equal to 0.");

				Code39Barcode c39 = barcode as Code39Barcode;
				if (c39 != null)
				{
					c39.WideToNarrowRatio = value;
               Redraw();
				}

				code39_wnRatio = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of the DataMatrix barcode.
		/// </summary>
		[DefaultValue(DataMatrixSymbolSize.Auto)
			, Category("Symbology - DataMatrix"), Description("The size of the DataMatrix barcode.")]
		public DataMatrixSymbolSize DataMatrixSymbolSize
		{
			get
			{
				DataMatrixBarcode dm = barcode as DataMatrixBarcode;
				if (dm != null)
					return dm.SymbolSize;

				return dataMatrix_symbolSize; 
			}
			set
			{
				DataMatrixBarcode dm = barcode as DataMatrixBarcode;
				if (dm != null)
				{
					dm.SymbolSize = value;
               Redraw();
				}

				dataMatrix_symbolSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the encoding of the DataMatrix barcode.
		/// </summary>
		[DefaultValue(DataMatrixEncoding.Auto)
			, Category("Symbology - DataMatrix"), Description("The encoding of the DataMatrix barcode.")]
		public DataMatrixEncoding DataMatrixEncoding
		{
			get
			{
				DataMatrixBarcode dm = barcode as DataMatrixBarcode;
				if (dm != null)
					return dm.Encoding;

				return dataMatrix_encoding; 
			}
			set
			{
				DataMatrixBarcode dm = barcode as DataMatrixBarcode;
				if (dm != null)
				{
					dm.Encoding = value;
               Redraw();
				}

				dataMatrix_encoding = value;
			}
		}

		/// <summary>
		/// Gets or sets the application identifier of the EAN128 barcode.
		/// </summary>
      [Category("Symbology - EAN-128"), DefaultValue("")
      , Description("The application identifier for the barcode.")]
		public string EAN128ApplicationIdentifier
		{
			get
			{
				EAN128Barcode ean128 = barcode as EAN128Barcode;
				if (ean128 != null)
					return ean128.ApplicationIdentifier;

				return EAN128_appId; 
			}
			set
			{
				EAN128Barcode ean128 = barcode as EAN128Barcode;
				if (ean128 != null)
				{
					ean128.ApplicationIdentifier = value;
               Redraw();
				}

				EAN128_appId = value;
			}
		}

		/// <summary>
		/// Gets or sets the value of the EAN Supplement.
		/// </summary>
		[Description("The data encoded as a supplement barcode."), 
      Category("Symbology - EAN/UPC based barcodes"), DefaultValue("")]
		public string EANSupplement
		{
			get
			{
				EANBarcode e = barcode as EANBarcode;
				if (e != null)
				{
					return e.Supplement;
				}

				return EAN_supplement; 
			}
			set
			{
				// The value goes first into a throwaway EAN13Barcode. Should that Supplement
				// setter throw, the exception leaves before the live barcode or EAN_supplement is
				// touched.
				EAN13Barcode tmp = new EAN13Barcode();
				tmp.Supplement = value;

				// Applies to any EANBarcode. SetSymbology hands the stored value to EAN-13, EAN-8,
				// ISBN, ISMN, ISSN, JAN-13, UPC-A and UPC-E instances.
				EANBarcode e = barcode as EANBarcode;
				if (e != null)
				{
					e.Supplement = value;
               Redraw();
				}

				EAN_supplement = value;
			}
		}

		/// <summary>
		/// Gets or sets the location of the EAN supplement.
		/// </summary>
      [Editor(typeof(TextLocationEditor), typeof(UITypeEditor))]
		[Category("Symbology - EAN/UPC based barcodes"), Description("The location of the supplement text for EAN based barcodes."), DefaultValue(BarcodeTextLocation.Above)]
		public BarcodeTextLocation EANSupplementDisplayLocation
		{
			get
			{
				EANBarcode e = barcode as EANBarcode;
				if (e != null)
					return e.SupplementDisplayLocation;

				return EAN_supplementLocation; 
			}
			set
			{
				EANBarcode e = barcode as EANBarcode;
				if (e != null)
				{
					e.SupplementDisplayLocation = value;
               Redraw();
				}

				EAN_supplementLocation = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of a bar in the supplement barcode.
		/// </summary>
		[DefaultValue(200), Description("The height of a bar in the supplement barcode."), Category("Symbology - EAN/UPC based barcodes")]
		public float EANSupplementYDimension
		{
			get
			{
				EANBarcode e = barcode as EANBarcode;
				if (e != null)
				{
					return e.SupplementYDimension;
				}

				return EAN_supplementYDim; 
			}
			set
			{
				// Zero and negative heights throw before the live barcode or the shadow field
				// changes.
				if (value <= 0)
					throw new ArgumentOutOfRangeException("EANSupplementYDimension", "EANSupplementYDimension property can not be less than or equal to 0.");

				EANBarcode e = barcode as EANBarcode;
				if (e != null)
				{
					e.SupplementYDimension = value;
               Redraw();
				}

				EAN_supplementYDim = value;
			}
		}

		/// <summary>
		/// Gets or sets the symbol size of the MicroPDF417 barcode.
		/// </summary>
		[Category("Symbology - MicroPDF417"), DefaultValue(MicroPDF417SymbolSize.Auto)
			, Description("The size of the MicroPDF417 barcode.")]
		public MicroPDF417SymbolSize MicroPDF417SymbolSize
		{
			get
			{
				MicroPDF417Barcode mpdf = barcode as MicroPDF417Barcode;
				if (mpdf != null)
					return mpdf.SymbolSize;

				return microPDF417_symbolSize; 
			}
			set
			{
				MicroPDF417Barcode mpdf = barcode as MicroPDF417Barcode;
				if (mpdf != null)
				{
					mpdf.SymbolSize = value;
               Redraw();
				}

				microPDF417_symbolSize = value;
			}
		}

		/// <summary>
		/// Gets or sets the rows in a PDF417 barcode.
		/// </summary>
		[Category("Symbology - PDF417"), DefaultValue(3), Description("The number of rows in a PDF417 barcode.")]
		public int Pdf417Rows
		{
			get
			{
				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
					return pdf.Rows;

				return pdf417_rows; 
			}
			set
			{
				// Accepts 0 or 3 through 90: 1, 2 and 91 throw.
				if ((value < 3 && value != 0) || value > 90)
					throw new ArgumentOutOfRangeException("Pdf417Rows", "Pdf417Rows property can not be less than 3 or greater than 90.");

				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
				{
					pdf.Rows = value;
               Redraw();
				}

				pdf417_rows = value;
			}
		}

		/// <summary>
		/// Gets or sets the columns in a PDF417 barcode.
		/// </summary>
		[Category("Symbology - PDF417"), DefaultValue(3), Description("The number of columns in a PDF417 barcode.")]
		public int Pdf417Columns
		{
			get
			{
				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
					return pdf.Columns;

				return pdf417_columns; 
			}
			set
			{
				// Accepts 0 through 30: negatives and 31 throw.
				if ((value < 1 && value != 0) || value > 30)
					throw new ArgumentOutOfRangeException("Pdf417Columns", "Pdf417Columns property can not be less than 1 or greater than 30.");

				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
				{
					pdf.Columns = value;
               Redraw();
				}

				pdf417_columns = value;
			}
		}

		/// <summary>
		/// Gets or sets the error correction level of the PDF417 barcode.
		/// </summary>
      [Category("Symbology - PDF417"), DefaultValue(PDF417ErrorCorrectionLevel.Level0)
      , Description("The level of error correction in a PDF417 barcode.")]
		public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
		{
			get
			{
				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
					return pdf.ErrorCorrectionLevel;

				return pdf417_ecLevel; 
			}
			set
			{
				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
				{
					pdf.ErrorCorrectionLevel = value;
               Redraw();
				}

				pdf417_ecLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets the CompactionMode of the PDF417 barcode.
		/// </summary>
		[Category("Symbology - PDF417"), DefaultValue(PDF417DataCompactionMode.Text), Description("The data compaction mode in a PDF417 barcode.")]
		public PDF417DataCompactionMode Pdf417DataCompactionMode
		{
			get
			{
				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
					return pdf.CompactionMode;

				return pdf417_dataCompactionMode; 
			}
			set
			{
				PDF417Barcode pdf = barcode as PDF417Barcode;
				if (pdf != null)
				{
					pdf.CompactionMode = value;
               Redraw();
				}

				pdf417_dataCompactionMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the wide to narrow ratio in a PharmaCode barcode.
		/// </summary>
		[Category("Symbology - Pharmacode"), DefaultValue(3), Description("The ratio between wide and narrow bars.")]
		public float PharmacodeWideToNarrowRatio
		{
			get
			{
				PharmacodeBarcode phar = barcode as PharmacodeBarcode;
				if (phar != null)
					return phar.WideToNarrowRatio;

				return pharmaCode_wnRatio; 

			}
			set
			{
				// Zero and negative ratios throw before any state changes.
				if (value <= 0)
					throw new ArgumentOutOfRangeException("PharmacodeWideToNarrowRatio", "PharmacodeWideToNarrowRatio property can not be less than or equal to 0.");

				PharmacodeBarcode phar = barcode as PharmacodeBarcode;
				if (phar != null)
				{
					phar.WideToNarrowRatio = value;
               Redraw();
				}

				pharmaCode_wnRatio = value;
			}
		}

		/// <summary>
		/// Gets or sets the bar spacing in a PharmaCode barcode.
		/// </summary>
		[Category("Symbology - Pharmacode"), DefaultValue(40), Description("The spacing between bars.")]
		public float PharmacodeBarSpacing
		{
			get
			{
				PharmacodeBarcode phar = barcode as PharmacodeBarcode;
				if (phar != null)
					return phar.BarSpacing;

				return pharmaCode_barSpacing; 
			}
			set
			{
				// Zero and negative spacings throw before any state changes.
				if (value <= 0)
					throw new ArgumentOutOfRangeException("PharmacodeBarSpacing", "PharmacodeBarSpacing property can not be less than or equal to 0.");

				PharmacodeBarcode phar = barcode as PharmacodeBarcode;
				if (phar != null)
				{
					phar.BarSpacing = value;
               Redraw();
				}

				pharmaCode_barSpacing = value;
			}
		}
      
      /// <summary>
      /// Gets/Sets the serial number of the control
      /// </summary>
		[Description("The Barcode4NET serial number."),
		RefreshProperties(RefreshProperties.All), DefaultValue(""), Category("Barcode")]
		public string SerialNumber
      {
         get {return barcode.SerialNumber;}
         set
         {
				// The value is kept only when ValidateLicense accepts it. Otherwise the barcode's
				// serial number is cleared to an empty string rather than left as it was, and
				// RefreshProperties.All makes the property grid reread every property afterwards.
				bool valid = global::Barcode4NET.Licensing.LicenseValidator.ValidateLicense(value, "GARSALIX.Barcode4NET.WinControls.WinControl.Barcode4NET.Windows.lic", "GARSALIX.Barcode4NET.WinControls.LicenseSignKeys.Barcode4NET.plsk");
				barcode.SerialNumber = valid?value:"";
				this.Redraw();
         }
      }

		/// <summary>
		/// Gets or sets the barcode symbology
		/// </summary>
		[DefaultValue(BarcodeSymbology.Code39)
		, RefreshProperties(RefreshProperties.All)
		, Description("Indicates the type of the barcode displayed in the control.")
		, Editor(typeof(BarcodeSymbologyEditor), typeof(UITypeEditor)), Category("Barcode")]
		public BarcodeSymbology Symbology
		{
			get{return barcodeSymbology;}
			set
			{
				// SetSymbology rebuilds the barcode before Redraw, so the repaint shows the new
				// symbology with the current text.
				SetSymbology(value);
				this.Redraw();
			}
		}

		/// <summary>
		/// Gets or sets the text displayed in the textbox and encoded as barcode.
		/// </summary>
      [DefaultValue("0123456789"), Description("The text displayed in the textbox and encoded as barcode."), 
      Category("Appearance")]
		public override string Text
		{
			get{return base.Text;}
			set
			{
				// barcode.Data is assigned before base.Text, so data the barcode rejects throws
				// before the text box changes. The old text stays, and validData turns false so
				// WndProc stops overlaying the barcode. The exception is swallowed, so callers see
				// only the unchanged Text.
				try
				{
               barcode.Data = value;
               validData = true;
					base.Text = value;
				}
				catch
				{
					validData = false;
				}
			}
		}

		/// <summary>
		/// Picks a sample data string for a symbology. It starts at 0123456789 and each matching
		/// test overwrites it; every test compares with a different value, so at most one matches.
		/// Pharmacode yields 12345, and Codabar keeps the default.
		/// </summary>
		private string GetToolTip(BarcodeSymbology symbology)
		{
			string result = "0123456789";
			if (symbology == BarcodeSymbology.Code32)
				result = "12345678";
			if (symbology == BarcodeSymbology.Ean13)
				result = "012345678901";
			if (symbology == BarcodeSymbology.Ean8)
				result = "0123456";
			if (symbology == BarcodeSymbology.FedExGround96)
				result = "963456789012345678901";
			if (symbology == BarcodeSymbology.Identcode)
				result = "12345678901";
			if (symbology == BarcodeSymbology.Isbn)
				result = "012345678";
			if (symbology == BarcodeSymbology.Ismn)
				result = "012345678";
			if (symbology == BarcodeSymbology.Issn)
				result = "012345678";
			if (symbology == BarcodeSymbology.Jan13)
				result = "0123456789";
			if (symbology == BarcodeSymbology.Leitcode)
				result = "1234567890123";
			if (symbology == BarcodeSymbology.Pharmacode)
				result = "12345";
			if (symbology == BarcodeSymbology.Planet)
				result = "012345678901";
			if (symbology == BarcodeSymbology.PostNet)
				result = "01234";
			if (symbology == BarcodeSymbology.PZN)
				result = "123456";
			if (symbology == BarcodeSymbology.Scc14)
				result = "0123456789012";
			if (symbology == BarcodeSymbology.Sscc18)
				result = "01234567890123456";
			if (symbology == BarcodeSymbology.UpcA)
				result = "0123456789";
			if (symbology == BarcodeSymbology.UpcE)
				result = "012345";
			if (symbology == BarcodeSymbology.USPSFIM)
				result = "A";
			if (symbology == BarcodeSymbology.USPSHorizontalBars)
				result = "111111";
			if (symbology == BarcodeSymbology.USPSPIC)
				result = "912345678901234567890";

			return result;
		}

		/// <summary>
		/// Builds a new barcode of the requested type in three stages. First it creates the
		/// instance and applies that type's shadow fields, then it copies the shared appearance and
		/// dimension settings from the current barcode, and finally it loads the current text. Only
		/// after that is the field swapped and barcodeSymbology updated.
		/// </summary>
		private void SetSymbology(BarcodeSymbology symbology)
		{
			Barcode tmp_barcode = null;

			if (symbology == BarcodeSymbology.Codabar)
				tmp_barcode = new CodabarBarcode();

			if (symbology == BarcodeSymbology.Code11)
				tmp_barcode = new Code11Barcode();

			if (symbology == BarcodeSymbology.Code128A)
				tmp_barcode = new Code128ABarcode();

			if (symbology == BarcodeSymbology.Code128B)
				tmp_barcode = new Code128BBarcode();
			
			if (symbology == BarcodeSymbology.Code128C)
				tmp_barcode = new Code128CBarcode();

			if (symbology == BarcodeSymbology.Code25)
				tmp_barcode = new Code25Barcode();

			if (symbology == BarcodeSymbology.Code25Interleaved)
				tmp_barcode = new Code25InterleavedBarcode();

			// Code32, Code39 and Code39Extended all take the single code39_wnRatio field, so a
			// ratio set under any of them carries over to the others.
			if (symbology == BarcodeSymbology.Code32)
			{
				tmp_barcode =new Code32Barcode();
				((Code39Barcode) tmp_barcode).WideToNarrowRatio = code39_wnRatio;
			}

			if (symbology == BarcodeSymbology.Code39)
			{
				tmp_barcode = new Code39Barcode();
				((Code39Barcode) tmp_barcode).WideToNarrowRatio = code39_wnRatio;
			}

			if (symbology == BarcodeSymbology.Code39Extended)
			{
				tmp_barcode = new Code39ExtendedBarcode();
				((Code39Barcode) tmp_barcode).WideToNarrowRatio = code39_wnRatio;
			}

			if (symbology == BarcodeSymbology.Code93)
				tmp_barcode = new Code93Barcode();

			if (symbology == BarcodeSymbology.Code93Extended)
				tmp_barcode = new Code93ExtendedBarcode();

			if (symbology == BarcodeSymbology.Coop25)
				tmp_barcode = new COOP25Barcode();

			if (symbology == BarcodeSymbology.Ean128)
			{
				tmp_barcode = new EAN128Barcode();
				((EAN128Barcode) tmp_barcode).ApplicationIdentifier = EAN128_appId;
			}

			// Each EAN-based type receives the same three supplement fields, so a supplement
			// entered under one of them carries to the rest.
			if (symbology == BarcodeSymbology.Ean13)
			{
				tmp_barcode = new EAN13Barcode();
				((EAN13Barcode) tmp_barcode).Supplement = EAN_supplement;
				((EAN13Barcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((EAN13Barcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.Ean8)
			{
				tmp_barcode = new EAN8Barcode();
				((EAN8Barcode) tmp_barcode).Supplement = EAN_supplement;
				((EAN8Barcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((EAN8Barcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.FedExGround96)
				tmp_barcode = new FedExGround96Barcode();

			if (symbology == BarcodeSymbology.Iata25)
				tmp_barcode = new IATA25Barcode();

			if (symbology == BarcodeSymbology.Identcode)
				tmp_barcode = new IdentcodeBarcode();

			if (symbology == BarcodeSymbology.Isbn)
			{
				tmp_barcode = new ISBNBarcode();
				((ISBNBarcode) tmp_barcode).Supplement = EAN_supplement;
				((ISBNBarcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((ISBNBarcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.Ismn)
			{
				tmp_barcode = new ISMNBarcode();
				((ISMNBarcode) tmp_barcode).Supplement = EAN_supplement;
				((ISMNBarcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((ISMNBarcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.Issn)
			{
				tmp_barcode = new ISSNBarcode();
				((ISSNBarcode) tmp_barcode).Supplement = EAN_supplement;
				((ISSNBarcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((ISSNBarcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.Jan13)
			{
				tmp_barcode = new JAN13Barcode();
				((JAN13Barcode) tmp_barcode).Supplement = EAN_supplement;
				((JAN13Barcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((JAN13Barcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.Kix)
				tmp_barcode = new KixBarcode();

			if (symbology == BarcodeSymbology.Leitcode)
				tmp_barcode = new LeitcodeBarcode();

			if (symbology == BarcodeSymbology.Matrix25)
				tmp_barcode = new Matrix25Barcode();

			if (symbology == BarcodeSymbology.MsiPlessey)
				tmp_barcode = new MSIPlesseyBarcode();

			if (symbology == BarcodeSymbology.Pharmacode)
			{
				tmp_barcode = new PharmacodeBarcode();
            ((PharmacodeBarcode) tmp_barcode).WideToNarrowRatio = pharmaCode_wnRatio;
				((PharmacodeBarcode) tmp_barcode).BarSpacing = pharmaCode_barSpacing;
			}

			if (symbology == BarcodeSymbology.Planet)
				tmp_barcode = new PlanetBarcode();

			if (symbology == BarcodeSymbology.PostNet)
				tmp_barcode = new PostnetBarcode();

			if (symbology == BarcodeSymbology.PZN)
				tmp_barcode = new PZNBarcode();

			if (symbology == BarcodeSymbology.Rm4Scc)
				tmp_barcode = new RM4SCCBarcode();

			if (symbology == BarcodeSymbology.Scc14)
				tmp_barcode = new SCC14Barcode();

			if (symbology == BarcodeSymbology.SingaporePost)
				tmp_barcode = new SingaporePostBarcode();

			if (symbology == BarcodeSymbology.Sscc18)
				tmp_barcode = new SSCC18Barcode();

			if (symbology == BarcodeSymbology.UpcA)
			{
				tmp_barcode = new UPCABarcode();
				((UPCABarcode) tmp_barcode).Supplement = EAN_supplement;
				((UPCABarcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((UPCABarcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.UpcE)
			{
				tmp_barcode = new UPCEBarcode();
				((UPCEBarcode) tmp_barcode).Supplement = EAN_supplement;
				((UPCEBarcode) tmp_barcode).SupplementDisplayLocation = EAN_supplementLocation;
				((UPCEBarcode) tmp_barcode).SupplementYDimension = EAN_supplementYDim;
			}

			if (symbology == BarcodeSymbology.USPSFIM)
				tmp_barcode = new USPSFIMBarcode();

			if (symbology == BarcodeSymbology.USPSHorizontalBars)
				tmp_barcode = new USPSHorizontalBarcode();

			if (symbology == BarcodeSymbology.USPSPIC)
				tmp_barcode = new USPSPICBarcode();

			// This runs before the two-dimensional branches below, so only the 1D barcodes created
			// above receive the shared checksum and text-location settings. At this point
			// tmp_barcode is still null for CodablockF, Code16K, DataMatrix, MicroPdf417 and
			// Pdf417.
			if (tmp_barcode != null)
			{
				((UnidimensionalBarcode) tmp_barcode).EnableCheckSum = enableCheckSum;
				((UnidimensionalBarcode) tmp_barcode).DisplayCheckSum = displayCheckSum;
				((UnidimensionalBarcode) tmp_barcode).DataDisplayLocation = dataDisplayLocation;
			}

			// The 2D types set only their own row, column, size, encoding or compaction fields and
			// skip the 1D settings.
			if (symbology == BarcodeSymbology.CodablockF)
			{
				tmp_barcode = new CodablockFBarcode();
				((CodablockFBarcode) tmp_barcode).Rows = codablockF_rows;
				((CodablockFBarcode) tmp_barcode).Columns = codablockF_columns;
			}

			if (symbology == BarcodeSymbology.Code16K)
			{
				tmp_barcode = new Code16KBarcode();
				((Code16KBarcode) tmp_barcode).Rows = code16K_rows;
			}

         if (symbology == BarcodeSymbology.DataMatrix)
         {
            tmp_barcode = new DataMatrixBarcode();
				((DataMatrixBarcode) tmp_barcode).Encoding = dataMatrix_encoding;
				((DataMatrixBarcode) tmp_barcode).SymbolSize = dataMatrix_symbolSize;
         }

			if (symbology == BarcodeSymbology.MicroPdf417)
			{
				tmp_barcode = new MicroPDF417Barcode();				
				((MicroPDF417Barcode) tmp_barcode).SymbolSize = microPDF417_symbolSize;
			}

			if (symbology == BarcodeSymbology.Pdf417)
			{
				tmp_barcode = new PDF417Barcode();				
				((PDF417Barcode) tmp_barcode).Rows = pdf417_rows;				
				((PDF417Barcode) tmp_barcode).Columns = pdf417_columns;				
				((PDF417Barcode) tmp_barcode).ErrorCorrectionLevel = pdf417_ecLevel;				
				((PDF417Barcode) tmp_barcode).CompactionMode = pdf417_dataCompactionMode;				
			}

			// Settings every symbology shares come from the outgoing barcode rather than from
			// fields, since the pass-through properties keep them nowhere else.
			tmp_barcode.SerialNumber = barcode.SerialNumber;
			tmp_barcode.XDimension = barcode.XDimension;
			tmp_barcode.YDimension = barcode.YDimension;
			tmp_barcode.DimensionUnit = barcode.DimensionUnit;
			tmp_barcode.BackColor = barcode.BackColor;
			tmp_barcode.BarColor = barcode.BarColor;
			tmp_barcode.TextColor = barcode.TextColor;
			tmp_barcode.Font = barcode.Font;
			tmp_barcode.Rotation = barcode.Rotation;
			tmp_barcode.LeftQuietZone = barcode.LeftQuietZone;
			tmp_barcode.RightQuietZone = barcode.RightQuietZone;
			tmp_barcode.TopQuietZone = barcode.TopQuietZone;
			tmp_barcode.BottomQuietZone = barcode.BottomQuietZone;
         // Text the new symbology rejects, such as letters under a digits-only type, does not stop
         // the switch. The new barcode is installed anyway, and validData false keeps it from
         // being painted until valid text arrives.
         try
         {
				tmp_barcode.Data = base.Text;
				validData = true;            
			
         }
         catch
         {
            validData = false;
         }

			barcode = null;
         barcode = tmp_barcode;

			tmp_barcode = null;

			// Recorded last, after the instance swap, so the Symbology getter and the live barcode
			// agree.
			barcodeSymbology = symbology;
		}

      /// <summary>
      /// Redraws the TextBox.
      /// </summary>
      private void Redraw()
      {
         // Paints at once only when a window handle exists and the control is not being edited.
         // Otherwise nothing happens here, and the change shows on the next overlay paint or when
         // focus leaves.
         if ((IsHandleCreated) && focused)
         {
            OnPaint(this.Handle);
         }
      }

      /// <summary>
 		/// Occurs when the TextBox receives focus.
		/// </summary>
      protected override void OnGotFocus(EventArgs e)
      {
         base.OnGotFocus(e);
         // The flag is cleared before Invalidate and Update, so the synchronous repaint goes
         // through WndProc without the overlay. The base TextBox's editable text then replaces the
         // barcode immediately.
         focused = false;
         this.Invalidate();
         this.Update();
      }

      /// <summary>
 		/// Occurs when the control loses focus.
		/// </summary>
      protected override void OnLostFocus(EventArgs e)
      {
         base.OnLostFocus(e);
         // Setting the flag re-enables the overlay. The text is pushed into barcode.Data before
         // painting, so the drawn barcode matches what was typed.
         focused = true;

         if (IsHandleCreated)
         {
            try
            {
               // On success the barcode is painted straight away. If Data throws, validData turns
               // false and nothing is painted, leaving the raw text on screen.
               barcode.Data = Text;
               validData = true;
               OnPaint(this.Handle);
            }
            catch
            {
               validData = false;
            }
         }
      }

      /// <summary>
 		/// Draws the barcode, centered, and the border over the control.
		/// </summary>
		/// <param name="hwnd">The handle to the window.</param>
      void OnPaint(IntPtr hwnd)
      {
         // The DC spans the whole window, so drawing starts at the outer corner and covers the
         // full Bounds size, border area included.
         IntPtr hdc = GetWindowDC(hwnd);
         Graphics g = Graphics.FromHdc(hdc);

         Rectangle rectF = new Rectangle(0, 0, this.Bounds.Width, this.Bounds.Height);
         SolidBrush SB = new SolidBrush(barcode.BackColor);

         // The background is filled first so the base TextBox's text never shows through around
         // the barcode.
         g.FillRectangle(SB, rectF);
        
         SizeF bsize = barcode.GetSize(g.DpiX, g.DpiY);
         // Centers the barcode. With the default 250 by 80 control and a barcode measuring 200 by
         // 60, the start point is (25, 10). A barcode larger than the control gives negative
         // offsets and overhangs equally on both sides.
         float XStartingPoint = (rectF.Width - bsize.Width) / 2;
         float YStartingPoint = (rectF.Height - bsize.Height) / 2;

         // For rotated output the start point moves to another corner of the same centered box.
         // For 90 degrees Y gains the height (10 becomes 70 in the example above), for 180 degrees
         // both are added, giving (225, 70), and for 270 degrees X gains the width, giving (225,
         // 10).
         if (barcode.Rotation != BarcodeRotation.NoRotation)
         {
            if (barcode.Rotation == BarcodeRotation.Rotation90Degrees)
            {
               YStartingPoint = YStartingPoint + bsize.Height;
            }
            if (barcode.Rotation == BarcodeRotation.Rotation180Degrees)
            {
               XStartingPoint = XStartingPoint + bsize.Width;
               YStartingPoint = YStartingPoint + bsize.Height;
            }
            if (barcode.Rotation == BarcodeRotation.Rotation270Degrees)
            {
               XStartingPoint = XStartingPoint + bsize.Width;
            }
         }

         try
         {
            // If drawing throws, the whole surface is cleared to the background color, so a failed
            // render shows as an empty control rather than a partial symbol. The border is still
            // drawn afterwards.
            barcode.Draw(g, XStartingPoint, YStartingPoint);
         }
         catch
         {
            g.Clear(barcode.BackColor);
         }

         // The border is drawn after the barcode so it lies on top. Fixed3D maps to Sunken and
         // FixedSingle to Adjust, which BorderDraw treats as the custom BorderColor and
         // BorderWidth border.
         if (BorderStyle != BorderStyle.None)
         {
            Border3DStyle bStyle = (BorderStyle == BorderStyle.Fixed3D) ? Border3DStyle.Sunken : Border3DStyle.Adjust;
            BorderDraw(g, rectF, bStyle);
         }

         // The Graphics wrapper is disposed before the DC it draws through is released.
         g.Dispose();

         ReleaseDC(this.Handle, hdc);
      }

      /// <summary>
      /// Method that draws the widget border.
      /// </summary>
      private void BorderDraw(Graphics g, Rectangle rectS, Border3DStyle bStyle)
      {
         // There are three cases. With visual styles on, Fixed3D gets a one-pixel rectangle in the
         // theme's text box border color. FixedSingle gets the custom border only if borderWidth
         // is positive. Fixed3D without visual styles falls through to a classic sunken 3D border.
         if (Application.RenderWithVisualStyles && bStyle == Border3DStyle.Sunken)
         {
            Pen P = new Pen(VisualStyleInformation.TextControlBorder, 1);
            g.DrawRectangle(P, 0, 0, rectS.Width - 1, rectS.Height - 1);
            P.Dispose();
         }
         else if (bStyle == Border3DStyle.Adjust)
         {
            if (borderWidth > 0)
            {
               Pen P = new Pen(borderColor, (float)borderWidth);
               // A pen is centered on its path, so the rectangle is inset by half the width. For
               // width 4 on a 250 by 80 control it starts at (2, 2) with size 246 by 76, and the
               // stroke reaches the outer edge. Integer division drops the remainder, so width 5
               // is inset by 2.
               g.DrawRectangle(P, borderWidth / 2, borderWidth / 2, rectS.Width - borderWidth, rectS.Height - borderWidth);
               P.Dispose();
            }
         }
         else ControlPaint.DrawBorder3D(g, rectS, bStyle);

      }


      /// <summary>
		/// Determines if the control should be redrawn.
		/// </summary>
		/// <param name="m">The message that determines if the control should be redrawn.</param>
      protected override void WndProc(ref Message m)
      {
         // The base class paints first. Then, for message 0x0F, and only while the control is not
         // being edited and the data is valid, the barcode is drawn over the result and the
         // message result is set to zero.
         base.WndProc(ref m);

         if (m.Msg == 0x0F && focused && validData)
         {
            OnPaint(m.HWnd);
            m.Result = IntPtr.Zero;
         }
      }

      /// <summary>
      /// Method that accepts only the characters accepted by the barcode.
      /// </summary>
      protected override void OnKeyPress(KeyPressEventArgs e)
      {
         base.OnKeyPress(e);
         // Each typed character is narrowed to a byte and checked against the active barcode. Keys
         // it rejects are swallowed, except character code 8, which always reaches the text box.
         if (!barcode.IsValidCharacterCode((byte)e.KeyChar))
         {
            if (e.KeyChar != (char)8)
            {
               e.Handled = true;
            }
         }
      }

      /// <summary>
      /// Method that removes characters not valid for the barcode after the change
      /// of the text property of the control is made.
      /// </summary>
      protected override void OnTextChanged(EventArgs e)
      {
         string tmpText = base.Text;
         StringBuilder newText = new StringBuilder();
         // This catches text that arrives without key presses, such as a paste or code setting
         // Text. Every character the barcode rejects is dropped, so under a digits-only symbology
         // 12a3 becomes 123.
         for (int i = 0; i < tmpText.Length; i++)
         {
            if (barcode.IsValidCharacterCode((byte)tmpText[i]))
            {
               newText.Append(tmpText[i]);
            }
         }

         if (tmpText.Length != newText.Length)
         {
            // The text is reassigned only when something was dropped. The assignment re-enters
            // OnTextChanged through the Text setter, and that second pass finds nothing to remove.
            // If barcode.Data rejects the filtered text, the setter leaves the text unchanged and
            // validData false.
            Text = newText.ToString();
         }
         // Called after any filtering, so TextChanged handlers see the filtered text. When
         // filtering happened, the nested call has already raised the event once for the same
         // text.
         base.OnTextChanged(e);
      }
	}
}
