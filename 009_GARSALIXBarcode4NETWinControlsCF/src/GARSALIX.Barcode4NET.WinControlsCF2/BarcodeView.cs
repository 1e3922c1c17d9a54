/*
 * Displays one barcode object in a Windows Forms control, centered in the client area and framed
 * by an optional border. Most properties pass straight through to that object and repaint the
 * control at once. Settings that apply only to some symbologies are also kept in private fields,
 * so they survive while another symbology is active and are copied onto the new object when
 * Symbology changes. Data the current barcode rejects is held aside and returned by Data, and
 * while it is held the painter draws no bars.
 */
namespace GARSALIX.Barcode4NET.WinControls
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// The control holds one Barcode at a time, and every setter that changes it calls DrawBarcode
	/// so the change shows immediately.
	/// </summary>
	[ToolboxBitmap(typeof(BarcodeView), "BarcodeView.bmp")]
	public class BarcodeView : System.Windows.Forms.Control
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The live object that is measured and drawn; ChangeSymbology replaces it with a fresh
		/// instance of another type, so it is never edited into another kind.
		/// </summary>
		private Barcode barcode;
		/// <summary>
		/// Kept on the control rather than on the barcode, because DrawBorder paints the frame
		/// itself.
		/// </summary>
		private Color borderColor;
		/// <summary>
		/// The fields from here to pharmacodeBarSpacing hold symbology-specific settings. Each
		/// setter writes its field even when the live barcode is of another type, so the value is
		/// ready when ChangeSymbology builds a matching barcode.
		/// </summary>
		private BarcodeTextLocation dataDisplayLocation;
		private bool enableCheckSum;
		private bool displayCheckSum;
		private int codablockFRows;
		private int codablockFColumns;
		private int code16KRows;
		private float code39WideToNarrowRatio;
		private DataMatrixSymbolSize dataMatrixSymbolSize;
		private DataMatrixEncoding dataMatrixEncoding;
		private string eAN128ApplicationIdentifier;
		private string eANSupplement;
		private BarcodeTextLocation eANSupplementDisplayLocation;
		private float eANSupplementYDimension;
		private MicroPDF417SymbolSize microPDF417SymbolSize;
		private int pdf417Rows;
		private int pdf417Columns;
		private PDF417ErrorCorrectionLevel pdf417ErrorCorrectionLevel;
		private PDF417DataCompactionMode pdf417DataCompactionMode;
		private float pharmacodeWideToNarrowRatio;
		private float pharmacodeBarSpacing;
		/// <summary>
		/// Tracks the enum value that matches the type of barcode; it is only changed at the end of
		/// ChangeSymbology, after the new object is in place.
		/// </summary>
		private BarcodeSymbology symbology;
		/// <summary>
		/// Null while barcode holds the data; non-null only when the last assignment was rejected,
		/// and in that state OnPaint skips drawing.
		/// </summary>
		private string data;

		/// <summary>
		/// Starts as a Code39 barcode with sample data, and its settings match the DefaultValue
		/// attributes on the properties below so the designer treats them as unchanged.
		/// </summary>
		public BarcodeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Null means the sample data assigned below is accepted and nothing is pending.
			data = null;
			this.BorderColor = System.Drawing.Color.Black;
			this.symbology = BarcodeSymbology.Code39;
			this.barcode = new Code39Barcode();
			this.barcode.Data = "0123456789";
			((Code39Barcode)this.barcode).WideToNarrowRatio = 3;
			// Pixels with an X dimension of 12 and a Y dimension of 500 match the DefaultValue
			// attributes on XDimension, YDimension and DimensionUnit.
			this.barcode.DimensionUnit = XYDimensionUnit.Pixel;
			this.barcode.XDimension = 12;
			this.barcode.YDimension = 500;
			((UnidimensionalBarcode)((Code39Barcode)this.barcode)).DataDisplayLocation = BarcodeTextLocation.BelowBarcode;
			((UnidimensionalBarcode)((Code39Barcode)this.barcode)).EnableCheckSum = true;
			((Barcode)((Code39Barcode)this.barcode)).Font = this.Font;
			// These cached values repeat the settings just applied to the Code39 object, so a
			// later switch to another 1D symbology starts from the same values.
			this.dataDisplayLocation = BarcodeTextLocation.BelowBarcode;
			this.enableCheckSum = true;
			this.displayCheckSum = false;
			this.code39WideToNarrowRatio = 3;
			this.eAN128ApplicationIdentifier = "";
			this.eANSupplement = "";
			this.eANSupplementDisplayLocation = BarcodeTextLocation.BelowSupplement;
			this.eANSupplementYDimension = 200;
			this.pharmacodeWideToNarrowRatio = 3;
			this.pharmacodeBarSpacing = 40;
			// The CodablockF and Code16K row counts and the PDF417 counts start at the lowest
			// values their setters accept.
			this.codablockFRows = 2;
			this.codablockFColumns = 7;
			this.code16KRows = 2;
			this.dataMatrixSymbolSize = DataMatrixSymbolSize.Default;
			this.dataMatrixEncoding = DataMatrixEncoding.ASCIIMode;
			this.microPDF417SymbolSize = MicroPDF417SymbolSize.Default;
			this.pdf417Rows = 3;
			this.pdf417Columns = 3;
			this.pdf417ErrorCorrectionLevel = PDF417ErrorCorrectionLevel.Level0;
			this.pdf417DataCompactionMode = PDF417DataCompactionMode.Text;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here; the barcode object is left to the
			// garbage collector.
			if( disposing )
			{
				if( components != null )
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
		/// Hidden from the property grid, and assignments are discarded; bars and text take their
		/// colors from BarColor and TextColor.
		/// </summary>
		[Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			get{ return base.ForeColor;}
			set{}
		}

		/// <summary>
		/// Exposes the live barcode object. ChangeSymbology swaps in a new instance, so a reference
		/// taken before a symbology change no longer controls what is drawn.
		/// </summary>
		[Browsable(false)]
		public Barcode Barcode
		{
			get{ return barcode;}
		}

		/// <summary>
		/// Stored on the control and read by DrawBorder; Empty or Transparent turns the frame off.
		/// </summary>
		[Category("Appearance"), Description("The border color for the barcode.")]
		[DefaultValue(typeof(Color), "Black")]
		public Color BorderColor
		{
			get{ return borderColor;}
			set{borderColor = value; DrawBarcode();}
		}

		/// <summary>
		/// Writes both the barcode and the base control, so the area around the centered barcode
		/// has the same color as its background.
		/// </summary>
		[Category("Appearance"), Description("The background color for the barcode.")]
		[DefaultValue(typeof(Color), "White")]
		public override Color BackColor
		{
			get{ return barcode.BackColor;}
			set{barcode.BackColor = value; base.BackColor = value; DrawBarcode();}
		}

		[Category("Appearance"), Description("The color used to draw the bars.")]
		[DefaultValue(typeof(Color), "Black")]
		public Color BarColor
		{
			get{ return barcode.BarColor;}
			set{barcode.BarColor = value; DrawBarcode();}
		}

		[Category("Appearance"), Description("The color used to draw the barcode text.")]
		[DefaultValue(typeof(Color), "Black")]
		public Color TextColor
		{
			get{ return barcode.TextColor;}
			set{barcode.TextColor = value;	DrawBarcode();}
		}

		/// <summary>
		/// Returns the barcode's font, which ChangeSymbology copies to each new barcode.
		/// </summary>
		[Category("Appearance"), Description("The font used to display the barcode data.")]
		public override System.Drawing.Font Font
		{
			get{ return barcode.Font;}
		}

		/// <summary>
		/// The four quiet-zone properties pass through to the barcode and are carried over by
		/// ChangeSymbology when the symbology changes.
		/// </summary>
		[Category("Dimension"), Description("The width of the left quiet zone.")]
		public float LeftQuietZone
		{
			get{ return barcode.LeftQuietZone;}
			set{barcode.LeftQuietZone = value; DrawBarcode();}
		}

		[Category("Dimension"), Description("The width of the right quiet zone.")]
		public float RightQuietZone
		{
			get{ return barcode.RightQuietZone;}
			set{barcode.RightQuietZone = value; DrawBarcode();}
		}

		[Category("Dimension"), Description("The width of the top quiet zone.")]
		public float TopQuietZone
		{
			get{ return barcode.TopQuietZone;}
			set{barcode.TopQuietZone = value; DrawBarcode();}
		}

		[Category("Dimension"), Description("The width of the bottom quiet zone.")]
		public float BottomQuietZone
		{
			get{ return barcode.BottomQuietZone;}
			set{barcode.BottomQuietZone = value; DrawBarcode();}
		}

		/// <summary>
		/// Width of the narrow bar in the unit chosen by DimensionUnit.
		/// </summary>
		[Category("Dimension"), Description("The width of a narrow bar."), DefaultValue(12)]
		public float XDimension
		{
			get{ return barcode.XDimension;}
			set{barcode.XDimension = value; DrawBarcode();}
		}

		[Category("Dimension"), Description("The height of a bar."), DefaultValue(500)]
		public float YDimension
		{
			get{ return barcode.YDimension;}
			set{barcode.YDimension = value; DrawBarcode();}
		}

		[Category("Dimension"), Description("The measure unit for XDimension and YDimension properties."), DefaultValue(XYDimensionUnit.Pixel)]
		public XYDimensionUnit DimensionUnit
		{
			get{ return barcode.DimensionUnit;}
			set{barcode.DimensionUnit = value; DrawBarcode();}
		}

		/// <summary>
		/// Like the other symbology-specific properties, this reads from the live barcode when it
		/// is of the matching type and otherwise from the cached field.
		/// </summary>
		[Category("Symbology - 1D"), Description("The location of the barcode data for 1D barcodes."), DefaultValue(BarcodeTextLocation.BelowBarcode)]
		public BarcodeTextLocation DataDisplayLocation
		{
			get
			{
				if (this.barcode is UnidimensionalBarcode)
					return ((UnidimensionalBarcode)this.barcode).DataDisplayLocation;
				else
					return dataDisplayLocation;
			}
			set
			{
				// Redraws only when the live barcode is affected; the field below is written in
				// every case so ChangeSymbology can apply the value later.
				if (this.barcode is UnidimensionalBarcode)
				{
					((UnidimensionalBarcode)this.barcode).DataDisplayLocation = value;
					DrawBarcode();
				}
				dataDisplayLocation = value;
			}
		}

		/// <summary>
		/// Applied to new 1D barcodes by ChangeSymbology together with DisplayCheckSum and
		/// DataDisplayLocation.
		/// </summary>
		[Category("Symbology - 1D"), Description("Indicates whether the checksum is enabled."), DefaultValue(true)]
		public bool EnableCheckSum
		{
			get
			{
				if (this.barcode is UnidimensionalBarcode)
					return ((UnidimensionalBarcode)this.barcode).EnableCheckSum;
				else
					return enableCheckSum;
			}
			set
			{
				if (this.barcode is UnidimensionalBarcode)
				{
					((UnidimensionalBarcode)this.barcode).EnableCheckSum = value;
					DrawBarcode();
				}
				enableCheckSum = value;
			}
		}

		[Category("Symbology - 1D"), Description("Indicates whether the checksum characters are displayed."), DefaultValue(false)]
		public bool DisplayCheckSum
		{
			get
			{
				if (this.barcode is UnidimensionalBarcode)
					return ((UnidimensionalBarcode)this.barcode).DisplayCheckSum;
				else
					return displayCheckSum;
			}
			set
			{
				if (this.barcode is UnidimensionalBarcode)
				{
					((UnidimensionalBarcode)this.barcode).DisplayCheckSum = value;
					DrawBarcode();
				}
				displayCheckSum = value;
			}
		}

		[Category("Symbology - CodablockF"), Description("The number of rows in a CODABLOCK F barcode."), DefaultValue(2)]
		public int CodablockFRows
		{
			get
			{
				if (this.barcode is CodablockFBarcode)
					return ((CodablockFBarcode)this.barcode).Rows;
				else
					return codablockFRows;
			}
			set
			{
				// Checked before anything is stored, so an out-of-range value leaves both the
				// field and the barcode unchanged. For example, 1 or 45 throws, and 2 through 44
				// are accepted.
				if (value < 2 || value > 44)
					throw new System.ArgumentOutOfRangeException("CodablockFRows");
				if (this.barcode is CodablockFBarcode)
				{
					((CodablockFBarcode)this.barcode).Rows = value;
					DrawBarcode();
				}
				codablockFRows = value;
			}
		}

		[Category("Symbology - CodablockF"), Description("The number of columns in a CODABLOCK F barcode."), DefaultValue(7)]
		public int CodablockFColumns
		{
			get
			{
				if (this.barcode is CodablockFBarcode)
					return ((CodablockFBarcode)this.barcode).Columns;
				else
					return codablockFColumns;
			}
			set
			{
				// Accepted range is 7 through 65 columns; for example, 6 throws before reaching
				// the barcode.
				if (value < 7 || value > 65)
					throw new System.ArgumentOutOfRangeException("CodablockFColumns");
				if (this.barcode is CodablockFBarcode)
				{
					((CodablockFBarcode)this.barcode).Columns = value;
					DrawBarcode();
				}
				codablockFColumns = value;
			}
		}

		[Category("Symbology - Code16K"), Description("The number of rows in a Code 16K barcode."), DefaultValue(2)]
		public int Code16KRows
		{
			get
			{
				if (this.barcode is Code16KBarcode)
					return ((Code16KBarcode)this.barcode).Rows;
				else
					return code16KRows;
			}
			set
			{
				// Zero is allowed as well as 2 through 16; for example, 0 passes, 1 throws and 17
				// throws.
				if ((value < 2 && value != 0) || value > 16)
					throw new System.ArgumentOutOfRangeException("Code16KRows");
				if (this.barcode is Code16KBarcode)
				{
					((Code16KBarcode)this.barcode).Rows = value;
					DrawBarcode();
				}
				code16KRows = value;
			}
		}

		[Category("Symbology - Code39"), Description("The ratio between wide and narrow bars."), DefaultValue(3)]
		public float Code39WideToNarrowRatio
		{
			get
			{
				if (this.barcode is Code39Barcode)
					return ((Code39Barcode)this.barcode).WideToNarrowRatio;
				else
					return code39WideToNarrowRatio;
			}
			set
			{
				// A ratio must be positive; 0 or a negative value throws and leaves the previous
				// ratio in place.
				if (value <= 0)
					throw new System.ArgumentOutOfRangeException("Code39WideToNarrowRatio");
				// Code32 and Code39Extended are not checked here, so for them only the cached
				// field changes. ChangeSymbology applies that field when one of those types is
				// built.
				if (this.barcode is Code39Barcode)
				{
					((Code39Barcode)this.barcode).WideToNarrowRatio = value;
					DrawBarcode();
				}
				code39WideToNarrowRatio = value;
			}
		}

		[Category("Symbology - DataMatrix"), Description("The size of the DataMatrix barcode."), DefaultValue(DataMatrixSymbolSize.Default)]
		public DataMatrixSymbolSize DataMatrixSymbolSize
		{
			get
			{
				if (this.barcode is DataMatrixBarcode)
					return ((DataMatrixBarcode)this.barcode).SymbolSize;
				else
					return dataMatrixSymbolSize;
			}
			set
			{
				if (this.barcode is DataMatrixBarcode)
				{
					((DataMatrixBarcode)this.barcode).SymbolSize = value;
					DrawBarcode();
				}
				dataMatrixSymbolSize = value;
			}
		}

		[Category("Symbology - DataMatrix"), Description("The encoding of the DataMatrix barcode."), DefaultValue(DataMatrixEncoding.ASCIIMode)]
		public DataMatrixEncoding DataMatrixEncoding
		{
			get
			{
				if (this.barcode is DataMatrixBarcode)
					return ((DataMatrixBarcode)this.barcode).Encoding;
				else
					return dataMatrixEncoding;
			}
			set
			{
				if (this.barcode is DataMatrixBarcode)
				{
					((DataMatrixBarcode)this.barcode).Encoding = value;
					DrawBarcode();
				}
				dataMatrixEncoding = value;
			}
		}

		[Category("Symbology - EAN-128"), Description("The application identifier for the barcode."), DefaultValue("")]
		public string EAN128ApplicationIdentifier
		{
			get
			{
				if (this.barcode is EAN128Barcode)
					return ((EAN128Barcode)this.barcode).ApplicationIdentifier;
				else
					return eAN128ApplicationIdentifier;
			}
			set
			{
				if (this.barcode is EAN128Barcode)
				{
					((EAN128Barcode)this.barcode).ApplicationIdentifier = value;
					DrawBarcode();
				}
				eAN128ApplicationIdentifier = value;
			}
		}

		[Category("Symbology - EAN/UPC based barcodes"), Description("The data encoded as a supplement barcode."), DefaultValue("")]
		public string EANSupplement
		{
			get
			{
				// The EANBarcode type covers the EAN, ISBN, ISMN, ISSN, JAN and UPC objects that
				// ChangeSymbology gives supplement settings.
				if (this.barcode is EANBarcode)
					return ((EANBarcode)this.barcode).Supplement;
				else
					return eANSupplement;
			}
			set
			{
				EAN13Barcode barcode = new EAN13Barcode();
				barcode.Supplement = value;
				if (this.barcode is EANBarcode)
				{
					((EANBarcode)this.barcode).Supplement = value;
					DrawBarcode();
				}
				eANSupplement = value;
			}
		}

		[Category("Symbology - EAN/UPC based barcodes"), Description("The location of the supplement text for EAN based barcodes."), DefaultValue(BarcodeTextLocation.BelowSupplement)]
		public BarcodeTextLocation EANSupplementDisplayLocation
		{
			get
			{
				if (this.barcode is EANBarcode)
					return ((EANBarcode)this.barcode).SupplementDisplayLocation;
				else
					return eANSupplementDisplayLocation;
			}
			set
			{
				if (this.barcode is EANBarcode)
				{
					((EANBarcode)this.barcode).SupplementDisplayLocation = value;
					DrawBarcode();
				}
				eANSupplementDisplayLocation = value;
			}
		}

		[Category("Symbology - EAN/UPC based barcodes"), Description("The height of a bar in the supplement barcode."), DefaultValue(200)]
		public float EANSupplementYDimension
		{
			get
			{
				if (this.barcode is EANBarcode)
					return ((EANBarcode)this.barcode).SupplementYDimension;
				else
					return eANSupplementYDimension;
			}
			set
			{
				// Must be positive; zero or negative throws before the field or barcode is
				// touched.
				if (value <= 0)
					throw new System.ArgumentOutOfRangeException("EANSupplementYDimension");
				if (this.barcode is EANBarcode)
				{
					((EANBarcode)this.barcode).SupplementYDimension = value;
					DrawBarcode();
				}
				eANSupplementYDimension = value;
			}
		}

		[Category("Symbology - MicroPDF417"), Description("The size of the MicroPDF417 barcode."), DefaultValue(MicroPDF417SymbolSize.Default)]
		public MicroPDF417SymbolSize MicroPDF417SymbolSize
		{
			get
			{
				if (this.barcode is MicroPDF417Barcode)
					return ((MicroPDF417Barcode)this.barcode).SymbolSize;
				else
					return microPDF417SymbolSize;
			}
			set
			{
				if (this.barcode is MicroPDF417Barcode)
				{
					((MicroPDF417Barcode)this.barcode).SymbolSize = value;
					DrawBarcode();
				}
				microPDF417SymbolSize = value;
			}
		}

		[Category("Symbology - PDF417"), Description("The number of rows in a PDF417 barcode."), DefaultValue(3)]
		public int Pdf417Rows
		{
			get
			{
				if (this.barcode is PDF417Barcode)
					return ((PDF417Barcode)this.barcode).Rows;
				else
					return pdf417Rows;
			}
			set
			{
				// Zero or 3 through 90 passes; for example, 2 throws and 90 passes. The columns
				// setter below uses the same rule.
				if ((value < 3 && value != 0) || value > 90)
					throw new System.ArgumentOutOfRangeException("Pdf417Rows");
				if (this.barcode is PDF417Barcode)
				{
					((PDF417Barcode)this.barcode).Rows = value;
					DrawBarcode();
				}
				pdf417Rows = value;
			}
		}

		[Category("Symbology - PDF417"), Description("The number of columns in a PDF417 barcode."), DefaultValue(3)]
		public int Pdf417Columns
		{
			get
			{
				if (this.barcode is PDF417Barcode)
					return ((PDF417Barcode)this.barcode).Columns;
				else
					return pdf417Columns;
			}
			set
			{
				if ((value < 3 && value != 0) || value > 90)
					throw new System.ArgumentOutOfRangeException("Pdf417Columns");
				if (this.barcode is PDF417Barcode)
				{
					((PDF417Barcode)this.barcode).Columns = value;
					DrawBarcode();
				}
				pdf417Columns = value;
			}
		}

		[Category("Symbology - PDF417"), Description("The level of error correction in a PDF417 barcode."), DefaultValue(PDF417ErrorCorrectionLevel.Level0)]
		public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
		{
			get
			{
				if (this.barcode is PDF417Barcode)
					return ((PDF417Barcode)this.barcode).ErrorCorrectionLevel;
				else
					return pdf417ErrorCorrectionLevel;
			}
			set
			{
				if (this.barcode is PDF417Barcode)
				{
					((PDF417Barcode)this.barcode).ErrorCorrectionLevel = value;
					DrawBarcode();
				}
				pdf417ErrorCorrectionLevel = value;
			}
		}

		[Category("Symbology - PDF417"), Description("The data compaction mode in a PDF417 barcode."), DefaultValue(PDF417DataCompactionMode.Text)]
		public PDF417DataCompactionMode Pdf417DataCompactionMode
		{
			get
			{
				if (this.barcode is PDF417Barcode)
					return ((PDF417Barcode)this.barcode).CompactionMode;
				else
					return pdf417DataCompactionMode;
			}
			set
			{
				if (this.barcode is PDF417Barcode)
				{
					((PDF417Barcode)this.barcode).CompactionMode = value;
					DrawBarcode();
				}
				pdf417DataCompactionMode = value;
			}
		}

		[Category("Symbology - Pharmacode"), Description("The ratio between wide and narrow bars."), DefaultValue(3)]
		public float PharmacodeWideToNarrowRatio
		{
			get
			{
				if (this.barcode is PharmacodeBarcode)
					return ((PharmacodeBarcode)this.barcode).WideToNarrowRatio;
				else
					return pharmacodeWideToNarrowRatio;
			}
			set
			{
				// Must be positive, like the Code39 ratio; the value is applied to new Pharmacode
				// barcodes by ChangeSymbology.
				if (value <= 0)
					throw new System.ArgumentOutOfRangeException("PharmacodeWideToNarrowRatio");
				if (this.barcode is PharmacodeBarcode)
				{
					((PharmacodeBarcode)this.barcode).WideToNarrowRatio = value;
					DrawBarcode();
				}
				pharmacodeWideToNarrowRatio = value;
			}
		}

		[Category("Symbology - Pharmacode"), Description("The spacing between bars."), DefaultValue(3)]
		public float PharmacodeBarSpacing
		{
			get
			{
				if (this.barcode is PharmacodeBarcode)
					return ((PharmacodeBarcode)this.barcode).BarSpacing;
				else
					return pharmacodeBarSpacing;
			}
			set
			{
				if (value <= 0)
					throw new System.ArgumentOutOfRangeException("PharmacodeBarSpacing");
				if (this.barcode is PharmacodeBarcode)
				{
					((PharmacodeBarcode)this.barcode).BarSpacing = value;
					DrawBarcode();
				}
				pharmacodeBarSpacing = value;
			}
		}

		[Category("Barcode"), Description("The Barcode4NET serial number."), RefreshProperties(RefreshProperties.All), DefaultValue("")]
		public string SerialNumber
		{
			// Read from the live barcode; ChangeSymbology copies it onto each replacement.
			get { return barcode.SerialNumber;}
			set {DrawBarcode();}
		}

		/// <summary>
		/// RefreshProperties.All makes the property grid reload every property, since switching
		/// symbology changes what the getters return.
		/// </summary>
		[Category("Barcode"), Description("Indicates the type of the barcode displayed in the control."), RefreshProperties(RefreshProperties.All), DefaultValue(BarcodeSymbology.Code39)]
		public BarcodeSymbology Symbology
		{
			get{ return symbology;}
			// The barcode is replaced first and then repainted, so the repaint uses the new
			// object.
			set{ChangeSymbology(value); DrawBarcode();}
		}

		[Category("Barcode"), Description("The data encoded as barcode."), DefaultValue("0123456789")]
		public string Data
		{
			// Returns the pending rejected text if there is one, so the user sees what they typed
			// rather than the barcode's last accepted data.
			get{ return (data == null? barcode.Data : data);}
			set
			{
				// The barcode throws when it rejects the value. Clearing data on success drops any
				// earlier rejected text; on failure the text is kept so OnPaint draws no bars. For
				// example, letters given to a numeric symbology stay in data and the control shows
				// only background and border.
				try
				{
					barcode.Data = value;
					data = null;
				}
				catch
				{
					data = value;
				}

				DrawBarcode();
			}
		}

		/// <summary>
		/// Starts from the ten-digit default and replaces it when the symbology matches one of the
		/// listed entries; any symbology not listed gets the default.
		/// </summary>
		private string GetSampleData(BarcodeSymbology sym)
		{
			string sampleData = "0123456789";
			if (sym == BarcodeSymbology.Code32)
				sampleData = "12345678";
			if (sym == BarcodeSymbology.EAN13)
				sampleData = "012345678901";
			if (sym == BarcodeSymbology.EAN8)
				sampleData = "0123456";
			if (sym == BarcodeSymbology.FedExGround96)
				sampleData = "963456789012345678901";
			if (sym == BarcodeSymbology.Identcode)
				sampleData = "12345678901";
			if (sym == BarcodeSymbology.ISBN)
				sampleData = "012345678";
			if (sym == BarcodeSymbology.ISMN)
				sampleData = "012345678";
			if (sym == BarcodeSymbology.ISSN)
				sampleData = "012345678";
			if (sym == BarcodeSymbology.JAN13)
				sampleData = "0123456789";
			if (sym == BarcodeSymbology.Leitcode)
				sampleData = "1234567890123";
			if (sym == BarcodeSymbology.Pharmacode)
				sampleData = "12345";
			if (sym == BarcodeSymbology.Planet)
				sampleData = "012345678901";
			if (sym == BarcodeSymbology.Postnet)
				sampleData = "01234";
			if (sym == BarcodeSymbology.PZN)
				sampleData = "123456";
			if (sym == BarcodeSymbology.SCC14)
				sampleData = "0123456789012";
			if (sym == BarcodeSymbology.SSCC18)
				sampleData = "01234567890123456";
			if (sym == BarcodeSymbology.UPCA)
				sampleData = "0123456789";
			if (sym == BarcodeSymbology.UPCE)
				sampleData = "012345";
			if (sym == BarcodeSymbology.USPSFIM)
				sampleData = "A";
			if (sym == BarcodeSymbology.USPSHorizontal)
				sampleData = "111111";
			if (sym == BarcodeSymbology.USPSPIC)
				sampleData = "912345678901234567890";
			return sampleData;
		}

		/// <summary>
		/// Builds a new barcode of the requested type, applies the cached symbology settings,
		/// copies the shared appearance from the current barcode, moves the data across, and only
		/// then replaces barcode and symbology.
		/// </summary>
		private void ChangeSymbology(BarcodeSymbology sym)
		{
			Barcode tempBarcode = null;
			if (sym == BarcodeSymbology.Codabar)
				tempBarcode = new CodabarBarcode();
			if (sym == BarcodeSymbology.Code11)
				tempBarcode = new Code11Barcode();
			if (sym == BarcodeSymbology.Code128A)
				tempBarcode = new Code128ABarcode();
			if (sym == BarcodeSymbology.Code128B)
				tempBarcode = new Code128BBarcode();
			if (sym == BarcodeSymbology.Code128C)
				tempBarcode = new Code128CBarcode();
			if (sym == BarcodeSymbology.Code25)
				tempBarcode = new Code25Barcode();
			if (sym == BarcodeSymbology.Code25Interleaved)
				tempBarcode = new Code25InterleavedBarcode();
			// Code32, Code39 and Code39Extended share one cached wide-to-narrow ratio, so a ratio
			// set under one carries over to the others.
			if (sym == BarcodeSymbology.Code32)
			{
				tempBarcode = new Code32Barcode();
				((Code32Barcode)tempBarcode).WideToNarrowRatio = this.code39WideToNarrowRatio;
			}
			if (sym == BarcodeSymbology.Code39)
			{
				tempBarcode = new Code39Barcode();
				((Code39Barcode)tempBarcode).WideToNarrowRatio = this.code39WideToNarrowRatio;
			}
			if (sym == BarcodeSymbology.Code39Extended)
			{
				tempBarcode = new Code39ExtendedBarcode();
				((Code39ExtendedBarcode)tempBarcode).WideToNarrowRatio = this.code39WideToNarrowRatio;
			}
			if (sym == BarcodeSymbology.Code93)
				tempBarcode = new Code93Barcode();
			if (sym == BarcodeSymbology.Code93Extended)
				tempBarcode = new Code93ExtendedBarcode();
			if (sym == BarcodeSymbology.COOP25)
				tempBarcode = new COOP25Barcode();
			if (sym == BarcodeSymbology.EAN128)
			{
				tempBarcode = new EAN128Barcode();
				((EAN128Barcode)tempBarcode).ApplicationIdentifier = this.eAN128ApplicationIdentifier;
			}
			// Each EAN/UPC-based branch copies the same three cached supplement settings.
			if (sym == BarcodeSymbology.EAN13)
			{
				tempBarcode = new EAN13Barcode();
				((EAN13Barcode)tempBarcode).Supplement = this.eANSupplement;
				((EAN13Barcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((EAN13Barcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.EAN8)
			{
				tempBarcode = new EAN8Barcode();
				((EAN8Barcode)tempBarcode).Supplement = this.eANSupplement;
				((EAN8Barcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((EAN8Barcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.FedExGround96)
				tempBarcode = new FedExGround96Barcode();
			if (sym == BarcodeSymbology.IATA25)
				tempBarcode = new IATA25Barcode();
			if (sym == BarcodeSymbology.Identcode)
				tempBarcode = new IdentcodeBarcode();
			if (sym == BarcodeSymbology.ISBN)
			{
				tempBarcode = new ISBNBarcode();
				((ISBNBarcode)tempBarcode).Supplement = this.eANSupplement;
				((ISBNBarcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((ISBNBarcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.ISMN)
			{
				tempBarcode = new ISMNBarcode();
				((ISMNBarcode)tempBarcode).Supplement = this.eANSupplement;
				((ISMNBarcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((ISMNBarcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.ISSN)
			{
				tempBarcode = new ISSNBarcode();
				((ISSNBarcode)tempBarcode).Supplement = this.eANSupplement;
				((ISSNBarcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((ISSNBarcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.JAN13)
			{
				tempBarcode = new JAN13Barcode();
				((JAN13Barcode)tempBarcode).Supplement = this.eANSupplement;
				((JAN13Barcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((JAN13Barcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.Kix)
				tempBarcode = new KixBarcode();
			if (sym == BarcodeSymbology.Leitcode)
				tempBarcode = new LeitcodeBarcode();
			if (sym == BarcodeSymbology.Matrix25)
				tempBarcode = new Matrix25Barcode();
			if (sym == BarcodeSymbology.MSIPlessey)
				tempBarcode = new MSIPlesseyBarcode();
			if (sym == BarcodeSymbology.Pharmacode)
			{
				tempBarcode = new PharmacodeBarcode();
				((PharmacodeBarcode)tempBarcode).WideToNarrowRatio = this.pharmacodeWideToNarrowRatio;
				((PharmacodeBarcode)tempBarcode).BarSpacing = this.pharmacodeBarSpacing;
			}
			if (sym == BarcodeSymbology.Planet)
				tempBarcode = new PlanetBarcode();
			if (sym == BarcodeSymbology.Postnet)
				tempBarcode = new PostnetBarcode();
			if (sym == BarcodeSymbology.PZN)
				tempBarcode = new PZNBarcode();
			if (sym == BarcodeSymbology.RM4SCC)
				tempBarcode = new RM4SCCBarcode();
			if (sym == BarcodeSymbology.SCC14)
				tempBarcode = new SCC14Barcode();
			if (sym == BarcodeSymbology.SingaporePost)
				tempBarcode = new SingaporePostBarcode();
			if (sym == BarcodeSymbology.SSCC18)
				tempBarcode = new SSCC18Barcode();
			if (sym == BarcodeSymbology.UPCA)
			{
				tempBarcode = new UPCABarcode();
				((UPCABarcode)tempBarcode).Supplement = this.eANSupplement;
				((UPCABarcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((UPCABarcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.UPCE)
			{
				tempBarcode = new UPCEBarcode();
				((UPCEBarcode)tempBarcode).Supplement = this.eANSupplement;
				((UPCEBarcode)tempBarcode).SupplementDisplayLocation = this.eANSupplementDisplayLocation;
				((UPCEBarcode)tempBarcode).SupplementYDimension = this.eANSupplementYDimension;
			}
			if (sym == BarcodeSymbology.USPSFIM)
				tempBarcode = new USPSFIMBarcode();
			if (sym == BarcodeSymbology.USPSHorizontal)
				tempBarcode = new USPSHorizontalBarcode();
			if (sym == BarcodeSymbology.USPSPIC)
				tempBarcode = new USPSPICBarcode();
			// This check runs before the 2D branches below assign tempBarcode. When a 2D symbology
			// is requested, tempBarcode is still null here, so the cast to UnidimensionalBarcode
			// is applied only to the 1D types built above.
			if (tempBarcode != null)
			{
				((UnidimensionalBarcode)tempBarcode).EnableCheckSum = this.enableCheckSum;
				((UnidimensionalBarcode)tempBarcode).DisplayCheckSum = this.displayCheckSum;
				((UnidimensionalBarcode)tempBarcode).DataDisplayLocation = this.dataDisplayLocation;
			}
			// The 2D types get only their own cached settings; checksum and text location do not
			// apply to them.
			if (sym == BarcodeSymbology.CodablockF)
			{
				tempBarcode = new CodablockFBarcode();
				((CodablockFBarcode)tempBarcode).Rows = this.codablockFRows;
				((CodablockFBarcode)tempBarcode).Columns = this.codablockFColumns;
			}
			if (sym == BarcodeSymbology.Code16K)
			{
				tempBarcode = new Code16KBarcode();
				((Code16KBarcode)tempBarcode).Rows = this.code16KRows;
			}
			if (sym == BarcodeSymbology.DataMatrix)
			{
				tempBarcode = new DataMatrixBarcode();
				((DataMatrixBarcode)tempBarcode).Encoding = this.dataMatrixEncoding;
				((DataMatrixBarcode)tempBarcode).SymbolSize = this.dataMatrixSymbolSize;
			}
			if (sym == BarcodeSymbology.MicroPDF417)
			{
				tempBarcode = new MicroPDF417Barcode();
				((MicroPDF417Barcode)tempBarcode).SymbolSize = this.microPDF417SymbolSize;
			}
			if (sym == BarcodeSymbology.PDF417)
			{
				tempBarcode = new PDF417Barcode();
				((PDF417Barcode)tempBarcode).Rows = this.pdf417Rows;
				((PDF417Barcode)tempBarcode).Columns = this.pdf417Columns;
				((PDF417Barcode)tempBarcode).ErrorCorrectionLevel = this.pdf417ErrorCorrectionLevel;
				((PDF417Barcode)tempBarcode).CompactionMode = this.pdf417DataCompactionMode;
			}

			// Appearance, size and quiet zones come from the outgoing barcode rather than from
			// cached fields, because those properties always write straight to the live object.
			tempBarcode.SerialNumber = barcode.SerialNumber;
			tempBarcode.XDimension = barcode.XDimension;
			tempBarcode.YDimension = barcode.YDimension;
			tempBarcode.DimensionUnit = barcode.DimensionUnit;
			tempBarcode.BackColor = barcode.BackColor;
			tempBarcode.BarColor = barcode.BarColor;
			tempBarcode.TextColor = barcode.TextColor;
			tempBarcode.Font = barcode.Font;
			tempBarcode.LeftQuietZone = barcode.LeftQuietZone;
			tempBarcode.RightQuietZone = barcode.RightQuietZone;
			tempBarcode.TopQuietZone = barcode.TopQuietZone;
			tempBarcode.BottomQuietZone = barcode.BottomQuietZone;
			try
			{
				// Data is read through the property while barcode still points to the old object,
				// so it yields either the pending text or the old barcode's data. If the new type
				// rejects it, the text becomes pending and nothing is drawn until valid data is
				// set.
				tempBarcode.Data = Data;
				data = null;
			}
			catch
			{
				data = Data;
			}

			// The swap happens only after the new object is fully configured, so the control keeps
			// its old barcode if construction or setup throws earlier.
			barcode = null;
			barcode = tempBarcode;
			tempBarcode = null;
			symbology = sym;
		}

		/// <summary>
		/// Invalidate marks the whole client area dirty and Update paints it immediately instead of
		/// waiting for the message queue.
		/// </summary>
		private void DrawBarcode()
		{
			Invalidate();
			Update();
		}

		/// <summary>
		/// Clears to the barcode's back color, draws the barcode centered, then draws the border
		/// last so it sits on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.Clear(barcode.BackColor);

			System.Drawing.SizeF size = barcode.GetSize();
			// Centering offset: a client area 300 wide with a barcode 200 wide gives Xpos 50; a
			// barcode wider than the control gives a negative offset and is clipped equally on
			// both sides.
			float Xpos = (ClientSize.Width - size.Width) / 2;
			float Ypos = (ClientSize.Height - size.Height) / 2;

			try
			{
				// Nothing is drawn while rejected data is pending.
				if (data == null)
					barcode.Draw(e.Graphics, Xpos, Ypos);
			}
			catch
			{
				// If drawing throws, clearing again removes any partly drawn bars, leaving only
				// background and border.
				e.Graphics.Clear(barcode.BackColor);
			}

			DrawBorder(e.Graphics);
		}

		/// <summary>
		/// The centered position depends on ClientSize, so the control repaints on every resize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			DrawBarcode();
			base.OnResize(e);
		}

		private void DrawBorder(Graphics g)
		{
			// Color.Empty and Color.Transparent both mean no border.
			if (!borderColor.Equals(System.Drawing.Color.Empty) && !borderColor.Equals(System.Drawing.Color.Transparent))
			{
				Pen p = new Pen(BorderColor);
				// The width and height are reduced by one because DrawRectangle covers one pixel
				// beyond its given size; a 100-pixel-wide control gets a frame running from x 0 to
				// 99, inside the client area.
				g.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
				// The pen is created per paint and released right after use.
				p.Dispose();
			}
		}
	}
}
