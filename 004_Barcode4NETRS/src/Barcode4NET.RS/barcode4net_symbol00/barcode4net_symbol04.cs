/*
 * Presents the supported barcode symbologies as owner-drawn list entries, each with a sample
 * image, a bold name and a description of its characters. The constructor fills the list with
 * SymbologySummary entries whose ImageIndex points into the embedded image list, independent of
 * the entry's position in the list. A host assigns Value to preselect an entry and to record a
 * fallback, subscribes to OkClick and CancelClick, and reads Value after the user presses Enter or
 * Escape. Escape puts the list into a cancelling state, so Value then reports the assigned
 * symbology instead of the highlighted one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using GARSALIX.Barcode4NET;

namespace GARSALIX.Barcode4NET.WinControls.Design
{
	// owner-drawn list box to manage visualy selecting a symbology
	internal class SymbologyListBox : System.Windows.Forms.ListBox
	{
		/// <summary>
		/// Container that owns the image list created in InitializeComponent, so disposing it in
		/// Dispose also releases the images.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList ilBarcodeImages;
		/// <summary>
		/// Backing delegates for OkClick and CancelClick; ProcessDialogKey checks them for null to
		/// decide whether it handles Enter or Escape itself.
		/// </summary>
		private EventHandler okClickHandler;
		private EventHandler cancelClickHandler;
		/// <summary>
		/// Set when Escape is handled; while it is true, the Value getter ignores the selection.
		/// Nothing in this class sets it back to false.
		/// </summary>
		private bool isCancelling;
		/// <summary>
		/// Last symbology assigned through Value; it is returned when nothing is selected or the
		/// list is cancelling.
		/// </summary>
		private BarcodeSymbology defaultBarcodeSymbology;
		public SymbologyListBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			isCancelling = false;
			// OwnerDrawVariable makes the list call OnMeasureItem for each entry's height and
			// OnDrawItem to paint it.
			DrawMode = DrawMode.OwnerDrawVariable;
			BorderStyle = BorderStyle.None;
			// The first argument is the image-list index, not the list position: Code 32 is the
			// tenth entry but draws image 34, and EAN-128 reuses image 4 together with Code 128B.
			// Each \n in a description becomes a separate line when DrawString renders it.
			Items.Add( new SymbologySummary( 0, "Codabar", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 - $ : / . +", BarcodeSymbology.Codabar ) );
			Items.Add( new SymbologySummary( 1, "Codablock F", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.CodablockF ) );
			Items.Add( new SymbologySummary( 2, "Code 11", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 -", BarcodeSymbology.Code11 ) );
			Items.Add( new SymbologySummary( 3, "Code 128A", "Supported characters:\nASCII control characters,\nSPACE (0x20) to _ (0x5F)", BarcodeSymbology.Code128A ) );
			Items.Add( new SymbologySummary( 4, "Code 128B", "Supported characters:\nSPACE (0x20) to DEL (0x7F)", BarcodeSymbology.Code128B ) );
			Items.Add( new SymbologySummary( 5, "Code 128C", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code128C ) );
			Items.Add( new SymbologySummary( 6, "Code 16K", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.Code16K ) );
			Items.Add( new SymbologySummary( 7, "Code 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code25 ) );
			Items.Add( new SymbologySummary( 8, "Code 25 Interleaved", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code25Interleaved ) );
			Items.Add( new SymbologySummary( 34, "Code 32", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 8", BarcodeSymbology.Code32 ) );
			Items.Add( new SymbologySummary( 9, "Code 39", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z\n- . $ / + % SPACE", BarcodeSymbology.Code39 ) );
			Items.Add( new SymbologySummary( 10, "Code 39 Extended", "Supported characters:\nStandard 7-bit ASCII set", BarcodeSymbology.Code39Extended ) );
			Items.Add( new SymbologySummary( 11, "Code 93", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z\n- . $ / + % SPACE", BarcodeSymbology.Code93 ) );
			Items.Add( new SymbologySummary( 12, "Code 93 Extended", "Supported characters:\nStandard 7-bit ASCII set", BarcodeSymbology.Code93Extended ) );
			Items.Add( new SymbologySummary( 13, "COOP 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.COOP25 ) );
			Items.Add( new SymbologySummary( 14, "DataMatrix", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.DataMatrix ) );
			Items.Add( new SymbologySummary( 4, "EAN-128", "Supported characters:\nNumeric/Alphanumeric", BarcodeSymbology.EAN128 ) );
			Items.Add( new SymbologySummary( 15, "EAN-13", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 12", BarcodeSymbology.EAN13 ) );
			Items.Add( new SymbologySummary( 16, "EAN-8", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 7", BarcodeSymbology.EAN8 ) );
			Items.Add( new SymbologySummary( 35, "FedEx Ground 96", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 21", BarcodeSymbology.FedExGround96 ) );
			Items.Add( new SymbologySummary( 17, "IATA 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 16", BarcodeSymbology.IATA25 ) );
			Items.Add( new SymbologySummary( 36, "Identcode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 11", BarcodeSymbology.Identcode ) );
			Items.Add( new SymbologySummary( 18, "ISBN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.ISBN ) );
			Items.Add( new SymbologySummary( 19, "ISMN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.ISMN ) );
			Items.Add( new SymbologySummary( 20, "ISSN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.ISSN ) );
			Items.Add( new SymbologySummary( 21, "JAN-13", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 10", BarcodeSymbology.JAN13 ) );
			Items.Add( new SymbologySummary( 37, "KIX (Royal Dutch Post)", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.KIX ) );
			Items.Add( new SymbologySummary( 38, "Leitcode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 13", BarcodeSymbology.Leitcode ) );
			Items.Add( new SymbologySummary( 22, "Matrix 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Matrix25 ) );
			Items.Add( new SymbologySummary( 23, "Micro PDF417", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.MicroPDF417 ) );
			Items.Add( new SymbologySummary( 24, "MSI/Plessey", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.MSIPlessey ) );
			Items.Add( new SymbologySummary( 25, "PDF417", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.PDF417 ) );
			Items.Add( new SymbologySummary( 39, "Pharmacode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 1 - 6", BarcodeSymbology.Pharmacode ) );
			Items.Add( new SymbologySummary( 26, "Planet", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 12/14", BarcodeSymbology.Planet ) );
			Items.Add( new SymbologySummary( 27, "PostNet", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 5/9/11", BarcodeSymbology.PostNet ) );
			Items.Add( new SymbologySummary( 40, "PZN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 6", BarcodeSymbology.PZN ) );
			Items.Add( new SymbologySummary( 28, "RM4SCC", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.RM4SCC ) );
			Items.Add( new SymbologySummary( 29, "SCC-14", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 13", BarcodeSymbology.SCC14 ) );
			Items.Add( new SymbologySummary( 41, "Singapore Post", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.SingaporePost ) );
			Items.Add( new SymbologySummary( 30, "SSCC-18", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 17", BarcodeSymbology.SSCC18 ) );
			Items.Add( new SymbologySummary( 31, "UPC-A", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 11", BarcodeSymbology.UPCA ) );
			Items.Add( new SymbologySummary( 32, "UPC-E", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 7", BarcodeSymbology.UPCE ) );
			Items.Add( new SymbologySummary( 33, "USPS FIM", "Supported characters:\nA B C D\nRequired data length: 1", BarcodeSymbology.USPSFIM ) );
			Items.Add( new SymbologySummary( 42, "USPS Horizontal Bars", "Supported characters:\n1", BarcodeSymbology.USPSHorizontal ) );
			Items.Add( new SymbologySummary( 43, "USPS PIC", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 21/29", BarcodeSymbology.USPSPIC ) );
		}

		/// <summary>
		/// The explicit add and remove store subscribers in okClickHandler, so ProcessDialogKey can
		/// invoke them directly when Enter is pressed.
		/// </summary>
		public event EventHandler OkClick
		{
			add
			{
				okClickHandler += value;
			}
			remove
			{
				okClickHandler -= value;
			}
		}

		/// <summary>
		/// Subscribers are kept in cancelClickHandler, which is invoked from ProcessDialogKey on
		/// Escape.
		/// </summary>
		public event EventHandler CancelClick
		{
			add
			{
				cancelClickHandler += value;
			}
			remove
			{
				cancelClickHandler -= value;
			}
		}

		public BarcodeSymbology Value
		{
			get
			{
				// The highlighted entry is used only until Escape has been handled; after a
				// cancel, or with no selection, the assigned symbology is reported so the caller
				// sees no change.
				if ( SelectedItem != null && !isCancelling )
				{
					SymbologySummary selectedSymbologySummary = ( SymbologySummary )SelectedItem;
					return selectedSymbologySummary.Value;
				}

				return defaultBarcodeSymbology;
			}
			set
			{
				// A linear search selects the first entry whose symbology matches. If none
				// matches, the current selection is left as it is, but the value is still
				// remembered as the fallback.
				for ( int i = 0; i < Items.Count; i++ )
				{
					SymbologySummary ss = ( SymbologySummary )Items[ i ];
					if ( ss.Value == value )
					{
						this.SelectedIndex = i;
						break;
					}
				}
				// This is stored even when no entry matched, so reading Value with nothing
				// selected returns exactly what was assigned.
				defaultBarcodeSymbology = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SymbologyListBox));
			this.ilBarcodeImages = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// ilBarcodeImages
			// 
			this.ilBarcodeImages.ImageStream = ( ( System.Windows.Forms.ImageListStreamer )( resources.GetObject( "ilBarcodeImages.ImageStream" ) ) );
			this.ilBarcodeImages.TransparentColor = System.Drawing.Color.White;
			this.ilBarcodeImages.Images.SetKeyName( 0, "" );
			this.ilBarcodeImages.Images.SetKeyName( 1, "" );
			this.ilBarcodeImages.Images.SetKeyName( 2, "" );
			this.ilBarcodeImages.Images.SetKeyName( 3, "" );
			this.ilBarcodeImages.Images.SetKeyName( 4, "" );
			this.ilBarcodeImages.Images.SetKeyName( 5, "" );
			this.ilBarcodeImages.Images.SetKeyName( 6, "" );
			this.ilBarcodeImages.Images.SetKeyName( 7, "" );
			this.ilBarcodeImages.Images.SetKeyName( 8, "" );
			this.ilBarcodeImages.Images.SetKeyName( 9, "" );
			this.ilBarcodeImages.Images.SetKeyName( 10, "" );
			this.ilBarcodeImages.Images.SetKeyName( 11, "" );
			this.ilBarcodeImages.Images.SetKeyName( 12, "" );
			this.ilBarcodeImages.Images.SetKeyName( 13, "" );
			this.ilBarcodeImages.Images.SetKeyName( 14, "" );
			this.ilBarcodeImages.Images.SetKeyName( 15, "" );
			this.ilBarcodeImages.Images.SetKeyName( 16, "" );
			this.ilBarcodeImages.Images.SetKeyName( 17, "" );
			this.ilBarcodeImages.Images.SetKeyName( 18, "" );
			this.ilBarcodeImages.Images.SetKeyName( 19, "" );
			this.ilBarcodeImages.Images.SetKeyName( 20, "" );
			this.ilBarcodeImages.Images.SetKeyName( 21, "" );
			this.ilBarcodeImages.Images.SetKeyName( 22, "" );
			this.ilBarcodeImages.Images.SetKeyName( 23, "" );
			this.ilBarcodeImages.Images.SetKeyName( 24, "" );
			this.ilBarcodeImages.Images.SetKeyName( 25, "" );
			this.ilBarcodeImages.Images.SetKeyName( 26, "" );
			this.ilBarcodeImages.Images.SetKeyName( 27, "" );
			this.ilBarcodeImages.Images.SetKeyName( 28, "" );
			this.ilBarcodeImages.Images.SetKeyName( 29, "" );
			this.ilBarcodeImages.Images.SetKeyName( 30, "" );
			this.ilBarcodeImages.Images.SetKeyName( 31, "" );
			this.ilBarcodeImages.Images.SetKeyName( 32, "" );
			this.ilBarcodeImages.Images.SetKeyName( 33, "FimA.bmp" );
			this.ilBarcodeImages.Images.SetKeyName( 34, "c32.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 35, "FedExGround96.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 36, "identcode.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 37, "kix.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 38, "leitcode.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 39, "pharmacode.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 40, "pzn.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 41, "singaporepost.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 42, "uspshorizontal.gif" );
			this.ilBarcodeImages.Images.SetKeyName( 43, "uspspic.gif" );
			this.ResumeLayout( false );
		}
		#endregion

		/// <summary>
		/// Enter and Escape reach this override as dialog keys. Handling them here lets the host
		/// react to them without the list's default key processing.
		/// </summary>
		protected override bool ProcessDialogKey( Keys keyData )
		{
			try
			{
				// Returning true marks Enter as consumed. With no OkClick subscriber, the key
				// falls through to base processing.
				if ( keyData == Keys.Enter && okClickHandler != null )
				{
					okClickHandler( this, EventArgs.Empty );
					return true;
				}

				if ( keyData == Keys.Escape && cancelClickHandler != null )
				{
					// The flag is raised before the handler runs, so a handler that reads Value
					// already gets the assigned symbology rather than the highlighted one.
					isCancelling = true;
					cancelClickHandler( this, EventArgs.Empty );
					return true;
				}
			}
			catch
			{
			}

			// Reached for other keys, for Enter or Escape without a subscriber, and when a handler
			// throws, because the empty catch discards the exception.
			return base.ProcessDialogKey( keyData );
		}

		/// <summary>
		/// Paints one entry: the sample image at the left edge, then the bold name and the
		/// description to its right. Selected entries use the system highlight text colors.
		/// </summary>
		protected override void OnDrawItem( DrawItemEventArgs e )
		{
			e.DrawBackground();

			Font nameFont = new Font( "Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point );
			Font descriptionFont = new Font( "Tahoma", 8, GraphicsUnit.Point );
			Brush nameBrush = new SolidBrush( Color.FromArgb( 243, 117, 50 ) );
			Brush descriptionBrush = new SolidBrush( Color.FromArgb( 69, 85, 95 ) );
			// For a selected entry both texts switch to the system highlight text brush, so the
			// brushes just created are disposed at once.
			if ( ( e.State & DrawItemState.Selected ) == DrawItemState.Selected )
			{
				nameBrush.Dispose();
				nameBrush = SystemBrushes.HighlightText;

				descriptionBrush.Dispose();
				descriptionBrush = SystemBrushes.HighlightText;
			}

			SymbologySummary barcodeTypeSummary = ( SymbologySummary )Items[ e.Index ];
			// Layout example: if the image list is 100 pixels wide, the text starts at Left + 104,
			// with the name 2 pixels and the description 16 pixels below the entry's top.
			ilBarcodeImages.Draw( e.Graphics, e.Bounds.Left + 2, e.Bounds.Top, barcodeTypeSummary.ImageIndex );
			e.Graphics.DrawString( barcodeTypeSummary.Name, nameFont, nameBrush, e.Bounds.Left + ilBarcodeImages.ImageSize.Width + 4, e.Bounds.Top + 2 );
			e.Graphics.DrawString( barcodeTypeSummary.Description, descriptionFont, descriptionBrush, e.Bounds.Left + ilBarcodeImages.ImageSize.Width + 4, e.Bounds.Top + 16 );
			e.DrawFocusRectangle();

			nameFont.Dispose();
			descriptionFont.Dispose();

			// System brushes are shared and must not be disposed, so the brushes are released here
			// only for unselected entries, where they were created above.
			if ( ( e.State & DrawItemState.Selected ) != DrawItemState.Selected )
			{
				nameBrush.Dispose();
				descriptionBrush.Dispose();
			}
		}

		/// <summary>
		/// Every entry gets a fixed height of 70 pixels, whatever the number of lines in its
		/// description.
		/// </summary>
		protected override void OnMeasureItem( MeasureItemEventArgs e )
		{
			e.ItemHeight = 70;
		}
	}
}
