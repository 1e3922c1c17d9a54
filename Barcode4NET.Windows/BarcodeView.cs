/*
 * Wraps one barcode object from the Barcode4NET library in a Windows Forms control, exposes its
 * settings as designer properties and paints it centred inside the control with an optional
 * border. General appearance and dimension properties pass straight through to the current
 * barcode, while symbology-specific properties also keep a copy in the memo fields. Changing
 * Symbology builds a fresh barcode of the new type, seeds it from those memos and copies the
 * shared settings from the old barcode before replacing it. Data the current barcode rejects is
 * kept aside in unsuppotedData, and painting is skipped while it is set. Each setter ends with
 * Redraw, which repaints at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using GARSALIX.Barcode4NET.WinControls.Design;
using Barcode4NET.Windows;

namespace GARSALIX.Barcode4NET.WinControls
{
	/// <summary>
	/// Paints the single instance held in the barcode field; the symbology-specific properties read
	/// and write through to it only when it has the matching type, and otherwise fall back to the
	/// memo fields.
	/// </summary>
	[Designer(typeof(BarcodeViewDesigner))]
	[DefaultBindingProperty("Data")]
	[ToolboxBitmap(typeof(BarcodeView), "WinControl.Images.BarcodeView.ico")]
	public class BarcodeView : Control
	{
		#region Private Fields

		private Container components;
		/// <summary>
		/// The live barcode is never null after construction; ChangeSymbology swaps it for a new
		/// instance, so every property reads whichever object is current at that moment.
		/// </summary>
		private Barcode barcode;

		/// <summary>
		/// The three border fields are used only by DrawBorders; they are not passed to the barcode
		/// object, so they never change its size or position.
		/// </summary>
		private Border3DStyle borderStyle;
		private Color borderColor;
		private int borderWidth;

		// properties memoreis for each barcode symmbology type
		private BarcodeTextLocation memo_DataDisplayLocation;
		/// <summary>
		/// Each memo setter stores its value here whatever symbology is active, and ChangeSymbology
		/// reads these values when it builds a barcode of the matching type. A setting made while
		/// another symbology is showing is therefore applied later, when the user switches to that
		/// type.
		/// </summary>
		private bool memo_EnableCheckSum;
		private bool memo_DisplayCheckSum;

		private int memo_CodablockFRows;
		private int memo_CodablockFColumns;

		private int memo_Code16KRows;

		private float memo_Code39WideToNarrowRatio;

		private DataMatrixSymbolSize memo_DataMatrixSymbolSize;
		private DataMatrixEncoding memo_DataMatrixEncoding;

		private string memo_EAN128ApplicationIdentifier;

		private string memo_EANSupplement;
		private BarcodeTextLocation memo_EANSupplementDisplayLocation;
		private float memo_EANSupplementYDimension;

		private MicroPDF417SymbolSize memo_MicroPDF417SymbolSize;

		private int memo_Pdf417Rows;
		private int memo_Pdf417Columns;
		private PDF417ErrorCorrectionLevel memo_Pdf417ErrorCorrectionLevel;
		private PDF417DataCompactionMode memo_Pdf417DataCompactionMode;

		private float memo_PharmacodeWideToNarrowRatio;
		private float memo_PharmacodeBarSpacing;

		private BarcodeSymbology symbology;

		/// <summary>
		/// Non-null only while the current barcode has rejected the last Data value. It keeps the
		/// rejected text so the Data getter can still return it, and it makes OnPaint draw nothing
		/// but the background and the border.
		/// </summary>
		private string unsuppotedData;

		#endregion

		/// <summary>
		/// Sets up Code39 as the first symbology, both on the live barcode and in the symbology
		/// field. The memo defaults are set to match the DefaultValue attributes on the properties
		/// that read them.
		/// </summary>
		public BarcodeView() : base()
		{
			#region Control Constructor Code

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			#region New barcode library Code

			this.unsuppotedData = null;

			this.borderStyle = System.Windows.Forms.Border3DStyle.Sunken;
			this.borderWidth = 0;
			this.borderColor = Color.Black;
			this.symbology	 = BarcodeSymbology.Code39;

			this.barcode = new Code39Barcode();
			barcode.Data = "0123456789";
			((Code39Barcode)barcode).WideToNarrowRatio = 3;
			barcode.DimensionUnit = XYDimensionUnit.Mil;
			barcode.XDimension		= 12;
			barcode.YDimension		= 500;
			((Code39Barcode)barcode).DataDisplayLocation = BarcodeTextLocation.Below;
			((Code39Barcode)barcode).EnableCheckSum		= true;
			// Starts the barcode font from the control's inherited Font; after this, the Font
			// getter reads the barcode's value rather than the base one.
			barcode.Font = this.Font;

			memo_DataDisplayLocation	  = BarcodeTextLocation.Below;
			memo_EnableCheckSum			  = true;
			memo_DisplayCheckSum = false;

			memo_Code39WideToNarrowRatio  = 3;

			memo_EAN128ApplicationIdentifier = "";
			memo_EANSupplement				 = "";
			memo_EANSupplementDisplayLocation = BarcodeTextLocation.Above;
			memo_EANSupplementYDimension      = 200;

			memo_PharmacodeWideToNarrowRatio = 3;
			memo_PharmacodeBarSpacing = 40;

			memo_CodablockFRows = 2;
			memo_CodablockFColumns = 7;

			memo_Code16KRows = 2;

			memo_DataMatrixSymbolSize = (DataMatrixSymbolSize)(-1);
			memo_DataMatrixEncoding = DataMatrixEncoding.ASCII;

			memo_MicroPDF417SymbolSize = (MicroPDF417SymbolSize)(-1);

			memo_Pdf417Rows = 3;
			memo_Pdf417Columns = 3;
			memo_Pdf417ErrorCorrectionLevel = PDF417ErrorCorrectionLevel.Level0;
			memo_Pdf417DataCompactionMode	= PDF417DataCompactionMode.Text;

			#endregion

			#endregion Control Constructor Code

			#region Design Time Only Code
			// Only in design mode is the serial number taken from the registry, under the key
			// "Windows" and the executing assembly's major.minor version; version 3.1.x gives
			// "3.1". At run time it stays as the library's default until SerialNumber is set.
			if (this.DesignMode == true)
			{
				// Set the Barcode license for Design Time.
				System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
				barcode.SerialNumber = global::Barcode4NET.Licensing.LicenseValidator.ReadRegistryLicense("Windows", version.Major + "." + version.Minor);
			}
			#endregion
		}

		/// <summary>
		/// Disposes the designer container only on an explicit Dispose, not during finalization,
		/// and then lets Control release its own handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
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

		#region New Barcode library code

		/// <summary>
		/// The toolbox do not display this property.
		/// No one can change the background image.
		/// </summary>
		[Browsable(false)]
		public override System.Drawing.Image BackgroundImage
		{
			// Always returns null and the setter ignores its value, so a background image can
			// never be painted under the barcode. Browsable(false) hides the property from the
			// property grid.
			get
			{
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public override Color ForeColor
		{
			// Reads return the inherited value and writes are dropped; the bar and text colours
			// come from BarColor and TextColor instead.
			get
			{
				return base.ForeColor;
			}
			set
			{
			}
		}

		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				// Size given to a newly placed control (250 by 80 pixels), before the designer or
				// caller changes it.
				return new System.Drawing.Size(250, 80);
			}
		}

		/// <summary>
		/// Gives direct access to the current barcode instance. ChangeSymbology replaces that
		/// instance, so a reference obtained earlier points to the old object after a symbology
		/// change.
		/// </summary>
		[Browsable(false)]
		public Barcode Barcode
		{
			get { return barcode; }
		}
		#endregion New Barcode library code

		#region Border Styles

		/// <summary>
		/// The border style
		/// </summary>
		[Description("The border style for the barcode.")]
		[DefaultValue(Border3DStyle.Sunken)]
		[Category("Appearance")]
		public Border3DStyle BorderStyle
		{
			get { return borderStyle; }
			// All three border setters only store the value and repaint; no range check is done,
			// so a negative width simply fails the borderWidth > 0 test in DrawBorders and draws
			// nothing.
			set
			{
				borderStyle = value;
				Redraw();
			}
		}

		[Description("The border color for the barcode.")]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		public Color BorderColor
		{
			get { return borderColor; }
			set
			{
				borderColor = value;
				Redraw();
			}
		}

		[Description("The border width for the barcode.")]
		[DefaultValue(0)]
		[Category("Appearance")]
		public int BorderWidth
		{
			get { return borderWidth; }
			set
			{
				borderWidth = value;
				Redraw();
			}
		}
		#endregion Border Styles

		#region Appearance

		[Description("The background color for the barcode.")]
		[DefaultValue(typeof(Color), "White")]
		[Category("Appearance")]
		public override Color BackColor
		{
			// The getter reads the barcode colour, and the setter writes both the barcode and the
			// base control so that both stay in step. OnPaint clears the control with the
			// barcode's value.
			get { return barcode.BackColor; }
			set 
			{ 
				barcode.BackColor = value; 
				base.BackColor = value;
				Redraw();
			}
		}

		[Description("The color used to draw the bars.")]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		public Color BarColor
		{
			get { return barcode.BarColor; }
			set 
			{ 
				barcode.BarColor = value; 
				Redraw();
			}
		}

		[Description("The color used to draw the barcode text.")]
		[DefaultValue(typeof(Color), "Black")]
		[Category("Appearance")]
		public Color TextColor
		{
			get { return barcode.TextColor; }
			set 
			{ 
				barcode.TextColor = value; 
				Redraw();
			}
		}

		[Description("The font used to display the barcode data.")]
		[Category("Appearance")]
		public override Font Font
		{
			// Stored both in the barcode, which uses it for its text, and in the base control, so
			// inherited font behaviour sees the same font.
			get { return barcode.Font; }
			set
			{
				barcode.Font = value;
				base.Font = value;
				Redraw();
			}
		}

		[Description("The rotation angle of the barcode.")]
		[DefaultValue(BarcodeRotation.NoRotation)]
		[Editor(typeof(BarcodeRotationEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Appearance")]
		public BarcodeRotation Rotation
		{
			// Rotation feeds the origin adjustment in OnPaint, which moves the drawing point to a
			// corner of the centred box.
			get { return barcode.Rotation; }
			set 
			{ 
				barcode.Rotation = value; 
				Redraw();
			}
		}

		#endregion Appearance

		#region Dimension

		[Description("The width of the left quiet zone.")]
		[Category("Dimension")]
		public float LeftQuietZone
		{
			get { return barcode.LeftQuietZone; }
			set 
			{ 
				barcode.LeftQuietZone = value; 
				Redraw();
			}
		}

		[Description("The width of the right quiet zone.")]
		[Category("Dimension")]
		public float RightQuietZone
		{
			get { return barcode.RightQuietZone; }
			set 
			{ 
				barcode.RightQuietZone = value; 
				Redraw();
			}
		}

		[Description("The width of the top quiet zone.")]
		[Category("Dimension")]
		public float TopQuietZone
		{
			get { return barcode.TopQuietZone; }
			set 
			{ 
				barcode.TopQuietZone = value; 
				Redraw();
			}
		}

		[Description("The width of the bottom quiet zone.")]
		[Category("Dimension")]
		public float BottomQuietZone
		{
			get { return barcode.BottomQuietZone; }
			set 
			{ 
				barcode.BottomQuietZone = value; 
				Redraw();
			}
		}

		[Description("The width of a narrow bar.")]
		[DefaultValue(12)]
		[Category("Dimension")]
		public float XDimension
		{
			get { return barcode.XDimension; }
			set 
			{ 
				barcode.XDimension = value; 
				Redraw();
			}
		}

		[Description("The height of a bar.")]
		[DefaultValue(500)]
		[Category("Dimension")]
		public float YDimension
		{
			get { return barcode.YDimension; }
			set 
			{ 
				barcode.YDimension = value; 
				Redraw();
			}
		}

		[Description("The measure unit for XDimension and YDimension properties.")]
		[DefaultValue(XYDimensionUnit.Mil)]
		[Category("Dimension")]
		public XYDimensionUnit DimensionUnit
		{
			get { return barcode.DimensionUnit; }
			set 
			{ 
				barcode.DimensionUnit = value; 
				Redraw();
			}
		}

		#endregion Dimension

		#region Symbology - 1D

		[Description("The location of the barcode data for 1D barcodes.")]
		[DefaultValue(BarcodeTextLocation.Below)]
		[Editor(typeof(TextLocationEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Symbology - 1D")]
		public BarcodeTextLocation DataDisplayLocation
		{
			get 
			{
				// Every symbology property getter follows this pattern: the live value when the
				// current barcode is of the right type, otherwise the memo value, so the property
				// grid always shows something meaningful.
				UnidimensionalBarcode unibarcode = barcode as UnidimensionalBarcode;
				if (unibarcode != null)
					return unibarcode.DataDisplayLocation;
				
				return memo_DataDisplayLocation;
			}
			set 
			{ 
				// Only a barcode of the matching type is updated and repainted; the memo is
				// written in every case, so a later switch to a 1D symbology will pick up the
				// value.
				UnidimensionalBarcode unibarcode = barcode as UnidimensionalBarcode;
				if (unibarcode != null)
				{
					unibarcode.DataDisplayLocation = value;
					Redraw();
				}
				memo_DataDisplayLocation = value;
			}
		}

		[Description("Indicates whether the checksum is enabled.")]
		[DefaultValue(true)]
		[Category("Symbology - 1D")]
		public bool EnableCheckSum
		{
			get 
			{
				UnidimensionalBarcode unibarcode = barcode as UnidimensionalBarcode;
				if (unibarcode != null)
					return unibarcode.EnableCheckSum;

				return memo_EnableCheckSum;
			}
			set 
			{ 
				UnidimensionalBarcode unibarcode = barcode as UnidimensionalBarcode;
				if (unibarcode != null)
				{
					unibarcode.EnableCheckSum = value;
					Redraw();
				}
				memo_EnableCheckSum = value;
			}
		}

		[Description("Indicates whether the checksum characters are displayed.")]
		[DefaultValue(false)]
		[Category("Symbology - 1D")]
		public bool DisplayCheckSum
		{
			get 
			{
				UnidimensionalBarcode unibarcode = barcode as UnidimensionalBarcode;
				if (unibarcode != null)
					return unibarcode.DisplayCheckSum;

				return memo_DisplayCheckSum;
			}
			set 
			{ 
				UnidimensionalBarcode unibarcode = barcode as UnidimensionalBarcode;
				if (unibarcode != null)
				{
					unibarcode.DisplayCheckSum = value;
					Redraw();
				}
				memo_DisplayCheckSum = value;
			}
		}

		#endregion Symbology - 1D

		#region Symbology - CodablockF

		[Description("The number of rows in a CODABLOCK F barcode.")]
		[DefaultValue(2)]
		[Category("Symbology - CodablockF")]
		public int CodablockFRows
		{
			get 
			{
				CodablockFBarcode cbfbarcode = barcode as CodablockFBarcode;
				if (cbfbarcode != null)
					return cbfbarcode.Rows;

				return memo_CodablockFRows;
			}
			set 
			{ 
				// The range check runs before the type test, so an out-of-range value throws even
				// when CodablockF is not active and neither the barcode nor the memo changes. For
				// example, 50 is rejected; 2 and 44 are accepted.
				if (value < 2 || value > 44)
					throw new ArgumentOutOfRangeException("CodablockFRows", "CodablockFRows property can not be less than 2 or greater than 44.");

				CodablockFBarcode cbfbarcode = barcode as CodablockFBarcode;
				if (cbfbarcode != null)
				{
					cbfbarcode.Rows = value;
					Redraw();
				}
				memo_CodablockFRows = value;
			}
		}

		[Description("The number of columns in a CODABLOCK F barcode.")]
		[DefaultValue(7)]
		[Category("Symbology - CodablockF")]
		public int CodablockFColumns
		{
			get 
			{
				CodablockFBarcode cbfbarcode = barcode as CodablockFBarcode;
				if (cbfbarcode != null)
					return cbfbarcode.Columns;

				return memo_CodablockFColumns;
			}
			set 
			{ 
				// The same rule applies to columns: 7 to 65 inclusive is accepted, and anything
				// outside that range throws before any state is written.
				if (value < 7 || value > 65)
					throw new ArgumentOutOfRangeException("CodablockFColumns", "CodablockFColumns property can not be less than 7 or greater than 65.");

				CodablockFBarcode cbfbarcode = barcode as CodablockFBarcode;
				if (cbfbarcode != null)
				{
					cbfbarcode.Columns = value;
					Redraw();
				}
				memo_CodablockFColumns = value;
			}
		}

		#endregion Symbology - CODABLOCK F

		#region Symbology - Code16K

		[Description("The number of rows in a Code 16K barcode.")]
		[DefaultValue(2)]
		[Category("Symbology - Code16K")]
		public int Code16KRows
		{
			get 
			{
				Code16KBarcode c16barcode = barcode as Code16KBarcode;
				if (c16barcode != null)
					return c16barcode.Rows;

				return memo_Code16KRows;
			}
			set 
			{ 
				// Zero is let through as well as 2 to 16; 1, negative values and 17 and above
				// throw ArgumentOutOfRangeException.
				if ((value < 2 && value != 0) || value > 16)
					throw new ArgumentOutOfRangeException("Code16KRows", "Code16KRows property can not be less than 2 or greater than 16.");

				Code16KBarcode c16barcode = barcode as Code16KBarcode;
				if (c16barcode != null)
				{
					c16barcode.Rows = value;
					Redraw();
				}
				memo_Code16KRows = value;
			}
		}

		#endregion Symbology - Code16K

		#region Symbology - Code39

		[Description("The ratio between wide and narrow bars.")]
		[DefaultValue(3)]
		[Category("Symbology - Code39")]
		public float Code39WideToNarrowRatio
		{
			get 
			{
				Code39Barcode c39barcode = barcode as Code39Barcode;
				if (c39barcode != null)
					return c39barcode.WideToNarrowRatio;

				return memo_Code39WideToNarrowRatio;
			}
			set 
			{ 
				// Zero and negative ratios are rejected. The memo set here is also used by
				// ChangeSymbology for Code32 and Code39Extended, not only for Code39.
				if (value <= 0)
					throw new ArgumentOutOfRangeException("Code39WideToNarrowRatio", "Code39WideToNarrowRatio property can not be less than or equal to 0.");

				Code39Barcode c39barcode = barcode as Code39Barcode;
				if (c39barcode != null)
				{
					c39barcode.WideToNarrowRatio = value;
					Redraw();
				}
				memo_Code39WideToNarrowRatio = value;
			}
		}

		#endregion Symbology - Code39

		#region Symbology - DataMatrix

		[Description("The size of the DataMatrix barcode.")]
		[DefaultValue(DataMatrixSymbolSize.Auto)]
		[Category("Symbology - DataMatrix")]
		public DataMatrixSymbolSize DataMatrixSymbolSize
		{
			get 
			{
				DataMatrixBarcode dmbarcode = barcode as DataMatrixBarcode;
				if (dmbarcode != null)
					return dmbarcode.SymbolSize;

				return memo_DataMatrixSymbolSize;
			}
			set 
			{ 
				DataMatrixBarcode dmbarcode = barcode as DataMatrixBarcode;
				if (dmbarcode != null)
				{
					dmbarcode.SymbolSize = value;
					Redraw();
				}
				memo_DataMatrixSymbolSize = value;
			}
		}

		[Description("The encoding of the DataMatrix barcode.")]
		[DefaultValue(DataMatrixEncoding.ASCII)]
		[Category("Symbology - DataMatrix")]
		public DataMatrixEncoding DataMatrixEncoding
		{
			get 
			{
				DataMatrixBarcode dmbarcode = barcode as DataMatrixBarcode;
				if (dmbarcode != null)
					return dmbarcode.Encoding;
				
				return memo_DataMatrixEncoding;
			}
			set 
			{ 
				DataMatrixBarcode dmbarcode = barcode as DataMatrixBarcode;
				if (dmbarcode != null)
				{
					dmbarcode.Encoding = value;
					Redraw();
				}
				memo_DataMatrixEncoding = value;
			}
		}

		#endregion Symbology - DataMatrix

		#region Symbology - EAN-128

		[Description("The application identifier for the barcode.")]
		[DefaultValue("")]
		[Category("Symbology - EAN-128")]
		public string EAN128ApplicationIdentifier
		{
			get 
			{
				EAN128Barcode ean128Barcode = barcode as EAN128Barcode;
				if (ean128Barcode != null)
					return ean128Barcode.ApplicationIdentifier;
				
				return memo_EAN128ApplicationIdentifier;
			}
			set 
			{ 
				EAN128Barcode ean128Barcode = barcode as EAN128Barcode;
				if (ean128Barcode != null)
				{
					ean128Barcode.ApplicationIdentifier = value;
					Redraw();
				}
				memo_EAN128ApplicationIdentifier = value;
			}
		}

		#endregion Symbology - EAN-128

		#region Symbology - EAN/UPC based barcodes

		[Description("The data encoded as a supplement barcode.")]
		[DefaultValue("")]
		[Category("Symbology - EAN/UPC based barcodes")]
		public string EANSupplement
		{
			get 
			{
				EANBarcode eanBarcode = barcode as EANBarcode;
				if (eanBarcode != null)
					return eanBarcode.Supplement;

				return memo_EANSupplement;
			}
			set 
			{
				// The value is first assigned to a throwaway EAN13Barcode, so any exception its
				// Supplement setter raises leaves the current barcode and the memo unchanged. The
				// memo is shared by every EAN/UPC-based type that ChangeSymbology builds.
				EAN13Barcode eanBarcode = new EAN13Barcode();
				eanBarcode.Supplement = value;

				EANBarcode eanBarcode1 = barcode as EANBarcode;
				if (eanBarcode1 != null)
				{
					eanBarcode1.Supplement = value;
					Redraw();
				}
				memo_EANSupplement = value;
			}
		}

		[Description("The location of the supplement text for EAN based barcodes.")]
		[DefaultValue(BarcodeTextLocation.Above)]
		[Category("Symbology - EAN/UPC based barcodes")]
		[Editor(typeof(TextLocationEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public BarcodeTextLocation EANSupplementDisplayLocation
		{
			get 
			{
				EANBarcode eanBarcode = barcode as EANBarcode;
				if (eanBarcode != null)
					return eanBarcode.SupplementDisplayLocation;

				return memo_EANSupplementDisplayLocation;
			}
			set 
			{ 
				EANBarcode eanBarcode = barcode as EANBarcode;
				if (eanBarcode != null)
				{
					eanBarcode.SupplementDisplayLocation = value;
					Redraw();
				}
				memo_EANSupplementDisplayLocation = value;
			}
		}

		[Description("The height of a bar in the supplement barcode.")]
		[DefaultValue(200)]
		[Category("Symbology - EAN/UPC based barcodes")]
		public float EANSupplementYDimension
		{
			get 
			{
				EANBarcode eanBarcode = barcode as EANBarcode;
				if (eanBarcode != null)
					return eanBarcode.SupplementYDimension;

				return memo_EANSupplementYDimension;
			}
			set 
			{ 
				// Rejects zero and negative heights before touching any state; the memo is copied
				// into every EAN/UPC-based barcode that ChangeSymbology creates.
				if (value <= 0)
					throw new ArgumentOutOfRangeException("EANSupplementYDimension", "EANSupplementYDimension property can not be less than or equal to 0.");

				EANBarcode eanBarcode = barcode as EANBarcode;
				if (eanBarcode != null)
				{
					eanBarcode.SupplementYDimension = value;
					Redraw();
				}
				memo_EANSupplementYDimension = value;
			}
		}

		#endregion Symbology - EAN/UPC based barcodes

		#region Symbology - MicroPDF417

		[Description("The size of the MicroPDF417 barcode.")]
		[DefaultValue(MicroPDF417SymbolSize.Auto)]
		[Category("Symbology - MicroPDF417")]
		public MicroPDF417SymbolSize MicroPDF417SymbolSize
		{
			get 
			{
				MicroPDF417Barcode mpbarcode = barcode as MicroPDF417Barcode;
				if (mpbarcode != null)
					return mpbarcode.SymbolSize;
				
				return memo_MicroPDF417SymbolSize;
			}
			set 
			{ 
				MicroPDF417Barcode mpbarcode = barcode as MicroPDF417Barcode;
				if (mpbarcode != null)
				{
					mpbarcode.SymbolSize = value;
					Redraw();
				}
				memo_MicroPDF417SymbolSize = value;
			}
		}

		#endregion Symbology - MicroPDF417

		#region Symbology - PDF417

		[Description("The number of rows in a PDF417 barcode.")]
		[DefaultValue(3)]
		[Category("Symbology - PDF417")]
		public int Pdf417Rows
		{
			get 
			{
				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
					return p417barcode.Rows;

				return memo_Pdf417Rows;
			}
			set 
			{ 
				// Zero passes as well as 3 to 90; for example, 2 and 91 both throw. Columns below
				// follow the same pattern with a range of 1 to 30.
				if ((value < 3 && value != 0) || value > 90)
					throw new ArgumentOutOfRangeException("Pdf417Rows", "Pdf417Rows property can not be less than 3 or greater than 90.");

				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
				{
					p417barcode.Rows = value;
					Redraw();
				}
				memo_Pdf417Rows = value;
			}
		}

		[Description("The number of columns in a PDF417 barcode.")]
		[DefaultValue(3)]
		[Category("Symbology - PDF417")]
		public int Pdf417Columns
		{
			get 
			{
				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
					return p417barcode.Columns;

				return memo_Pdf417Columns;
			}
			set 
			{ 
				// Zero and 1 to 30 are accepted; negative values and 31 and above throw before the
				// barcode or memo is written.
				if ((value < 1 && value != 0) || value > 30)
					throw new ArgumentOutOfRangeException("Pdf417Columns", "Pdf417Columns property can not be less than 1 or greater than 30.");

				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
				{
					p417barcode.Columns = value;
					Redraw();
				}
				memo_Pdf417Columns = value;
			}
		}

		[Description("The level of error correction in a PDF417 barcode.")]
		[DefaultValue(PDF417ErrorCorrectionLevel.Level0)]
		[Category("Symbology - PDF417")]
		public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
		{
			get 
			{
				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
					return p417barcode.ErrorCorrectionLevel;

				return memo_Pdf417ErrorCorrectionLevel;
			}
			set 
			{ 
				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
				{
					p417barcode.ErrorCorrectionLevel = value;
					Redraw();
				}
				memo_Pdf417ErrorCorrectionLevel = value;
			}
		}

		[Description("The data compaction mode in a PDF417 barcode.")]
		[DefaultValue(PDF417DataCompactionMode.Text)]
		[Category("Symbology - PDF417")]
		public PDF417DataCompactionMode Pdf417DataCompactionMode
		{
			get 
			{
				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
					return ((BasePDF417Barcode)p417barcode).CompactionMode;

				return memo_Pdf417DataCompactionMode;
			}
			set 
			{ 
				PDF417Barcode p417barcode = barcode as PDF417Barcode;
				if (p417barcode != null)
				{
					((BasePDF417Barcode)p417barcode).CompactionMode = value;
					Redraw();
				}
				memo_Pdf417DataCompactionMode = value;
			}
		}

		#endregion Symbology - PDF417

		#region Symbology - Pharmacode

		[Description("The ratio between wide and narrow bars.")]
		[DefaultValue(3)]
		[Category("Symbology - Pharmacode")]
		public float PharmacodeWideToNarrowRatio
		{
			get 
			{
				PharmacodeBarcode phbarcode = barcode as PharmacodeBarcode;
				if (phbarcode != null)
					return phbarcode.WideToNarrowRatio;

				return memo_PharmacodeWideToNarrowRatio;
			}
			set 
			{ 
				if (value <= 0)
					throw new ArgumentOutOfRangeException("PharmacodeWideToNarrowRatio", "PharmacodeWideToNarrowRatio property can not be less than or equal to 0.");

				PharmacodeBarcode phbarcode = barcode as PharmacodeBarcode;
				if (phbarcode != null)
				{
					phbarcode.WideToNarrowRatio = value;
					Redraw();
				}
				memo_PharmacodeWideToNarrowRatio = value;
			}
		}

		[Description("The spacing between bars.")]
		[DefaultValue(40)]
		[Category("Symbology - Pharmacode")]
		public float PharmacodeBarSpacing
		{
			get 
			{
				PharmacodeBarcode phbarcode = barcode as PharmacodeBarcode;
				if (phbarcode != null)
					return phbarcode.BarSpacing;

				return memo_PharmacodeBarSpacing;
			}
			set 
			{ 
				if (value <= 0)
					throw new ArgumentOutOfRangeException("PharmacodeBarSpacing", "PharmacodeBarSpacing property can not be less than or equal to 0.");

				PharmacodeBarcode phbarcode = barcode as PharmacodeBarcode;
				if (phbarcode != null)
				{
					phbarcode.BarSpacing = value;
					Redraw();
				}
				memo_PharmacodeBarSpacing = value;
			}
		}

		#endregion Symbology - Pharmacode

		#region Barcode

		[Description("The Barcode4NET serial number.")]
		[DefaultValue("")]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Barcode")]
		public string SerialNumber
		{
			get { return barcode.SerialNumber; }
			set 
			{
                // Checks the serial against two resource names passed to the validator. A serial
                // that fails validation is stored as an empty string rather than the text entered,
                // and RefreshProperties.All makes the grid read the value back.
                bool isValid = global::Barcode4NET.Licensing.LicenseValidator.ValidateLicense(
                value, "GARSALIX.Barcode4NET.WinControls.WinControl.Barcode4NET.Windows.lic",
                "GARSALIX.Barcode4NET.WinControls.LicenseSignKeys.Barcode4NET.plsk");
                barcode.SerialNumber = isValid ? value : "";
				Redraw();
			}
		}

		[Description("Indicates the type of the barcode displayed in the control.")]
		[DefaultValue(BarcodeSymbology.Code39)]
		[Editor(typeof(BarcodeSymbologyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[RefreshProperties(RefreshProperties.All)]
		[Category("Barcode")]
		public BarcodeSymbology Symbology
		{
			get { return symbology; }
			set 
			{ 
				// ChangeSymbology must finish replacing the barcode before Redraw, because OnPaint
				// draws whatever the field holds at that moment; RefreshProperties.All makes the
				// grid re-read the properties that depend on the type.
				ChangeSymbology(value);
				Redraw();
			}
		}

		[Description("The data encoded as barcode.")]
		[DefaultValue("0123456789")]
		[Category("Barcode")]
		public string Data
		{
			get 
			{
				// Returns the rejected text while one is pending, so the user sees what they typed
				// rather than the last value the barcode accepted.
				if (this.unsuppotedData != null)
					return this.unsuppotedData;
				return barcode.Data; 
			}
			set 
			{
				// Any exception from the barcode's Data setter is treated as "data not supported
				// by this symbology". The value is kept aside instead of propagating, and the
				// control then paints only its background and border.
				try
				{
					barcode.Data = value;
					this.unsuppotedData = null;
				}
				catch
				{
					// The barcode keeps whatever data it held before, but it is not drawn while
					// this field is non-null.
					this.unsuppotedData = value;
				}
				Redraw();
			}
		}

		private string GetDefaultData(BarcodeSymbology symbology)
		{
			string data = "0123456789";
			if (symbology == BarcodeSymbology.Code32)
				data = "12345678";
			if (symbology == BarcodeSymbology.Ean13)
				data = "012345678901";
			if (symbology == BarcodeSymbology.Ean8)
				data = "0123456";
			if (symbology == BarcodeSymbology.FedExGround96)
				data = "963456789012345678901";
			if (symbology == BarcodeSymbology.Identcode)
				data = "12345678901";
			if (symbology == BarcodeSymbology.Isbn)
				data = "012345678";
			if (symbology == BarcodeSymbology.Ismn)
				data = "012345678";
			if (symbology == BarcodeSymbology.Issn)
				data = "012345678";
			if (symbology == BarcodeSymbology.Jan13)
				data = "0123456789";
			if (symbology == BarcodeSymbology.Leitcode)
				data = "1234567890123";
			if (symbology == BarcodeSymbology.Pharmacode)
				data = "12345";
			if (symbology == BarcodeSymbology.Planet)
				data = "012345678901";
			if (symbology == BarcodeSymbology.PostNet)
				data = "01234";
			if (symbology == BarcodeSymbology.PZN)
				data = "123456";
			if (symbology == BarcodeSymbology.Scc14)
				data = "0123456789012";
			if (symbology == BarcodeSymbology.Sscc18)
				data = "01234567890123456";
			if (symbology == BarcodeSymbology.UpcA)
				data = "0123456789";
			if (symbology == BarcodeSymbology.UpcE)
				data = "012345";
			if (symbology == BarcodeSymbology.USPSFIM)
				data = "A";
			if (symbology == BarcodeSymbology.USPSHorizontalBars)
				data = "111111";
			if (symbology == BarcodeSymbology.USPSPIC)
				data = "912345678901234567890";

			return data;
		}

		private void ChangeSymbology(BarcodeSymbology value)
		{
			// Builds a barcode of the requested type and fills it in three stages: type-specific
			// memo values, then the settings shared with the old barcode, and then the current
			// Data. It stores the new barcode and symbology only at the end, so this.Data is still
			// read from the old state.
			Barcode newBarcode = null;
			if (value == BarcodeSymbology.Codabar)
				newBarcode = new CodabarBarcode();
			if (value == BarcodeSymbology.Code11)
				newBarcode = new Code11Barcode();
			if (value == BarcodeSymbology.Code128A)
				newBarcode = new Code128ABarcode();
			if (value == BarcodeSymbology.Code128B)
				newBarcode = new Code128BBarcode();
			if (value == BarcodeSymbology.Code128C)
				newBarcode = new Code128CBarcode();
			if (value == BarcodeSymbology.Code25)
				newBarcode = new Code25Barcode();
			if (value == BarcodeSymbology.Code25Interleaved)
				newBarcode = new Code25InterleavedBarcode();
			// Code32, Code39 and Code39Extended all take their ratio from the same
			// memo_Code39WideToNarrowRatio, so changing the ratio under one carries over to the
			// others.
			if (value == BarcodeSymbology.Code32)
			{
				newBarcode = new Code32Barcode();
				((Code32Barcode)newBarcode).WideToNarrowRatio = memo_Code39WideToNarrowRatio;
			}
			if (value == BarcodeSymbology.Code39)
			{
				newBarcode = new Code39Barcode();
				((Code39Barcode)newBarcode).WideToNarrowRatio = memo_Code39WideToNarrowRatio;
			}
			if (value == BarcodeSymbology.Code39Extended)
			{
				newBarcode = new Code39ExtendedBarcode();
				((Code39ExtendedBarcode)newBarcode).WideToNarrowRatio = memo_Code39WideToNarrowRatio;
			}
			if (value == BarcodeSymbology.Code93)
				newBarcode = new Code93Barcode();
			if (value == BarcodeSymbology.Code93Extended)
				newBarcode = new Code93ExtendedBarcode();
			if (value == BarcodeSymbology.Coop25)
				newBarcode = new COOP25Barcode();
			if (value == BarcodeSymbology.Ean128)
			{
				newBarcode = new EAN128Barcode();
				((EAN128Barcode)newBarcode).ApplicationIdentifier = memo_EAN128ApplicationIdentifier;
			}
			// All EAN/UPC-based branches (EAN13, EAN8, ISBN, ISMN, ISSN, JAN13, UPC-A, UPC-E) are
			// seeded from the same three supplement memos.
			if (value == BarcodeSymbology.Ean13)
			{
				newBarcode = new EAN13Barcode();
				((EAN13Barcode)newBarcode).Supplement = memo_EANSupplement;
				((EAN13Barcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((EAN13Barcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.Ean8)
			{
				newBarcode = new EAN8Barcode();
				((EAN8Barcode)newBarcode).Supplement = memo_EANSupplement;
				((EAN8Barcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((EAN8Barcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.FedExGround96)
				newBarcode = new FedExGround96Barcode();
			if (value == BarcodeSymbology.Iata25)
				newBarcode = new IATA25Barcode();
			if (value == BarcodeSymbology.Identcode)
				newBarcode = new IdentcodeBarcode();
			if (value == BarcodeSymbology.Isbn)
			{
				newBarcode = new ISBNBarcode();
				((ISBNBarcode)newBarcode).Supplement = memo_EANSupplement;
				((ISBNBarcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((ISBNBarcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.Ismn)
			{
				newBarcode = new ISMNBarcode();
				((ISMNBarcode)newBarcode).Supplement = memo_EANSupplement;
				((ISMNBarcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((ISMNBarcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.Issn)
			{
				newBarcode = new ISSNBarcode();
				((ISSNBarcode)newBarcode).Supplement = memo_EANSupplement;
				((ISSNBarcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((ISSNBarcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.Jan13)
			{
				newBarcode = new JAN13Barcode();
				((JAN13Barcode)newBarcode).Supplement = memo_EANSupplement;
				((JAN13Barcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((JAN13Barcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.Kix)
				newBarcode = new KixBarcode();
			if (value == BarcodeSymbology.Leitcode)
				newBarcode = new LeitcodeBarcode();
			if (value == BarcodeSymbology.Matrix25)
				newBarcode = new Matrix25Barcode();
			if (value == BarcodeSymbology.MsiPlessey)
				newBarcode = new MSIPlesseyBarcode();
			if (value == BarcodeSymbology.Pharmacode)
			{
				newBarcode = new PharmacodeBarcode();
				((PharmacodeBarcode)newBarcode).WideToNarrowRatio = memo_PharmacodeWideToNarrowRatio;
				((PharmacodeBarcode)newBarcode).BarSpacing = memo_PharmacodeBarSpacing;
			}
			if (value == BarcodeSymbology.Planet)
				newBarcode = new PlanetBarcode();
			if (value == BarcodeSymbology.PostNet)
				newBarcode = new PostnetBarcode();
			if (value == BarcodeSymbology.PZN)
				newBarcode = new PZNBarcode();
			if (value == BarcodeSymbology.Rm4Scc)
				newBarcode = new RM4SCCBarcode();
			if (value == BarcodeSymbology.Scc14)
				newBarcode = new SCC14Barcode();
			if (value == BarcodeSymbology.SingaporePost)
				newBarcode = new SingaporePostBarcode();
			if (value == BarcodeSymbology.Sscc18)
				newBarcode = new SSCC18Barcode();
			if (value == BarcodeSymbology.UpcA)
			{
				newBarcode = new UPCABarcode();
				((UPCABarcode)newBarcode).Supplement = memo_EANSupplement;
				((UPCABarcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((UPCABarcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.UpcE)
			{
				newBarcode = new UPCEBarcode();
				((UPCEBarcode)newBarcode).Supplement = memo_EANSupplement;
				((UPCEBarcode)newBarcode).SupplementDisplayLocation = memo_EANSupplementDisplayLocation;
				((UPCEBarcode)newBarcode).SupplementYDimension = memo_EANSupplementYDimension;
			}
			if (value == BarcodeSymbology.USPSFIM)
				newBarcode = new USPSFIMBarcode();
			if (value == BarcodeSymbology.USPSHorizontalBars)
				newBarcode = new USPSHorizontalBarcode();
			if (value == BarcodeSymbology.USPSPIC)
				newBarcode = new USPSPICBarcode();

			// At this point newBarcode is set only when one of the 1D branches above matched,
			// because the 2D branches come later. That is why the cast to UnidimensionalBarcode
			// holds here; moving a 2D branch above this block would make the cast fail.
			if (newBarcode != null)
			{
				((UnidimensionalBarcode)newBarcode).EnableCheckSum = memo_EnableCheckSum;
				((UnidimensionalBarcode)newBarcode).DisplayCheckSum = memo_DisplayCheckSum;
				((UnidimensionalBarcode)newBarcode).DataDisplayLocation = memo_DataDisplayLocation;
			}

			// The 2D types are created after the 1D block, so they never receive the checksum or
			// text-location memos.
			if (value == BarcodeSymbology.CodablockF)
			{
				newBarcode = new CodablockFBarcode();
				((CodablockFBarcode)newBarcode).Rows = memo_CodablockFRows;
				((CodablockFBarcode)newBarcode).Columns = memo_CodablockFColumns;
			}
			if (value == BarcodeSymbology.Code16K)
			{
				newBarcode = new Code16KBarcode();
				((Code16KBarcode)newBarcode).Rows = memo_Code16KRows;
			}
			if (value == BarcodeSymbology.DataMatrix)
			{
				newBarcode = new DataMatrixBarcode();
				((DataMatrixBarcode)newBarcode).Encoding = memo_DataMatrixEncoding;
				((DataMatrixBarcode)newBarcode).SymbolSize = memo_DataMatrixSymbolSize;
			}
			if (value == BarcodeSymbology.MicroPdf417)
			{
				newBarcode = new MicroPDF417Barcode();
				((MicroPDF417Barcode)newBarcode).SymbolSize = memo_MicroPDF417SymbolSize;
			}
			if (value == BarcodeSymbology.Pdf417)
			{
				newBarcode = new PDF417Barcode();
				((PDF417Barcode)newBarcode).Rows = memo_Pdf417Rows;
				((PDF417Barcode)newBarcode).Columns = memo_Pdf417Columns;
				((PDF417Barcode)newBarcode).ErrorCorrectionLevel = memo_Pdf417ErrorCorrectionLevel;
				((PDF417Barcode)newBarcode).CompactionMode = memo_Pdf417DataCompactionMode;
			}

			// Settings that every barcode type has are copied from the outgoing barcode, so
			// licence, size, colours, font, rotation and quiet zones survive the switch unchanged.
			newBarcode.SerialNumber = this.barcode.SerialNumber;
			newBarcode.XDimension	= this.barcode.XDimension;
			newBarcode.YDimension	= this.barcode.YDimension;
			newBarcode.DimensionUnit = this.barcode.DimensionUnit;
			
			newBarcode.BackColor	= this.barcode.BackColor;
			newBarcode.BarColor		= this.barcode.BarColor;
			newBarcode.TextColor	= this.barcode.TextColor;
			newBarcode.Font			= this.barcode.Font;
			newBarcode.Rotation		= this.barcode.Rotation;
			newBarcode.LeftQuietZone	= this.barcode.LeftQuietZone;
			newBarcode.RightQuietZone	= this.barcode.RightQuietZone;
			newBarcode.TopQuietZone	= this.barcode.TopQuietZone;
			newBarcode.BottomQuietZone	= this.barcode.BottomQuietZone;
			// this.Data returns the pending rejected text if there is one, so switching to a
			// symbology that accepts it clears unsuppotedData and the data becomes drawable. A
			// rejection by the new type keeps or sets the pending value instead.
			try
			{
				newBarcode.Data = this.Data;
				this.unsuppotedData = null;
			}
			catch
			{
				this.unsuppotedData = this.Data;
			}

			this.barcode = null;
			this.barcode = newBarcode;
			newBarcode = null;
			// The symbology field is updated only after the new barcode is installed, so the
			// Symbology getter and the live barcode type agree once this method returns.
			symbology = value;
		}

		#endregion Barcode

		/// <summary>
		/// Invalidate marks the whole client area dirty, and Update then forces OnPaint to run at
		/// once instead of waiting for the message loop.
		/// </summary>
		private void Redraw()
		{
			Invalidate();
			Update();
		}

		/// <summary>
		/// Clears to the barcode's background, centres the barcode in the client area, draws it
		/// unless data is pending rejection, and then draws the border on top so it is never
		/// covered.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(barcode.BackColor);
			SizeF size = barcode.GetSize(e.Graphics.DpiX, e.Graphics.DpiY);
			float xPos, yPos;
			// Centring example: a client area of 250×80 and a barcode size of 200×60 give xPos 25
			// and yPos 10. The values go negative when the barcode is larger than the control.
			xPos = (this.ClientSize.Width - size.Width) / 2;
			yPos = (ClientSize.Height - size.Height) / 2;
			// For rotated barcodes the origin moves to a corner of the centred box: bottom-left
			// for 90°, bottom-right for 180° and top-right for 270°. With the example above and
			// 180°, the origin becomes (225, 70).
			if (barcode.Rotation != BarcodeRotation.NoRotation)
			{
				if (barcode.Rotation == BarcodeRotation.Rotation90Degrees)
					yPos = yPos + size.Height;
				
				if (barcode.Rotation == BarcodeRotation.Rotation180Degrees)
				{
					xPos = xPos + size.Width;
					yPos = yPos + size.Height;
				}
				
				if (barcode.Rotation == BarcodeRotation.Rotation270Degrees)
					xPos = xPos + size.Width;
			}
			// If Draw throws, the area is cleared again so that no partly drawn barcode is left on
			// screen, and the border is still drawn afterwards.
			try
			{
				if (this.unsuppotedData == null)
					barcode.Draw(e.Graphics, xPos, yPos);
			}
			catch
			{
				e.Graphics.Clear(barcode.BackColor);
			}

			DrawBorders(e.Graphics);
		}

		/// <summary>
		/// Repaints at once on every resize, because the centring in OnPaint depends on ClientSize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			Invalidate();
			Update();
			base.OnResize (e);
		}

		/// <summary>
		/// Draw the border arround the barcode control.
		/// </summary>
		/// <param name="g"></param>
		private void DrawBorders(Graphics g)
		{
			// With visual styles on, Sunken draws a one-pixel rectangle in the theme's text-box
			// border colour and ignores BorderColor and BorderWidth. The width and height are
			// reduced by one so the right and bottom edges land inside the client area.
			if(Application.RenderWithVisualStyles && borderStyle == Border3DStyle.Sunken)
			{
				Pen pen = new Pen(VisualStyleInformation.TextControlBorder, 1);
				g.DrawRectangle(pen, 0, 0, this.ClientSize.Width-1, this.ClientSize.Height-1);
				pen.Dispose();
			}
			else
			{
				// Adjust is the only style that uses BorderColor and BorderWidth; with a width of
				// 0 or less it draws no border at all.
				if(borderStyle == Border3DStyle.Adjust)
				{
					if(borderWidth > 0)
					{
						Pen pen = new Pen(borderColor, borderWidth);
						// A pen is centred on its line, so the rectangle is inset by half the
						// width. For example, width 4 on 250×80 gives a rectangle at (2,2) of size
						// 246×76, so the stroke fills the outer 4 pixels; integer division makes
						// an odd width 3 inset by 1.
						g.DrawRectangle(pen, borderWidth/2, borderWidth/2,
							this.ClientSize.Width-borderWidth, this.ClientSize.Height-borderWidth);
						pen.Dispose();
					}
				}
				else 
					ControlPaint.DrawBorder3D(g, this.ClientRectangle, borderStyle);
			}
		}
	}
}
