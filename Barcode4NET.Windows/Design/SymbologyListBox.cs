/*
 * Shows an owner-drawn list of barcode symbologies, one row per SymbologyItem added in the
 * constructor, each with a preview image beside its name and its accepted characters or data
 * length. OnMeasureItem gives every row a fixed height and OnDrawItem paints it. Callers set
 * Symbology to preselect a row and read it back after the user chooses. Return and Escape are
 * reported through the Enter and Escape events, and once Escape is pressed the getter returns the
 * last assigned value instead of the highlighted row.
 */
namespace GARSALIX.Barcode4NET.WinControls.Design
{
    using GARSALIX.Barcode4NET;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    internal class SymbologyListBox : ListBox
    {
        /// <summary>
        /// Owns barcodeImages, so Dispose releases the image list together with the control.
        /// </summary>
        private IContainer components;
        private ImageList barcodeImages;
        /// <summary>
        /// Subscribers to the custom Enter and Escape events; ProcessDialogKey invokes them.
        /// </summary>
        private EventHandler enterHandler;
        private EventHandler escapeHandler;
        /// <summary>
        /// Set when Escape is handled and never cleared afterwards.
        /// </summary>
        private bool escapePressed;
        private BarcodeSymbology symbology;

        public SymbologyListBox()
        {
            this.InitializeComponent();
            this.escapePressed = false;
            // Variable owner drawing makes the list box ask OnMeasureItem for each row's height
            // and OnDrawItem to paint it. The list box no longer draws item text itself.
            base.DrawMode = DrawMode.OwnerDrawVariable;
            this.BorderStyle = BorderStyle.None;
            // Rows appear in the order they are added. The first argument selects an image from
            // barcodeImages and does not follow row position: Code 32 uses image 34, and EAN-128
            // reuses image 4 of Code 128B. Each newline in a description starts a new text line.
            base.Items.Add(new SymbologyItem(0, "Codabar", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 - $ : / . +", BarcodeSymbology.Codabar));
            base.Items.Add(new SymbologyItem(1, "Codablock F", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.CodablockF));
            base.Items.Add(new SymbologyItem(2, "Code 11", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 -", BarcodeSymbology.Code11));
            base.Items.Add(new SymbologyItem(3, "Code 128A", "Supported characters:\nASCII control characters,\nSPACE (0x20) to _ (0x5F)", BarcodeSymbology.Code128A));
            base.Items.Add(new SymbologyItem(4, "Code 128B", "Supported characters:\nSPACE (0x20) to DEL (0x7F)", BarcodeSymbology.Code128B));
            base.Items.Add(new SymbologyItem(5, "Code 128C", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code128C));
            base.Items.Add(new SymbologyItem(6, "Code 16K", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.Code16K));
            base.Items.Add(new SymbologyItem(7, "Code 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code25));
            base.Items.Add(new SymbologyItem(8, "Code 25 Interleaved", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code25Interleaved));
            base.Items.Add(new SymbologyItem(34, "Code 32", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 8", BarcodeSymbology.Code32));
            base.Items.Add(new SymbologyItem(9, "Code 39", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z\n- . $ / + % SPACE", BarcodeSymbology.Code39));
            base.Items.Add(new SymbologyItem(10, "Code 39 Extended", "Supported characters:\nStandard 7-bit ASCII set", BarcodeSymbology.Code39Extended));
            base.Items.Add(new SymbologyItem(11, "Code 93", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z\n- . $ / + % SPACE", BarcodeSymbology.Code93));
            base.Items.Add(new SymbologyItem(12, "Code 93 Extended", "Supported characters:\nStandard 7-bit ASCII set", BarcodeSymbology.Code93Extended));
            base.Items.Add(new SymbologyItem(13, "COOP 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Coop25));
            base.Items.Add(new SymbologyItem(14, "DataMatrix", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.DataMatrix));
            base.Items.Add(new SymbologyItem(4, "EAN-128", "Supported characters:\nNumeric/Alphanumeric", BarcodeSymbology.Ean128));
            base.Items.Add(new SymbologyItem(15, "EAN-13", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 12", BarcodeSymbology.Ean13));
            base.Items.Add(new SymbologyItem(0x10, "EAN-8", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 7", BarcodeSymbology.Ean8));
            base.Items.Add(new SymbologyItem(0x23, "FedEx Ground 96", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 21", BarcodeSymbology.FedExGround96));
            base.Items.Add(new SymbologyItem(0x11, "IATA 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 16", BarcodeSymbology.Iata25));
            base.Items.Add(new SymbologyItem(0x24, "Identcode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 11", BarcodeSymbology.Identcode));
            base.Items.Add(new SymbologyItem(0x12, "ISBN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.Isbn));
            base.Items.Add(new SymbologyItem(0x13, "ISMN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.Ismn));
            base.Items.Add(new SymbologyItem(20, "ISSN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.Issn));
            base.Items.Add(new SymbologyItem(0x15, "JAN-13", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 10", BarcodeSymbology.Jan13));
            base.Items.Add(new SymbologyItem(0x25, "KIX (Royal Dutch Post)", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.Kix));
            base.Items.Add(new SymbologyItem(0x26, "Leitcode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 13", BarcodeSymbology.Leitcode));
            base.Items.Add(new SymbologyItem(0x16, "Matrix 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Matrix25));
            base.Items.Add(new SymbologyItem(0x17, "Micro PDF417", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.MicroPdf417));
            base.Items.Add(new SymbologyItem(0x18, "MSI/Plessey", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.MsiPlessey));
            base.Items.Add(new SymbologyItem(0x19, "PDF417", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.Pdf417));
            base.Items.Add(new SymbologyItem(0x27, "Pharmacode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 1 - 6", BarcodeSymbology.Pharmacode));
            base.Items.Add(new SymbologyItem(0x1a, "Planet", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 12/14", BarcodeSymbology.Planet));
            base.Items.Add(new SymbologyItem(0x1b, "PostNet", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 5/9/11", BarcodeSymbology.PostNet));
            base.Items.Add(new SymbologyItem(40, "PZN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 6", BarcodeSymbology.PZN));
            base.Items.Add(new SymbologyItem(0x1c, "RM4SCC", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.Rm4Scc));
            base.Items.Add(new SymbologyItem(0x1d, "SCC-14", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 13", BarcodeSymbology.Scc14));
            base.Items.Add(new SymbologyItem(0x29, "Singapore Post", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.SingaporePost));
            base.Items.Add(new SymbologyItem(30, "SSCC-18", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 17", BarcodeSymbology.Sscc18));
            base.Items.Add(new SymbologyItem(0x1f, "UPC-A", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 11", BarcodeSymbology.UpcA));
            base.Items.Add(new SymbologyItem(0x20, "UPC-E", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 7", BarcodeSymbology.UpcE));
            base.Items.Add(new SymbologyItem(0x21, "USPS FIM", "Supported characters:\nA B C D\nRequired data length: 1", BarcodeSymbology.USPSFIM));
            base.Items.Add(new SymbologyItem(0x2a, "USPS Horizontal Bars", "Supported characters:\n1", BarcodeSymbology.USPSHorizontalBars));
            base.Items.Add(new SymbologyItem(0x2b, "USPS PIC", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 21/29", BarcodeSymbology.USPSPIC));
        }

        /// <summary>
        /// The container, and with it the image list, is disposed only on an explicit Dispose, not
        /// from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the preview image list from the ImageListStreamer stored in this type's resources
        /// under ilBarcodeImages.ImageStream. Images are 100 by 70 pixels at 4-bit colour, with
        /// white drawn transparent. The 70-pixel height matches the row height set in
        /// OnMeasureItem.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ResourceManager manager = new ResourceManager(typeof(SymbologyListBox));
            this.barcodeImages = new ImageList(this.components);
            this.barcodeImages.ColorDepth = ColorDepth.Depth4Bit;
            this.barcodeImages.ImageSize = new Size(100, 70);
            this.barcodeImages.ImageStream = (ImageListStreamer) manager.GetObject("ilBarcodeImages.ImageStream");
            this.barcodeImages.TransparentColor = Color.White;
        }

        /// <summary>
        /// Consumes Return or Escape by returning true, but only when the matching event has
        /// subscribers. Without a subscriber, or if a handler throws, the exception is swallowed
        /// and the key goes on to normal ListBox dialog-key processing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            try
            {
                if ((keyData == Keys.Return) && (this.enterHandler != null))
                {
                    this.enterHandler(this, EventArgs.Empty);
                    return true;
                }
                if ((keyData == Keys.Escape) && (this.escapeHandler != null))
                {
                    // Set before the handler runs, so a handler that reads Symbology already gets
                    // the stored value and not the row highlighted at that moment.
                    this.escapePressed = true;
                    this.escapeHandler(this, EventArgs.Empty);
                    return true;
                }
            }
            catch
            {
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// The image is drawn 2 pixels in from the row's left edge. The bold name and the regular
        /// description both start 4 pixels past the 100-pixel image, at Left + 104. The name sits 2
        /// pixels below the row top, and the description 16 pixels below it.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            Font font = new Font("Tahoma", 8f, FontStyle.Bold, GraphicsUnit.Point);
            Font font2 = new Font("Tahoma", 8f, GraphicsUnit.Point);
            Brush brush = new SolidBrush(Color.FromArgb(0xf3, 0x75, 50));
            Brush brush2 = new SolidBrush(Color.FromArgb(0x45, 0x55, 95));
            // On a selected row, both brushes are replaced by the system highlight-text brush so
            // the text stays readable. The brushes created above are disposed first, because their
            // references are overwritten.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                brush.Dispose();
                brush = SystemBrushes.HighlightText;
                brush2.Dispose();
                brush2 = SystemBrushes.HighlightText;
            }
            // The cast assumes every item is a SymbologyItem, which holds for the items added in
            // the constructor.
            SymbologyItem symbol = (SymbologyItem) this.Items[e.Index];
            this.barcodeImages.Draw(e.Graphics, e.Bounds.Left + 2, e.Bounds.Top, symbol.ImageIndex);
            e.Graphics.DrawString(symbol.Name, font, brush, (float) ((e.Bounds.Left + this.barcodeImages.ImageSize.Width) + 4), (float) (e.Bounds.Top + 2));
            e.Graphics.DrawString(symbol.Description, font2, brush2, (float) ((e.Bounds.Left + this.barcodeImages.ImageSize.Width) + 4), (float) (e.Bounds.Top + 0x10));
            e.DrawFocusRectangle();
            font.Dispose();
            font2.Dispose();
            // Only brushes created in this method are disposed. On a selected row, both variables
            // hold the shared SystemBrushes.HighlightText, which must not be disposed.
            if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
            {
                brush.Dispose();
                brush2.Dispose();
            }
        }

        /// <summary>
        /// Every row is exactly one preview image high, however many description lines it has.
        /// </summary>
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = 70;
        }

        public event EventHandler Escape
        {
            add
            {
                this.escapeHandler += value;
            }
            remove
            {
                this.escapeHandler -= value;
            }
        }

        /// <summary>
        /// Hides Control.Enter, the focus event. Handlers added through a SymbologyListBox
        /// reference run when Return is pressed. Code that sees the control as a Control or ListBox
        /// still subscribes to the focus event.
        /// </summary>
        public new event EventHandler Enter
        {
            add
            {
                this.enterHandler += value;
            }
            remove
            {
                this.enterHandler -= value;
            }
        }

        public BarcodeSymbology Symbology
        {
            // Returns the highlighted row's symbology, unless no row is selected or Escape has
            // been pressed. In those cases it returns the last value given to the setter, which is
            // the enum's default before any assignment.
            get
            {
                if ((this.SelectedItem != null) && !this.escapePressed)
                {
                    SymbologyItem selectedItem = (SymbologyItem) this.SelectedItem;
                    return selectedItem.Symbology;
                }
                return this.symbology;
            }
            set
            {
                // A linear search selects the first row whose symbology matches. If no row
                // matches, the selection stays as it was, but the value is still stored for the
                // getter's fallback.
                for (int i = 0; i < base.Items.Count; i++)
                {
                    SymbologyItem symbol = (SymbologyItem) base.Items[i];
                    if (symbol.Symbology == value)
                    {
                        this.SelectedIndex = i;
                        break;
                    }
                }
                this.symbology = value;
            }
        }
    }
}
