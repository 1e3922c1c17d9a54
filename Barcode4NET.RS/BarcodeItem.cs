/*
 * Turns a report custom item into a barcode image for report rendering. The host assigns the item
 * through CustomItem, and RenderItem then runs Process once and caches the result. Process reads
 * colors and font from the item's style and every barcode setting from its custom properties. Each
 * GetValue overload falls back to a default when a property is missing or cannot be parsed.
 * GetBarcode builds and configures the barcode object for the chosen symbology, and Process
 * encodes it as a GIF, substituting a single background-colored pixel when encoding fails.
 */
using System;
using System.IO;
using System.Drawing;
using Microsoft.ReportingServices.ReportRendering;

namespace GARSALIX.Barcode4NET.ReportingServices
{
    /// <summary>
    /// Holds the custom item between calls and the image built from it. Each Process call replaces
    /// the cached image with a new one built from the current properties.
    /// </summary>
    public class BarcodeItem : Microsoft.ReportingServices.ReportRendering.ICustomReportItem
    {

        /// <summary>
        /// Item supplied by the host through CustomItem. Process reads its style and custom
        /// properties, so it must be set before RenderItem or Process is used.
        /// </summary>
        private Microsoft.ReportingServices.ReportRendering.CustomReportItem myCRI;
        /// <summary>
        /// Image built by the last Process call. It is null until then, and RenderItem checks for
        /// null to decide whether to build it.
        /// </summary>
        private Microsoft.ReportingServices.ReportRendering.Image barcodeImg;

        #region ICustomReportItem Members
        public Microsoft.ReportingServices.ReportRendering.Action Action
        {
            // No action is attached to the rendered barcode.
            get { return null; }
        }

        /// <summary>
        /// Must be assigned before Process runs, because Process dereferences the stored item
        /// without a null check.
        /// </summary>
        public Microsoft.ReportingServices.ReportRendering.CustomReportItem CustomItem
        {
            get { return myCRI; }
            set { myCRI = value; }
        }

        public Microsoft.ReportingServices.ReportRendering.ReportItem RenderItem
        {
            get
            {
                // The first read triggers Process. Later reads return the cached image without
                // re-reading properties, so property changes after that point do not reach
                // RenderItem.
                if (barcodeImg == null)
                    Process();
                return barcodeImg;
            }
        }

        /// <summary>
        /// Reads every setting, builds the barcode and stores a GIF image in barcodeImg. The
        /// returned value is ChangeType.None on every path that completes.
        /// </summary>
        public Microsoft.ReportingServices.ReportRendering.ChangeType Process()
        {
            Microsoft.ReportingServices.ReportRendering.CustomPropertyCollection myCPC;
            Microsoft.ReportingServices.ReportRendering.ReportColor tmpC;

            myCPC = myCRI.CustomProperties;

            // The style entry is cast directly to ReportColor, so BackgroundColor and Color must
            // hold that type.
            tmpC = (Microsoft.ReportingServices.ReportRendering.ReportColor)myCRI.Style["BackgroundColor"];
            Color backgroundColor = tmpC.ToColor();
            // A transparent background is painted white, so both the GIF and the fallback pixel
            // get an opaque fill.
            if (backgroundColor.Equals(Color.Transparent)) backgroundColor = Color.White;
            tmpC = (Microsoft.ReportingServices.ReportRendering.ReportColor)myCRI.Style["Color"];
            Color barColor = tmpC.ToColor();
            // Bar color comes from the style's Color entry, while text color is a separate custom
            // property that defaults to black.
            Color textColor = GetValue(myCPC, "barcode4net:TextColor", Color.Black);
            
            // The font is assembled from the item's style entries, with its size converted to
            // points.
            Font font = GetValue(myCRI);
            BarcodeRotation rotation = (BarcodeRotation)GetValue(myCPC, "barcode4net:Rotation", typeof(BarcodeRotation), BarcodeRotation.NoRotation);
            
            // Quiet zones, dimensions and resolution are parsed with the invariant culture, so
            // decimals must use a period; for example, "2.5" parses as 2.5.
            float leftQuietZone = GetValue(myCPC, "barcode4net:LeftQuietZone", 2F);
            float rightQuietZone = GetValue(myCPC, "barcode4net:RightQuietZone", 2F);
            float topQuietZone = GetValue(myCPC, "barcode4net:TopQuietZone", 2F);
            float bottomQuietZone = GetValue(myCPC, "barcode4net:BottomQuietZone", 2F);
            
            // Defaults are 12 for bar width and 500 for height, both expressed in the
            // DimensionUnit read below, which defaults to Mil.
            float xDimension = GetValue(myCPC, "barcode4net:XDimension", 12F);
            float yDimension = GetValue(myCPC, "barcode4net:YDimension", 500F);
            XYDimensionUnit dimensionUnit = (XYDimensionUnit)GetValue(myCPC, "barcode4net:DimensionUnit", typeof(XYDimensionUnit), XYDimensionUnit.Mil);
            // Resolution is not passed to GetBarcode; it is used only by GetImageData when the
            // image is encoded.
            float resolution = GetValue(myCPC, "barcode4net:Resolution", 300F);

            BarcodeTextLocation dataDisplayLocation = (BarcodeTextLocation)GetValue(myCPC, "barcode4net:DataDisplayLocation", typeof(BarcodeTextLocation), BarcodeTextLocation.BelowEmbedded);
            // Boolean properties accept "true" or "false" in any letter case; any other text keeps
            // the default.
            bool enableCheckSum = GetValue(myCPC, "barcode4net:EnableCheckSum", true);
            bool displayCheckSum = GetValue(myCPC, "barcode4net:DisplayCheckSum", false);

            float code39WideToNarrowRatio = GetValue(myCPC, "barcode4net:Code39WideToNarrowRatio", 3F);

            // Applied only when the symbology is Ean128; it is empty unless the property is set.
            string ean128ApplicationIdentifier = GetValue(myCPC, "barcode4net:EAN128AI", String.Empty);

            // Supplement text, placement and height are applied only to the EAN and UPC family of
            // symbologies in GetBarcode.
            string eanSupplement = GetValue(myCPC, "barcode4net:EANSupplement", String.Empty);
            BarcodeTextLocation eanSupplementDisplayLocation = (BarcodeTextLocation)GetValue(myCPC, "barcode4net:EANSupplementDisplayLocation", typeof(BarcodeTextLocation), BarcodeTextLocation.Above);
            float eanSupplementYDimension = GetValue(myCPC, "barcode4net:EANSupplementYDimension", 200F);

            float pharmacodeWideToNarrowRatio = GetValue(myCPC, "barcode4net:PharmacodeWideToNarrowRatio", 3F);
            float pharmacodeBarSpacing = GetValue(myCPC, "barcode4net:PharmacodeBarSpacing", 3F);

            // The symbology decides which of the settings read here GetBarcode actually applies;
            // the rest are ignored.
            BarcodeSymbology symbology = (BarcodeSymbology)GetValue(myCPC, "barcode4net:Symbology", typeof(BarcodeSymbology), BarcodeSymbology.Code39);

            // Row and column counts must be plain integers; a value such as "2.5" falls back to
            // the default.
            int codablockFRows = GetValue(myCPC, "barcode4net:CodablockFRows", 2);
            int codablockFColumns = GetValue(myCPC, "barcode4net:CodablockFColumns", 7);
            
            int code16KRows = GetValue(myCPC, "barcode4net:Code16KRows", 2);
            
            DataMatrixSymbolSize dataMatrixSymbolSize = (DataMatrixSymbolSize)GetValue(myCPC, "barcode4net:DataMatrixSymbolSize", typeof(DataMatrixSymbolSize), DataMatrixSymbolSize.Auto);
            DataMatrixEncoding datamatrixEncoding = (DataMatrixEncoding)GetValue(myCPC, "barcode4net:DataMatrixEncoding", typeof(DataMatrixEncoding), DataMatrixEncoding.Auto);
            
            MicroPDF417SymbolSize microPDF417SymbolSize = (MicroPDF417SymbolSize)GetValue(myCPC, "barcode4net:MicroPDF417SymbolSize", typeof(MicroPDF417SymbolSize), MicroPDF417SymbolSize.Auto);
            
            int pdf417Rows = GetValue(myCPC, "barcode4net:Pdf417Rows", 3);
            int pdf417Columns = GetValue(myCPC, "barcode4net:Pdf417Columns", 3);
            PDF417ErrorCorrectionLevel pdf417ErrorCorrectionLevel = (PDF417ErrorCorrectionLevel)GetValue(myCPC, "barcode4net:Pdf417ErrorCorrectionLevel", typeof(PDF417ErrorCorrectionLevel), PDF417ErrorCorrectionLevel.Level0);
            PDF417DataCompactionMode pdf417DataCompactionMode = (PDF417DataCompactionMode)GetValue(myCPC, "barcode4net:Pdf417DataCompactionMode", typeof(PDF417DataCompactionMode), PDF417DataCompactionMode.Text);

            // Data defaults to "0123456789" when the property is missing or empty.
            string data = GetValue(myCPC, "barcode4net:Data", "0123456789");
            string serialNumber = GetValue(myCPC, "barcode4net:SerialNumber", String.Empty);
            
            // The serial number is passed on only when license validation succeeds; otherwise the
            // barcode receives an empty serial number.
            bool hasValidKey = global::Barcode4NET.Licensing.LicenseValidator.ValidateLicense(serialNumber, "GARSALIX.Barcode4NET.ReportingServices.ReportingServices.Barcode4NET.RS.lic", "GARSALIX.Barcode4NET.ReportingServices.LicenseSignKeys.Barcode4NET.plsk");
            serialNumber = hasValidKey ? serialNumber : String.Empty;

            // GetBarcode returns null when assigning the data throws. Calling GetImageData on that
            // null inside the try below then lands in the catch.
            Barcode barcode = GetBarcode(backgroundColor, barColor, textColor, font, rotation
                , leftQuietZone, rightQuietZone, topQuietZone, bottomQuietZone
                , xDimension, yDimension, dimensionUnit, dataDisplayLocation, enableCheckSum, displayCheckSum
                , code39WideToNarrowRatio, ean128ApplicationIdentifier
                , eanSupplement, eanSupplementDisplayLocation, eanSupplementYDimension
                , pharmacodeWideToNarrowRatio, pharmacodeBarSpacing
                , codablockFRows, codablockFColumns
                , code16KRows
                , dataMatrixSymbolSize, datamatrixEncoding
                , microPDF417SymbolSize
                , pdf417Rows, pdf417Columns, pdf417ErrorCorrectionLevel, pdf417DataCompactionMode
                , symbology, data, serialNumber);

            // The image takes the custom item's name and ID.
            barcodeImg = new Microsoft.ReportingServices.ReportRendering.Image(myCRI.Name, myCRI.ID);
            barcodeImg.MIMEType = "image/gif";
            try
            {
                // Encoded as GIF at the parsed resolution, then scaled to fit while keeping its
                // aspect ratio.
                barcodeImg.ImageData = barcode.GetImageData(BarcodeImageFormat.Gif, resolution);
                barcodeImg.Sizing = Microsoft.ReportingServices.ReportRendering.Image.Sizings.FitProportional;
            }
            catch
            {
                // Any failure during encoding, including a null barcode, produces a 1x1 image in
                // the background color with Clip sizing. The report therefore still receives an
                // image instead of an exception.
                Bitmap bmp = new Bitmap(1, 1);
                bmp.SetPixel(0, 0, backgroundColor);

                MemoryStream ms = new MemoryStream();
                // The fallback pixel is also saved as GIF, matching the MIME type set above.
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);

                barcodeImg.ImageData = ms.ToArray();
                barcodeImg.Sizing = Microsoft.ReportingServices.ReportRendering.Image.Sizings.Clip;
                ms.Close();
                bmp.Dispose();
            }

            return Microsoft.ReportingServices.ReportRendering.ChangeType.None;
        }

        #endregion

        /// <summary>
        /// Creates the barcode class that matches the symbology and applies its symbology-specific
        /// settings. It then applies the settings shared by every barcode and assigns the data
        /// last. The ifs are independent, but each one tests a distinct enum value, so at most one
        /// creates an object.
        /// </summary>
        internal Barcode GetBarcode(Color backgroundColor, Color barColor, Color textColor, Font font, BarcodeRotation rotation
            , float leftQuietZone, float rightQuietZone, float topQuietZone, float bottomQuietZone
            , float xDimension, float yDimension, XYDimensionUnit dimensionUnit, BarcodeTextLocation dataDisplayLocation, bool enableCheckSum, bool displayCheckSum
            , float code39WideToNarrowRatio, string ean128ApplicationIdentifier
            , string eanSupplement, BarcodeTextLocation eanSupplementDisplayLocation, float eanSupplementYDimension
            , float pharmacodeWideToNarrowRatio, float pharmacodeBarSpacing
            , int codablockFRows, int codablockFColumns
            , int code16KRows
            , DataMatrixSymbolSize dataMatrixSymbolSize, DataMatrixEncoding datamatrixEncoding
            , MicroPDF417SymbolSize microPDF417SymbolSize
            , int pdf417Rows, int pdf417Columns, PDF417ErrorCorrectionLevel pdf417ErrorCorrectionLevel, PDF417DataCompactionMode pdf417DataCompactionMode
            , BarcodeSymbology symbology, string data, string serialNumber)
        {
            Barcode barcodeImage = null;

            if (symbology == BarcodeSymbology.Codabar)
            {
                barcodeImage = new CodabarBarcode();
            }
            if (symbology == BarcodeSymbology.Code11)
            {
                barcodeImage = new Code11Barcode();
            }
            if (symbology == BarcodeSymbology.Code128A)
            {
                barcodeImage = new Code128ABarcode();
            }
            if (symbology == BarcodeSymbology.Code128B)
            {
                barcodeImage = new Code128BBarcode();
            }
            if (symbology == BarcodeSymbology.Code128C)
            {
                barcodeImage = new Code128CBarcode();
            }
            if (symbology == BarcodeSymbology.Code25)
            {
                barcodeImage = new Code25Barcode();
            }
            if (symbology == BarcodeSymbology.Code25Interleaved)
            {
                barcodeImage = new Code25InterleavedBarcode();
            }
            // Code32, Code39 and Code39Extended all take the Code39 wide-to-narrow ratio.
            if (symbology == BarcodeSymbology.Code32)
            {
                barcodeImage = new Code32Barcode();
                ((Code39Barcode)barcodeImage as Code32Barcode).WideToNarrowRatio = code39WideToNarrowRatio;
            }
            if (symbology == BarcodeSymbology.Code39)
            {
                barcodeImage = new Code39Barcode();
                ((Code39Barcode)barcodeImage as Code39Barcode).WideToNarrowRatio = code39WideToNarrowRatio;
            }
            if (symbology == BarcodeSymbology.Code39Extended)
            {
                barcodeImage = new Code39ExtendedBarcode();
                ((Code39Barcode)barcodeImage as Code39ExtendedBarcode).WideToNarrowRatio = code39WideToNarrowRatio;
            }
            if (symbology == BarcodeSymbology.Code93)
            {
                barcodeImage = new Code93Barcode();
            }
            if (symbology == BarcodeSymbology.Code93Extended)
            {
                barcodeImage = new Code93ExtendedBarcode();
            }
            if (symbology == BarcodeSymbology.Coop25)
            {
                barcodeImage = new COOP25Barcode();
            }
            // EAN-128 is the only symbology that receives the application identifier.
            if (symbology == BarcodeSymbology.Ean128)
            {
                barcodeImage = new EAN128Barcode();
                ((EAN128Barcode)barcodeImage as EAN128Barcode).ApplicationIdentifier = ean128ApplicationIdentifier;
            }
            // EAN-13, EAN-8, ISBN, ISMN, ISSN, JAN-13, UPC-A and UPC-E all receive the same three
            // supplement settings through EANBarcode.
            if (symbology == BarcodeSymbology.Ean13)
            {
                barcodeImage = new EAN13Barcode();
                ((EANBarcode)barcodeImage as EAN13Barcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as EAN13Barcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as EAN13Barcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.Ean8)
            {
                barcodeImage = new EAN8Barcode();
                ((EANBarcode)barcodeImage as EAN8Barcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as EAN8Barcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as EAN8Barcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.FedExGround96)
            {
                barcodeImage = new FedExGround96Barcode();
            }
            if (symbology == BarcodeSymbology.Iata25)
            {
                barcodeImage = new IATA25Barcode();
            }
            if (symbology == BarcodeSymbology.Identcode)
            {
                barcodeImage = new IdentcodeBarcode();
            }
            if (symbology == BarcodeSymbology.Isbn)
            {
                barcodeImage = new ISBNBarcode();
                ((EANBarcode)barcodeImage as ISBNBarcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as ISBNBarcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as ISBNBarcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.Ismn)
            {
                barcodeImage = new ISMNBarcode();
                ((EANBarcode)barcodeImage as ISMNBarcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as ISMNBarcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as ISMNBarcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.Issn)
            {
                barcodeImage = new ISSNBarcode();
                ((EANBarcode)barcodeImage as ISSNBarcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as ISSNBarcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as ISSNBarcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.Jan13)
            {
                barcodeImage = new JAN13Barcode();
                ((EANBarcode)barcodeImage as JAN13Barcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as JAN13Barcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as JAN13Barcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.Kix)
            {
                barcodeImage = new KixBarcode();
            }
            if (symbology == BarcodeSymbology.Leitcode)
            {
                barcodeImage = new LeitcodeBarcode();
            }
            if (symbology == BarcodeSymbology.Matrix25)
            {
                barcodeImage = new Matrix25Barcode();
            }
            if (symbology == BarcodeSymbology.MsiPlessey)
            {
                barcodeImage = new MSIPlesseyBarcode();
            }
            // Pharmacode uses its own ratio and bar spacing, separate from the Code39 ratio.
            if (symbology == BarcodeSymbology.Pharmacode)
            {
                barcodeImage = new PharmacodeBarcode();
                (barcodeImage as PharmacodeBarcode).WideToNarrowRatio = pharmacodeWideToNarrowRatio;
                (barcodeImage as PharmacodeBarcode).BarSpacing = pharmacodeBarSpacing;
            }
            if (symbology == BarcodeSymbology.Planet)
            {
                barcodeImage = new PlanetBarcode();
            }
            if (symbology == BarcodeSymbology.PostNet)
            {
                barcodeImage = new PostnetBarcode();
            }
            if (symbology == BarcodeSymbology.PZN)
            {
                barcodeImage = new PZNBarcode();
            }
            if (symbology == BarcodeSymbology.Rm4Scc)
            {
                barcodeImage = new RM4SCCBarcode();
            }
            if (symbology == BarcodeSymbology.Scc14)
            {
                barcodeImage = new SCC14Barcode();
            }
            if (symbology == BarcodeSymbology.SingaporePost)
            {
                barcodeImage = new SingaporePostBarcode();
            }
            if (symbology == BarcodeSymbology.Sscc18)
            {
                barcodeImage = new SSCC18Barcode();
            }
            if (symbology == BarcodeSymbology.UpcA)
            {
                barcodeImage = new UPCABarcode();
                ((EANBarcode)barcodeImage as UPCABarcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as UPCABarcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as UPCABarcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.UpcE)
            {
                barcodeImage = new UPCEBarcode();
                ((EANBarcode)barcodeImage as UPCEBarcode).Supplement = eanSupplement;
                ((EANBarcode)barcodeImage as UPCEBarcode).SupplementDisplayLocation = eanSupplementDisplayLocation;
                ((EANBarcode)barcodeImage as UPCEBarcode).SupplementYDimension = eanSupplementYDimension;
            }
            if (symbology == BarcodeSymbology.USPSFIM)
            {
                barcodeImage = new USPSFIMBarcode();
            }
            if (symbology == BarcodeSymbology.USPSHorizontalBars)
            {
                barcodeImage = new USPSHorizontalBarcode();
            }
            if (symbology == BarcodeSymbology.USPSPIC)
            {
                barcodeImage = new USPSPICBarcode();
            }

            // At this point barcodeImage is non-null only for the one-dimensional symbologies
            // above, so only they receive the checksum and text-location settings. The multi-row
            // and matrix symbologies created below never receive them.
            if (barcodeImage != null)
            {
                (barcodeImage as UnidimensionalBarcode).EnableCheckSum = enableCheckSum;
                (barcodeImage as UnidimensionalBarcode).DisplayCheckSum = displayCheckSum;
                (barcodeImage as UnidimensionalBarcode).DataDisplayLocation = dataDisplayLocation;
            }
            // CodablockF, Code16K, DataMatrix, MicroPDF417 and PDF417 are created after the shared
            // one-dimensional block. Each receives only its own row, column, size, encoding or
            // error-correction settings.
            if (symbology == BarcodeSymbology.CodablockF)
            {
                barcodeImage = new CodablockFBarcode();
                (barcodeImage as CodablockFBarcode).Rows = codablockFRows;
                (barcodeImage as CodablockFBarcode).Columns = codablockFColumns;
            }
            if (symbology == BarcodeSymbology.Code16K)
            {
                barcodeImage = new Code16KBarcode();
                (barcodeImage as Code16KBarcode).Rows = code16KRows;
            }
            if (symbology == BarcodeSymbology.DataMatrix)
            {
                barcodeImage = new DataMatrixBarcode();
                (barcodeImage as DataMatrixBarcode).Encoding = datamatrixEncoding;
                (barcodeImage as DataMatrixBarcode).SymbolSize = dataMatrixSymbolSize;
            }
            if (symbology == BarcodeSymbology.MicroPdf417)
            {
                barcodeImage = new MicroPDF417Barcode();
                (barcodeImage as MicroPDF417Barcode).SymbolSize = microPDF417SymbolSize;
            }
            if (symbology == BarcodeSymbology.Pdf417)
            {
                barcodeImage = new PDF417Barcode();
                (barcodeImage as PDF417Barcode).Rows = pdf417Rows;
                (barcodeImage as PDF417Barcode).Columns = pdf417Columns;
                (barcodeImage as PDF417Barcode).ErrorCorrectionLevel = pdf417ErrorCorrectionLevel;
                (barcodeImage as PDF417Barcode).CompactionMode = pdf417DataCompactionMode;
            }

            // Settings common to every barcode class are applied after the symbology-specific
            // ones.
            barcodeImage.LeftQuietZone = leftQuietZone;
            barcodeImage.RightQuietZone = rightQuietZone;
            barcodeImage.TopQuietZone = topQuietZone;
            barcodeImage.BottomQuietZone = bottomQuietZone;
            barcodeImage.XDimension = xDimension;
            barcodeImage.YDimension = yDimension;
            barcodeImage.DimensionUnit = dimensionUnit;
            barcodeImage.BackColor = backgroundColor;
            barcodeImage.BarColor = barColor;
            barcodeImage.TextColor = textColor;
            barcodeImage.Font = font;
            barcodeImage.Rotation = rotation;
            // This value is empty when license validation failed in Process.
            barcodeImage.SerialNumber = serialNumber;

            try
            {
                // Data is assigned after all other properties. If the setter throws, null is
                // returned instead of the exception.
                barcodeImage.Data = data;
                return barcodeImage;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Base lookup used by the other property overloads. A null collection, a missing property,
        /// or a null or empty string value all yield defaultValue. Any other value is returned
        /// through ToString, so non-string values such as numbers arrive as text.
        /// </summary>
        string GetValue(Microsoft.ReportingServices.ReportRendering.CustomPropertyCollection cp, string prop, string defaultValue)
        {
            if (cp == null) return defaultValue;
            Microsoft.ReportingServices.ReportRendering.CustomProperty item = cp[prop];
            if (item == null) return defaultValue;
            // The type check keeps non-string values from being treated as empty; only an empty
            // string value falls back to the default.
            if (item.Value.GetType() == typeof(string) && String.IsNullOrEmpty(item.Value as string))
            {
                return defaultValue;
            }
            else
            {
                return item.Value.ToString();
            }
        }

        bool GetValue(Microsoft.ReportingServices.ReportRendering.CustomPropertyCollection cp, string prop, bool defaultValue)
        {
            // The default is passed in as text, so a missing property parses back to the default
            // itself.
            string value = GetValue(cp, prop, defaultValue.ToString());
            try
            {
                return Boolean.Parse(value);
            }
            catch
            {
                return defaultValue;
            }
        }

        int GetValue(Microsoft.ReportingServices.ReportRendering.CustomPropertyCollection cp, string prop, int defaultValue)
        {
            // An empty string is used as the fallback, which Int32.Parse rejects. A missing
            // property therefore reaches the catch and returns defaultValue. For example, "4"
            // gives 4, while "4.5" gives the default.
            string value = GetValue(cp, prop, "");
            try
            {
                return Int32.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultValue;
            }
        }

        float GetValue(Microsoft.ReportingServices.ReportRendering.CustomPropertyCollection cp, string prop, float defaultValue)
        {
            // Follows the same pattern as the int overload, using Single.Parse and the invariant
            // culture. "2.5" yields 2.5, and a missing property yields defaultValue.
            string value = GetValue(cp, prop, "");
            try
            {
                return Single.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Parses a member name against the given enum type, ignoring case; for example, "code39"
        /// for BarcodeSymbology returns Code39. A missing property falls back to the default's
        /// name, which parses back to the default, while an unknown name lands in the catch.
        /// Callers cast the result to the concrete enum.
        /// </summary>
        Enum GetValue(Microsoft.ReportingServices.ReportRendering.CustomPropertyCollection cp, string prop, Type type, Enum defaultValue)
        {
            string value = GetValue(cp, prop, defaultValue.ToString());
            try
            {
                return (Enum)Enum.Parse(type, value, true);
            }
            catch
            {
                return defaultValue;
            }
        }

        /// <summary>
        /// Accepts either an eight-character hex value starting with "ff" or a color name. For
        /// example, "ff336699" gives R 51, G 102, B 153. The leading pair is not read, and
        /// FromArgb(r, g, b) makes the hex result opaque. A hex parse error leaves defaultValue, as
        /// does a value that starts with "ff" but is not eight characters long.
        /// </summary>
        Color GetValue(Microsoft.ReportingServices.ReportRendering.CustomPropertyCollection cp, string prop, Color defaultValue)
        {
            // The default travels as its Name, such as "Black", which takes the FromName branch
            // when the property is missing.
            string value = GetValue(cp, prop, defaultValue.Name);
            try
            {
                // The prefix test is case-sensitive: "FF336699" is not treated as hex and goes to
                // FromName instead.
                if (value.StartsWith("ff"))
                {
                    if (value.Length == 8)
                    {
                        string r = value.Substring(2, 2);
                        string g = value.Substring(4, 2);
                        string b = value.Substring(6, 2);
                        defaultValue = Color.FromArgb(int.Parse(r, System.Globalization.NumberStyles.HexNumber), int.Parse(g, System.Globalization.NumberStyles.HexNumber), int.Parse(b, System.Globalization.NumberStyles.HexNumber));
                    }
                }
                else
                {
                    defaultValue = Color.FromName(value);
                }
            }
            catch
            {
            }

            return defaultValue;
        }

        /// <summary>
        /// Builds a font from the item's style entries. Each missing entry stays an empty string,
        /// which matches none of the tests below and so adds no style flag.
        /// </summary>
        Font GetValue(Microsoft.ReportingServices.ReportRendering.ReportItem rptItem)
        {
            string family = String.Empty;
            string weight = String.Empty;
            string size = String.Empty;
            string style = String.Empty;
            string textDecoration = String.Empty;

            if (rptItem.Style["FontFamily"] != null)
            {
                family = rptItem.Style["FontFamily"].ToString();
            }
            
            if (rptItem.Style["FontWeight"] != null)
            {
                weight = rptItem.Style["FontWeight"].ToString();
            }
            
            if (rptItem.Style["FontSize"] != null)
            {
                size = rptItem.Style["FontSize"].ToString();
            }

            if (rptItem.Style["FontStyle"] != null)
            {
                style = rptItem.Style["FontStyle"].ToString();
            }

            if (rptItem.Style["TextDecoration"] != null)
            {
                textDecoration = rptItem.Style["TextDecoration"].ToString();
            }

            FontStyle fs = FontStyle.Regular;
            Single fontSize = GetValue(size); 

            if (style == "Italic")
            {
                fs |= FontStyle.Italic;
            }
            // Numeric weights of 600 and above, and the Bold and Bolder keywords, count as bold;
            // lighter weights and any other text stay regular.
            if (weight == "600" || weight == "700" || weight == "800" || weight == "900" || weight == "Bolder" || weight == "Bold")
            {
                fs |= FontStyle.Bold;
            }

            // Only one text decoration string is read, so underline and strikeout cannot both be
            // set.
            if (textDecoration == "Underline")
            {
                fs |= FontStyle.Underline;
            }
            if (textDecoration == "LineThrough")
            {
                fs |= FontStyle.Strikeout;
            }

            // The size has already been converted to points, matching GraphicsUnit.Point.
            return new Font(family, fontSize, fs, GraphicsUnit.Point);
        }

        /// <summary>
        /// Converts a size string such as "10pt" or "1cm" to points. An empty string returns the
        /// default of 8. A number that cannot be parsed keeps 8, and the unit scaling is still
        /// applied to it.
        /// </summary>
        float GetValue(string fs)
        {
            float size = 8;
            string type = "";
            if (fs.Length > 0)
            {
                // Units are searched in the order pt, mm, cm, in, pc, and the first one found
                // decides. Without any unit, the whole string is read as points.
                int spos = -1;
                spos = fs.IndexOf("pt");
                if (spos != -1)
                {
                    type = "pt";
                }
                else
                {
                    spos = fs.IndexOf("mm");
                    if (spos != -1)
                    {
                        type = "mm";
                    }
                    else
                    {
                        spos = fs.IndexOf("cm");
                        if (spos != -1)
                        {
                            type = "cm";
                        }
                        else
                        {
                            spos = fs.IndexOf("in");
                            if (spos != -1)
                            {
                                type = "in";
                            }
                            else
                            {
                                spos = fs.IndexOf("pc");
                                if (spos != -1)
                                {
                                    type = "pc";
                                }
                                else // Default unit point
                                {
                                    type = "pt";
                                }

                            }
                        }
                    }
                }
                if (spos != -1)
                {
                    // The unit and everything after it are cut off; for example, "10.5pt" becomes
                    // "10.5".
                    fs = fs.Substring(0, spos);
                }
                int ppos = fs.LastIndexOf(".");
                int cpos = fs.LastIndexOf(",");
                // When the last comma comes after the last period, the comma is treated as the
                // decimal separator. For example, "2.000,50" becomes "2000.50" and "10,5" becomes
                // "10.5".
                if (cpos > ppos) // Case of languages that use the comma as decimal separator ( 2,000.00 < 2.000,00) 
                {
                    fs = fs.Replace(".", "").Replace(",", ".");
                }

                try
                {
                    // NumberStyles.Any lets surrounding spaces through, so "12 pt", stripped to
                    // "12 ", still parses as 12.
                    size = Single.Parse(fs, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                }

                // normalize to points
                if (type == "pc") // 1 pc = 12 points
                {
                    // For example, "2pc" gives 24 points.
                    size *= 12;
                }
                if (type == "in") // 1 in = 72 points
                {
                    // For example, "0.5in" gives 36 points.
                    size *= 72;
                }
                if (type == "mm") // 1 in = 25.4 mm = 72 points
                {
                    // For example, "10mm" gives about 28.35 points.
                    size = size * 72 / 25.4F;
                }
                if (type == "cm") // 1 in = 2.54 cm = 72 points
                {
                    // For example, "1cm" gives about 28.35 points.
                    size = size * 72 / 2.54F;
                }
                if (type == "px") // 1 point = 1.333 px
                {
                    size = size / 1.333F;
                }
            }

            return size;
        }

    }
}
