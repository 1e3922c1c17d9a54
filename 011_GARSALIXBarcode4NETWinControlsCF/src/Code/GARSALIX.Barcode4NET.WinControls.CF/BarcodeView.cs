/*
 * A Windows Forms control that holds one barcode object, forwards its appearance and symbology
 * settings to it, and paints it centered in the client area with an optional one-pixel border.
 * Settings that apply to only some symbologies are also kept in private fields, so they survive a
 * symbology change: their getters read the live barcode when its type matches and otherwise return
 * the stored value. Changing the symbology builds a new barcode object, fills it from those fields
 * and from the current barcode's shared settings, and then replaces the current one. Data the
 * current barcode rejects is held as pending text, and painting skips the symbol until some
 * barcode accepts that text. Every setter that changes what is shown ends with a synchronous
 * repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace GARSALIX.Barcode4NET.WinControls
{
	/// <summary>
	/// Windows Forms control for displaying bar codes.
	/// </summary>
	public class BarcodeView : System.Windows.Forms.Control
	{		
		/// <summary>
		/// Container created by InitializeComponent; Dispose releases it when the control is
		/// disposed.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The live barcode that every forwarding property reads and writes; it is replaced, not
		/// mutated in type, when the symbology changes.
		/// </summary>
		private Barcode _barcode = null;
		/// <summary>
		/// Border color used by DrawBorder; Color.Empty or Color.Transparent turn the border off.
		/// </summary>
		private Color _borderColor = Color.Black;
		/// <summary>
		/// Cached copies of the linear-barcode settings, applied to each new linear barcode built
		/// in SetSymbology and returned by the getters while the current barcode is not linear.
		/// </summary>
		private BarcodeTextLocation _dataDisplayLocation = BarcodeTextLocation.Bottom;
		private bool _enableCheckSum = true;
		private bool _displayCheckSum = false;

		/// <summary>
		/// Cached two-dimensional settings, kept whether or not the current barcode uses them, so
		/// switching to CodablockF or Code16K later restores them.
		/// </summary>
		private int _codablockFRows = 2;
		private int _codablockFColumns = 7;
		private int _code16KRows = 2;
		
		/// <summary>
		/// Cached wide-to-narrow ratio, reused for Code32, Code39 and Code39Extended barcodes.
		/// </summary>
		private float _code39WideToNarrowRatio = 3.0f;

		/// <summary>
		/// Cached Data Matrix settings applied when a DataMatrixBarcode is created.
		/// </summary>
		private DataMatrixSymbolSize _dataMatrixSymbolSize = DataMatrixSymbolSize.Automatic;
		private DataMatrixEncoding _dataMatrixEncoding = DataMatrixEncoding.AUTO;

		/// <summary>
		/// Cached EAN settings; the supplement values are copied into every EAN-family barcode
		/// (EAN13, EAN8, ISBN, ISMN, ISSN, JAN13, UPCA, UPCE).
		/// </summary>
		private string _eanApplicationIdentifier = "";
		private string _eanSupplement = "";
		private BarcodeTextLocation _eanSupplementDisplayLocation = BarcodeTextLocation.Top;
		private float _eanSupplementYDimension = 200;

		private MicroPDF417SymbolSize _microPDF417SymbolSize = MicroPDF417SymbolSize.Automatic;
		private int _pdf417Rows = 3;
		private int _pdf417Columns = 3;
		private PDF417ErrorCorrectionLevel _pdf417ErrorCorrectionLevel = PDF417ErrorCorrectionLevel.Default;
		private PDF417DataCompactionMode _pdf417DataCompactionMode = PDF417DataCompactionMode.Default;
		
		/// <summary>
		/// Cached Pharmacode settings; both must stay positive, as enforced by their property
		/// setters.
		/// </summary>
		private float _pharmacodeWideToNarrowRatio = 3.0f;
		private float _pharmacodeBarSpacing = 40.0f;

		/// <summary>
		/// Symbology last applied by SetSymbology; it is only updated once the new barcode has
		/// replaced the old one.
		/// </summary>
		private BarcodeSymbology _symbology = BarcodeSymbology.Code39;
		/// <summary>
		/// Text the current barcode rejected; while non-null, Data returns it and OnPaint draws no
		/// symbol.
		/// </summary>
		private string _textToEncode = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeView"/> class.
        /// </summary>
		public BarcodeView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Create Code 39 barcode, set the default properties.
			_barcode = new Code39Barcode();
			// The control starts as a Code 39 symbol with sample digits, 12-mil bars 500 mils tall
			// and the text below.
			_barcode.Data = "0123456789";
			((Code39Barcode)_barcode).WideToNarrowRatio = _code39WideToNarrowRatio;
            _barcode.DimensionUnit = XYDimensionUnit.Mils;
            _barcode.XDimension = 12f;
            _barcode.YDimension = 500f;
			((UnidimensionalBarcode)_barcode).DataDisplayLocation = BarcodeTextLocation.Bottom;
			((UnidimensionalBarcode)_barcode).EnableCheckSum = true;
			((Barcode)_barcode).Font = this.Font;

			// These assignments repeat the field initializers, so the cached values match the
			// initial Code 39 barcode exactly.
			_dataDisplayLocation = BarcodeTextLocation.Bottom;
			_enableCheckSum = true;
			_displayCheckSum = false;

			_eanSupplement = "";
			_eanSupplementDisplayLocation = BarcodeTextLocation.Top;
			_eanSupplementYDimension = 200;

			_pharmacodeWideToNarrowRatio = 3.0f;
			_pharmacodeBarSpacing = 40.0f;

			_eanApplicationIdentifier = "";

			_codablockFRows = 2;
			_codablockFColumns = 7;
			_code16KRows = 2;

			_code39WideToNarrowRatio = 3.0f;

			_dataMatrixSymbolSize = DataMatrixSymbolSize.Automatic;
			_dataMatrixEncoding = DataMatrixEncoding.AUTO;

			_microPDF417SymbolSize = MicroPDF417SymbolSize.Automatic;
			_pdf417Rows = 3;
			_pdf417Columns = 3;
			_pdf417ErrorCorrectionLevel = PDF417ErrorCorrectionLevel.Default;
			_pdf417DataCompactionMode = PDF417DataCompactionMode.Default;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal (disposing true) releases the component container; the base
			// class always gets the call.
			if(disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

        /// <summary>
        /// Gets or sets the foreground color of the control.
        /// </summary>
		public override System.Drawing.Color ForeColor
		{
			// Foreground color plays no part in drawing; bar and text colors are set through
			// BarColor and TextColor.
			get
			{
				return base.ForeColor;
			}
			set
			{
				// Changing the ForeColor has no effect.
			}
		}

        /// <summary>
        /// Gets the currently used barcode object.
        /// </summary>
		public Barcode Barcode
		{
			// Exposes the live object, so changes made directly on it bypass the cached fields and
			// the automatic repaint.
			get
			{
				return _barcode;
			}
		}

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				// The border is drawn by the control, not the barcode, so only the local field
				// changes.
				_borderColor = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the background color of the control.
        /// </summary>
		public override Color BackColor
		{
			get
			{
				// The barcode's own background is the source of truth; OnPaint clears with it.
				return _barcode.BackColor;
			}
			set
			{
				// Both the barcode and the base control get the color, so the area around the
				// centered symbol matches it.
				_barcode.BackColor = value;
				base.BackColor = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the barcode bar color.
        /// </summary>
		public Color BarColor
		{
			get
			{
				return _barcode.BarColor;
			}
			set
			{
				_barcode.BarColor = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the text color.
        /// </summary>
		public Color TextColor
		{
			get
			{
				return _barcode.TextColor;
			}
			set
			{
				_barcode.TextColor = value;
				RefreshControl();
			}
		}
		
        /// <summary>
        /// Gets or sets the text font.
        /// </summary>
		public override Font Font
		{
			get
			{
				// The barcode's font is returned so the text drawn under the bars and the reported
				// Font agree.
				return _barcode.Font;
			}
			set
			{
				_barcode.Font = value;
				// The base font is updated as well, so the Control base class sees the same font
				// value.
				base.Font = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the left quiet zone size (X-dimension units).
        /// </summary>
		public System.Single LeftQuietZone
		{
			get
			{
				return _barcode.LeftQuietZone;
			}
			set
			{
				// Quiet zones live only on the barcode; SetSymbology copies all four to the next
				// barcode.
				_barcode.LeftQuietZone = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the right quiet zone size (X-dimension units).
        /// </summary>
		public System.Single RightQuietZone
		{
			get
			{
				return _barcode.RightQuietZone;
			}
			set
			{
				_barcode.RightQuietZone = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the top quiet zone size (X-dimension units).
        /// </summary>
		public System.Single TopQuietZone
		{
			get
			{
				return _barcode.TopQuietZone;
			}
			set
			{
				_barcode.TopQuietZone = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the bottom quiet zone size (X-dimension units).
        /// </summary>
		public System.Single BottomQuietZone
		{
			get
			{
				return _barcode.BottomQuietZone;
			}
			set
			{
				_barcode.BottomQuietZone = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the bar code X-dimension.
        /// </summary>
		public System.Single XDimension
		{
			get
			{
				return _barcode.XDimension;
			}
			set
			{
				// X and Y dimensions are interpreted in DimensionUnit; the initial values are 12
				// and 500 mils.
				_barcode.XDimension = value;
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the bar code Y-dimension.
        /// </summary>
		public System.Single YDimension
		{
			get
			{
				return _barcode.YDimension;
			}
			set
			{
				_barcode.YDimension = value;
				RefreshControl();
			}
		}
		
        /// <summary>
        /// Gets or sets the unit used for setting the X and Y dimensions.
        /// </summary>
		public XYDimensionUnit DimensionUnit
		{
			get
			{
				return _barcode.DimensionUnit;
			}
			set
			{
				_barcode.DimensionUnit = value;
				RefreshControl();
			}
		}
		
        /// <summary>
        /// Gets or sets the barcode text display location.
        /// </summary>
		public BarcodeTextLocation DataDisplayLocation
		{
			get
			{
				// For a non-linear barcode this reports the cached value, which will be applied
				// when a linear symbology is next selected.
				if (_barcode is UnidimensionalBarcode)
				{
					return((UnidimensionalBarcode)_barcode).DataDisplayLocation;
				}
				else
					return _dataDisplayLocation;
			}
			set
			{
				// Only a linear barcode has a text location, so the repaint happens only when the
				// live barcode changed; the cache is always updated.
				if (_barcode is UnidimensionalBarcode)
				{
					((UnidimensionalBarcode)_barcode).DataDisplayLocation = value;
					RefreshControl();
				}
				_dataDisplayLocation = value;
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether [enable check sum].
        /// </summary>
		public bool EnableCheckSum
		{
			get
			{
				// Same pattern as DataDisplayLocation: live value for linear barcodes, cached
				// value otherwise.
				if (_barcode is UnidimensionalBarcode)
				{
					return((UnidimensionalBarcode)_barcode).EnableCheckSum;
				}
				else
					return _enableCheckSum;
			}
			set
			{
				// The new flag reaches a non-linear barcode only indirectly, through SetSymbology
				// when a linear symbology is chosen.
				if (_barcode is UnidimensionalBarcode)
				{
					((UnidimensionalBarcode)_barcode).EnableCheckSum = value;
					RefreshControl();
				}
				_enableCheckSum = value;
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether [display check sum].
        /// </summary>
		public bool DisplayCheckSum
		{
			get
			{
				if (_barcode is UnidimensionalBarcode)
				{
					return((UnidimensionalBarcode)_barcode).DisplayCheckSum;
				}
				else
					return _displayCheckSum;
			}
			set
			{
				// Cached even for two-dimensional symbols so a later switch to a linear symbology
				// keeps the choice.
				if (_barcode is UnidimensionalBarcode)
				{
					((UnidimensionalBarcode)_barcode).DisplayCheckSum = value;
					RefreshControl();
				}
				_displayCheckSum = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the number of Codablock-F rows.
        /// </summary>
		public int CodablockFRows
		{
			get
			{
				if (_barcode is CodablockFBarcode)
				{
					return((CodablockFBarcode)_barcode).Rows;
				}
				else
					return _codablockFRows;
			}
			set
			{
                // Accepted range is 2 to 44; the check runs before any state changes, so a
                // rejected value leaves both barcode and cache untouched.
                if (value < 2 || value > 44)
				{
					throw new ArgumentOutOfRangeException("CodablockFRows");
				}
				
				if (_barcode is CodablockFBarcode)
				{
					((CodablockFBarcode)_barcode).Rows = value;
					RefreshControl();
				}
				_codablockFRows = value;
			}
		}

        /// <summary>
        /// Gets or sets the number of Codablock-F columns.
        /// </summary>
		public int CodablockFColumns
		{
			get
			{
				if (_barcode is CodablockFBarcode)
				{
					return((CodablockFBarcode)_barcode).Columns;
				}
				else
					return _codablockFColumns;
			}
			set
			{
                // Accepted range is 7 to 65, checked before anything is stored.
                if (value < 7 ||
                    value > 65)
				{
					throw new ArgumentOutOfRangeException("CodablockFColumns");
				}
				
				if (_barcode is CodablockFBarcode)
				{
					((CodablockFBarcode)_barcode).Columns = value;
					RefreshControl();
				}
				_codablockFColumns = value;
			}
		}

        /// <summary>
        /// Gets or sets the number of Code 16K rows.
        /// </summary>
		public int Code16KRows
		{
			get
			{
				if (_barcode is Code16KBarcode)
				{
					return((Code16KBarcode)_barcode).Rows;
				}
				else
					return _code16KRows;
			}
			set
			{
                // Zero is allowed as a special value; otherwise 2 to 16. For example 1 and 17
                // throw, while 0, 2 and 16 are stored.
                if ((value < 2 && value != 0) ||
                    value > 16)
				{
					throw new ArgumentOutOfRangeException("Code16KRows");
				}
				
				if (_barcode is Code16KBarcode)
				{
					((Code16KBarcode)_barcode).Rows = value;
					RefreshControl();
				}
				_code16KRows = value;
			}
		}

        /// <summary>
        /// Gets or sets the Code 39 bar code wide to narrow elements ratio.
        /// </summary>
		public float Code39WideToNarrowRatio
		{
			get
			{
				// Code32 and Code39Extended barcodes are created as Code39Barcode casts in
				// SetSymbology, so this type test covers whichever of them is live.
				if (_barcode is Code39Barcode)
				{
					return((Code39Barcode)_barcode).WideToNarrowRatio;
				}
				else
					return _code39WideToNarrowRatio;
			}
			set
			{
                // Zero and negative ratios throw before the value reaches the barcode or the
                // cache.
                if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("Code39WideToNarrowRatio");
				}
				
				if (_barcode is Code39Barcode)
				{
					((Code39Barcode)_barcode).WideToNarrowRatio = value;
					RefreshControl();
				}
				_code39WideToNarrowRatio = value;
			}
		}

        /// <summary>
        /// Gets or sets the size of the Data Matrix symbol.
        /// </summary>
		public DataMatrixSymbolSize DataMatrixSymbolSize
		{
			get
			{
				if (_barcode is DataMatrixBarcode)
				{
					return((DataMatrixBarcode)_barcode).SymbolSize;
				}
				else
					return _dataMatrixSymbolSize;
			}
			set
			{
				// No validation here; whatever the DataMatrixBarcode setter accepts or rejects
				// decides the outcome.
				if (_barcode is DataMatrixBarcode)
				{
					((DataMatrixBarcode)_barcode).SymbolSize = value;
					RefreshControl();
				}
				_dataMatrixSymbolSize = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the Data Matrix encoding.
        /// </summary>
		public DataMatrixEncoding DataMatrixEncoding
		{
			get
			{
				if (_barcode is DataMatrixBarcode)
				{
					return((DataMatrixBarcode)_barcode).Encoding;
				}
				else
					return _dataMatrixEncoding;
			}
			set
			{
				if (_barcode is DataMatrixBarcode)
				{
					((DataMatrixBarcode)_barcode).Encoding = value;
					RefreshControl();
				}
				_dataMatrixEncoding = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the EAN-128 bar code application identifier.
        /// </summary>
		public string EAN128ApplicationIdentifier
		{
			get
			{
				if (_barcode is EAN128Barcode)
				{
					return((EAN128Barcode)_barcode).ApplicationIdentifier;
				}
				else
					return _eanApplicationIdentifier;
			}
			set
			{
				// Stored in the cache and copied into the next EAN128Barcode when that symbology
				// is selected.
				if (_barcode is EAN128Barcode)
				{
					((EAN128Barcode)_barcode).ApplicationIdentifier = value;
					RefreshControl();
				}
				_eanApplicationIdentifier = value;
			}
		}

        /// <summary>
        /// Gets or sets the EAN bars bar code supplement.
        /// </summary>
		public string EANSupplement
		{
			get
			{
				if (_barcode is EANBarcode)
				{
					return((EANBarcode)_barcode).Supplement;
				}
				else
					return _eanSupplement;
			}
			set
			{
                // The value is first assigned to a throwaway EAN13Barcode, so any exception its
                // setter raises is thrown before the live barcode or the cache is changed.
                EAN13Barcode tempB = new EAN13Barcode();
                tempB.Supplement = value;
				if (_barcode is EANBarcode)
				{
					((EANBarcode)_barcode).Supplement = value;
					RefreshControl();
				}
				_eanSupplement = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the supplement display location.
        /// </summary>
		public BarcodeTextLocation EANSupplementDisplayLocation
		{
			get
			{
				if (_barcode is EANBarcode)
				{
					return((EANBarcode)_barcode).SupplementDisplayLocation;
				}
				else
					return _eanSupplementDisplayLocation;
			}
			set
			{
				// Applied live only for EAN-family barcodes; otherwise just cached for the next
				// one.
				if (_barcode is EANBarcode)
				{
					((EANBarcode)_barcode).SupplementDisplayLocation = value;
					RefreshControl();
				}
				_eanSupplementDisplayLocation = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the bar code supplement Y-dimension.
        /// </summary>
		public float EANSupplementYDimension
		{
			get
			{
				if (_barcode is EANBarcode)
				{
					return((EANBarcode)_barcode).SupplementYDimension;
				}
				else
					return _eanSupplementYDimension;
			}
			set
			{
                // Must be positive; the initial value is 200.
                if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("EANSupplementYDimension");
				}
	
				if (_barcode is EANBarcode)
				{
					((EANBarcode)_barcode).SupplementYDimension = value;
					RefreshControl();
				}
				_eanSupplementYDimension = value;
			}
		}

        /// <summary>
        /// Gets or sets the size of the Micro PDF-417 symbol.
        /// </summary>
		public MicroPDF417SymbolSize MicroPDF417SymbolSize
		{
			get
			{
				if (_barcode is MicroPDF417Barcode)
				{
					return((MicroPDF417Barcode)_barcode).SymbolSize;
				}
				else
					return _microPDF417SymbolSize;
			}
			set
			{
				// Cached when the live barcode is not Micro PDF-417, then applied in SetSymbology.
				if (_barcode is MicroPDF417Barcode)
				{
					((MicroPDF417Barcode)_barcode).SymbolSize = value;
					RefreshControl();
				}
				_microPDF417SymbolSize = value;
			}
		}

        /// <summary>
        /// Gets or sets the number of PDF-417 stacked symbol rows.
        /// </summary>
		public int Pdf417Rows
		{
			get
			{
				if (_barcode is PDF417Barcode)
				{
					return((PDF417Barcode)_barcode).Rows;
				}
				else
					return _pdf417Rows;
			}
			set
			{
                // Zero is allowed as a special value; otherwise 3 to 90. For example 2 throws and
                // 0 is accepted.
                if ((value < 3 && value != 0) ||
                    value > 90)
				{
					throw new ArgumentOutOfRangeException("Pdf417Rows");
				}
				
				if (_barcode is PDF417Barcode)
				{
					((PDF417Barcode)_barcode).Rows = value;
					RefreshControl();
				}
				_pdf417Rows = value;
			}
		}


        /// <summary>
        /// Gets or sets the number of PDF-417 stacked symbol columns.
        /// </summary>
		public int Pdf417Columns
		{
			get
			{
				if (_barcode is PDF417Barcode)
				{
					return((PDF417Barcode)_barcode).Columns;
				}
				else
					return _pdf417Columns;
			}
			set
			{
                // Same range as Pdf417Rows: 0, or 3 to 90.
                if ((value < 3 && value != 0) ||
                    value > 90)
				{
					throw new ArgumentOutOfRangeException("Pdf417Columns");
				}
				
				if (_barcode is PDF417Barcode)
				{
					((PDF417Barcode)_barcode).Columns = value;
					RefreshControl();
				}
				_pdf417Columns = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the PDF-417 error correction level.
        /// </summary>
		public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
		{
			get
			{
				if (_barcode is PDF417Barcode)
				{
					return((PDF417Barcode)_barcode).ErrorCorrectionLevel;
				}
				else
					return _pdf417ErrorCorrectionLevel;
			}
			set
			{
				// No range check; the value is passed to the PDF-417 barcode or cached as given.
				if (_barcode is PDF417Barcode)
				{
					((PDF417Barcode)_barcode).ErrorCorrectionLevel = value;
					RefreshControl();
				}
				_pdf417ErrorCorrectionLevel = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the PDF-417 data compaction mode.
        /// </summary>
		public PDF417DataCompactionMode Pdf417DataCompactionMode
		{
			get
			{
				if (_barcode is PDF417Barcode)
				{
					return((PDF417Barcode)_barcode).CompactionMode;
				}
				else
					return _pdf417DataCompactionMode;
			}
			set
			{
				if (_barcode is PDF417Barcode)
				{
					((PDF417Barcode)_barcode).CompactionMode = value;
					RefreshControl();
				}
				_pdf417DataCompactionMode = value;
			}
		}

        /// <summary>
        /// Gets or sets the Pharmacode bar code wide to narrow elements ratio.
        /// </summary>
		public float PharmacodeWideToNarrowRatio
		{
			get
			{
				if (_barcode is PharmacodeBarcode)
				{
					return((PharmacodeBarcode)_barcode).WideToNarrowRatio;
				}
				else
					return _pharmacodeWideToNarrowRatio;
			}
			set
			{
                // Must be positive; checked before the Pharmacode barcode or the cache is touched.
                if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("PharmacodeWideToNarrowRatio");
				}
				
				if (_barcode is PharmacodeBarcode)
				{
					((PharmacodeBarcode)_barcode).WideToNarrowRatio = value;
					RefreshControl();
				}
				_pharmacodeWideToNarrowRatio = value;
			}
		}

        /// <summary>
        /// Gets or sets the Pharmacode barcode bar spacing.
        /// </summary>
		public float PharmacodeBarSpacing
		{
			get
			{
				if (_barcode is PharmacodeBarcode)
				{
					return((PharmacodeBarcode)_barcode).BarSpacing;
				}
				else
					return _pharmacodeBarSpacing;
			}
			set
			{
                // Must be positive; the initial value is 40.
                if (value <= 0)
				{
					throw new ArgumentOutOfRangeException("PharmacodeBarSpacing");
				}
				
				if (_barcode is PharmacodeBarcode)
				{
					((PharmacodeBarcode)_barcode).BarSpacing = value;
					RefreshControl();
				}
				_pharmacodeBarSpacing = value;
			}
		}
		
        /// <summary>
        /// Gets or sets the supplementary data encoded into bar code.
        /// </summary>
		public string SerialNumber
		{
			get
			{
				// Read from the live barcode; SetSymbology carries it over to each new barcode.
				return _barcode.SerialNumber;
			}
			set
			{
				// The setter only repaints; the incoming value is not stored anywhere.
				RefreshControl();
			}
		}

        /// <summary>
        /// Gets or sets the bar code symbology.
        /// </summary>
		public BarcodeSymbology Symbology
		{
			get
			{
				return _symbology;
			}
			set
			{
				// SetSymbology builds and installs the new barcode first, so the repaint draws the
				// new symbol.
				SetSymbology(value);
				RefreshControl();
			}
		}
		
		/// <summary>
		/// Gets or sets the data encoded into bar code.
		/// </summary>
		public string Data
		{
			get
			{
				// Pending rejected text takes precedence, so callers read back what they set even
				// if it could not be encoded.
				if (_textToEncode != null)
				{
					return _textToEncode;
				}
				else
					return _barcode.Data;
			}
			set
			{
				// The barcode's Data setter decides validity: on success any pending text is
				// cleared, and on any exception the value is kept as pending and nothing is drawn.
				try
				{
					_barcode.Data = value;
					_textToEncode = null;
				}
				catch
				{
					_textToEncode = value;
				}
				// Repaint runs in both cases; with pending text the control shows only the
				// background and border.
				RefreshControl();
			}
		}

		/// <summary>
		/// Returns a sample value sized for the symbology. Each test is independent and the
		/// symbology values are distinct, so at most one branch assigns; for example PZN yields
		/// "123456", and a symbology not listed, such as Code128B, keeps "0123456789".
		/// </summary>
		private string GetDefaultData(BarcodeSymbology symbology)
		{
			string data = "0123456789";
				
			if (symbology == BarcodeSymbology.Code32)
			{
				data = "12345678";
			}
			if (symbology == BarcodeSymbology.EAN13)
			{
				data = "012345678901";
			}
			if (symbology == BarcodeSymbology.EAN8)
			{
				data = "0123456";
			}
			if (symbology == BarcodeSymbology.FedExGround96)
			{
				data = "963456789012345678901";
			}
			if (symbology == BarcodeSymbology.Identcode)
			{
				data = "12345678901";
			}
			if (symbology == BarcodeSymbology.ISBN)
			{
				data = "012345678";
			}
			if (symbology == BarcodeSymbology.ISMN)
			{
				data = "012345678";
			}
			if (symbology == BarcodeSymbology.ISSN)
			{
				data = "012345678";
			}
			if (symbology == BarcodeSymbology.JAN13)
			{
				data = "0123456789";
			}
			if (symbology == BarcodeSymbology.Leitcode)
			{
				data = "1234567890123";
			}
			if (symbology == BarcodeSymbology.Pharmacode)
			{
				data = "12345";
			}
			if (symbology == BarcodeSymbology.Planet)
			{
				data = "012345678901";
			}
			if (symbology == BarcodeSymbology.Postnet)
			{
				data = "01234";
			}
			if (symbology == BarcodeSymbology.PZN)
			{
				data = "123456";
			}
			if (symbology == BarcodeSymbology.SCC14)
			{
				data = "0123456789012";
			}
			if (symbology == BarcodeSymbology.SSCC18)
			{
				data = "01234567890123456";
			}
			if (symbology == BarcodeSymbology.UPCA)
			{
				data = "0123456789";
			}
			if (symbology == BarcodeSymbology.UPCE)
			{
				data = "012345";
			}
			if (symbology == BarcodeSymbology.USPSFIM)
			{
				data = "A";
			}
			if (symbology == BarcodeSymbology.USPSHorizontal)
			{
				data = "111111";
			}
			if (symbology == BarcodeSymbology.USPSPIC)
			{
				data = "912345678901234567890";
			}
			return data;
		}

		/// <summary>
		/// Maps the symbology to a new barcode instance and applies the matching cached settings.
		/// It then copies the shared appearance settings from the current barcode, moves the data
		/// across and installs the new object. The old barcode stays in place until the end,
		/// because its values are read throughout.
		/// </summary>
		private void SetSymbology(BarcodeSymbology symbology)
		{	
			// Stays null until a branch below matches; the linear branches run first and the
			// two-dimensional ones after.
			Barcode tempBarcode = null;
			if (symbology == BarcodeSymbology.Codabar)
			{
				tempBarcode = new CodabarBarcode();
			}
			if (symbology == BarcodeSymbology.Code11)
			{
				tempBarcode = new Code11Barcode();
			}
			if (symbology == BarcodeSymbology.Code128A)
			{
				tempBarcode = new Code128ABarcode();
			}
			if (symbology == BarcodeSymbology.Code128B)
			{
				tempBarcode = new Code128BBarcode();
			}
			if (symbology == BarcodeSymbology.Code128C)
			{
				tempBarcode = new Code128CBarcode();
			}
			if (symbology == BarcodeSymbology.Code25)
			{
				tempBarcode = new Code25Barcode();
			}
			if (symbology == BarcodeSymbology.Code25Interleaved)
			{
				tempBarcode = new Code25InterleavedBarcode();
			}
			// Code32 is configured through the Code39Barcode cast, so it shares the Code 39 ratio
			// cache.
			if (symbology == BarcodeSymbology.Code32)
			{
				tempBarcode = new Code32Barcode();
				((Code39Barcode)tempBarcode).WideToNarrowRatio = _code39WideToNarrowRatio;
			}
			if (symbology == BarcodeSymbology.Code39)
			{
				tempBarcode = new Code39Barcode();
				((Code39Barcode)tempBarcode).WideToNarrowRatio = _code39WideToNarrowRatio;
			}
			if (symbology == BarcodeSymbology.Code39Extended)
			{
				tempBarcode = new Code39ExtendedBarcode();
				((Code39Barcode)tempBarcode).WideToNarrowRatio = _code39WideToNarrowRatio;
			}
			if (symbology == BarcodeSymbology.Code93)
			{
				tempBarcode = new Code93Barcode();
			}
			if (symbology == BarcodeSymbology.Code93Extended)
			{
				tempBarcode = new Code93ExtendedBarcode();
			}
			if (symbology == BarcodeSymbology.COOP25)
			{
				tempBarcode = new COOP25Barcode();
			}
			if (symbology == BarcodeSymbology.EAN128)
			{
				tempBarcode = new EAN128Barcode();
				((EAN128Barcode)tempBarcode).ApplicationIdentifier = _eanApplicationIdentifier;
			}
			if (symbology == BarcodeSymbology.EAN13)
			{
				tempBarcode = new EAN13Barcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.EAN8)
			{
				tempBarcode = new EAN8Barcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.FedExGround96)
			{
				tempBarcode = new FedExGround96Barcode();
			}
			if (symbology == BarcodeSymbology.IATA25)
			{
				tempBarcode = new IATA25Barcode();
			}
			if (symbology == BarcodeSymbology.Identcode)
			{
				tempBarcode = new IdentcodeBarcode();
			}
			if (symbology == BarcodeSymbology.ISBN)
			{
				tempBarcode = new ISBNBarcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.ISMN)
			{
				tempBarcode = new ISMNBarcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.ISSN)
			{
				tempBarcode = new ISSNBarcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.JAN13)
			{
				tempBarcode = new JAN13Barcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.KIX)
			{
				tempBarcode = new KixBarcode();
			}
			if (symbology == BarcodeSymbology.Leitcode)
			{
				tempBarcode = new LeitcodeBarcode();
			}
			if (symbology == BarcodeSymbology.Matrix25)
			{
				tempBarcode = new Matrix25Barcode();
			}
			if (symbology == BarcodeSymbology.MSIPlessey)
			{
				tempBarcode = new MSIPlesseyBarcode();
			}
			if (symbology == BarcodeSymbology.Pharmacode)
			{
				tempBarcode = new PharmacodeBarcode();
				((PharmacodeBarcode)tempBarcode).WideToNarrowRatio = _pharmacodeWideToNarrowRatio;
				((PharmacodeBarcode)tempBarcode).BarSpacing = _pharmacodeBarSpacing;
			}
			if (symbology == BarcodeSymbology.Planet)
			{
				tempBarcode = new PlanetBarcode();
			}
			if (symbology == BarcodeSymbology.Postnet)
			{
				tempBarcode = new PostnetBarcode();
			}
			if (symbology == BarcodeSymbology.PZN)
			{
				tempBarcode = new PZNBarcode();
			}
			if (symbology == BarcodeSymbology.RM4SCC)
			{
				tempBarcode = new RM4SCCBarcode();
			}
			if (symbology == BarcodeSymbology.SCC14)
			{
				tempBarcode = new SCC14Barcode();
			}
			if (symbology == BarcodeSymbology.SingaporePost)
			{
				tempBarcode = new SingaporePostBarcode();
			}
			if (symbology == BarcodeSymbology.SSCC18)
			{
				tempBarcode = new SSCC18Barcode();
			}
			if (symbology == BarcodeSymbology.UPCA)
			{
				tempBarcode = new UPCABarcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.UPCE)
			{
				tempBarcode = new UPCEBarcode();
				((EANBarcode)tempBarcode).Supplement = _eanSupplement;
				((EANBarcode)tempBarcode).SupplementDisplayLocation = _eanSupplementDisplayLocation;
				((EANBarcode)tempBarcode).SupplementYDimension = _eanSupplementYDimension;
			}
			if (symbology == BarcodeSymbology.USPSFIM)
			{
				tempBarcode = new USPSFIMBarcode();
			}
			if (symbology == BarcodeSymbology.USPSHorizontal)
			{
				tempBarcode = new USPSHorizontalBarcode();
			}
			if (symbology == BarcodeSymbology.USPSPIC)
			{
				tempBarcode = new USPSPICBarcode();
			}
			// Placed after all linear branches and before the two-dimensional ones, so at this
			// point tempBarcode is non-null only for a linear symbology; the two-dimensional
			// objects created below are never cast to UnidimensionalBarcode.
			if (tempBarcode != null)
			{
				((UnidimensionalBarcode)tempBarcode).EnableCheckSum = _enableCheckSum;
				((UnidimensionalBarcode)tempBarcode).DisplayCheckSum = _displayCheckSum;
				((UnidimensionalBarcode)tempBarcode).DataDisplayLocation = _dataDisplayLocation;
			}

			// The two-dimensional symbols receive only their own cached settings; the linear
			// settings stay cached for later.
			if (symbology == BarcodeSymbology.CodablockF)
			{
				tempBarcode = new CodablockFBarcode();
				((CodablockFBarcode)tempBarcode).Rows = _codablockFRows;
				((CodablockFBarcode)tempBarcode).Columns = _codablockFColumns;
			}
			if (symbology == BarcodeSymbology.Code16K)
			{
				tempBarcode = new Code16KBarcode();
				((Code16KBarcode)tempBarcode).Rows = _code16KRows;
			}
			if (symbology == BarcodeSymbology.DataMatrix)
			{
				tempBarcode = new DataMatrixBarcode();
				((DataMatrixBarcode)tempBarcode).Encoding = _dataMatrixEncoding;
				((DataMatrixBarcode)tempBarcode).SymbolSize = _dataMatrixSymbolSize;
			}
			if (symbology == BarcodeSymbology.MicroPDF417)
			{
				tempBarcode = new MicroPDF417Barcode();
				((MicroPDF417Barcode)tempBarcode).SymbolSize = _microPDF417SymbolSize;
			}
			if (symbology == BarcodeSymbology.PDF417)
			{
				tempBarcode = new PDF417Barcode();
				((PDF417Barcode)tempBarcode).Rows = _pdf417Rows;
				((PDF417Barcode)tempBarcode).Columns = _pdf417Columns;
				((PDF417Barcode)tempBarcode).ErrorCorrectionLevel = _pdf417ErrorCorrectionLevel;
				((PDF417Barcode)tempBarcode).CompactionMode = _pdf417DataCompactionMode;
			}
			
			// Shared settings come from the old barcode rather than the caches, so colors, font,
			// dimensions and quiet zones look the same after the switch.
			tempBarcode.SerialNumber = _barcode.SerialNumber;
			
			tempBarcode.XDimension = _barcode.XDimension;
			tempBarcode.YDimension = _barcode.YDimension;
			tempBarcode.DimensionUnit = _barcode.DimensionUnit;
			tempBarcode.BackColor = _barcode.BackColor;
			tempBarcode.BarColor = _barcode.BarColor;
			tempBarcode.TextColor = _barcode.TextColor;
			tempBarcode.Font = _barcode.Font;
			tempBarcode.LeftQuietZone = _barcode.LeftQuietZone;
			tempBarcode.RightQuietZone = _barcode.RightQuietZone;
			tempBarcode.TopQuietZone = _barcode.TopQuietZone;
			tempBarcode.BottomQuietZone = _barcode.BottomQuietZone;

			// Pending text is tried first, otherwise the old barcode's data. For example, text
			// rejected by Code128C gets a fresh try when switching to Code128B; if accepted, the
			// pending value clears and drawing resumes.
			try
			{
				tempBarcode.Data = (_textToEncode != null) ? _textToEncode : _barcode.Data;
				_textToEncode = null;
			}
			catch
			{
				// On rejection the pending text is kept, or the old barcode's data becomes
				// pending, so the value survives even though the new barcode holds no data for it.
				_textToEncode = (_textToEncode != null) ? _textToEncode : _barcode.Data;
			}
			
			_barcode = null;
			_barcode = tempBarcode;
			tempBarcode = null;

			// Recorded last, after the new barcode is installed, so the Symbology getter reports a
			// symbology only once its barcode is live.
			_symbology = symbology;
		}

		/// <summary>
		/// Update and repaint the barcode on client controller
		/// </summary>
		private void RefreshControl()
		{
			// Invalidate marks the client area dirty and Update forces the paint to run
			// immediately, instead of waiting for the message loop.
			this.Invalidate();
			this.Update();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Clearing with the barcode's background covers the whole client area, including the
			// margins around the symbol.
			e.Graphics.Clear(_barcode.BackColor);

			SizeF size = _barcode.GetSize();

			float xPos, yPos;
			// Centers the symbol: a 200-pixel-wide client and a 150-pixel symbol give xPos 25; a
			// symbol wider than the client gets a negative offset and is cut off equally on both
			// sides.
			xPos = (this.ClientSize.Width - size.Width) / 2;
			yPos = (this.ClientSize.Height - size.Height) / 2;

			try
			{
				// With pending rejected text nothing is drawn, leaving only the background and
				// border.
				if (_textToEncode == null)
				{
					_barcode.Draw(e.Graphics, xPos, yPos);
				}
			}
			catch
			{
				// If drawing fails partway, the area is cleared again so no partial symbol remains
				// on screen.
				e.Graphics.Clear(_barcode.BackColor);
			}

			// The border is drawn last so it sits on top of the symbol and the background.
			DrawBorder(e.Graphics);
		}

		protected override void OnResize(EventArgs e)
		{
			// The symbol position depends on ClientSize, so a resize forces an immediate repaint
			// with the new center.
			this.Invalidate();
			this.Update();

			base.OnResize (e);
		}

        /// <summary>
        /// Draws a barcode image border.
        /// </summary>
        /// <param name="graphicsControl">The graphics context.</param>
		private void DrawBorder(Graphics graphicsControl)
		{
			// Empty or transparent means no border; any other color draws one.
			if (!_borderColor.Equals(Color.Empty) && !_borderColor.Equals(Color.Transparent))
			{
				Pen borderPen = new Pen(_borderColor);
				// One is subtracted because DrawRectangle with a one-pixel pen covers width plus
				// one pixels; a 100 by 50 client gets a rectangle whose right and bottom edges
				// fall on pixels 99 and 49, inside the control.
				graphicsControl.DrawRectangle(borderPen, 0, 0, this.ClientSize.Width-1, this.ClientSize.Height-1);
				// The pen is created and disposed on each paint, so no GDI pen is held between
				// paints.
				borderPen.Dispose();
			}
		}
	}
}
