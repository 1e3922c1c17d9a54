/*
 * A Windows Forms control that shows one Barcode instance and exposes its settings in the
 * designer. Most setters forward to the current barcode and do nothing while it is null. The
 * symbology-specific setters forward only when an is test matches the barcode's type, so
 * subclasses match too. Settings live in the barcode rather than the control, so replacing the
 * barcode through Symbology drops them. OnPaint renders and draws the barcode on every paint,
 * optionally into an offscreen image, and OnResize lays it out again.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.CompactFramework.Design;

namespace GARSALIX.Barcode4NET.WinControls
{
    [ToolboxBitmap("BarcodeView.bmp")]
    public partial class BarcodeView : Control
    {
        [Browsable(false)]
        public override Color ForeColor
        {
            // Assignments are dropped; the getter is Control's own, and Browsable(false) keeps the
            // property out of the designer grid.
            set
            {
            }
        }

        [Category("Appearance")]
        [Browsable(false)]
        public Barcode Barcode
        {
            // Returns the live instance, so changes made through it act on what OnPaint draws;
            // Symbology replaces this instance instead of updating it.
            get
            {
                return barcode;
            }
        }

        [Category("Appearance")]
        [Description("The border color for the barcode.")]
        public Color BorderColor
        {
            set
            {
                // The only appearance setting kept on the control itself; OnPaint reads it for the
                // border.
                borderColor = value;
            }
        }

        [Category("Appearance")]
        [Description("The background color for the barcode.")]
        public override Color BackColor
        {
            set
            {
                if (barcode != null)
                    barcode.BackColor = value;
            }
        }

        [Category("Appearance")]
        [Description("The color used to draw the bars.")]
        public Color BarColor
        {
            set
            {
                // The early return keeps a call made before Symbology from throwing, but the value
                // is not kept, so Symbology has to be set first.
                if (barcode == null)
                    return;
                barcode.BarColor = value;
            }
        }

        [Category("Appearance")]
        [Description("The color used to draw the barcode text.")]
        public Color TextColor
        {
            set
            {
                if (barcode == null)
                    return;
                barcode.TextColor = value;
            }
        }

        [Category("Appearance")]
        [Description("The font used to display the barcode data.")]
        public override Font Font
        {
            set
            {
                // Barcode.Font measures the text height again after storing the font.
                if (barcode == null)
                    return;
                barcode.Font = value;
            }
        }

        [Category("Dimension")]
        [Description("The width of the left quiet zone.")]
        public float LeftQuietZone
        {
            set
            {
                // Quiet zones and dimensions are stored on the barcode only; nothing here
                // invalidates the control, so a change shows at the next paint.
                if (barcode == null)
                    return;
                barcode.LeftQuietZone = value;
            }
        }

        [Category("Dimension")]
        [Description("The width of the right quiet zone.")]
        public float RightQuietZone
        {
            set
            {
                if (barcode == null)
                    return;
                barcode.RightQuietZone = value;
            }
        }

        [Category("Dimension")]
        [Description("The width of the top quiet zone.")]
        public float TopQuietZone
        {
            set
            {
                if (barcode == null)
                    return;
                barcode.TopQuietZone = value;
            }
        }

        [Category("Dimension")]
        [Description("The width of the bottom quiet zone.")]
        public float BottomQuietZone
        {
            set
            {
                if (barcode == null)
                    return;
                barcode.BottomQuietZone = value;
            }
        }

        [Category("Dimension")]
        [Description("The width of a narrow bar.")]
        public float XDimension
        {
            set
            {
                if (barcode == null)
                    return;
                // The PDF417, Codablock F and Code 16K types take one module as XDimension
                // converted to points, so this value scales their whole symbol.
                barcode.XDimension = value;
            }
        }

        [Category("Dimension")]
        [Description("The height of a bar.")]
        public float YDimension
        {
            set
            {
                if (barcode == null)
                    return;
                barcode.YDimension = value;
            }
        }

        [Category("Dimension")]
        [Description("The measure unit for XDimension and YDimension properties.")]
        public XYDimensionUnit DimensionUnit
        {
            set
            {
                if (barcode == null)
                    return;
                barcode.DimensionUnit = value;
            }
        }

        [Category("Symbology - 1D")]
        [Description("The location of the barcode data for 1D barcodes.")]
        public BarcodeTextLocation DataDisplayLocation
        {
            set
            {
                // A 2D barcode ignores the value silently; the is test matches every
                // UnidimensionalBarcode subclass, such as the EAN or Code 39 types.
                if (barcode is UnidimensionalBarcode)
                    ((UnidimensionalBarcode)barcode).DataDisplayLocation = value;
            }
        }

        [Category("Symbology - 1D")]
        [Description("Indicates whether the checksum is enabled.")]
        public bool EnableCheckSum
        {
            set
            {
                if (barcode is UnidimensionalBarcode)
                    ((UnidimensionalBarcode)barcode).EnableCheckSum = value;
            }
        }

        [Category("Symbology - 1D")]
        [Description("Indicates whether the checksum characters are displayed.")]
        public bool DisplayCheckSum
        {
            set
            {
                if (barcode is UnidimensionalBarcode)
                    ((UnidimensionalBarcode)barcode).DisplayCheckSum = value;
            }
        }

        [Category("Symbology - CodablockF")]
        [Description("The number of rows in a CODABLOCK F barcode.")]
        public int CodablockFRows
        {
            set
            {
                // CodablockFBarcode treats Rows as a minimum and adds rows as the data needs, up
                // to 44.
                if (barcode is CodablockFBarcode)
                    ((CodablockFBarcode)barcode).Rows = value;
            }
        }

        [Category("Symbology - CodablockF")]
        [Description("The number of columns in a CODABLOCK F barcode.")]
        public int CodablockFColumns
        {
            set
            {
                // Columns counts the characters between Start A and Stop, and EncodeRows gives
                // Columns - 3 of them to data, checks and fill, so 7 leaves 4.
                if (barcode is CodablockFBarcode)
                    ((CodablockFBarcode)barcode).Columns = value;
            }
        }

        [Category("Symbology - Code16K")]
        [Description("The number of rows in a Code 16K barcode.")]
        public int Code16KRows
        {
            set
            {
                // Code16KBarcode raises its row count to this value; a value above 16, or data
                // needing more rows, makes EncodeRows return null and Render throw.
                if (barcode is Code16KBarcode)
                    ((Code16KBarcode)barcode).Rows = value;
            }
        }

        [Category("Symbology - Code39")]
        [Description("The ratio between wide and narrow bars.")]
        public float Code39WideToNarrowRatio
        {
            set
            {
                // Also reaches Code39ExtendedBarcode; the ratio sets the drawn width of every wide
                // element, so 2.5 makes '0' 6 + 3 × 2.5 = 13.5 modules wide.
                if (barcode is Code39Barcode)
                    ((Code39Barcode)barcode).WideToNarrowRatio = value;
            }
        }

        [Category("Symbology - DataMatrix")]
        [Description("The size of the DataMatrix barcode.")]
        public DataMatrixSymbolSize DataMatrixSymbolSize
        {
            set
            {
                // DataMatrixBarcode only stores this; its Render draws nothing.
                if (barcode is DataMatrixBarcode)
                    ((DataMatrixBarcode)barcode).SymbolSize = value;
            }
        }

        [Category("Symbology - DataMatrix")]
        [Description("The encoding of the DataMatrix barcode.")]
        public DataMatrixEncoding DataMatrixEncoding
        {
            set
            {
                if (barcode is DataMatrixBarcode)
                    ((DataMatrixBarcode)barcode).Encoding = value;
            }
        }

        [Category("Symbology - EAN/UPC based barcodes")]
        [Description("The data encoded as a supplement barcode.")]
        public string EANSupplement
        {
            set
            {
                // Applies to every EANBarcode subclass, including the UPC, ISBN, ISSN, ISMN and
                // JAN13 types.
                if (barcode is EANBarcode)
                    ((EANBarcode)barcode).Supplement = value;
            }
        }

        [Category("Symbology - EAN/UPC based barcodes")]
        [Description("The location of the supplement text for EAN based barcodes.")]
        public BarcodeTextLocation EANSupplementDisplayLocation
        {
            set
            {
                if (barcode is EANBarcode)
                    ((EANBarcode)barcode).SupplementDisplayLocation = value;
            }
        }

        [Category("Symbology - EAN/UPC based barcodes")]
        [Description("The height of a bar in the supplement barcode.")]
        public float EANSupplementYDimension
        {
            set
            {
                if (barcode is EANBarcode)
                    ((EANBarcode)barcode).SupplementYDimension = value;
            }
        }

        [Category("Symbology - MicroPDF417")]
        [Description("The size of the MicroPDF417 barcode.")]
        public MicroPDF417SymbolSize MicroPDF417SymbolSize
        {
            set
            {
                // If a fixed size is too small for the data, MicroPDF417Barcode finds no size,
                // IsValid turns false and Render throws; Auto picks the smallest size that holds
                // the data.
                if (barcode is MicroPDF417Barcode)
                    ((MicroPDF417Barcode)barcode).SymbolSize = value;
            }
        }

        [Category("Symbology - PDF417")]
        [Description("The number of rows in a PDF417 barcode.")]
        public int Pdf417Rows
        {
            set
            {
                // PDF417Barcode raises its row count to this value while rows times the chosen
                // columns stays within 928; 0 leaves the rows to the data.
                if (barcode is PDF417Barcode)
                    ((PDF417Barcode)barcode).Rows = value;
            }
        }

        [Category("Symbology - PDF417")]
        [Description("The number of columns in a PDF417 barcode.")]
        public int Pdf417Columns
        {
            set
            {
                // A nonzero value is the first column count EncodeSymbol tries; the count grows
                // toward 30 and then shrinks when the data does not fit.
                if (barcode is PDF417Barcode)
                    ((PDF417Barcode)barcode).Columns = value;
            }
        }

        [Category("Symbology - PDF417")]
        [Description("The level of error correction in a PDF417 barcode.")]
        public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
        {
            set
            {
                // An enum value of n gives 2 << n error correction codewords, so 2 gives 8; the
                // level is also written into the row indicators.
                if (barcode is PDF417Barcode)
                    ((PDF417Barcode)barcode).ErrorCorrectionLevel = value;
            }
        }

        [Category("Symbology - PDF417")]
        [Description("The data compaction mode in a PDF417 barcode.")]
        public PDF417DataCompactionMode Pdf417DataCompactionMode
        {
            set
            {
                // Tests the shared base, so unlike the row and column setters it also reaches
                // MicroPDF417Barcode.
                if (barcode is BasePDF417Barcode)
                    ((BasePDF417Barcode)barcode).CompactionMode = value;
            }
        }

        public string SerialNumber
        {
            set
            {
                if (barcode != null)
                    barcode.SerialNumber = value;
            }
        }

        [Category("Barcode")]
        [Description("Indicates the type of the barcode displayed in the control.")]
        public BarcodeSymbology Symbology
        {
            set
            {
                // An exact type match keeps the current instance and its settings; a subclass or
                // any other type is replaced.
                if ((barcode != null) && (barcode.GetType() == barcodeTypes[(int)value]))
                    return;
                // Activator.CreateInstance needs a public parameterless constructor; the new
                // instance starts with that constructor's defaults, and nothing set earlier
                // through the control carries over.
                barcode = (Barcode)(Activator.CreateInstance(barcodeTypes[(int)value]));
                // LayoutBarcode runs before Refresh, so the immediate repaint comes after the new
                // layout.
                LayoutBarcode();
                Refresh();
            }
        }

        [Category("Barcode")]
        [Description("The data encoded as barcode.")]
        public string Data
        {
            set
            {
                // An invalid value makes Barcode.Data throw BarcodeException, which reaches the
                // caller, and the old data stays.
                if (barcode != null)
                    barcode.Data = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the offscreen graphics and image before the base control releases its own
            // resources.
            graphics.Dispose();
            image.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics graph;
            // With backBuffer set, every step draws to the offscreen graphics, and the finished
            // image is copied to the screen in one call at the end.
            if (backBuffer)
                graph = graphics;
            else
                graph = e.Graphics;

            // Fills all of RealBounds first, so a smaller symbol does not leave parts of an
            // earlier drawing behind.
            graph.FillRectangle(new SolidBrush(BackColor), 0, 0,
                                  RealBounds.Width, RealBounds.Height);

            if (barcode != null)
            {
                // Render runs on every paint before Draw; the PDF417, Codablock F and Code 16K
                // types encode again here and throw BarcodeEncodingException out of OnPaint when
                // the data does not fit.
                barcode.Render();
                barcode.Draw(graph);
            }

            // Width and height minus 1 keep the right and bottom edges of the one-pixel outline
            // inside RealBounds, because DrawRectangle covers one pixel more than the size it is
            // given.
            graph.DrawRectangle(new Pen(borderColor), 0, 0,
                                  RealBounds.Width - 1, RealBounds.Height - 1);

            if (backBuffer)
                e.Graphics.DrawImage(image, 0, 0);
        }

        protected override void OnResize(EventArgs e)
        {
            // Layout runs before base.OnResize, so Resize event handlers see the updated layout.
            LayoutBarcode();
            base.OnResize(e);
        }
    }
}
