namespace GARSALIX.Barcode4NET 
{
	/// <summary>
	/// Barcode image format enumeration.
	/// </summary>
	public enum BarcodeImageFormat
	{
		/// <summary>
		/// BMP Image format.
		/// </summary>
		Bmp,
		/// <summary>
		/// EMF Image format.
		/// </summary>
		Emf,
		/// <summary>
		/// EPS Image format.
		/// </summary>
		Eps,
		/// <summary>
		/// GIF Image format.
		/// </summary>
		Gif, 
		/// <summary>
		/// JPEG Image format.
		/// </summary>
		Jpeg, 
		/// <summary>
		/// PDF Image format.
		/// </summary>
		Pdf,
		/// <summary>
		/// PNG Image format.
		/// </summary>
		Png,
		/// <summary>
		/// PS Image format.
		/// </summary>
		Ps,
		/// <summary>
		/// SVG Image format.
		/// </summary>
		Svg,
		/// <summary>
		/// TIFF Image format.
		/// </summary>
		Tiff
	}

	/// <summary>
	/// Barcode rotation enumeration.
	/// </summary>
	public enum BarcodeRotation
	{
		/// <summary>
		/// No rotation value.
		/// </summary>
		NoRotation = 0,
		/// <summary>
		/// 90 degree rotation value (clockwise).
		/// </summary>
		Rotation90Degrees = 90, 
		/// <summary>
		/// 180 degree rotation value.
		/// </summary>
		Rotation180Degrees = 180, 
		/// <summary>
		/// 270 degree rotation value (counter clockwise).
		/// </summary>
		Rotation270Degrees = 270
	}

	/// <summary>
	/// Barcode symbology enumeration.
	/// </summary>
	public enum BarcodeSymbology
	{
		/// <summary>
		/// Codabar symbology.
		/// </summary>
		Codabar = 100, 
		/// <summary>
		/// Code 11 symbology.
		/// </summary>
		Code11 = 200,
		/// <summary>
		/// Code 128-A symbology.
		/// </summary>
		Code128A = 300, 
		/// <summary>
		/// Code 128-B symbology.
		/// </summary>
		Code128B = 400, 
		/// <summary>
		/// Code 128-C symbology.
		/// </summary>
		Code128C = 500,
		/// <summary>
		/// Code 25 symbology.
		/// </summary>
		Code25 = 600,
		/// <summary>
		/// Code 25 Interleaved symbology.
		/// </summary>
		Code25Interleaved = 700, 
		/// <summary>
		/// Code 32 symbology.
		/// </summary>
		Code32 = 750,
		/// <summary>
		/// Code 39 symbology.
		/// </summary>
		Code39 = 800, 
		/// <summary>
		/// Code 39 Extended symbology.
		/// </summary>
		Code39Extended = 900, 
		/// <summary>
		/// Code 93 symbology.
		/// </summary>
		Code93 = 1000,
		/// <summary>
		/// Code 93 Extended symbology.
		/// </summary>
		Code93Extended = 1100,
		/// <summary>
		/// Coop 2 of 5 symbology.
		/// </summary>
		Coop25 = 1200,
		/// <summary>
		/// EAN128 symbology.
		/// </summary>
		Ean128 = 1250,
		/// <summary>
		/// EAN-13 symbology.
		/// </summary>
		Ean13 = 1300,
		/// <summary>
		/// EAN-8 symbology.
		/// </summary>
		Ean8 = 1400,
		/// <summary>
		/// FedEx Ground 96 symbology.
		/// </summary>
		FedExGround96 = 1450,
		/// <summary>
		/// IATA 2 0f 5 symbology.
		/// </summary>
		Iata25 = 1500,
		/// <summary>
		/// Identcode symbology.
		/// </summary>
		Identcode = 1550,
		/// <summary>
		/// ISBN Symbology.
		/// </summary>
		Isbn = 1600,
		/// <summary>
		/// ISMN symbology.
		/// </summary>
		Ismn = 1700,
		/// <summary>
		/// ISSN symbology.
		/// </summary>
		Issn = 1800,
		/// <summary>
		/// JAN-13 symbology.
		/// </summary>
		Jan13 = 1900,
		/// <summary>
		/// KIX symbology.
		/// </summary>
		Kix = 1440,
		/// <summary>
		/// Leitcode symbology.
		/// </summary>
		Leitcode = 1470,
		/// <summary>
		/// Matrix 2 of 5 symbology.
		/// </summary>
		Matrix25 = 2000, 
		/// <summary>
		/// MSI Plessey symbology.
		/// </summary>
		MsiPlessey = 2100,
		/// <summary>
		/// Pharmacode symbology.
		/// </summary>
		Pharmacode = 2150, 
		/// <summary>
		/// PLANET symbology.
		/// </summary>
		Planet = 2200,
		/// <summary>
		/// POSTNET symbology.
		/// </summary>
		PostNet = 2300,
		/// <summary>
		/// PZN symbology.
		/// </summary>
		PZN = 2350,
		/// <summary>
		/// RM4SCC symbology.
		/// </summary>
		Rm4Scc = 2400,
		/// <summary>
		/// SCC-14 symbology.
		/// </summary>
		Scc14 = 2500,
		/// <summary>
		/// Singapore Post symbology.
		/// </summary>
		SingaporePost = 2550,
		/// <summary>
		/// SSCC-18 symbology.
		/// </summary>
		Sscc18 = 2600,
		/// <summary>
		/// UPC-A symbology.
		/// </summary>
		UpcA = 2700, 
		/// <summary>
		/// UPC-E symbology.
		/// </summary>
		UpcE = 2800,
		/// <summary>
		/// USPS FIM symbology.
		/// </summary>
		USPSFIM = 2900,
		/// <summary>
		/// USPS Horizontal Bars symbology.
		/// </summary>
		USPSHorizontalBars = 3000,
		/// <summary>
		/// USPS PIC symbology.
		/// </summary>
		USPSPIC = 3100,
		/// <summary>
		/// CodablockF symbology.
		/// </summary>
		CodablockF = 10100,
		/// <summary>
		/// Code 16K symbology.
		/// </summary>
		Code16K = 10200,
		/// <summary>
		/// Data Matrix symbology.
		/// </summary>
		DataMatrix = 10300,
		/// <summary>
		/// MicroPDF417 symbology.
		/// </summary>
		MicroPdf417 = 10400,
		/// <summary>
		/// PDF417 symbology.
		/// </summary>
		Pdf417 = 10500
	}

	/// <summary>
	/// Barcode text location enumeration.
	/// </summary>
	public enum BarcodeTextLocation
	{
		/// <summary>
		/// No text will be displayed.
		/// </summary>
		None,
		/// <summary>
		/// Text is displayed above barcode.
		/// </summary>
		Above,
		/// <summary>
		/// Text is embedded into barcode and displayed above barcode.
		/// </summary>
		AboveEmbedded,
		/// <summary>
		/// Text is displayed below barcode.
		/// </summary>
		Below,
		/// <summary>
		/// Text is embedded into barcode and displayed below barcode.
		/// </summary>
		BelowEmbedded
	}

	/// <summary>
	/// Data Matrix symbol data encodation enumeration.
	/// </summary>
	public enum DataMatrixEncoding
	{
		/// <summary>
		/// Automatically set data encodation for optimum symbol density.
		/// </summary>
		Auto,
		/// <summary>
		/// Set ASCII interpretation.
		/// </summary>
		ASCII,
		/// <summary>
		/// Set Base 256 interpretation.
		/// </summary>
		Base256,
		/// <summary>
		/// Set Numeric interpretation.
		/// </summary>
		Numeric
	}

	/// <summary>
	/// Data Matrix symbol size enumeration.
	/// </summary>
	public enum DataMatrixSymbolSize
	{
		/// <summary>
		/// Automatically set a size that is appropriate for the amount of data being encoded.
		/// </summary>
		Auto = -1,
		/// <summary>
		/// Symbol Size = 10 x 10.
		/// </summary>
		Size10x10,
		/// <summary>
		/// Symbol Size = 12 x 12.
		/// </summary>
		Size12x12,
		/// <summary>
		/// Symbol Size = 14 x 14.
		/// </summary>
		Size14x14,
		/// <summary>
		/// Symbol Size = 16 x 16.
		/// </summary>
		Size16x16,
		/// <summary>
		/// Symbol Size = 18 x 18.
		/// </summary>
		Size18x18,
		/// <summary>
		/// Symbol Size = 20 x 20.
		/// </summary>
		Size20x20,
		/// <summary>
		/// Symbol Size = 22 x 22.
		/// </summary>
		Size22x22,
		/// <summary>
		/// Symbol Size = 24 x 24.
		/// </summary>
		Size24x24,
		/// <summary>
		/// Symbol Size = 26 x 26.
		/// </summary>
		Size26x26,
		/// <summary>
		/// Symbol Size = 32 x 32.
		/// </summary>
		Size32x32,
		/// <summary>
		/// Symbol Size = 36 x 36.
		/// </summary>
		Size36x36,
		/// <summary>
		/// Symbol Size = 40 x 40.
		/// </summary>
		Size40x40,
		/// <summary>
		/// Symbol Size = 44 x 44.
		/// </summary>
		Size44x44,
		/// <summary>
		/// Symbol Size = 48 x 48.
		/// </summary>
		Size48x48,
		/// <summary>
		/// Symbol Size = 52 x 52.
		/// </summary>
		Size52x52,
		/// <summary>
		/// Symbol Size = 64 x 64.
		/// </summary>
		Size64x64,
		/// <summary>
		/// Symbol Size = 72 x 72.
		/// </summary>
		Size72x72, 
		/// <summary>
		/// Symbol Size = 80 x 80.
		/// </summary>
		Size80x80,
		/// <summary>
		/// Symbol Size = 88 x 88.
		/// </summary>
		Size88x88,
		/// <summary>
		/// Symbol Size = 96 x 96.
		/// </summary>
		Size96x96, 
		/// <summary>
		/// Symbol Size = 104 x 104.
		/// </summary>
		Size104x104,
		/// <summary>
		/// Symbol Size = 120 x 120.
		/// </summary>
		Size120x120,
		/// <summary>
		/// Symbol Size = 132 x 132.
		/// </summary>
		Size132x132,
		/// <summary>
		/// Symbol Size = 144 x 144.
		/// </summary>
		Size144x144,
		/// <summary>
		/// Symbol Size = 8 x 18.
		/// </summary>
		Size8x18,
		/// <summary>
		/// Symbol Size = 8 x 32.
		/// </summary>
		Size8x32,
		/// <summary>
		/// Symbol Size = 12 x 26.
		/// </summary>
		Size12x26,
		/// <summary>
		/// Symbol Size = 12 x 36.
		/// </summary>
		Size12x36,
		/// <summary>
		/// Symbol Size = 16 x 36.
		/// </summary>
		Size16x36,
		/// <summary>
		/// Symbol Size = 16 x 48.
		/// </summary>
		Size16x48
	}

	/// <summary>
	/// MicroPDF417 symbol size enumeration.
	/// </summary>
	public enum MicroPDF417SymbolSize
	{
		/// <summary>
		/// Automatically set a size that is appropriate for the amount of data being encoded.
		/// </summary>
		Auto = -1,
		/// <summary>
		/// Symbols with 11 columns and 1 row.
		/// </summary>
		Size11x1,
		/// <summary>
		/// Symbols with 14 columns and 1 row.
		/// </summary>
		Size14x1,
		/// <summary>
		/// Symbols with 17 columns and 1 row.
		/// </summary>
		Size17x1,
		 /// <summary>
		 /// Symbols with 20 columns and 1 row.
		 /// </summary>
		Size20x1,
		/// <summary>
		/// Symbols with 24 columns and 1 row.
		/// </summary>
		Size24x1,
		/// <summary>
		/// Symbols with 28 columns and 1 row.
		/// </summary>
		Size28x1,
		/// <summary>
		/// Symbols with 8 columns and 2 rows.
		/// </summary>
		Size8x2,
		/// <summary>
		/// Symbols with 11 columns and 2 rows.
		/// </summary>
		Size11x2,
		/// <summary>
		/// Symbols with 14 columns and 2 rows.
		/// </summary>
		Size14x2,
		/// <summary>
		/// Symbols with 17 columns and 2 rows.
		/// </summary>
		Size17x2,
		/// <summary>
		/// Symbols with 20 columns and 2 rows.
		/// </summary>
		Size20x2,
		/// <summary>
		/// Symbols with 23 columns and 2 rows.
		/// </summary>
		Size23x2,
		/// <summary>
		/// Symbols with 26 columns and 2 rows.
		/// </summary>
		Size26x2,
		/// <summary>
		/// Symbols with 6 columns and 3 rows.
		/// </summary>
		Size6x3,
		/// <summary>
		/// Symbols with 8 columns and 3 rows.
		/// </summary>
		Size8x3,
		/// <summary>
		/// Symbols with 10 columns and 3 rows.
		/// </summary>
		Size10x3,
		/// <summary>
		/// Symbols with 12 columns and 3 rows.
		/// </summary>
		Size12x3,
		/// <summary>
		/// Symbols with 15 columns and 3 rows.
		/// </summary>
		Size15x3,
		/// <summary>
		/// Symbols with 20 columns and 3 rows.
		/// </summary>
		Size20x3,
		/// <summary>
		/// Symbols with 26 columns and 3 rows.
		/// </summary>
		Size26x3,
		/// <summary>
		/// Symbols with 32 columns and 3 rows.
		/// </summary>
		Size32x3,
		/// <summary>
		/// Symbols with 38 columns and 3 rows.
		/// </summary>
		Size38x3,
		/// <summary>
		/// Symbols with 44 columns and 3 rows.
		/// </summary>
		Size44x3,
		/// <summary>
		/// Symbols with 4 columns and 4 rows.
		/// </summary>
		Size4x4,
		/// <summary>
		/// Symbols with 6 columns and 4 rows.
		/// </summary>
		Size6x4,
		/// <summary>
		/// Symbols with 8 columns and 4 rows.
		/// </summary>
		Size8x4,
		/// <summary>
		/// Symbols with 10 columns and 4 rows.
		/// </summary>
		Size10x4,
		/// <summary>
		/// Symbols with 12 columns and 4 rows.
		/// </summary>
		Size12x4,
		/// <summary>
		/// Symbols with 15 columns and 4 rows.
		/// </summary>
		Size15x4,
		/// <summary>
		/// Symbols with 20 columns and 4 rows.
		/// </summary>
		Size20x4,
		/// <summary>
		/// Symbols with 26 columns and 4 rows.
		/// </summary>
		Size26x4,
		/// <summary>
		/// Symbols with 32 columns and 4 rows.
		/// </summary>
		Size32x4,
		/// <summary>
		/// Symbols with 38 columns and 4 rows.
		/// </summary>
		Size38x4,
		/// <summary>
		/// Symbols with 44 columns and 4 rows.
		/// </summary>
		Size44x4
	}

	/// <summary>
	/// PDF417 data compaction mode enumeration.
	/// </summary>
	public enum PDF417DataCompactionMode
	{
		/// <summary>
		/// Set Text Compaction mode.
		/// </summary>
		Text,
		/// <summary>
		/// Set Numeric Compaction mode.
		/// </summary>
		Numeric,
		/// <summary>
		/// Set Byte Compaction mode.
		/// </summary>
		Byte
	}

	/// <summary>
	/// PDF417 symbol error correction level enumeration.
	/// </summary>
	public enum PDF417ErrorCorrectionLevel
	{
		/// <summary>
		/// Error correction level 0 would provide detection of up to 2 errors without auto-correction.
		/// </summary>
		Level0,
		/// <summary>
		/// Error correction level 1 would provide the detection of up to 4 errors without auto-correction.
		/// </summary>
		Level1,
		/// <summary>
		/// Error correction level 2 would provide the detection of up to 8 errors without auto-correction.
		/// </summary>
		Level2,
		/// <summary>
		/// Error correction level 3 would provide the detection of up to 16 errors without auto-correction.
		/// </summary>
		Level3,
		/// <summary>
		/// Error correction level 4 would provide the detection of up to 32 errors with correction of up to 2 errors.
		/// </summary>
		Level4,
		/// <summary>
		/// Error correction level 5 would provide the detection of up to 64 errors with correction of up to 4 errors.
		/// </summary>
		Level5,
		/// <summary>
		/// Error correction level 6 would provide the detection of up to 128 errors with correction of up to 8 errors.
		/// </summary>
		Level6,
		/// <summary>
		/// Error correction level 7 would provide the detection of up to 256 errors with correction of up to 16 errors.
		/// </summary>
		Level7,
		/// <summary>
		/// Error correction level 8 would provide the detection of up to 512 errors with correction of up to 32 errors.
		/// </summary>
		Level8
	}

	/// <summary>
	/// X/Y dimension unit enumaration.
	/// </summary>
	public enum XYDimensionUnit
	{
		/// <summary>
		/// Inch unit.
		/// </summary>
		Inch, 
		/// <summary>
		/// Mil unit.
		/// </summary>
		Mil, 
		/// <summary>
		/// Millimeter unit.
		/// </summary>
		Millimeter, 
		/// <summary>
		/// Pixel or Metafile unit.
		/// </summary>
		Pixel,
		/// <summary>
		/// Point unit.
		/// </summary>
		Point
	}
}
