using Microsoft.ReportDesigner;
using Microsoft.ReportDesigner.Drawing;
using Microsoft.ReportingServices.Interfaces;

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;

using GARSALIX.Barcode4NET.ReportingServices.Design;
using Barcode4NET.Windows;
using GARSALIX.Barcode4NET.WinControls.Design;

namespace GARSALIX.Barcode4NET.ReportingServices.Design
{
	/// <summary>
	/// Designer for the "Barcode4NET" custom report item. Every setting is kept as text in
	/// CustomProperties under a "barcode4net:" key. Getters return a default when a key is missing
	/// or cannot be parsed, so an old or hand-edited report still opens.
	/// </summary>
	[
	  LocalizedName("BarcodeView"),
	  ToolboxBitmap(typeof(BarcodeDesigner), "ReportingServices.Design.Images.Barcode4NET.ico"),
	  CustomReportItem("Barcode4NET")
	]
	public class BarcodeDesigner : CustomReportItemDesigner
	{
	  private Barcode barcode;

	  /// <summary>
	  /// Starts with a Code39 barcode whose values match the property defaults below. It is used
	  /// until SetBarcode replaces it.
	  /// </summary>
	  public BarcodeDesigner()
	  {
		// initialize barcode
		barcode = new Code39Barcode();
		barcode.Data = "0123456789";
		((Code39Barcode) barcode).WideToNarrowRatio = 3;
		barcode.DimensionUnit = XYDimensionUnit.Mil;
		barcode.XDimension = 12;
		barcode.YDimension = 500;
		((UnidimensionalBarcode) (Code39Barcode)barcode).DataDisplayLocation = BarcodeTextLocation.BelowEmbedded;
		((UnidimensionalBarcode) (Code39Barcode)barcode).EnableCheckSum = true;
	  }

	  #region Barcode

	  /// <summary>
	  /// Gets the barcode
	  /// </summary>
	  [Browsable(false)]
	  public Barcode Barcode
	  {
		// Each read replaces the field with a barcode built from the current properties, so a
		// reference taken earlier may be stale.
		get
		{
		  // set barcode actual state
		  SetBarcode();

		  return barcode;
		}
	  }
	  #endregion //Barcode

	  #region Appearance

	  /// <summary>
	  /// Indicates the color used to draw the barcode text.
	  /// </summary>
	  [DefaultValue("Black")]
	  [Category("Appearance")]
	  [Description("The color used to draw the barcode text.")]
	  [Browsable(true)]
	  public ReportColor TextColor
	  {
		get
		{
		  // The default is black, so with no stored value the text is drawn in black.
		  ReportColor defaultValue = new ReportColor();
		  defaultValue.ColorRgb = Color.Black;
		  return GetProperty("barcode4net:TextColor", defaultValue);
		}
		set
		{
		  SetProperty("barcode4net:TextColor", value);
		  // The value is stored before Invalidate, so the repaint reads the new setting.
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Indicates the rotation angle of the barcode displayed.
	  /// </summary>
	  [DefaultValue(BarcodeRotation.NoRotation)]
	  [Category("Appearance")]
	  [Editor(typeof(BarcodeRotationEditor), typeof(UITypeEditor))]
	  [Description("The rotation angle of the barcode.")]
	  [Browsable(true)]
	  public BarcodeRotation Rotation
	  {
		get
		{
		  BarcodeRotation rotation = BarcodeRotation.NoRotation;
		  // Enums are stored by name. Enum.Parse ignores case and also accepts a numeric string,
		  // even one outside the defined values. A name the enum does not have is swallowed and
		  // yields NoRotation instead of failing the designer.
		  string rotationString = GetProperty("barcode4net:Rotation", BarcodeRotation.NoRotation.ToString());
		  try
		  {
			rotation = (BarcodeRotation) Enum.Parse(typeof(BarcodeRotation), rotationString, true);
		  }
		  catch
		  {
		  }
		  return rotation;
		}
		set
		{
		  SetProperty("barcode4net:Rotation", value.ToString());
		  base.Invalidate();
		}
	  }

	  #endregion //Appearance

	  #region Dimension

	  /// <summary>
	  /// Gets or sets the width of the left quiet zone of the barcode.
	  /// </summary>
	  [Category("Dimension")]
	  [Description("The width of the left quiet zone.")]
	  public float LeftQuietZone
	  {
		get
		{
		  return GetProperty("barcode4net:LeftQuietZone", 2f);
		}
		set
		{
		  // The check runs before SetProperty, so a rejected value leaves the stored one
		  // unchanged. Values written straight into the report definition skip these setters and
		  // reach the barcode as read.
		  if (value < 0)
			throw new ArgumentOutOfRangeException("LeftQuietZone", "LeftQuietZone can not be less than zero.");
		  SetProperty("barcode4net:LeftQuietZone", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the width of the right quiet zone of the barcode.
	  /// </summary>
	  [Category("Dimension")]
	  [Description("The width of the right quiet zone.")]
	  public float RightQuietZone
	  {
		get
		{
		  return GetProperty("barcode4net:RightQuietZone", 2f);
		}
		set
		{
		  if (value < 0)
			throw new ArgumentOutOfRangeException("RightQuietZone", "RightQuietZone can not be less than zero.");
		  SetProperty("barcode4net:RightQuietZone", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the width of the top quiet zone of the barcode.
	  /// </summary>
	  [Category("Dimension")]
	  [Description("The width of the top quiet zone.")]
	  public float TopQuietZone
	  {
		get
		{
		  return GetProperty("barcode4net:TopQuietZone", 2f);
		}
		set
		{
		  if (value < 0)
			throw new ArgumentOutOfRangeException("TopQuietZone", "TopQuietZone can not be less than zero.");
		  SetProperty("barcode4net:TopQuietZone", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the width of the bottom quiet zone of the barcode.
	  /// </summary>
	  [Category("Dimension")]
	  [Description("The width of the bottom quiet zone.")]
	  public float BottomQuietZone
	  {
		get
		{
		  return GetProperty("barcode4net:BottomQuietZone", 2f);
		}
		set
		{
		  if (value < 0)
			throw new ArgumentOutOfRangeException("BottomQuietZone", "BottomQuietZone can not be less than or equal to zero.");
		  SetProperty("barcode4net:BottomQuietZone", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the width of a narrow bar.
	  /// </summary>
	  [Category("Dimension")]
	  [Description("The width of a narrow bar.")]
	  [DefaultValue(12)]
	  [Browsable(true)]
	  public float XDimension
	  {
		get 
		{
		  return GetProperty("barcode4net:XDimension", 12f);
		}
		set
		{
		  // Zero is rejected as well as negatives, while the quiet zones above allow zero.
		  if (value <= 0)
			throw new ArgumentOutOfRangeException("XDimension", "XDimension can not be less than or equal to zero.");
		  SetProperty("barcode4net:XDimension", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the height of a bar.
	  /// </summary>
	  [Category("Dimension")]
	  [Description("The height of a bar.")]
	  [DefaultValue(500)]
	  [Browsable(true)]
	  public float YDimension
	  {
		get 
		{
		  return GetProperty("barcode4net:YDimension", 500f);
		}
		set
		{
		  if (value <= 0)
			throw new ArgumentOutOfRangeException("YDimension", "YDimension can not be less than or equal to zero.");
		  SetProperty("barcode4net:YDimension", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the measure unit for XDimension and YDimension properties.
	  /// </summary>
	  [Category("Dimension")]
	  [Description("The measure unit for XDimension and YDimension properties.")]
	  [DefaultValue(XYDimensionUnit.Mil)]
	  [Browsable(true)]
	  public XYDimensionUnit DimensionUnit
	  {
		get
		{
		  XYDimensionUnit dimensionUnit = XYDimensionUnit.Mil;
		  string dimensionUnitString = GetProperty("barcode4net:DimensionUnit", XYDimensionUnit.Mil.ToString());
		  try
		  {
			dimensionUnit = (XYDimensionUnit) Enum.Parse(typeof(XYDimensionUnit), dimensionUnitString, true);
		  }
		  catch
		  {
		  }
		  return dimensionUnit;
		}
		set
		{
		  SetProperty("barcode4net:DimensionUnit", value.ToString());
		  base.Invalidate();
		}
	  }

	  #endregion //Dimension

	  #region Symbology - 1D

	  /// <summary>
	  /// Gets or sets the location the barcode data of 1D barcodes.
	  /// </summary>
	  [Category("Symbology - 1D")]
	  [Description("The location of the barcode data for 1D barcodes.")]
	  [DefaultValue(BarcodeTextLocation.BelowEmbedded)]
	  [Browsable(true)]
	  [Editor(typeof(DataDisplayLocationEditor), typeof(UITypeEditor))]        
	  public BarcodeTextLocation DataDisplayLocation
	  {
		get
		{
		  BarcodeTextLocation dataDisplayLocation = BarcodeTextLocation.BelowEmbedded;
		  string dataDisplayLocationString = GetProperty("barcode4net:DataDisplayLocation", BarcodeTextLocation.BelowEmbedded.ToString());
		  try
		  {
			dataDisplayLocation = (BarcodeTextLocation) Enum.Parse(typeof(BarcodeTextLocation), dataDisplayLocationString, true);
		  }
		  catch
		  {
		  }
		  return dataDisplayLocation;
		}
		set
		{
		  SetProperty("barcode4net:DataDisplayLocation", value.ToString());
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Indicates whether the checksum is enabled.
	  /// </summary>
	  [Category("Symbology - 1D")]
	  [Description("Indicates whether the checksum is enabled.")]
	  [DefaultValue(true)]
	  [Browsable(true)]
	  public bool EnableCheckSum
	  {
		get
		{
		  // The default is true, matching the checksum the constructor enables.
		  return GetProperty("barcode4net:EnableCheckSum", true);
		}
		set
		{
		  SetProperty("barcode4net:EnableCheckSum", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Indicates whether the checksum char must be displayed.
	  /// </summary>
	  [Category("Symbology - 1D")]
	  [Description("Indicates whether the checksum characters are displayed.")]
	  [Browsable(true)]
	  public bool DisplayCheckSum
	  {
		get
		{
		  return GetProperty("barcode4net:DisplayCheckSum", false);
		}
		set
		{
		  SetProperty("barcode4net:DisplayCheckSum", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - 1D

	  #region Symbology - CodablockF

	  /// <summary>
	  /// Gets or sets the number of rows of CODABLOCK F barcodes.
	  /// </summary>
	  [Category("Symbology - CodablockF")]
	  [Description("The number of rows in a CODABLOCK F barcode.")]
	  [DefaultValue(2)]
	  [Browsable(true)]
	  public int CodablockFRows
	  {
		get 
		{
		  return GetProperty("barcode4net:CodablockFRows", 2);
		}
		set
		{
		  // Accepts 2 through 44 inclusive. Unlike Code16KRows and the PDF417 sizes, zero is
		  // rejected here.
		  if (value < 2 || value > 44)
			throw new ArgumentOutOfRangeException("CodablockFRows", "CodablockFRows property can not be less than 2 or greater than 44.");
		  SetProperty("barcode4net:CodablockFRows", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the number of columns of CODABLOCK F barcodes.
	  /// </summary>
	  [Category("Symbology - CodablockF")]
	  [Description("The number of columns in a CODABLOCK F barcode.")]
	  [DefaultValue(7)]
	  [Browsable(true)]
	  public int CodablockFColumns
	  {
		get 
		{
		  return GetProperty("barcode4net:CodablockFColumns", 7);
		}
		set
		{
		  if (value < 7 || value > 65)
			throw new ArgumentOutOfRangeException("CodablockFColumns", "CodablockFColumns property can not be less than 7 or greater than 65.");
		  SetProperty("barcode4net:CodablockFColumns", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - CodablockF

	  #region Symbology - Code16K

	  /// <summary>
	  /// Gets or sets the number of rows of Code 16K barcodes.
	  /// </summary>
	  [Category("Symbology - Code16K")]
	  [Description("The number of rows in a Code 16K barcode.")]
	  [DefaultValue(2)]
	  [Browsable(true)]
	  public int Code16KRows
	  {
		get 
		{
		  return GetProperty("barcode4net:Code16KRows", 2);
		}
		set
		{
		  // Zero is accepted alongside 2 through 16; 1 and negative values throw.
		  if ((value < 2 && value != 0) || value > 16)
			throw new ArgumentOutOfRangeException("Code16KRows", "Code16KRows property can not be less than 2 or greater than 16.");
		  SetProperty("barcode4net:Code16KRows", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - Code16K

	  #region Symbology - Code39 / Code32

	  /// <summary>
	  /// Gets or sets the ratio ratio between wide and narrow bars.
	  /// </summary>
	  [Category("Symbology - Code39")]
	  [Description("The ratio between wide and narrow bars.")]
	  [DefaultValue(3)]
	  [Browsable(true)]
	  public float Code39WideToNarrowRatio
	  {
		get 
		{
		  return GetProperty("barcode4net:Code39WideToNarrowRatio", 3f);
		}
		set
		{
		  if (value <= 0)
			throw new ArgumentOutOfRangeException("Code39WideToNarrowRatio", "Code39WideToNarrowRatio property can not be less than or equal to 0.");
		  SetProperty("barcode4net:Code39WideToNarrowRatio", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - Code39 / Code32

	  #region Symbology - Datamatrix

	  /// <summary>
	  /// Gets or sets the symbol size of DataMatrix barcodes.
	  /// </summary>
	  [Category("Symbology - DataMatrix")]
	  [Description("The size of the DataMatrix barcode.")]
	  [DefaultValue(DataMatrixSymbolSize.Auto)]
	  [Browsable(true)]
	  public DataMatrixSymbolSize DataMatrixSymbolSize
	  {
		get
		{
		  DataMatrixSymbolSize symbolSize = DataMatrixSymbolSize.Auto;
		  string symbolSizeString = GetProperty("barcode4net:DataMatrixSymbolSize", DataMatrixSymbolSize.Auto.ToString());
		  try
		  {
			symbolSize = (DataMatrixSymbolSize) Enum.Parse(typeof(DataMatrixSymbolSize), symbolSizeString, true);
		  }
		  catch
		  {
		  }
		  return symbolSize;
		}
		set
		{
		  SetProperty("barcode4net:DataMatrixSymbolSize", value.ToString());
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the encoding of the DataMatrix barcode.
	  /// </summary>
	  [Category("Symbology - DataMatrix")]
	  [Description("The encoding of the DataMatrix barcode.")]
	  [DefaultValue(DataMatrixEncoding.Auto)]
	  [Browsable(true)]
	  public DataMatrixEncoding DataMatrixEncoding
	  {
		get
		{
		  DataMatrixEncoding encoding = DataMatrixEncoding.Auto;
		  string encodingString = GetProperty("barcode4net:DataMatrixEncoding", DataMatrixEncoding.Auto.ToString());
		  try
		  {
			encoding = (DataMatrixEncoding) Enum.Parse(typeof(DataMatrixEncoding), encodingString, true);
		  }
		  catch
		  {
		  }
		  return encoding;
		}
		set
		{
		  SetProperty("barcode4net:DataMatrixEncoding", value.ToString());
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - Datamatrix

	  #region Symbology - EAN-128 barcodes

	  /// <summary>
	  /// Gets or sets the application identifier of EAN-128 barcodes.
	  /// </summary>
	  [Category("Symbology - EAN-128 barcodes")]
	  [Description("The application identifier for the barcode.")]
	  [DefaultValue("")]
	  [Browsable(true)]
	  public string EAN128ApplicationIdentifier
	  {
		get 
		{
		  return GetProperty("barcode4net:EAN128AI", "");
		}
		set
		{
		  SetProperty("barcode4net:EAN128AI", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - EAN-128 barcodes

	  #region Symbology - EAN/UPC based barcodes

	  /// <summary>
	  /// Gets or sets the encoded supplement string of EAN/UPC based barcodes.
	  /// </summary>
	  [Category("Symbology - EAN/UPC based barcodes")]
	  [Description("The data encoded as a supplement barcode.")]
	  [DefaultValue("")]
	  [Browsable(true)]
	  public string EANSupplement
	  {
		get 
		{
		  return GetProperty("barcode4net:EANSupplement", "");
		}
		set
		{
		  // The value is first assigned to a throwaway EAN13Barcode. If that Supplement setter
		  // throws, the exception leaves before SetProperty and nothing is stored. This local
		  // hides the barcode field.
		  EAN13Barcode barcode = new EAN13Barcode();
		  barcode.Supplement = value;
		  SetProperty("barcode4net:EANSupplement", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the display location of supplement of EAN/UPC based barcodes.
	  /// </summary>
	  [Category("Symbology - EAN/UPC based barcodes")]
	  [Description("The location of the supplement text for EAN based barcodes.")]
	  [DefaultValue(BarcodeTextLocation.Above)]
	  [Browsable(true)]
	  [Editor(typeof(TextLocationDropDownEditor), typeof(UITypeEditor))]
	  public BarcodeTextLocation EANSupplementDisplayLocation
	  {
		get
		{
		  BarcodeTextLocation supplementDisplayLocation = BarcodeTextLocation.Above;
		  string supplementDisplayLocationString = GetProperty("barcode4net:EANSupplementDisplayLocation", BarcodeTextLocation.Above.ToString());
		  try
		  {
			supplementDisplayLocation = (BarcodeTextLocation) Enum.Parse(typeof(BarcodeTextLocation), supplementDisplayLocationString, true);
		  }
		  catch
		  {
		  }
		  return supplementDisplayLocation;
		}
		set
		{
		  SetProperty("barcode4net:EANSupplementDisplayLocation", value.ToString());
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the height of the barcode supplement of EAN/UPC based barcodes.
	  /// </summary>
	  [Category("Symbology - EAN/UPC based barcodes")]
	  [Description("The height of a bar in the supplement barcode.")]
	  [DefaultValue(200)]
	  [Browsable(true)]
	  public float EANSupplementYDimension
	  {
		get 
		{
		  return GetProperty("barcode4net:EANSupplementYDimension", 200f);
		}
		set
		{
		  if (value <= 0)
			throw new ArgumentOutOfRangeException("EANSupplementYDimension", "EANSupplementYDimension property can not be less than or equal to 0.");
		  SetProperty("barcode4net:EANSupplementYDimension", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - EAN/UPC based barcodes

	  #region Symbology - MicroPDF417

	  /// <summary>
	  /// Gets or sets the symbol size of Micro PDF417 barcodes.
	  /// </summary>
	  [Category("Symbology - MicroPDF417")]
	  [Description("The size of the MicroPDF417 barcode.")]
	  [DefaultValue(MicroPDF417SymbolSize.Auto)]
	  [Browsable(true)]
	  public MicroPDF417SymbolSize MicroPDF417SymbolSize
	  {
		get
		{
		  MicroPDF417SymbolSize symbolSize = MicroPDF417SymbolSize.Auto;
		  string symbolSizeString = GetProperty("barcode4net:MicroPDF417SymbolSize", MicroPDF417SymbolSize.Auto.ToString());
		  try
		  {
			symbolSize = (MicroPDF417SymbolSize) Enum.Parse(typeof(MicroPDF417SymbolSize), symbolSizeString, true);
		  }
		  catch
		  {
		  }
		  return symbolSize;
		}
		set
		{
		  SetProperty("barcode4net:MicroPDF417SymbolSize", value.ToString());
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - MicroPDF417

	  #region Symbology - PDF417

	  /// <summary>
	  /// Gets or sets the number of rows of PDF417 barcodes.
	  /// </summary>
	  [Category("Symbology - PDF417")]
	  [Description("The number of rows in a PDF417 barcode.")]
	  [DefaultValue(3)]
	  [Browsable(true)]
	  public int Pdf417Rows
	  {
		get 
		{
		  return GetProperty("barcode4net:Pdf417Rows", 3);
		}
		set
		{
		  // Accepts zero or 3 through 90; 1, 2 and negative values throw.
		  if ((value < 3 && value != 0) || value > 90)
			throw new ArgumentOutOfRangeException("Pdf417Rows", "Pdf417Rows property can not be less than 3 or greater than 90.");
		  SetProperty("barcode4net:Pdf417Rows", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the number of columns of PDF417 barcodes.
	  /// </summary>
	  [Category("Symbology - PDF417")]
	  [Description("The number of columns in a PDF417 barcode.")]
	  [DefaultValue(3)]
	  [Browsable(true)]
	  public int Pdf417Columns
	  {
		get 
		{
		  return GetProperty("barcode4net:Pdf417Columns", 3);
		}
		set
		{
		  // Accepts 0 through 30; only negative values and values above 30 throw.
		  if ((value < 1 && value != 0) || value > 30)
			throw new ArgumentOutOfRangeException("Pdf417Columns", "Pdf417Columns property can not be less than 1 or greater than 30.");
		  SetProperty("barcode4net:Pdf417Columns", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the error correction level of PDF417 barcodes.
	  /// </summary>
	  [Category("Symbology - PDF417")]
	  [Description("The level of error correction in a PDF417 barcode.")]
	  [DefaultValue(PDF417ErrorCorrectionLevel.Level0)]
	  [Browsable(true)]
	  public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
	  {
		get
		{
		  PDF417ErrorCorrectionLevel errorCorrectionLevel = PDF417ErrorCorrectionLevel.Level0;
		  string errorCorrectionLevelString = GetProperty("barcode4net:Pdf417ErrorCorrectionLevel", PDF417ErrorCorrectionLevel.Level0.ToString());
		  try
		  {
			errorCorrectionLevel = (PDF417ErrorCorrectionLevel) Enum.Parse(typeof(PDF417ErrorCorrectionLevel), errorCorrectionLevelString, true);
		  }
		  catch
		  {
		  }
		  return errorCorrectionLevel;
		}
		set
		{
		  SetProperty("barcode4net:Pdf417ErrorCorrectionLevel", value.ToString());
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the data compaction mode of PDF417 barcodes.
	  /// </summary>
	  [Category("Symbology - PDF417")]
	  [Description("The data compaction mode in a PDF417 barcode.")]
	  [DefaultValue(PDF417DataCompactionMode.Text)]
	  [Browsable(true)]
	  public PDF417DataCompactionMode Pdf417DataCompactionMode
	  {
		get
		{
		  PDF417DataCompactionMode dataCompactionMode = PDF417DataCompactionMode.Text;
		  string dataCompactionModeString = GetProperty("barcode4net:Pdf417DataCompactionMode", PDF417DataCompactionMode.Text.ToString());
		  try
		  {
			dataCompactionMode = (PDF417DataCompactionMode) Enum.Parse(typeof(PDF417DataCompactionMode), dataCompactionModeString, true);
		  }
		  catch
		  {
		  }
		  return dataCompactionMode;
		}
		set
		{
		  SetProperty("barcode4net:Pdf417DataCompactionMode", value.ToString());
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - PDF417

	  #region Symbology - Pharmacode

	  /// <summary>
	  /// Gets or sets the ratio ratio between wide and narrow bars of Pharmacode barcodes.
	  /// </summary>
	  [Category("Symbology - Pharmacode")]
	  [Description("The ratio between wide and narrow bars.")]
	  [DefaultValue(3)]
	  [Browsable(true)]
	  public float PharmacodeWideToNarrowRatio
	  {
		get 
		{
		  return GetProperty("barcode4net:PharmacodeWideToNarrowRatio", 3f);
		}
		set
		{
		  if (value <= 0)
			throw new ArgumentOutOfRangeException("PharmacodeWideToNarrowRatio", "PharmacodeWideToNarrowRatio property can not be less than or equal to 0.");
		  SetProperty("barcode4net:PharmacodeWideToNarrowRatio", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the bar spacing of Pharmacode barcodes.
	  /// </summary>
	  [Category("Symbology - Pharmacode")]
	  [Description("The spacing between bars.")]
	  [DefaultValue(3)]
	  [Browsable(true)]
	  public float PharmacodeBarSpacing
	  {
		get 
		{
		  return GetProperty("barcode4net:PharmacodeBarSpacing", 3f);
		}
		set
		{
		  if (value <= 0)
			throw new ArgumentOutOfRangeException("PharmacodeBarSpacing", "PharmacodeBarSpacing property can not be less than or equal to 0.");
		  SetProperty("barcode4net:PharmacodeBarSpacing", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Symbology - Pharmacode

	  #region Barcode

	  /// <summary>
	  /// Indicates the type of the barcode displayed in the control.
	  /// </summary>
	  [Category("Barcode")]
	  [Description("Indicates the type of the barcode displayed in the control.")]
	  [Browsable(true)]
	  [DefaultValue(BarcodeSymbology.Code39)]
	  [Editor(typeof(BarcodeSymbologyEditor), typeof(UITypeEditor)), RefreshProperties(RefreshProperties.All)]
	  public BarcodeSymbology Symbology
	  {
		get
		{
		  BarcodeSymbology symbology = BarcodeSymbology.Code39;
		  string symbologyString = GetProperty("barcode4net:Symbology", BarcodeSymbology.Code39.ToString());
		  try
		  {
			// An unknown or hand-edited symbology name falls back to Code39, the same symbology
			// the constructor starts with.
			symbology = (BarcodeSymbology) Enum.Parse(typeof(BarcodeSymbology), symbologyString, true);
		  }
		  catch
		  {
		  }
		  return symbology;
		}
		set
		{
		  // RefreshProperties.All on this property makes the property grid re-read every property
		  // after the symbology changes.
		  SetProperty("barcode4net:Symbology", value.ToString());
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the Barcode4NET serial number used.
	  /// </summary>
	  [Category("Barcode")]
	  [Description("The Barcode4NET serial number.")]
	  [DefaultValue("")]
	  [Browsable(true)]
	  public string SerialNumber
	  {
		get 
		{
		  return GetProperty("barcode4net:SerialNumber", "");
		}
		set
		{
		  SetProperty("barcode4net:SerialNumber", value);
		  base.Invalidate();
		}
	  }

	  /// <summary>
	  /// Gets or sets the data encoded as barcode.
	  /// </summary>
	  [Category("Barcode")]
	  [Description("The data encoded as barcode.")]
	  [DefaultValue("0123456789")]
	  [Browsable(true)]
	  public string Data
	  {
		get
		{
		  return GetProperty("barcode4net:Data", "0123456789");
		}
		set
		{
		  // No check here. Data the symbology cannot encode is replaced at paint time by
		  // GetDefaultData.
		  SetProperty("barcode4net:Data", value);
		  base.Invalidate();
		}
	  }

	  #endregion //Barcode

	  #region Barcode image

	  /// <summary>
	  /// Gets or sets the resolution of the barcode image.
	  /// </summary>
	  [Category("Barcode image")]
	  [Description("The resolution of the barcode image.")]
	  [DefaultValue(300)]
	  [Browsable(true)]
	  public float Resolution
	  {
		get
		{
		  return GetProperty("barcode4net:Resolution", 300f);
		}
		set
		{
		  if (value <= 0)
			throw new ArgumentOutOfRangeException("Resolution", "Resolution can not be less than or equal to zero.");
		  SetProperty("barcode4net:Resolution", value);
		  base.Invalidate();
		}
	  }
	  #endregion //Barcode image

	  #region Get Properties

	  /// <summary>
	  /// Returns the value of the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="defaultValue">The default value of the property.</param>
	  private string GetProperty(string propertyName, string defaultValue)
	  {
		// A stored empty string counts as missing, so a property cleared to "" reads back as its
		// default. Clearing Data, for example, makes it read "0123456789" again.
		if (CustomProperties.ContainsKey(propertyName) && CustomProperties[propertyName].Length > 0)
		  return CustomProperties[propertyName];
		else
		  return defaultValue;
	  }

	  
	  /// <summary>
	  /// Returns the value of the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="defaultValue">The default value of the property.</param>
	  private int GetProperty(string propertyName, int defaultValue)
	  {
		// Invariant culture matches SetProperty(int), so a report reads the same under any locale.
		// There is no empty-string check here; an empty value fails to parse and returns the
		// default.
		if (CustomProperties.ContainsKey(propertyName))
		{
		  try
		  {
			return Int32.Parse(CustomProperties[propertyName], CultureInfo.InvariantCulture);
		  }
		  catch
		  {
			return defaultValue;
		  }
		}

		else
		  return defaultValue;
	  }

	  
	  /// <summary>
	  /// Returns the value of the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="defaultValue">The default value of the property.</param>
	  private float GetProperty(string propertyName, float defaultValue)
	  {
		// Invariant culture matches SetProperty(float). Without it, "2.5" read under a culture
		// that uses "." as a group separator would parse as 25. An empty or malformed value fails
		// to parse and returns the default.
		if (CustomProperties.ContainsKey(propertyName))
		{
		  try
		  {
			return Single.Parse(CustomProperties[propertyName], CultureInfo.InvariantCulture);
		  }
		  catch
		  {
			return defaultValue;
		  }
		}

		else
		  return defaultValue;
	  }

	  
	  /// <summary>
	  /// Returns the value of the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="defaultValue">The default value of the property.</param>
	  private bool GetProperty(string propertyName, bool defaultValue)
	  {
		// Booleans are written by bool.ToString as "True" or "False". Boolean.Parse ignores case
		// and surrounding white space; any other text yields the default.
		string stringValue = GetProperty(propertyName, defaultValue.ToString());
		try
		{
		  return Boolean.Parse(stringValue);
		}
		catch
		{
		  return defaultValue;
		}
	  }

	  
	  /// <summary>
	  /// Returns the value of the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="defaultValue">The default value of the property.</param>
	  private ReportColor GetProperty(string propertyName, ReportColor defaultValue)
	  {
		// Colors are stored as Color.Name. That is either a known name such as "black" or, for
		// other colors, eight hex digits of ARGB. The hex form is only recognised when it starts
		// with "ff" and is exactly eight characters long. The alpha byte is then dropped and the
		// color is rebuilt opaque: "ff336699" gives R=51, G=102, B=153. A string starting with
		// "ff" but of another length leaves the default color as it was. Any other string goes to
		// Color.FromName. The result is written into defaultValue, which is then returned.
		string currentValue = GetProperty(propertyName, defaultValue.ColorRgb.Name).ToLower();
		try
		{
		  if (currentValue.StartsWith("ff"))
		  {
			if (currentValue.Length == 8)
			{
			  string r, g, b;
			  r = currentValue.Substring(2, 2);
			  g = currentValue.Substring(4, 2);
			  b = currentValue.Substring(6, 2);
			  // Int32.Parse with HexNumber reads each two-character slice as one byte, so "66"
			  // becomes 102. A bad slice throws and is swallowed below, leaving the default color.
			  defaultValue.ColorRgb = Color.FromArgb(Int32.Parse(r, NumberStyles.HexNumber), Int32.Parse(g, NumberStyles.HexNumber), Int32.Parse(b, NumberStyles.HexNumber));
			}
		  }
		  else
		  {
			defaultValue.ColorRgb = Color.FromName(currentValue);
		  }
		}
		catch
		{
		}
		return defaultValue;
	  }

	  #endregion //Get Properties

	  #region Set Properties

	  /// <summary>
	  /// Sets the value for the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="propertyValue">The property value.</param>
	  private void SetProperty(string propertyName, string propertyValue)
	  {
		// Adds or overwrites, so each key holds exactly one value.
		if (CustomProperties.ContainsKey(propertyName))
		  CustomProperties[propertyName] = propertyValue;
		else
		  CustomProperties.Add(propertyName, propertyValue);
	  }

	  
	  /// <summary>
	  /// Sets the value for the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="propertyValue">The property value.</param>
	  private void SetProperty(string propertyName, int propertyValue)
	  {
		// Invariant culture keeps the stored text independent of the designer's locale.
		string stringValue = propertyValue.ToString(CultureInfo.InvariantCulture);

		if (CustomProperties.ContainsKey(propertyName))
		  CustomProperties[propertyName] = stringValue;
		else
		  CustomProperties.Add(propertyName, stringValue);
	  }
	  
	  /// <summary>
	  /// Sets the value for the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="propertyValue">The property value.</param>
	  private void SetProperty(string propertyName, float propertyValue)
	  {
		// Invariant culture keeps the decimal separator a "." so GetProperty(float) reads the
		// value back unchanged.
		string stringValue = propertyValue.ToString(CultureInfo.InvariantCulture);

		if (CustomProperties.ContainsKey(propertyName))
		  CustomProperties[propertyName] = stringValue;
		else
		  CustomProperties.Add(propertyName, stringValue);
	  }

	  
	  /// <summary>
	  /// Sets the value for the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="propertyValue">The property value.</param>
	  private void SetProperty(string propertyName, bool propertyValue)
	  {
		SetProperty(propertyName, propertyValue.ToString());
	  }

	  /// <summary>
	  /// Sets the value for the specified property.
	  /// </summary>
	  /// <param name="propertyName">The property name.</param>
	  /// <param name="propertyValue">The property value.</param>
	  private void SetProperty(string propertyName, ReportColor propertyValue)
	  {
		// For a color with no known name, Name is the eight-digit ARGB hex string that
		// GetProperty(ReportColor) reads back.
		SetProperty(propertyName, propertyValue.ColorRgb.Name);
	  }
	  #endregion //Set Properties

	  /// <summary>
	  /// Rebuilds the barcode from the stored properties on every paint and every read of Barcode.
	  /// If the factory returns null, the previous instance is kept (at first the constructor's
	  /// Code39), so the assignments below always have a target. The factory gets "" as its last
	  /// argument; the serial number is applied further down. A transparent style background is
	  /// drawn as white.
	  /// </summary>
	  private void SetBarcode()
	  {
		// create the barcode of the chosen symbology (the factory of BarcodeItem)
		barcode = new BarcodeItem().GetBarcode(base.Style.BackgroundColor.ColorRgb, base.Style.Color.ColorRgb, TextColor.ColorRgb, base.Style.DrawingFont, Rotation
		  , LeftQuietZone, RightQuietZone, TopQuietZone, BottomQuietZone
		  , XDimension, YDimension, DimensionUnit, DataDisplayLocation, EnableCheckSum, DisplayCheckSum
		  , Code39WideToNarrowRatio, EAN128ApplicationIdentifier, EANSupplement, EANSupplementDisplayLocation, EANSupplementYDimension
		  , PharmacodeWideToNarrowRatio, PharmacodeBarSpacing, CodablockFRows, CodablockFColumns, Code16KRows
		  , DataMatrixSymbolSize, DataMatrixEncoding, MicroPDF417SymbolSize
		  , Pdf417Rows, Pdf417Columns, Pdf417ErrorCorrectionLevel, Pdf417DataCompactionMode
		  , Symbology, GetDefaultData(Symbology), "") ?? barcode;

		// set background color
		if (base.Style.BackgroundColor.ColorRgb.Equals(Color.Transparent))
		  barcode.BackColor = Color.White;
		else
		  barcode.BackColor = base.Style.BackgroundColor.ColorRgb;
		barcode.BarColor = base.Style.Color.ColorRgb;
		barcode.TextColor = TextColor.ColorRgb;

		// The font is rebuilt in point units from the style font's point size, so text size does
		// not depend on the unit the style font was created in.
		barcode.Font = new System.Drawing.Font(base.Style.DrawingFont.Name, base.Style.DrawingFont.SizeInPoints, base.Style.DrawingFont.Style, System.Drawing.GraphicsUnit.Point);

		// set dimensions
		barcode.DimensionUnit = DimensionUnit;
		// These values are assigned after the factory call, so the stored settings win over
		// whatever the factory set.
		barcode.XDimension = XDimension;
		barcode.YDimension = YDimension;

		// set rotation
		barcode.Rotation = Rotation;

		// Data is assigned after the symbology is fixed. If the barcode throws on the stored data,
		// the symbology's sample data is used instead, so the surface still shows a barcode.
		try
		{
		  // set data
		  barcode.Data = Data;
		}
		catch
		{
		  barcode.Data = GetDefaultData(Symbology);
		}

		// set license
		bool hasLicence = global::Barcode4NET.Licensing.LicenseValidator.ValidateLicense(SerialNumber, "GARSALIX.Barcode4NET.ReportingServices.Design.ReportingServices.Design.Barcode4NET.RS.lic", "GARSALIX.Barcode4NET.ReportingServices.Design.LicenseSignKeys.Barcode4NET.plsk");
		// The serial number is passed on only when ValidateLicense accepts it against the two
		// named resources; otherwise the barcode gets "".
		barcode.SerialNumber = hasLicence ? SerialNumber : "";

		// 1D settings
		UnidimensionalBarcode bc1D = barcode as UnidimensionalBarcode;
		// Each group below applies only when the created barcode has that type. Settings for other
		// symbologies stay stored but have no effect on the drawing.
		if (bc1D != null)
		{
		  bc1D.DataDisplayLocation = DataDisplayLocation;
		  bc1D.EnableCheckSum = EnableCheckSum;
		  bc1D.DisplayCheckSum = DisplayCheckSum;
		}

		// Code39 settings
		Code39Barcode bcCode39 = barcode as Code39Barcode;
		if (bcCode39 != null)
		{
		  bcCode39.WideToNarrowRatio = Code39WideToNarrowRatio;
		}

		// Code32 settings
		Code32Barcode bcCode32 = barcode as Code32Barcode;
		if (bcCode32 != null)
		{
		  // Code32 has no ratio property of its own and takes Code39WideToNarrowRatio.
		  bcCode32.WideToNarrowRatio = Code39WideToNarrowRatio;
		}

		// EAN128 settings
		EAN128Barcode bcEAN128 = barcode as EAN128Barcode;
		if (bcEAN128 != null)
		{
		  bcEAN128.ApplicationIdentifier = EAN128ApplicationIdentifier;
		}

		// EAN settings
		EANBarcode bcEAN = barcode as EANBarcode;
		if (bcEAN != null)
		{
		  bcEAN.Supplement = EANSupplement;
		  bcEAN.SupplementDisplayLocation = EANSupplementDisplayLocation;
		  bcEAN.SupplementYDimension = EANSupplementYDimension;
		}

		// Pharmacode settings
		PharmacodeBarcode bcPharmacode = barcode as PharmacodeBarcode;
		if (bcPharmacode != null)
		{
		  bcPharmacode.WideToNarrowRatio = PharmacodeWideToNarrowRatio;
		  bcPharmacode.BarSpacing = PharmacodeBarSpacing;
		}

		// CODABLOCK F settings
		CodablockFBarcode bcCodablockF = barcode as CodablockFBarcode;
		if (bcCodablockF != null)
		{
		  bcCodablockF.Rows = CodablockFRows;
		  bcCodablockF.Columns = CodablockFColumns;
		}

		// Code16K settings
		Code16KBarcode bcCode16K = barcode as Code16KBarcode;
		if (bcCode16K != null)
		{
		  bcCode16K.Rows = Code16KRows;
		}

		// DataMatrix settings
		DataMatrixBarcode bcDataMatrix = barcode as DataMatrixBarcode;
		if (bcDataMatrix != null)
		{
		  bcDataMatrix.SymbolSize = this.DataMatrixSymbolSize;
		  bcDataMatrix.Encoding = this.DataMatrixEncoding;
		}

		// MicroPDF417 settings
		MicroPDF417Barcode bcMicroPDF417 = barcode as MicroPDF417Barcode;
		if (bcMicroPDF417 != null)
		{
		  bcMicroPDF417.SymbolSize = this.MicroPDF417SymbolSize;
		}

		// PDF417 settings
		PDF417Barcode bcPDF417 = barcode as PDF417Barcode;
		if (bcPDF417 != null)
		{
		  bcPDF417.Rows = Pdf417Rows;
		  bcPDF417.Columns = Pdf417Columns;
		  bcPDF417.ErrorCorrectionLevel = Pdf417ErrorCorrectionLevel;
		  bcPDF417.CompactionMode = Pdf417DataCompactionMode;
		}
	  }

	  #region Style changes

	  /// <summary>
	  /// Invalidates to redraw the control when the font changes.
	  /// </summary>
	  public override void OnFontChanged()
	  {
		// Invalidating makes the next OnPaint rebuild the barcode with the new style font.
		base.Invalidate();
		base.OnFontChanged();
	  }

	  /// <summary>
	  /// Invalidates to redraw the control when the text decoration changes.
	  /// </summary>
	  public override void OnTextDecorationChanged()
	  {
		// Invalidating makes the next OnPaint pick up the changed style.
		base.Invalidate();
		base.OnTextDecorationChanged();
	  }
	  #endregion //Style changes

	  #region Paint

	  /// <summary>
	  /// Draws the barcode in the custom control surface.
	  /// </summary>
	  /// <param name="e">Provides data for the Paint event.</param>
	  public override void OnPaint(PaintEventArgs e)
	  {
		// OnPaint rebuilds the barcode from the current properties before drawing, so every stored
		// change shows on the next paint.
		if (e == null)
		  throw new ArgumentNullException("e");

		// set barcode
		SetBarcode();

		// get the image from the barcode
		try
		{
		  // A new bitmap is created at the Resolution setting on each paint and drawn at the
		  // origin without scaling.
		  Bitmap bitmap = barcode.GetImage(Resolution);
		  e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
		  // The bitmap is disposed after drawing because a new one is created on every paint.
		  bitmap.Dispose();
		}
		catch
		{
		  // Any failure while creating or drawing the image leaves a blank surface in the
		  // barcode's back color (white when the style is transparent) instead of an error.
		  e.Graphics.Clear(barcode.BackColor);
		}
	  }
	  #endregion //Paint

	  #region Data

	  /// <summary>
	  /// Gets the default data for barcodes. 
	  /// </summary>
	  private string GetDefaultData(BarcodeSymbology symbology)
	  {
            // Sample data per symbology. It is passed to the factory and used when the stored Data
            // is rejected. Each test compares against a different value, so at most one assignment
            // applies. Unlisted symbologies, Code39 among them, keep "0123456789".
            string defaultData = "0123456789";
            if (symbology == BarcodeSymbology.Ean8)
                defaultData = "1234567";
            if (symbology == BarcodeSymbology.Ean13)
                defaultData = "012345678901";
            if (symbology == BarcodeSymbology.Ean128)
                defaultData = "0123456";
            if (symbology == BarcodeSymbology.UpcA)
                defaultData = "12345678901";
            if (symbology == BarcodeSymbology.UpcE)
                defaultData = "0123456";
            if (symbology == BarcodeSymbology.Code93)
                defaultData = "0123456789";
            if (symbology == BarcodeSymbology.Code16K)
                defaultData = "1234567890123";
            if (symbology == BarcodeSymbology.Code32)
                defaultData = "12345678";
            if (symbology == BarcodeSymbology.MsiPlessey)
                defaultData = "01234";
            if (symbology == BarcodeSymbology.Pharmacode)
                defaultData = "123456";
            if (symbology == BarcodeSymbology.PostNet)
                defaultData = "01234";
            if (symbology == BarcodeSymbology.Sscc18)
                defaultData = "01234567890123456";
            if (symbology == BarcodeSymbology.Codabar)
                defaultData = "12345";
            if (symbology == BarcodeSymbology.Rm4Scc)
                defaultData = "111111";
            if (symbology == BarcodeSymbology.FedExGround96)
                defaultData = "963456789012345678901";
            if (symbology == BarcodeSymbology.Iata25)
                defaultData = "0123456789012345";
            if (symbology == BarcodeSymbology.Identcode)
                defaultData = "12345678901";
            if (symbology == BarcodeSymbology.Isbn)
                defaultData = "012345678";
            if (symbology == BarcodeSymbology.Ismn)
                defaultData = "012345678";
            if (symbology == BarcodeSymbology.Issn)
                defaultData = "012345678";
            if (symbology == BarcodeSymbology.Leitcode)
                defaultData = "1234567890123";
            if (symbology == BarcodeSymbology.Planet)
                defaultData = "01234567890";
            if (symbology == BarcodeSymbology.PZN)
                defaultData = "123456";
            if (symbology == BarcodeSymbology.Scc14)
                defaultData = "0123456789012";
            if (symbology == BarcodeSymbology.USPSFIM)
                defaultData = "A";
            if (symbology == BarcodeSymbology.USPSHorizontalBars)
                defaultData = "111111";
            if (symbology == BarcodeSymbology.USPSPIC)
                defaultData = "912345678901234567890";
            return defaultData;
	  }
	  #endregion //Data
	}
}
