/*
 * Displays a barcode image on a web page from settings kept in ViewState, each with a default used
 * while it is unset. A private barcode object is built for the current symbology and refreshed by
 * UpdateBarCodeProperties, which the Barcode getter, OnPreRender and Render all call first.
 * OnPreRender draws the image and either saves it as a file under ImageStreamingUrl or caches its
 * bytes for a handler or page to serve. Render then writes an img tag whose URL uses the same
 * generated name. Data that the barcode rejects is held in m_TmpData, and while it is held a 1x1
 * placeholder is produced instead of a barcode.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using GARSALIX.Barcode4NET.WebControls.Design;

namespace GARSALIX.Barcode4NET.WebControls
{
	/// <summary>
	/// Represents a Web server control that displays a barcode.
	/// </summary>
	[ 
	DefaultProperty("Data"), 
	ToolboxBitmap(typeof(BarcodeView), "WebControl.Images.Barcode4NET.ico"),
	Designer(typeof(BarcodeViewDesigner)),
	ToolboxData("<{0}:" + nameof(BarcodeView) + " runat=server></{0}:" + nameof(BarcodeView) + ">")
	] 
	public class BarcodeView : WebControl, INamingContainer
	{
		#region Private Members

		/// <summary>
		/// A new GUID in "N" format (32 hex digits, no hyphens) is made for each instance. It is
		/// the stem of the saved file name, part of the cache key and the barcode query value, so
		/// it ties OnPreRender's output to the URL that Render writes.
		/// </summary>
		private string m_ImageName;
		/// <summary>
		/// The barcode object that is drawn and measured. CreateBarcode replaces it whenever the
		/// symbology changes.
		/// </summary>
		private Barcode m_Barcode;
		/// <summary>
		/// The symbology that m_Barcode was built for. UpdateBarCodeProperties compares it with the
		/// Symbology property to see whether m_Barcode must be rebuilt, for example after ViewState
		/// restores a Symbology without going through its setter.
		/// </summary>
		private BarcodeSymbology m_BarcodeSymbology;
		/// <summary>
		/// Non-null only while the last attempt to assign Data to m_Barcode threw. The Data getter
		/// returns it ahead of ViewState, and OnPreRender and Render skip drawing and measuring
		/// while it is set.
		/// </summary>
		private string m_TmpData;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the BarcodeView class.
		/// </summary>
		public BarcodeView()
		{
			// No rejected data exists at construction, so nothing blocks the first image.
			m_TmpData    = null;
			// These initial settings (Code39, text below, checksum on, ratio 3, 12 by 500 mil)
			// match the fallback defaults of the matching properties. That way the starting object
			// agrees with what the getters report before anything is set.
			m_BarcodeSymbology = BarcodeSymbology.Code39;
			m_Barcode    = new Code39Barcode();
			((m_Barcode as Code39Barcode) as Code39Barcode).DataDisplayLocation = BarcodeTextLocation.Below;
			((m_Barcode as Code39Barcode) as Code39Barcode).EnableCheckSum = true;
			(m_Barcode as Code39Barcode).WideToNarrowRatio = 3;
			m_Barcode.Data   = "0123456789";
			m_Barcode.DimensionUnit = XYDimensionUnit.Mil;
			m_Barcode.XDimension = 12;
			m_Barcode.YDimension = 500;
			// A fresh name on every construction means each request's control writes a new file or
			// cache entry rather than reusing an earlier one.
			m_ImageName   = System.Guid.NewGuid().ToString("N");
			// Copies the sample text into ViewState, so Data reads "0123456789" until a page, a
			// binding or the designer assigns something else.
			Data = m_Barcode.Data;


		}
		#endregion

		#region Public Properties

		#region Appearance



		/// <summary>
		/// Gets the Barcode image
		/// </summary>
		[Browsable(false)]
		public Barcode Barcode
		{
			// Synchronises first, so callers get an object that already reflects every current
			// property, including a rebuilt type if Symbology changed.
			get
			{
				UpdateBarCodeProperties();
				return m_Barcode;
			}
		}

		/// <summary>
		/// Hidden from the property grid, and the setter discards its value, so ForeColor always
		/// reads the base value. Bar and text colours come from BarColor and TextColor instead.
		/// </summary>
		[Browsable(false)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{

			}
		}

		/// <summary>
		/// Gets or sets the Background color of the barcode. The default is White
		/// </summary>
		[Category("Appearance"), Description("The background color for the barcode."), DefaultValue(typeof(Color), "White")]
		public override Color BackColor
		{
			get
			{
				// Most properties below follow this shape: a missing ViewState key means never set
				// and yields the default, and a stored value is unboxed to the property type.
				object color = ViewState["BackColor"];
				if( color == null )
					return Color.White;
				return (Color)color;
			}
			set
			{
				ViewState["BackColor"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the bar color of the barcode. The default is Black
		/// </summary>
		[Category("Appearance"), Description("The color used to draw the bars."), DefaultValue(typeof(Color), "Black")]
		public Color BarColor
		{
			get
			{
				// Read by UpdateBarCodeProperties on every sync. Changing it affects the next
				// image without rebuilding the barcode.
				object color = ViewState["BarColor"];
				if( color == null )
					return Color.Black;
				return (Color)color;
			}
			set
			{
				ViewState["BarColor"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the Text color of the barcode. The default is Black
		/// </summary>
		[Category("Appearance"), Description("The color used to draw the barcode text."), DefaultValue(typeof(Color), "Black")]
		public Color TextColor
		{
			get
			{
				object color = ViewState["TextColor"];
				if( color == null )
					return Color.Black;
				return (Color)color;
			}
			set
			{
				ViewState["TextColor"] = value;
			}
		}


		/// <summary>
		/// Gets or sets the barcode text Font. The default is Arial 8pt
		/// </summary>
		[Category("Appearance"), Description("The font used to display the barcode text.")]
		public Font Font
		{
			get
			{
				// While unset, every read builds a new Arial 8 Font object rather than returning a
				// shared one.
				object font = ViewState["Font"];
				if( font == null ) 
					return new Font("Arial", 8);
				return (Font)font;
			}
			set
			{
				ViewState["Font"] = value;
			}
		}


		/// <summary>
		/// Gets or sets the barcode rotation. The default is NoRotation
		/// </summary>
		[Category("Appearance"), Description("The rotation angle of the barcode."), DefaultValue(BarcodeRotation.NoRotation), Editor("Barcode4NET.Windows.BarcodeRotationEditor, Barcode4NET.Windows",typeof(UITypeEditor))]
		public BarcodeRotation Rotation
		{
			get
			{
				// The enum value is copied onto m_Barcode on each sync. Any effect on the image
				// size shows up through GetSize in Render.
				object rotation = ViewState["Rotation"];
				if( rotation == null ) 
					return BarcodeRotation.NoRotation;
				return (BarcodeRotation)rotation;
			}
			set
			{
				ViewState["Rotation"] = value;
			}
		}
		#endregion

		#region Dimension

		/// <summary>
		/// Gets or sets the barcode left quiet zone in DimensionUnit. The default is 2
		/// </summary>
		[Category("Dimension"), Description("The width of the left quiet zone."), DefaultValue(2)]
		public float LeftQuietZone
		{
			get
			{
				// The quiet-zone getters return an int literal that converts to float. Set values
				// are stored as boxed floats, which the (float) unboxing requires.
				object qz = ViewState["LeftQuietZone"];
				if( qz == null )
					return 2;
				return (float)qz;
			}
			set
			{
				// Zero is allowed for quiet zones; only negatives throw. For example -0.5 throws
				// and 0 is stored.
				if( value < 0 )
					throw new ArgumentOutOfRangeException("LeftQuietZone", "LeftQuietZone can not be less than zero.");
				ViewState["LeftQuietZone"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the barcode right quiet zone in DimensionUnit. The default is 2
		/// </summary>
		[Category("Dimension"), Description("The width of the right quiet zone."), DefaultValue(2)]
		public float RightQuietZone
		{
			get
			{
				object qz = ViewState["RightQuietZone"];
				if( qz == null )
					return 2;
				return (float)qz;
			}
			set
			{
				if( value < 0 )
					throw new ArgumentOutOfRangeException("RightQuietZone", "RightQuietZone can not be less than zero.");
				ViewState["RightQuietZone"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the barcode top quiet zone in DimensionUnit. The default is 2
		/// </summary>
		[Category("Dimension"), Description("The width of the top quiet zone."), DefaultValue(2)]
		public float TopQuietZone
		{
			get
			{
				object qz = ViewState["TopQuietZone"];
				if( qz == null )
					return 2;
				return (float)qz;
			}
			set
			{
				if( value < 0 )
					throw new ArgumentOutOfRangeException("TopQuietZone", "TopQuietZone can not be less than zero.");
				ViewState["TopQuietZone"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the barcode bottom quiet zone in DimensionUnit. The default is 2
		/// </summary>
		[Category("Dimension"), Description("The width of the bottom quiet zone."), DefaultValue(2)]
		public float BottomQuietZone
		{
			get
			{
				object qz = ViewState["BottomQuietZone"];
				if( qz == null )
					return 2;
				return (float)qz;
			}
			set
			{
				if( value < 0 )
					throw new ArgumentOutOfRangeException("BottomQuietZone", "BottomQuietZone can not be less than zero.");
				ViewState["BottomQuietZone"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the width of the narrow bar in XYDimensionUnit. The default is 12 (mils).
		/// </summary>
		[Category("Dimension"), Description("The width of a narrow bar."), DefaultValue(12)]
		public float XDimension
		{
			get
			{
				object d = ViewState["XDimension"];
				if( d == null )
					return 12;
				return (float)d;
			}
			set
			{
				// Unlike the quiet zones, zero is rejected here as well as negatives, so a bar
				// always has positive width.
				if( value <= 0 )
					throw new ArgumentOutOfRangeException("XDimension", "XDimension can not be less than or equal to zero.");
				ViewState["XDimension"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of the bars in XYDimensionUnit. The default is 500 (mils).
		/// </summary>
		[Category("Dimension"), Description("The height of a bar."), DefaultValue(500)]
		public float YDimension
		{
			get
			{
				object d = ViewState["YDimension"];
				if( d == null )
					return 500;
				return (float)d;
			}
			set
			{
				// Same rule as XDimension: heights of zero or below throw before anything is
				// stored.
				if( value <= 0 )
					throw new ArgumentOutOfRangeException("YDimension", "YDimension can not be less than or equal to zero.");
				ViewState["YDimension"] = value;
			}
		}


		/// <summary>
		/// Gets or sets the units in which XDimension and YDimension are expressed. The default is Mils (1/1000 inch).
		/// </summary>
		[Category("Dimension"), Description("The measure unit for XDimension and YDimension properties."), DefaultValue(XYDimensionUnit.Mil)]
		public XYDimensionUnit DimensionUnit
		{
			get
			{
				object d = ViewState["DimensionUnit"];
				if( d == null )
					return XYDimensionUnit.Mil;
				return (XYDimensionUnit)d;
			}
			set
			{
				// Sets the unit in which UpdateBarCodeProperties passes XDimension and YDimension
				// to the barcode.
				ViewState["DimensionUnit"] = value;
			}
		}
		#endregion

		#region Symbology - 1D

		/// <summary>
		/// Gets or sets the display location of the text data for 1D barcodes.  The default is Below
		/// </summary>
		[Category("Symbology - 1D"), Description("The location of the barcode data for 1D barcodes."), DefaultValue(BarcodeTextLocation.Below), Editor("GARSALIX.Barcode4NET.WinControls.Design.TextLocationEditor, Barcode4NET.Windows",typeof(UITypeEditor))]
		public BarcodeTextLocation DataDisplayLocation
		{
			get
			{
				object location = ViewState["DataDisplayLocation"];
				if( location == null ) 
					return BarcodeTextLocation.Below;
				return (BarcodeTextLocation)location;
			}
			set
			{
				// Applies only when m_Barcode is a one-dimensional type; two-dimensional types
				// ignore it.
				ViewState["DataDisplayLocation"] = value;
			}
		}


		/// <summary>
		/// Gets or sets the value indicating whether the check character is automatically generated. The default is true
		/// </summary>
		[Category("Symbology - 1D"), Description("Indicates whether the checksum is enabled."), DefaultValue(true)]
		public bool EnableCheckSum
		{
			get
			{
				object chk = ViewState["EnableCheckSum"];
				if( chk == null )
					return true;
				return (bool)chk;
			}
			set
			{
				// Both checksum flags reach the barcode only through the UnidimensionalBarcode
				// branches in CreateBarcode and UpdateBarCodeProperties.
				ViewState["EnableCheckSum"] = value;
			}
		}

		/// <summary>
		/// Determines whether checksum characters are included in the barcode displayed text. The default is false
		/// </summary>
		[Category("Symbology - 1D"), Description("Indicates whether the checksum characters are displayed."), DefaultValue(false)]
		public bool DisplayCheckSum
		{
			get
			{
				object chk = ViewState["DisplayCheckSum"];
				if( chk == null )
					return false;
				return (bool)chk;
			}
			set
			{
				ViewState["DisplayCheckSum"] = value;
			}
		}
		#endregion

		#region Symbology - CodablockF

		/// <summary>
		/// Gets or sets the number of rows in a CODABLOCK F barcode. The default is 2.
		/// </summary>
		[Category("Symbology - CodablockF"), Description("The number of rows in a CODABLOCK F barcode."), DefaultValue(2)]
		public int CodablockFRows
		{
			get
			{
				object val = ViewState["CodablockFRows"];
				if( val == null )
					return 2;
				return (int)val;
			}
			set
			{
				// Accepts 2 through 44 inclusive, with no zero exception. For example 1 and 45
				// throw, while 2 and 44 are stored.
				if( (value < 2) || (value > 44) )
					throw new ArgumentOutOfRangeException("CodablockFRows", "CodablockFRows property can not be less than 2 or greater than 44.");
				ViewState["CodablockFRows"] = value;
			}
		}


		/// <summary>
		/// Gets or sets the number of columns in a CODABLOCK F barcode. The default is 7.
		/// </summary>
		[Category("Symbology - CodablockF"), Description("The number of columns in a CODABLOCK F barcode."), DefaultValue(7)]
		public int CodablockFColumns
		{
			get
			{
				object val = ViewState["CodablockFColumns"];
				if( val == null )
					return 7;
				return (int)val;
			}
			set
			{
				// Accepts 7 through 65 inclusive. For example 6 throws and 65 is stored.
				if( (value < 7) || (value > 65) )
					throw new ArgumentOutOfRangeException("CodablockFColumns", "CodablockFColumns property can not be less than 7 or greater than 65.");
				ViewState["CodablockFColumns"] = value;
			}
		}
		#endregion

		#region Symbology - Code16K
		/// <summary>
		/// Gets or sets the number of rows in a Code 16K barcode. The default is 2.
		/// </summary>
		[Category("Symbology - Code16K"), Description("The number of rows in a Code 16K barcode."), DefaultValue(2)]
		public int Code16KRows
		{
			get
			{
				object val = ViewState["Code16KRows"];
				if( val == null )
					return 2;
				return (int)val;
			}
			set
			{
				// Accepts 0 or 2 through 16. For example 0 passes because of the != 0 clause,
				// while 1 and 17 throw.
				if( ((value < 2) && (value != 0)) || (value > 16) )
					throw new ArgumentOutOfRangeException("Code16KRows", "Code16KRows property can not be less than 2 or greater than 16.");
				ViewState["Code16KRows"] = value;
			}
		}
		#endregion

		#region Symbology - Code39

		/// <summary>
		/// Gets or sets the dimension ratio between the narrow and wide barsper symbol in a Code 39 barcode. The default is 3.
		/// </summary>
		[Category("Symbology - Code39"), Description("The ratio between wide and narrow bars."), DefaultValue(3)]
		public float Code39WideToNarrowRatio
		{
			get
			{
				object wtn = ViewState["Code39WideToNarrowRatio"];
				if( wtn == null )
					return 3.0f;
				return (float)wtn;
			}
			set
			{
				// Zero and negative ratios throw. The value goes to Code39, Code39Extended and
				// Code32 barcodes.
				if( value <= 0 )
					throw new ArgumentOutOfRangeException("Code39WideToNarrowRatio", "Code39WideToNarrowRatio property can not be less than or equal to 0.");
				ViewState["Code39WideToNarrowRatio"] = value;
			}
		}
		#endregion

		#region Symbology - DataMatrix

		/// <summary>
		/// Gets or sets the DataMatrix symbol size. The default is Auto.
		/// </summary>
		[Category("Symbology - DataMatrix"), Description("The size of the DataMatrix barcode."), DefaultValue(DataMatrixSymbolSize.Auto)]
		public DataMatrixSymbolSize DataMatrixSymbolSize
		{
			get
			{
				object size = ViewState["DataMatrixSymbolSize"];
				if( size == null ) 
					return DataMatrixSymbolSize.Auto;
				return (DataMatrixSymbolSize)size;
			}
			set
			{
				// Copied onto a DataMatrixBarcode together with DataMatrixEncoding in both
				// CreateBarcode and UpdateBarCodeProperties.
				ViewState["DataMatrixSymbolSize"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the Data Matrix encoding mode. The default is ASCII
		/// </summary>
		[Category("Symbology - DataMatrix"), Description("The encoding of the DataMatrix barcode."), DefaultValue(DataMatrixEncoding.ASCII)]
		public DataMatrixEncoding DataMatrixEncoding
		{
			get
			{
				object encoding = ViewState["DataMatrixEncoding"];
				if( encoding == null ) 
					return DataMatrixEncoding.ASCII;
				return (DataMatrixEncoding)encoding;
			}
			set
			{
				ViewState["DataMatrixEncoding"] = value;
			}
		}
		#endregion

		#region Symbology - EAN128
		
		/// <summary>
		/// Gets or sets the application identifier for the EAN-128 barcode. The default is empty.
		/// </summary>
		[Category("Symbology - EAN-128 barcodes"), Description("The application identifier for the barcode."), DefaultValue("")]
		public string EAN128ApplicationIdentifier
		{
			get
			{
				// Stored under the shorter key "EAN128AI", not under the property name.
				object val = ViewState["EAN128AI"];
				if( val == null )
					return "";
				return (string)val;
			}
			set
			{
				// No validation here; the EAN128Barcode setter sees the value on the next sync.
				ViewState["EAN128AI"] = value;
			}
		}
		#endregion

		#region Symbology-EANUPC

		/// <summary>
		/// Gets or sets the data for supplementary barcode. The default is empty.
		/// </summary>
		[Category("Symbology - EAN/UPC based barcodes"), Description("The data encoded as a supplement barcode."), DefaultValue("")]
		public string EANSupplement
		{
			get
			{
				object data = ViewState["EANSupplement"];
				if( data == null ) 
					return "";
				return (string)data;
			}
			set
			{
				// Assigning to a throwaway EAN13Barcode first lets that setter's checks run. If it
				// throws, the exception leaves before ViewState is changed, so a rejected
				// supplement is never stored.
				new EAN13Barcode().Supplement = value;
				ViewState["EANSupplement"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the supplement display location. The default is Above.
		/// </summary>
		[Category("Symbology - EAN/UPC based barcodes"), Description("The location of the supplement text for EAN based barcodes."), DefaultValue( BarcodeTextLocation.Above), Editor("GARSALIX.Barcode4NET.WinControls.Design.TextLocationEditor, Barcode4NET.Windows",typeof(UITypeEditor))]
		public BarcodeTextLocation EANSupplementDisplayLocation
		{
			get
			{
				object loc = ViewState["EANSupplementDisplayLocation"];
				if( loc == null ) 
					return BarcodeTextLocation.Above;
				return (BarcodeTextLocation)loc;
			}
			set
			{
				// Passed only to EANBarcode types, which covers EAN-13/8, ISBN, ISMN, ISSN, JAN-13
				// and UPC-A/E as created in CreateBarcode.
				ViewState["EANSupplementDisplayLocation"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of the supplement bars in XYDimensionUnit. The default is 200 (mils).
		/// </summary>
		[Category("Symbology - EAN/UPC based barcodes"), Description("The height of a bar in the supplement barcode."), DefaultValue(200)]
		public float EANSupplementYDimension
		{
			get
			{
				object d = ViewState["EANSupplementYDimension"];
				if( d == null ) 
					return 200;
				return (float)d;
			}
			set
			{
				// Zero and negative heights throw, matching the YDimension rule.
				if( value <=0 )
					throw new ArgumentOutOfRangeException("EANSupplementYDimension", "EANSupplementYDimension property can not be less than or equal to 0.");
				ViewState["EANSupplementYDimension"] = value;
			}
		}
		#endregion

		#region Symbology - MicroPDF417

		/// <summary>
		/// Gets or sets the selected MicroPDF417 symbol size. The default is Auto.
		/// </summary>
		[Category("Symbology - MicroPDF417"), Description("The size of the MicroPDF417 barcode."), DefaultValue(MicroPDF417SymbolSize.Auto)]
		public MicroPDF417SymbolSize MicroPDF417SymbolSize
		{
			get
			{
				object size = ViewState["MicroPDF417SymbolSize"];
				if( size == null ) 
					return MicroPDF417SymbolSize.Auto;
				return (MicroPDF417SymbolSize)size;
			}
			set
			{
				// Copied onto MicroPDF417Barcode only.
				ViewState["MicroPDF417SymbolSize"] = value;
			}
		}
		#endregion

		#region Symbology - PDF417

		/// <summary>
		/// Gets or sets the number of rows in a PDF417 barcode. The default is 3.
		/// </summary>
		[Category("Symbology - PDF417"), Description("The number of rows in a PDF417 barcode."), DefaultValue(3)]
		public int Pdf417Rows
		{
			get
			{
				object val = ViewState["Pdf417Rows"];
				if( val == null )
					return 3;
				return (int)val;
			}
			set
			{
				// Accepts 0 or 3 through 90. For example 0 passes, 2 throws, 90 passes and 91
				// throws.
				if( ((value < 3) && (value != 0)) || (value > 90) )
					throw new ArgumentOutOfRangeException("Pdf417Rows", "Pdf417Rows property can not be less than 3 or greater than 90.");
				ViewState["Pdf417Rows"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of columns in a PDF417 barcode. The default is 3.
		/// </summary>
		[Category("Symbology - PDF417"), Description("The number of columns in a PDF417 barcode."), DefaultValue(3)]
		public int Pdf417Columns
		{
			get
			{
				object val = ViewState["Pdf417Columns"];
				if( val == null )
					return 3;
				return (int)val;
			}
			set
			{
				// Because of the != 0 clause, the accepted range is 0 through 30. Only negatives
				// and values above 30 throw.
				if( ((value < 1) && (value != 0)) || (value > 30) )
					throw new ArgumentOutOfRangeException("Pdf417Columns", "Pdf417Columns property can not be less than 1 or greater than 30.");
				ViewState["Pdf417Columns"] = value;
			}
		}


		/// <summary>
		/// Gets or sets the PDF417 error correction level. The default is Level0.
		/// </summary>
		[Category("Symbology - PDF417"), Description("The level of error correction in a PDF417 barcode."), DefaultValue(PDF417ErrorCorrectionLevel.Level0)]
		public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
		{
			get
			{
				object level = ViewState["Pdf417ErrorCorrectionLevel"];
				if( level == null ) 
					return PDF417ErrorCorrectionLevel.Level0;
				return (PDF417ErrorCorrectionLevel)level;
			}
			set
			{
				// Copied together with rows, columns and compaction mode whenever m_Barcode is a
				// PDF417Barcode.
				ViewState["Pdf417ErrorCorrectionLevel"] = value;
			}
		}


		/// <summary>
		/// Gets or sets the Data Compaction mode. The default is Text.
		/// </summary>
		[Category("Symbology - PDF417"), Description("The data compaction mode in a PDF417 barcode."), DefaultValue(PDF417DataCompactionMode.Text)]
		public PDF417DataCompactionMode Pdf417DataCompactionMode
		{
			get
			{
				object mode = ViewState["Pdf417DataCompactionMode"];
				if( mode == null ) 
					return PDF417DataCompactionMode.Text;
				return (PDF417DataCompactionMode)mode;
			}
			set
			{
				ViewState["Pdf417DataCompactionMode"] = value;
			}
		}
		#endregion

		#region Symbology - Pharmacode

		/// <summary>
		/// Gets or sets the dimension ratio between the narrow and wide bars per symbol. The default is 3.
		/// </summary>
		[Category("Symbology - Pharmacode"), Description("The ratio between wide and narrow bars."), DefaultValue(3)]
		public float PharmacodeWideToNarrowRatio
		{
			get
			{
				object wtn = ViewState["PharmacodeWideToNarrowRatio"];
				if( wtn == null )
					return 3.0f;
				return (float)wtn;
			}
			set
			{
				// Zero and negative ratios throw. The value is used only by PharmacodeBarcode.
				if( value <= 0 )
					throw new ArgumentOutOfRangeException("PharmacodeWideToNarrowRatio", "PharmacodeWideToNarrowRatio property can not be less than or equal to 0.");
				ViewState["PharmacodeWideToNarrowRatio"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the spacing between bars. The default is 3.
		/// </summary>
		[Category("Symbology - Pharmacode"), Description("The spacing between bars."), DefaultValue(3)]
		public float PharmacodeBarSpacing
		{
			get
			{
				object val = ViewState["PharmacodeBarSpacing"];
				if( val == null )
					return 3.0f;
				return (float)val;
			}
			set
			{
				// Zero and negative spacing throws, and the value is used only by
				// PharmacodeBarcode.
				if( value <= 0 )
					throw new ArgumentOutOfRangeException("PharmacodeBarSpacing", "PharmacodeBarSpacing property can not be less than or equal to 0.");
				ViewState["PharmacodeBarSpacing"] = value;
			}
		}
		#endregion

		#region Barcode

		/// <summary>
		/// Gets or sets the Barcode4NET serial number. The default is empty.
		/// </summary>
		[Category("Barcode"), DefaultValue(""), Description("The Barcode4NET serial number.")]
		public string SerialNumber
		{
			get
			{
				object serialNumber = ViewState["SerialNumber"];
				if( serialNumber == null )
					return "";
				return (string)serialNumber;
			}
			set
			{
				// A null assignment is stored as "", so the getter never returns null. OnInit
				// relies on this when it calls Trim on a config lookup that may have found
				// nothing.
				ViewState["SerialNumber"] = value == null ? "" : value;
			}
		}

		/// <summary>
		/// Gets or sets the Symbology. Defsault is Code39.
		/// </summary>
		[Category("Barcode"), DefaultValue(typeof(BarcodeSymbology), "Code39"), Description("Indicates the type of the barcode displayed in the control."), Editor("Barcode4NET.Windows.BarcodeSymbologyEditor, Barcode4NET.Windows",typeof(UITypeEditor)), RefreshProperties(RefreshProperties.All)]
		public BarcodeSymbology Symbology
		{
			get
			{
				object symb = ViewState["Symbology"];
				if( symb == null )
					return BarcodeSymbology.Code39;
				return (BarcodeSymbology)symb;
			}
			set
			{
				// Stored first because CreateBarcode reads other properties, then the barcode is
				// rebuilt at once. UpdateBarCodeProperties also rebuilds lazily when the value
				// arrives from ViewState instead.
				ViewState["Symbology"] = value;
				CreateBarcode(value);
			}
		}

		/// <summary>
		/// Gets or sets the data encoded.
		/// </summary>
		[Category("Barcode"), DefaultValue("0123456789"), Description("The data encoded as barcode."), Bindable(true)]
		public string Data
		{
			get
			{
				object data = ViewState["Data"];
				// Rejected data takes precedence over ViewState, so the page keeps showing what
				// was entered even though the barcode could not encode it.
				if( m_TmpData != null )
					return m_TmpData;
				if( data == null ) 
					return "";
				return (string)data;
			}
			set
			{
				// Clearing m_TmpData lets the new value be tried again on the next sync instead of
				// staying masked by the old rejected text.
				m_TmpData = null;
				ViewState["Data"] = value;
			}
		}

			#endregion

		#region Barcode image

		/// <summary>
		/// Gets or sets the resolution for the barcode image. The default is 96 dpi.
		/// </summary>
		[Category("Barcode image"), Description("The resolution of the barcode image."), DefaultValue(96)]
		public int Resolution
		{
			get
			{
				object resolution = ViewState["Resolution"];
				if( resolution == null )
					return 96;
				return (int)resolution;
			}
			set
			{
				// Zero and negative resolutions throw. The value is used only for GetImage in
				// OnPreRender, not for the size in Render.
				if( value <= 0 )
					throw new ArgumentOutOfRangeException("Resolution", "Resolution can not be less than or equal to zero.");
				ViewState["Resolution"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the image type for the barcode. The default is Gif.
		/// </summary>
		[Category("Barcode image"), Description("The type of the barcode image."), DefaultValue(ImageType.Gif)]
		public ImageType ImageType
		{
			get
			{
				object it = ViewState["ImageType"];
				if( it == null )
					return ImageType.Gif;
				return (ImageType)it;
			}
			set
			{
				// Chooses both the GDI+ encoder and the file extension or MIME type, in
				// OnPreRender and Render respectively.
				ViewState["ImageType"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the image streaming mode for the barcode image. The default is TempFile.
		/// </summary>
		[Category("Barcode image"), Description("The mode used for streaming the barcode image to the browser."), DefaultValue(ImageStreamingMode.TempFile)]
		public ImageStreamingMode ImageStreamingMode
		{
			get
			{
				object ism = ViewState["ImageStreamingMode"];
				if( ism == null )
					return ImageStreamingMode.TempFile;
				return (ImageStreamingMode)ism;
			}
			set
			{
				// TempFile, HttpHandler and ServerPage each change both how OnPreRender stores the
				// image and how Render builds the URL.
				ViewState["ImageStreamingMode"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the image streaming URL for the barcode image. Default is empty.
		/// </summary>
		[Category("Barcode image"), Description("The url used for streaming the barcode image to the browser.")]
		public string ImageStreamingUrl
		{
			get
			{
				object url = ViewState["ImageStreamingUrl"];
				if( url == null )
					return "";
				return (string)url;
			}
			set
			{
				// In TempFile mode this is a virtual folder mapped to disk; in ServerPage mode it
				// is the page that receives the query string.
				ViewState["ImageStreamingUrl"] = value;
			}
		}
		#endregion

		#endregion

		#region Methods
	
		/// <summary>
		/// Raises the Init event.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			try
			{
				// Looks up a serial number only when none was set on the control. First it reads
				// an appSettings key formed from a fixed prefix and the running assembly's
				// major.minor version (version 4.2 gives suffix "4.2"), then it tries the licence
				// validator's registry reader.
				if( SerialNumber.Trim().Length == 0 )
				{
					Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
					String ver_name = "" + ver.Major + "." + ver.Minor;
					SerialNumber = ConfigurationSettings.AppSettings["Barcode4NET." + ver_name];
					if( SerialNumber.Trim().Length == 0 )
					{
						// Reached when the config lookup returned nothing, since the setter turned
						// null into "".
						SerialNumber = global::Barcode4NET.Licensing.LicenseValidator.ReadRegistryLicense("Web", ver_name);
					}
				}
			}
			catch
			{
			}

		}
		
		/// <summary>
		/// Returns a fixed sample string for the given symbology, used when the current data cannot
		/// be encoded by a newly created barcode. Each if tests a different value, so at most one
		/// overrides the "0123456789" fallback.
		/// </summary>
		private string GetData(BarcodeSymbology symb)
		{
			string data = "0123456789";
			if( symb == BarcodeSymbology.Code32 )
				data = "12345678";
			if( symb == BarcodeSymbology.Ean13 )
				data = "012345678901";
			if( symb == BarcodeSymbology.Ean8 )
				data = "0123456";
			if( symb == BarcodeSymbology.FedExGround96 )
				data = "963456789012345678901";
			if( symb == BarcodeSymbology.Identcode )
				data = "12345678901";
			if( symb == BarcodeSymbology.Isbn )
				data = "012345678";
			if( symb == BarcodeSymbology.Ismn )
				data = "012345678";
			if( symb == BarcodeSymbology.Issn )
				data = "012345678";
			if( symb == BarcodeSymbology.Jan13 )
				data = "0123456789";
			if( symb == BarcodeSymbology.Leitcode )
				data = "1234567890123";
			if( symb == BarcodeSymbology.Pharmacode )
				data = "12345";
			if( symb == BarcodeSymbology.Planet )
				data = "012345678901";
			if( symb == BarcodeSymbology.PostNet )
				data = "01234";
			if( symb == BarcodeSymbology.PZN )
				data = "123456";
			if( symb == BarcodeSymbology.Scc14 )
				data = "0123456789012";
			if( symb == BarcodeSymbology.Sscc18 )
				data = "01234567890123456";
			if( symb == BarcodeSymbology.UpcA )
				data = "01234567890";
			if( symb == BarcodeSymbology.UpcE )
				data = "0123456";
			if( symb == BarcodeSymbology.USPSFIM )
				data = "A";
			if( symb == BarcodeSymbology.USPSHorizontalBars )
				data = "111111";
			if( symb == BarcodeSymbology.USPSPIC )
				data = "912345678901234567890";
			return data;
		}

		/// <summary>
		/// Builds a new barcode object for symb using independent if blocks, of which at most one
		/// matches. Type-specific settings come from the control's properties, and shared settings
		/// and data are copied from the old m_Barcode. Finally the new object replaces m_Barcode
		/// and m_BarcodeSymbology records symb.
		/// </summary>
		private void CreateBarcode(BarcodeSymbology symb)
		{
			Barcode bc = null;

			// 1D
			if( symb == BarcodeSymbology.Codabar )
				bc = new CodabarBarcode();
			if( symb == BarcodeSymbology.Code11 )
				bc = new Code11Barcode();
			if( symb == BarcodeSymbology.Code128A )
				bc = new Code128ABarcode();
			if( symb == BarcodeSymbology.Code128B )
				bc = new Code128BBarcode();
			if( symb == BarcodeSymbology.Code128C )
				bc = new Code128CBarcode();
			if( symb == BarcodeSymbology.Code25 )
				bc = new Code25Barcode();
			if( symb == BarcodeSymbology.Code25Interleaved )
				bc = new Code25InterleavedBarcode();
			// Code32 is configured through its Code39Barcode base, so it shares
			// Code39WideToNarrowRatio.
			if( symb == BarcodeSymbology.Code32 )
			{
				bc = new Code32Barcode();
				((bc as Code32Barcode) as Code39Barcode).WideToNarrowRatio = Code39WideToNarrowRatio;
			}
			if( symb == BarcodeSymbology.Code39 )
			{
				bc = new Code39Barcode();
				(bc as Code39Barcode).WideToNarrowRatio = Code39WideToNarrowRatio;
			}
			if( symb == BarcodeSymbology.Code39Extended )
			{
				bc = new Code39ExtendedBarcode();
				((bc as Code39ExtendedBarcode) as Code39Barcode).WideToNarrowRatio = Code39WideToNarrowRatio;
			}
			if( symb == BarcodeSymbology.Code93 )
				bc = new Code93Barcode();
			if( symb == BarcodeSymbology.Code93Extended )
				bc = new Code93ExtendedBarcode();
			if( symb == BarcodeSymbology.Coop25 )
				bc = new COOP25Barcode();
			if( symb == BarcodeSymbology.Ean128 )
			{
				bc = new EAN128Barcode();
				(bc as EAN128Barcode).ApplicationIdentifier = EAN128ApplicationIdentifier;
			}
			// The EAN/UPC family blocks below all set the same three supplement properties through
			// the EANBarcode base.
			if( symb == BarcodeSymbology.Ean13 )
			{
				bc = new EAN13Barcode();
				((bc as EAN13Barcode) as EANBarcode).Supplement = EANSupplement;
				((bc as EAN13Barcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as EAN13Barcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.Ean8 )
			{
				bc = new EAN8Barcode();
				((bc as EAN8Barcode) as EANBarcode).Supplement = EANSupplement;
				((bc as EAN8Barcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as EAN8Barcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.FedExGround96 )
				bc = new FedExGround96Barcode();
			if( symb == BarcodeSymbology.Iata25 )
				bc = new IATA25Barcode();
			if( symb == BarcodeSymbology.Identcode )
				bc = new IdentcodeBarcode();
			if( symb == BarcodeSymbology.Isbn )
			{
				bc = new ISBNBarcode();
				((bc as ISBNBarcode) as EANBarcode).Supplement = EANSupplement;
				((bc as ISBNBarcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as ISBNBarcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.Ismn )
			{
				bc = new ISMNBarcode();
				((bc as ISMNBarcode) as EANBarcode).Supplement = EANSupplement;
				((bc as ISMNBarcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as ISMNBarcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.Issn )
			{
				bc = new ISSNBarcode();
				((bc as ISSNBarcode) as EANBarcode).Supplement = EANSupplement;
				((bc as ISSNBarcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as ISSNBarcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.Jan13 )
			{
				bc = new JAN13Barcode();
				((bc as JAN13Barcode) as EANBarcode).Supplement = EANSupplement;
				((bc as JAN13Barcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as JAN13Barcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.Kix )
				bc = new KixBarcode();
			if( symb == BarcodeSymbology.Leitcode )
				bc = new LeitcodeBarcode();
			if( symb == BarcodeSymbology.Matrix25 )
				bc = new Matrix25Barcode();
			if( symb == BarcodeSymbology.MsiPlessey )
				bc = new MSIPlesseyBarcode();
			if( symb == BarcodeSymbology.Pharmacode )
			{
				bc = new PharmacodeBarcode();
				(bc as PharmacodeBarcode).WideToNarrowRatio = PharmacodeWideToNarrowRatio;
				(bc as PharmacodeBarcode).BarSpacing = PharmacodeBarSpacing;
			}
			if( symb == BarcodeSymbology.Planet )
				bc = new PlanetBarcode();
			if( symb == BarcodeSymbology.PostNet )
				bc = new PostnetBarcode();
			if( symb == BarcodeSymbology.PZN )
				bc = new PZNBarcode();
			if( symb == BarcodeSymbology.Rm4Scc )
				bc = new RM4SCCBarcode();
			if( symb == BarcodeSymbology.Scc14 )
				bc = new SCC14Barcode();
			if( symb == BarcodeSymbology.SingaporePost )
				bc = new SingaporePostBarcode();
			if( symb == BarcodeSymbology.Sscc18 )
				bc = new SSCC18Barcode();
			if( symb == BarcodeSymbology.UpcA )
			{
				bc = new UPCABarcode();
				((bc as UPCABarcode) as EANBarcode).Supplement = EANSupplement;
				((bc as UPCABarcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as UPCABarcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.UpcE )
			{
				bc = new UPCEBarcode();
				((bc as UPCEBarcode) as EANBarcode).Supplement = EANSupplement;
				((bc as UPCEBarcode) as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				((bc as UPCEBarcode) as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( symb == BarcodeSymbology.USPSFIM )
				bc = new USPSFIMBarcode();
			if( symb == BarcodeSymbology.USPSHorizontalBars )
				bc = new USPSHorizontalBarcode();
			if( symb == BarcodeSymbology.USPSPIC )
				bc = new USPSPICBarcode();
			// Runs before the 2D section, so for a 2D symbology bc is still null here and this
			// block is skipped. The 2D types therefore never receive the checksum or text-location
			// settings.
			if( bc is UnidimensionalBarcode )
			{
				(bc as UnidimensionalBarcode).EnableCheckSum = EnableCheckSum;
				(bc as UnidimensionalBarcode).DisplayCheckSum = DisplayCheckSum;
				(bc as UnidimensionalBarcode).DataDisplayLocation = DataDisplayLocation;
			}

			// 2D
			if( symb == BarcodeSymbology.CodablockF )
			{
				bc = new CodablockFBarcode();
				(bc as CodablockFBarcode).Rows = CodablockFRows;
				(bc as CodablockFBarcode).Columns = CodablockFColumns;
			}
			if( symb == BarcodeSymbology.Code16K )
			{
				bc = new Code16KBarcode();
				(bc as Code16KBarcode).Rows = Code16KRows;
			}
			if( symb == BarcodeSymbology.DataMatrix )
			{
				bc = new DataMatrixBarcode();
				(bc as DataMatrixBarcode).Encoding = DataMatrixEncoding;
				(bc as DataMatrixBarcode).SymbolSize = DataMatrixSymbolSize;
			}
			if( symb == BarcodeSymbology.MicroPdf417 )
			{
				bc = new MicroPDF417Barcode();
				(bc as MicroPDF417Barcode).SymbolSize = MicroPDF417SymbolSize;
			}
			if( symb == BarcodeSymbology.Pdf417 )
			{
				bc = new PDF417Barcode();
				(bc as PDF417Barcode).Rows = Pdf417Rows;
				(bc as PDF417Barcode).Columns = Pdf417Columns;
				(bc as PDF417Barcode).ErrorCorrectionLevel = Pdf417ErrorCorrectionLevel;
				(bc as PDF417Barcode).CompactionMode = Pdf417DataCompactionMode;
			}

			// Common properties
			bc.XDimension = m_Barcode.XDimension;
			bc.YDimension = m_Barcode.YDimension;
			bc.DimensionUnit = m_Barcode.DimensionUnit;
			bc.BackColor = m_Barcode.BackColor;
			bc.BarColor = m_Barcode.BarColor;
			bc.TextColor = m_Barcode.TextColor;
			bc.Font = m_Barcode.Font;
			bc.Rotation = m_Barcode.Rotation;
			try
			{
				// Carries the current data over if the new type accepts it. For example, switching
				// from Code39 to UpcA with data "ABC" would, if UPC-A rejects letters, drop to the
				// catch and use "01234567890".
				bc.Data = m_Barcode.Data;
			}
			catch
			{
				bc.Data = GetData(symb);
				// Writing through the Data property also clears m_TmpData and stores the sample in
				// ViewState.
				Data = bc.Data;
			}

			// switch barcode
			m_Barcode = null;
			m_Barcode = bc;
			bc = null;
			m_BarcodeSymbology = symb;
		}

		/// <summary>
		/// Brings m_Barcode in line with every property: it rebuilds the object if the symbology
		/// changed, validates the serial number, then copies colours, data, dimensions, quiet
		/// zones, rotation and the settings of whichever type m_Barcode is. It records in m_TmpData
		/// whether the data was accepted.
		/// </summary>
		private void UpdateBarCodeProperties()
		{
			if( m_BarcodeSymbology != Symbology )
			{
				// Saving Data and writing it back means the caller's value wins over any sample
				// CreateBarcode substituted. If the new type rejects it, the try below moves it
				// into m_TmpData, and OnPreRender then draws the placeholder.
				string data = Data;
				CreateBarcode(Symbology);
				Data = data;
			}
			// Checks SerialNumber against two embedded resources named by these strings. A failed
			// check passes an empty serial number to the barcode instead.
			bool lic_ok = global::Barcode4NET.Licensing.LicenseValidator.ValidateLicense(SerialNumber,"GARSALIX.Barcode4NET.WebControls.WebControl.Barcode4NET.Web.lic", "GARSALIX.Barcode4NET.WebControls.LicenseSignKeys.Barcode4NET.plsk");
			m_Barcode.SerialNumber = lic_ok ? SerialNumber : "";
			m_Barcode.BackColor = this.BackColor;
			m_Barcode.BarColor = this.BarColor;
			m_Barcode.TextColor = this.TextColor;
			m_Barcode.Font = this.Font;
			try
			{
				// A successful assignment clears any earlier rejection. A throwing one keeps the
				// text in m_TmpData, so the image is suppressed and Data still returns the typed
				// value.
				m_Barcode.Data = this.Data;
				m_TmpData = null;
			}
			catch
			{
				m_TmpData = this.Data;
			}
			// These settings are applied even when the data was rejected, so Barcode still returns
			// a fully configured object.
			m_Barcode.DimensionUnit = this.DimensionUnit;
			m_Barcode.XDimension = this.XDimension;
			m_Barcode.YDimension = this.YDimension;
			m_Barcode.LeftQuietZone = this.LeftQuietZone;
			m_Barcode.RightQuietZone = this.RightQuietZone;
			m_Barcode.TopQuietZone = this.TopQuietZone;
			m_Barcode.BottomQuietZone = this.BottomQuietZone;
			m_Barcode.Rotation = this.Rotation;
			if( m_Barcode is UnidimensionalBarcode )
			{
				(m_Barcode as UnidimensionalBarcode).DataDisplayLocation = this.DataDisplayLocation;
				(m_Barcode as UnidimensionalBarcode).EnableCheckSum = this.EnableCheckSum;
				(m_Barcode as UnidimensionalBarcode).DisplayCheckSum = this.DisplayCheckSum;
			}
			// Because Code32Barcode converts to Code39Barcode, a Code32 object can match both this
			// check and the next; both assign the same ratio.
			if( m_Barcode is Code32Barcode )
			{
				(m_Barcode as Code32Barcode).WideToNarrowRatio = Code39WideToNarrowRatio;
			}
			if( m_Barcode is Code39Barcode )
			{
				(m_Barcode as Code39Barcode).WideToNarrowRatio = Code39WideToNarrowRatio;
			}
			if( m_Barcode is EAN128Barcode )
			{
				(m_Barcode as EAN128Barcode).ApplicationIdentifier = this.EAN128ApplicationIdentifier;
			}
			// EANSupplement was already validated on assignment by its setter, so no exception is
			// expected here from a stored value.
			if( m_Barcode is EANBarcode )
			{
				(m_Barcode as EANBarcode).Supplement = EANSupplement;
				(m_Barcode as EANBarcode).SupplementDisplayLocation = EANSupplementDisplayLocation;
				(m_Barcode as EANBarcode).SupplementYDimension = EANSupplementYDimension;
			}
			if( m_Barcode is PharmacodeBarcode )
			{
				(m_Barcode as PharmacodeBarcode).BarSpacing = PharmacodeBarSpacing;
				(m_Barcode as PharmacodeBarcode).WideToNarrowRatio = PharmacodeWideToNarrowRatio;
			}
			// Row and column limits were enforced by the property setters, so the values copied
			// here are within those ranges.
			if( m_Barcode is CodablockFBarcode )
			{
				(m_Barcode as CodablockFBarcode).Rows = CodablockFRows;
				(m_Barcode as CodablockFBarcode).Columns = CodablockFColumns;
			}
			if( m_Barcode is Code16KBarcode )
			{
				(m_Barcode as Code16KBarcode).Rows = Code16KRows;
			}
			if( m_Barcode is DataMatrixBarcode )
			{
				(m_Barcode as DataMatrixBarcode).SymbolSize = this.DataMatrixSymbolSize;
				(m_Barcode as DataMatrixBarcode).Encoding = this.DataMatrixEncoding;
			}
			if( m_Barcode is MicroPDF417Barcode )
			{
				(m_Barcode as MicroPDF417Barcode).SymbolSize = this.MicroPDF417SymbolSize;
			}
			if( m_Barcode is PDF417Barcode )
			{
				(m_Barcode as PDF417Barcode).Rows = Pdf417Rows;
				(m_Barcode as PDF417Barcode).Columns = Pdf417Columns;
				(m_Barcode as PDF417Barcode).ErrorCorrectionLevel = Pdf417ErrorCorrectionLevel;
				(m_Barcode as PDF417Barcode).CompactionMode = Pdf417DataCompactionMode;
			}
		}

		/// <summary>
		/// Raises the PreRender event.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			// Synchronises before drawing so the image reflects properties changed during the
			// page's events.
			UpdateBarCodeProperties();

			// create barcode image
			Bitmap bmp = null;
			try
			{
				// Drawing happens only when the data was accepted, and any exception from GetImage
				// is swallowed, so an unusable barcode leaves bmp null instead of failing the
				// page.
				if( m_TmpData == null )
					bmp = m_Barcode.GetImage(Resolution);
			}
			catch
			{
			}
			// The placeholder is a single pixel in the barcode's background colour. This keeps a
			// file or cache entry in place, and Render measures 1x1 in the same case.
			if( bmp == null )
			{
				bmp = new Bitmap(1,1);
				bmp.SetPixel(0,0,m_Barcode.BackColor);
			}

			// GIF is the starting choice. extension actually holds the whole file name, such as
			// the image name followed by ".png", and must match the name Render puts in the URL.
			System.Drawing.Imaging.ImageFormat format = System.Drawing.Imaging.ImageFormat.Gif;
			string extension = "";
			if( ImageType == ImageType.Bmp )
			{
				format = System.Drawing.Imaging.ImageFormat.Bmp;
				extension = m_ImageName + ".bmp";
			}
			if( ImageType == ImageType.Gif )
			{
				format = System.Drawing.Imaging.ImageFormat.Gif;
				extension = m_ImageName + ".gif";
			}
			if( ImageType == ImageType.Jpeg )
			{
				format = System.Drawing.Imaging.ImageFormat.Jpeg;
				extension = m_ImageName + ".jpg";
			}
			if( ImageType == ImageType.Png )
			{
				format = System.Drawing.Imaging.ImageFormat.Png;
				extension = m_ImageName + ".png";
			}

			// streaming mode
			if( ImageStreamingMode == ImageStreamingMode.TempFile )
			{
				string s = ImageStreamingUrl.EndsWith("/") ? "" : "/";
				// MapPath turns the virtual URL into a folder on disk, and the file is saved there
				// under the generated name. An exception from Save, for example when the folder is
				// missing, is not caught here.
				string path   = Page.Server.MapPath(ImageStreamingUrl);
				string b_path = ImageStreamingUrl + s + extension;
				bmp.Save(Path.Combine(path, extension), format);
			}
			if( ImageStreamingMode == ImageStreamingMode.HttpHandler || ImageStreamingMode == ImageStreamingMode.ServerPage )
			{
				// The image is encoded into memory and the raw bytes are kept for whatever serves
				// the handler or page URL.
				MemoryStream output = new MemoryStream();
				bmp.Save(output, format);
				byte[] imageData = output.ToArray();
				output.Close();
				output = null;
				if( Page.Cache[m_ImageName] == null )
				{
					// The entry key joins a fixed prefix with the image name. It has no absolute
					// expiry and a five-minute sliding window, so it is dropped after five minutes
					// without being read.
					Page.Cache.Add("barcode4net" + m_ImageName, imageData, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(5), System.Web.Caching.CacheItemPriority.High, null);
				}
			}
			// Disposes the bitmap in every mode, including the placeholder, since only the saved
			// file or cached bytes are kept.
			bmp.Dispose();
		}
		#endregion

		#region BarcodeView Render control

		/// <summary>
		/// Render this control to the specified writer.
		/// </summary>
		protected override void Render(HtmlTextWriter output)
		{
			// Synchronises again so the size and URL below follow the same settings that
			// OnPreRender drew with.
			UpdateBarCodeProperties();
			// retriving image size

			SizeF size = m_TmpData == null ? size = m_Barcode.GetSize(96) : new SizeF(1, 1);

			// The size is always requested at 96 whatever Resolution is, so the tag's width and
			// height stay fixed while the drawn bitmap follows Resolution. The int casts truncate,
			// so for example 143.8 becomes 143.
			int w = (int)size.Width;
			int h = (int)size.Height;

			// get url depending on streaming mode
			string url = "";
			// Must stay in step with OnPreRender: ResolveUrl expands the same ImageStreamingUrl,
			// and the extension comes from the lowercased enum name except that Jpeg maps to
			// "jpg", giving the same file name that was saved.
			if( ImageStreamingMode == ImageStreamingMode.TempFile )
			{
				string s = ImageStreamingUrl.EndsWith("/") ? "" : "/";
				string ext = ImageType == ImageType.Jpeg ? "jpg" : ImageType.ToString().ToLowerInvariant();
				url = Page.ResolveUrl(ImageStreamingUrl) + s + m_ImageName + "." + ext;
			}
			// The MIME type goes in the query string so the server side knows how the cached bytes
			// are encoded. Any ImageType other than the four checked keeps "image/gif".
			if( ImageStreamingMode == ImageStreamingMode.HttpHandler || ImageStreamingMode == ImageStreamingMode.ServerPage )
			{
				string format = "image/gif";
				if( ImageType == ImageType.Bmp )
					format = "image/bmp";
				if( ImageType == ImageType.Gif )
					format = "image/gif";
				if( ImageType == ImageType.Jpeg )
					format = "image/jpeg";
				if( ImageType == ImageType.Png )
					format = "image/png";
				// HttpHandler mode uses a fixed relative handler path; ServerPage mode sends the
				// request to ImageStreamingUrl itself.
				url = ImageStreamingMode == ImageStreamingMode.HttpHandler ? "barcodeservice.axd" : Page.ResolveUrl(ImageStreamingUrl);
				url = url + "?barcode=" + m_ImageName + "&format=" + format;
			}
			// The invariant culture keeps the numbers free of culture-specific formatting. The URL
			// is placed into the attribute as built, without HTML encoding.
			string s_bc = string.Format(System.Globalization.CultureInfo.InvariantCulture, @"<img border=""0"" width=""{0}"" height=""{1}"" src=""{2}"" />", w, h, url);

			// Only this img tag is written; the base Render is not called, so no wrapping element
			// or WebControl style attributes are output.
			output.Write(s_bc);
		}
		#endregion
	}
}
