/*
 * Shows an owner-drawn list of barcode symbologies, where each row holds a thumbnail from an
 * embedded image list, a bold name and a description of the characters it accepts. The constructor
 * loads the images and then fills the list with BarcodeListItem entries. SelectedBarcodeItem
 * converts between the list selection and a BarcodeSymbology value. Return raises ItemSelected and
 * Escape raises ItemCancelled. After a cancel, the property returns the value last assigned to it,
 * so a host can set the property, show the list and read the property back after either event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Windows.Forms;

using GARSALIX.Barcode4NET;

namespace GARSALIX.Barcode4NET.WinControls.Design
{
	/// <summary>
	/// Every item must be a BarcodeListItem, because the property, drawing and key code cast items
	/// without checking their type.
	/// </summary>
	internal class SymbologyListBox : ListBox
	{
		#region Private

		#region Components

		/// <summary>
		/// Owns the image list so that Dispose releases it together with the control.
		/// </summary>
		private IContainer components;
		private ImageList ilBarcodeImages;

		#endregion

		#region Events

		/// <summary>
		/// Backing delegates for the custom event accessors. A null value means nobody has
		/// subscribed, and ProcessDialogKey checks for this before it consumes a key.
		/// </summary>
		private EventHandler _itemSelected;
		private EventHandler _itemCancelled;

		#endregion

		#region Fields

		/// <summary>
		/// Escape sets this flag and nothing here clears it. From then on, SelectedBarcodeItem
		/// ignores the list selection for the rest of this instance's life.
		/// </summary>
		private bool _barcodeSelectionCancelled;
		/// <summary>
		/// Holds the last value given to the SelectedBarcodeItem setter. The getter returns it when
		/// nothing is selected or the selection was cancelled, and before any set it holds the
		/// enum's default.
		/// </summary>
		private BarcodeSymbology _defaultBarcodeItem;

		#endregion

		#endregion


		#region Public

		#region Constructors

		public SymbologyListBox()
		{
			// The images have to exist before any row draws, because OnDrawItem indexes
			// ilBarcodeImages directly.
			InitializeComponents();

			_barcodeSelectionCancelled = false;

			// Variable mode makes the control call OnMeasureItem, which gives every row the
			// 70-pixel height of the thumbnails.
			DrawMode = DrawMode.OwnerDrawVariable;
			BorderStyle = BorderStyle.None;
			// Items appear in the order they are added. The first argument is a position in the
			// embedded image strip, not in this list, so it does not follow list order: Code 32
			// uses 34, and EAN-128 shares 4 with Code 128B. Any index added here has to exist in
			// that strip.
			Items.Add(new BarcodeListItem(0, "Codabar", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 - $ : / . +", BarcodeSymbology.Codabar));
			Items.Add(new BarcodeListItem(1, "Codablock F", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.CodablockF));
			Items.Add(new BarcodeListItem(2, "Code 11", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 -", BarcodeSymbology.Code11));
			Items.Add(new BarcodeListItem(3, "Code 128A", "Supported characters:\nASCII control characters,\nSPACE (0x20) to _ (0x5F)", BarcodeSymbology.Code128A));
			Items.Add(new BarcodeListItem(4, "Code 128B", "Supported characters:\nSPACE (0x20) to DEL (0x7F)", BarcodeSymbology.Code128B));
			Items.Add(new BarcodeListItem(5, "Code 128C", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code128C));
			Items.Add(new BarcodeListItem(6, "Code 16K", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.Code16K));
			Items.Add(new BarcodeListItem(7, "Code 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code25));
			Items.Add(new BarcodeListItem(8, "Code 25 Interleaved", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Code25I));
			Items.Add(new BarcodeListItem(34, "Code 32", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 8", BarcodeSymbology.Code32));
			Items.Add(new BarcodeListItem(9, "Code 39", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z\n- . $ / + % SPACE", BarcodeSymbology.Code39));
			Items.Add(new BarcodeListItem(10, "Code 39 Extended", "Supported characters:\nStandard 7-bit ASCII set", BarcodeSymbology.Code39E));
			Items.Add(new BarcodeListItem(11, "Code 93", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z\n- . $ / + % SPACE", BarcodeSymbology.Code93));
			Items.Add(new BarcodeListItem(12, "Code 93 Extended", "Supported characters:\nStandard 7-bit ASCII set", BarcodeSymbology.Code93E));
			Items.Add(new BarcodeListItem(13, "COOP 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.COOP25));
			Items.Add(new BarcodeListItem(14, "DataMatrix", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.DataMatrix));
			Items.Add(new BarcodeListItem(4, "EAN-128", "Supported characters:\nNumeric/Alphanumeric", BarcodeSymbology.EAN128));
			Items.Add(new BarcodeListItem(15, "EAN-13", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 12", BarcodeSymbology.EAN13));
			Items.Add(new BarcodeListItem(16, "EAN-8", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 7", BarcodeSymbology.EAN8));
			Items.Add(new BarcodeListItem(35, "FedEx Ground 96", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 21", BarcodeSymbology.FedExGround96));
			Items.Add(new BarcodeListItem(17, "IATA 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 16", BarcodeSymbology.IATA25));
			Items.Add(new BarcodeListItem(36, "Identcode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 11", BarcodeSymbology.Identcode));
			Items.Add(new BarcodeListItem(18, "ISBN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.ISBN));
			Items.Add(new BarcodeListItem(19, "ISMN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.ISMN));
			Items.Add(new BarcodeListItem(20, "ISSN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 9", BarcodeSymbology.ISSN));
			Items.Add(new BarcodeListItem(21, "JAN-13", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 10", BarcodeSymbology.JAN13));
			Items.Add(new BarcodeListItem(37, "KIX (Royal Dutch Post)", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.KIX));
			Items.Add(new BarcodeListItem(38, "Leitcode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 13", BarcodeSymbology.Leitcode));
			Items.Add(new BarcodeListItem(22, "Matrix 25", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.Matrix25));
			Items.Add(new BarcodeListItem(23, "Micro PDF417", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.MicroPDF417));
			Items.Add(new BarcodeListItem(24, "MSI/Plessey", "Supported characters:\n0 1 2 3 4 5 6 7 8 9", BarcodeSymbology.MSIPlessey));
			Items.Add(new BarcodeListItem(25, "PDF417", "Supported characters:\nExtended 8-bit ASCII set", BarcodeSymbology.PDF417));
			Items.Add(new BarcodeListItem(39, "Pharmacode", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 1 - 6", BarcodeSymbology.Pharmacode));
			Items.Add(new BarcodeListItem(26, "Planet", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 12/14", BarcodeSymbology.Planet));
			Items.Add(new BarcodeListItem(27, "PostNet", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 5/9/11", BarcodeSymbology.PostNet));
			Items.Add(new BarcodeListItem(40, "PZN", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 6", BarcodeSymbology.PZN));
			Items.Add(new BarcodeListItem(28, "RM4SCC", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.RM4SCC));
			Items.Add(new BarcodeListItem(29, "SCC-14", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 13", BarcodeSymbology.SCC14));
			Items.Add(new BarcodeListItem(41, "Singapore Post", "Supported characters:\n0 1 2 3 4 5 6 7 8 9 A B C D E F G H I\nJ K L M N O P Q R S T U V W X Y Z", BarcodeSymbology.SingaporePost));
			Items.Add(new BarcodeListItem(30, "SSCC-18", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 17", BarcodeSymbology.SSCC18));
			Items.Add(new BarcodeListItem(31, "UPC-A", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 11", BarcodeSymbology.UPCA));
			Items.Add(new BarcodeListItem(32, "UPC-E", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 7", BarcodeSymbology.UPCE));
			Items.Add(new BarcodeListItem(33, "USPS FIM", "Supported characters:\nA B C D\nRequired data length: 1", BarcodeSymbology.USPSFIM));
			Items.Add(new BarcodeListItem(42, "USPS Horizontal Bars", "Supported characters:\n1", BarcodeSymbology.USPSHorizontalBars));
			Items.Add(new BarcodeListItem(43, "USPS PIC", "Supported characters:\n0 1 2 3 4 5 6 7 8 9\nRequired data length: 21/29", BarcodeSymbology.USPSPIC));
		}

		#endregion

		#region Events

		public event EventHandler ItemSelected
		{
			add
			{
				_itemSelected += value;
			}
			remove
			{
				_itemSelected -= value;
			}
		}

		public event EventHandler ItemCancelled
		{
			add
			{
				_itemCancelled += value;
			}
			remove
			{
				_itemCancelled -= value;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// The getter returns the selected item's symbology unless nothing is selected or Escape
		/// was pressed, and in those cases it returns the stored fallback. The setter selects the
		/// first item with a matching symbology, if there is one, and always stores the value as
		/// the fallback.
		/// </summary>
		public BarcodeSymbology SelectedBarcodeItem
		{
			get
			{
				if (SelectedItem != null && !_barcodeSelectionCancelled)
				{
					BarcodeListItem i = (BarcodeListItem)SelectedItem;
					return i.Symbology;
				}
				return _defaultBarcodeItem;
			}
			set
			{
				for (int n = 0; n < Items.Count; ++n)
				{
					BarcodeListItem i = (BarcodeListItem)Items[n];
					if (i.Symbology == value)
					{
						SelectedIndex = n;
						break;
					}
				}
				// The value is stored even when no item matched. In that case an earlier selection
				// stays in place, and the getter keeps returning that item's symbology until
				// nothing is selected or the selection is cancelled.
				_defaultBarcodeItem = value;
			}
		}

		#endregion

		#endregion


		#region Protected

		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on explicit disposal, and the finalizer path
			// skips them.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion


		#region Private

		private void InitializeComponents()
		{
			components = new System.ComponentModel.Container();
			// Reads the thumbnail strip from the resources compiled for this type.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SymbologyListBox));
			ilBarcodeImages = new ImageList(components);
			ilBarcodeImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
			// Each thumbnail is 100 by 70 pixels. OnDrawItem offsets its text by this width, and
			// OnMeasureItem uses the same height.
			ilBarcodeImages.ImageSize = new Size(100, 70);
			ilBarcodeImages.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilBarcodeImages.ImageStream"));
			// White pixels are drawn as transparent, so the selection highlight shows through the
			// thumbnails.
			ilBarcodeImages.TransparentColor = System.Drawing.Color.White;
		}

		/// <summary>
		/// Return and Escape are consumed only when a handler is attached. If no handler is
		/// attached, or a handler throws, the key passes to the base class for normal dialog
		/// handling.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			try
			{
				if (keyData == Keys.Return)
				{
					if (_itemSelected != null)
					{
						_itemSelected(this, EventArgs.Empty);
						return true;
					}
				}
				else if (keyData == Keys.Escape)
				{
					if (_itemCancelled != null)
					{
						// The flag is set before the event is raised, so handlers that read
						// SelectedBarcodeItem already get the fallback value.
						_barcodeSelectionCancelled = true;
						_itemCancelled(this, EventArgs.Empty);
						return true;
					}
				}
			}
			catch
			{
			}
			return base.ProcessDialogKey(keyData);
		}

		/// <summary>
		/// Draws the thumbnail 2 pixels in from the left edge, then the name and description 4
		/// pixels past the 100-pixel image. For a row whose bounds start at x = 0, y = 70, the text
		/// starts at x = 104, with the name at y = 72 and the description at y = 86.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();

			Font boldFont = new Font("Tahoma", 8.0F, FontStyle.Bold, GraphicsUnit.Point);
			Font normalFont = new Font("Tahoma", 8.0F, GraphicsUnit.Point);

			Brush boldTextColor = new SolidBrush(Color.FromArgb(243, 117, 50));
			Brush normalTextColor = new SolidBrush(Color.FromArgb(69, 85, 95));

			// change colors if item is selected
			if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
			{
				// The custom brushes are released before they are replaced by the shared system
				// highlight brush, which must not be disposed.
				boldTextColor.Dispose();
				boldTextColor = SystemBrushes.HighlightText;
				normalTextColor.Dispose();
				normalTextColor = SystemBrushes.HighlightText;
			}

			// draw item
			BarcodeListItem barcodeItem = (BarcodeListItem)Items[e.Index];
			// The image index comes from the item, so several items can draw the same thumbnail.
			ilBarcodeImages.Draw(e.Graphics, e.Bounds.Left + 2, e.Bounds.Top, barcodeItem.ImageIndex);
			e.Graphics.DrawString(barcodeItem.Name, boldFont, boldTextColor, e.Bounds.Left + ilBarcodeImages.ImageSize.Width + 4, e.Bounds.Top + 2);
			e.Graphics.DrawString(barcodeItem.Description, normalFont, normalTextColor, e.Bounds.Left + ilBarcodeImages.ImageSize.Width + 4, e.Bounds.Top + 16);
			e.DrawFocusRectangle();

			// The fonts, like the custom brushes, are created on every draw call and released
			// before it returns.
			boldFont.Dispose();
			normalFont.Dispose();

			// dispose if item isn't selected
			if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
			{
				boldTextColor.Dispose();
				normalTextColor.Dispose();
			}
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			// Every row gets the thumbnail height, whatever the length of its description.
			e.ItemHeight = 70;
		}

		#endregion
	}

	#region BarcodeListItem

	/// <summary>
	/// Plain data holder that SymbologyListBox reads to draw a row and to map a selection back to a
	/// symbology.
	/// </summary>
	internal class BarcodeListItem
	{
		public BarcodeListItem(int imageIndex, string name, string description, BarcodeSymbology symbology)
		{
			ImageIndex = imageIndex;
			this.Name = name;
			Description = description;
			this.Symbology = symbology;
		}
		public int ImageIndex;
		public string Name;
		public string Description;
		public BarcodeSymbology Symbology;
	}

	#endregion
}
