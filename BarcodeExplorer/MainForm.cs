/*
 * Lets a user choose a barcode symbology, enter data, and set appearance, dimensions and
 * symbology-specific options, sending each change at once to a BarcodeView control that draws the
 * result. The designer method builds the controls and attaches all handlers. The Load handler then
 * fills each drop-down with the names of a library enum and selects a default, which raises the
 * matching SelectedIndexChanged handler and so sets the view. Text boxes are parsed on every
 * change, and failures go to one shared status label instead of escaping as exceptions. Choosing a
 * symbology enables only the option group that applies to it and brings its tab forward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BarcodeExplorer
{
	/// <summary>
	/// Window whose controls each map one-to-one onto a property of barcodeView, so the view always
	/// reflects the last valid input in every box.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox gbxBarcode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cbxSymbology;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtData;
		private System.Windows.Forms.GroupBox gbxAppearance;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.Button btnBarColor;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbxBorderStyle;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox cbxRotation;
		/// <summary>
		/// Single color dialog shared by the three color buttons; each handler preloads it with the
		/// view's current color before showing it.
		/// </summary>
		private System.Windows.Forms.ColorDialog cd;
		/// <summary>
		/// Rendering control that every handler writes to; its designer-set dimensions match the
		/// default texts of the dimension boxes.
		/// </summary>
		private GARSALIX.Barcode4NET.WinControls.BarcodeView barcodeView;
		/// <summary>
		/// Shared font dialog, preloaded with the view's font before each use.
		/// </summary>
		private System.Windows.Forms.FontDialog fd;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtXDimension;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtYDimension;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cbxDimensionUnit;
		/// <summary>
		/// One status line for all inputs: a red background marks the last parse or assignment that
		/// failed, and the next success from any box resets it to "Ready".
		/// </summary>
		private System.Windows.Forms.Label lblStatus;
		/// <summary>
		/// Holds one page per option group; the symbology handler selects the page for the chosen
		/// symbology.
		/// </summary>
		private System.Windows.Forms.TabControl barcodesTab;
		private System.Windows.Forms.TabPage page1D;
		private System.Windows.Forms.GroupBox gbx1D;
		private System.Windows.Forms.CheckBox chkDisplayCheckSum;
		private System.Windows.Forms.CheckBox chkEnableCheckSum;
		private System.Windows.Forms.ComboBox cbxDataDisplayLocation;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TabPage pageCodablockF;
		private System.Windows.Forms.GroupBox gbxCodablockF;
		private System.Windows.Forms.TextBox txtCodablockFColumns;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtCodablockFRows;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TabPage pageCode16K;
		private System.Windows.Forms.GroupBox gbxCode16K;
		private System.Windows.Forms.TextBox txtCode16KRows;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TabPage pageCode39;
		private System.Windows.Forms.GroupBox gbxCode39;
		private System.Windows.Forms.TextBox txtCode39WideToNarrowRatio;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TabPage pageDataMatrix;
		private System.Windows.Forms.GroupBox gbxDataMatrix;
		private System.Windows.Forms.ComboBox cbxDataMatrixEncoding;
		private System.Windows.Forms.ComboBox cbxDataMatrixSymbolSize;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TabPage pageEanUpc;
		private System.Windows.Forms.GroupBox gbxEanUpc;
		private System.Windows.Forms.ComboBox cbxEanSupplementDisplayLocation;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtEanSupplementYDimension;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtEanSupplement;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TabPage pageMicroPDF417;
		private System.Windows.Forms.GroupBox gbxMicroPDF417;
		private System.Windows.Forms.ComboBox cbxMicroPDF417SymbolSize;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TabPage pagePDF417;
		private System.Windows.Forms.GroupBox gbxPDF417;
		private System.Windows.Forms.TextBox txtPDF417Columns;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txtPDF417Rows;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.ComboBox cbxPDF417ErrorCorrectionLevel;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.ComboBox cbxPDF417DataCompactionMode;
		/// <summary>
		/// Container that owns the tooltip component and is disposed together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.TabPage pageUccEan;
		internal System.Windows.Forms.GroupBox gbxUccEan;
		internal System.Windows.Forms.Label Label27;
		internal System.Windows.Forms.TextBox txtApplicationIdentifier;

		public MainForm()
		{
			// Subscribing to Load here means SetupUI runs only after InitializeComponent has
			// created the controls and attached their handlers, so its default selections reach
			// barcodeView.
			this.Load += new System.EventHandler(this.MainForm_Load);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Releases the component container only on an explicit dispose, not during finalization,
		/// then lets the base form dispose its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Windows Forms and the common color and font dialogs need a single-threaded apartment on
		/// the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}

		private void MainForm_Load(System.Object sender, System.EventArgs e)
		{
			SetupUI();
		}

		private void btnBackColor_Click(System.Object sender, System.EventArgs e)
		{
			// Starting the dialog at the view's color means Cancel leaves both the swatch button
			// and the view unchanged.
			cd.Color = barcodeView.BackColor;
			if (cd.ShowDialog() == DialogResult.OK)
			{
				// The button's background serves as a swatch of the chosen color.
				btnBackColor.BackColor = cd.Color;
				barcodeView.BackColor = cd.Color;
			}
		}

		private void btnBarColor_Click(System.Object sender, System.EventArgs e)
		{
			cd.Color = barcodeView.BarColor;
			if (cd.ShowDialog() == DialogResult.OK)
			{
				btnBarColor.BackColor = cd.Color;
				barcodeView.BarColor = cd.Color;
			}
		}

		private void btnTextColor_Click(System.Object sender, System.EventArgs e)
		{
			cd.Color = barcodeView.TextColor;
			if (cd.ShowDialog() == DialogResult.OK)
			{
				btnTextColor.BackColor = cd.Color;
				barcodeView.TextColor = cd.Color;
			}
		}

		private void btnFont_Click(System.Object sender, System.EventArgs e)
		{
            // Starting the dialog at the view's font lets a user adjust the font that is already
            // in use.
            fd.Font = barcodeView.Font;
			if (fd.ShowDialog() == DialogResult.OK)
			{
				// The button caption reports the choice, for example "Tahoma, 10pt" after picking
				// Tahoma at 10 points.
				btnFont.Text = String.Format("{0}, {1}pt", fd.Font.Name, fd.Font.SizeInPoints);
				barcodeView.Font = fd.Font;
			}
		}

		private void cbxBorderStyle_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string strBorderStyle = cbxBorderStyle.SelectedItem.ToString();
			// The items are enum names added in SetupUI, so parsing the selected text maps
			// straight back to the enum value; ignoreCase only widens the match.
			barcodeView.BorderStyle = (Border3DStyle)System.Enum.Parse(typeof(Border3DStyle), strBorderStyle, true);
		}

		private void cbxRotation_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string strRotation = cbxRotation.SelectedItem.ToString();
			barcodeView.Rotation = (GARSALIX.Barcode4NET.BarcodeRotation)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.BarcodeRotation), strRotation, true);
		}

		/// <summary>
		/// Maps the chosen name to a symbology, enables the matching option group, disables the
		/// others, selects a tab, and only then applies the symbology to the view.
		/// </summary>
		private void cbxSymbology_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string	strSymbology	= cbxSymbology.SelectedItem.ToString();
			GARSALIX.Barcode4NET.BarcodeSymbology	Symbology	= (GARSALIX.Barcode4NET.BarcodeSymbology)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.BarcodeSymbology), strSymbology, true);
						
			// Relies on the numeric order of BarcodeSymbology: every member valued below
			// CodablockF is treated as a 1D symbology with checksum and text-location options.
			gbx1D.Enabled = (Symbology < GARSALIX.Barcode4NET.BarcodeSymbology.CodablockF);
			
			// Code 32, Code 39 and Code 39 Extended share the wide-to-narrow ratio setting.
			switch (Symbology)
			{
				case GARSALIX.Barcode4NET.BarcodeSymbology.Code32:
					// Code 32/39
				case GARSALIX.Barcode4NET.BarcodeSymbology.Code39:
				case GARSALIX.Barcode4NET.BarcodeSymbology.Code39Extended:
					gbxCode39.Enabled = true;
					break;
				default:
					gbxCode39.Enabled = false;
					break;
			}
           
			// This case list and the condition that selects pageEanUpc further down name the same
			// eight symbologies and must be changed together.
			switch (Symbology)
			{
				case GARSALIX.Barcode4NET.BarcodeSymbology.Ean13:
					// EAN 13
				case GARSALIX.Barcode4NET.BarcodeSymbology.Ean8:
					// EAN 8
				case GARSALIX.Barcode4NET.BarcodeSymbology.Isbn:
					// ISBN
				case GARSALIX.Barcode4NET.BarcodeSymbology.Ismn:
					// ISMN
				case GARSALIX.Barcode4NET.BarcodeSymbology.Issn:
					// ISSN
				case GARSALIX.Barcode4NET.BarcodeSymbology.UpcA:
					// UPC A
				case GARSALIX.Barcode4NET.BarcodeSymbology.UpcE:
					// UPC E
				case GARSALIX.Barcode4NET.BarcodeSymbology.Jan13:
					gbxEanUpc.Enabled = true;
					break;
				default:
					gbxEanUpc.Enabled = false;
					break;
			}
			
			// Each of these groups serves exactly one symbology, so a plain equality test sets it
			// on or off.
			gbxUccEan.Enabled = (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Ean128);
			gbxCodablockF.Enabled = (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.CodablockF);
			gbxCode16K.Enabled = (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Code16K);
			gbxDataMatrix.Enabled = (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.DataMatrix);
			gbxMicroPDF417.Enabled = (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.MicroPdf417);
			gbxPDF417.Enabled = (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Pdf417);

			// These tab checks run in sequence with no else, so a later match replaces an earlier
			// one; a 1D symbology that also has its own page ends up on that page. A symbology
			// that matches none of the checks leaves the current tab as it is.
			if (Symbology < GARSALIX.Barcode4NET.BarcodeSymbology.CodablockF)
				barcodesTab.SelectedTab = page1D;
			
			if ((Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Code39) || 
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Code39Extended) || 
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Code32)) 
				barcodesTab.SelectedTab = pageCode39;
			
			if ((Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Ean13) ||	
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Ean8) || 
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Isbn) || 
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Ismn) ||
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Issn) ||
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.UpcA) ||
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Jan13) ||
				(Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.UpcE)) 
				barcodesTab.SelectedTab = pageEanUpc;
			
			if (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Ean128) 
				barcodesTab.SelectedTab = pageUccEan;
			
			if (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.CodablockF) 
				barcodesTab.SelectedTab = pageCodablockF;
			
			if (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Code16K) 
				barcodesTab.SelectedTab = pageCode16K;
			
			if (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.DataMatrix) 
				barcodesTab.SelectedTab = pageDataMatrix;
			
			if (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.MicroPdf417) 
				barcodesTab.SelectedTab = pageMicroPDF417;
			
			if (Symbology == GARSALIX.Barcode4NET.BarcodeSymbology.Pdf417) 
				barcodesTab.SelectedTab = pagePDF417;
			
			// Assigned after the UI update.
			barcodeView.Symbology = Symbology;			
		}

		/// <summary>
		/// Any exception raised by the view's Data setter is caught and shown as red status text,
		/// so typing data the current symbology cannot encode does not end the program.
		/// </summary>
		private void txtData_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				barcodeView.Data = txtData.Text;
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid Data value", true);
			}
		}

		private void cbxDimensionUnit_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string strUnit = cbxDimensionUnit.SelectedItem.ToString();
			barcodeView.DimensionUnit = (GARSALIX.Barcode4NET.XYDimensionUnit)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.XYDimensionUnit), strUnit, true);
		}

		/// <summary>
		/// float.Parse follows the current culture, so "12.5" parses only where the period is the
		/// decimal separator. Empty or non-numeric text throws before the assignment, which leaves
		/// the view's previous XDimension in place.
		/// </summary>
		private void txtXDimension_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				barcodeView.XDimension = float.Parse(txtXDimension.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid XDimension value", true);
			}
		}

		/// <summary>
		/// Same scheme as XDimension: a parse failure leaves the view's bar height unchanged and
		/// turns the status red.
		/// </summary>
		private void txtYDimension_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				barcodeView.YDimension = float.Parse(txtYDimension.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid YDimension value", true);
			}
		}

		/// <summary>
		/// The choices come from BarcodeTextLocation names, so the parse always matches; this
		/// drop-down sits in the 1D group, which is enabled only for symbologies below CodablockF.
		/// </summary>
		private void cbxDataDisplayLocation_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string strDataDisplayLocation = cbxDataDisplayLocation.SelectedItem.ToString();
			barcodeView.DataDisplayLocation = (GARSALIX.Barcode4NET.BarcodeTextLocation)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.BarcodeTextLocation), strDataDisplayLocation, true);
		}

		/// <summary>
		/// Copies the box state directly, so the view's checksum flag always equals the check box,
		/// which the designer starts as checked.
		/// </summary>
		private void chkEnableCheckSum_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			barcodeView.EnableCheckSum = chkEnableCheckSum.Checked;
		}

		private void chkDisplayCheckSum_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			barcodeView.DisplayCheckSum = chkDisplayCheckSum.Checked;
		}		

		/// <summary>
		/// int.Parse rejects empty, fractional such as "2.5", or out-of-range text. That exception,
		/// or any thrown by the setter, turns the status red without changing the view.
		/// </summary>
		private void txtCodablockFRows_TextChanged(System.Object sender, EventArgs e)
		{
			try
			{
				barcodeView.CodablockFRows = int.Parse(txtCodablockFRows.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid Codablock F Rows value", true);
			}			
		}

		/// <summary>
		/// Same handling as the row count: any exception from parsing or from the setter is
		/// reported in the status line.
		/// </summary>
		private void txtCodablockFColumns_TextChanged(System.Object sender, EventArgs e)
		{
			try
			{
				barcodeView.CodablockFColumns = int.Parse(txtCodablockFColumns.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid Codablock F Columns value", true);
			}	
		}

		/// <summary>
		/// Stacked row count for Code 16K; the designer default "2" is applied when that text is
		/// first set.
		/// </summary>
		private void txtCode16KRows_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				barcodeView.Code16KRows = int.Parse(txtCode16KRows.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid Code 16K Rows value", true);
			}	
		}

		/// <summary>
		/// A float, so fractional ratios such as "2.5" are accepted where the culture uses a
		/// period; the designer default is 3, matching the view's initial ratio.
		/// </summary>
		private void txtCode39WideToNarrowRatio_TextChanged(System.Object sender, System.EventArgs e)
		{
            try
			{
				barcodeView.Code39WideToNarrowRatio = float.Parse(txtCode39WideToNarrowRatio.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid Code 39 Wide to narrow ratio value", true);
			}
		}        

		/// <summary>
		/// The names come from the library's DataMatrixSymbolSize enum; SetupUI starts this
		/// drop-down at "Auto".
		/// </summary>
		private void cbxDataMatrixSymbolSize_SelectedIndexChanged(System.Object sender, EventArgs e)
		{
			string strDataMatrixSymbolSize = cbxDataMatrixSymbolSize.SelectedItem.ToString();
			barcodeView.DataMatrixSymbolSize = (GARSALIX.Barcode4NET.DataMatrixSymbolSize)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.DataMatrixSymbolSize), strDataMatrixSymbolSize, true);			
		}

		private void cbxDataMatrixEncoding_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string strDataMatrixEncoding = cbxDataMatrixEncoding.SelectedItem.ToString();
			barcodeView.DataMatrixEncoding = (GARSALIX.Barcode4NET.DataMatrixEncoding)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.DataMatrixEncoding), strDataMatrixEncoding, true);						
		}

		/// <summary>
		/// Uses the same BarcodeTextLocation enum as the main data location but has its own
		/// drop-down, so the two settings stay independent.
		/// </summary>
		private void cbxEanSupplementDisplayLocation_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string strEanSupplementDisplayLocation = cbxEanSupplementDisplayLocation.SelectedItem.ToString();
			barcodeView.EANSupplementDisplayLocation = (GARSALIX.Barcode4NET.BarcodeTextLocation)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.BarcodeTextLocation), strEanSupplementDisplayLocation, true);			
		}

		/// <summary>
		/// An empty supplement is a valid input here; only an exception from the setter marks the
		/// status red.
		/// </summary>
		private void txtEanSupplement_TextChanged(System.Object sender, System.EventArgs e)
		{
			try
			{
				barcodeView.EANSupplement = txtEanSupplement.Text;
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid EAN/UPC supplement value", true);
			}
		}

		/// <summary>
		/// Height of the supplement bars, parsed like the main YDimension; the default of 200
		/// matches the view's designer value.
		/// </summary>
		private void txtEanSupplementYDimension_TextChanged(System.Object sender, EventArgs e)
		{
			try
			{
				barcodeView.EANSupplementYDimension = float.Parse(txtEanSupplementYDimension.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid EAN/UPC supplement YDimension value", true);
			}			
		}

		/// <summary>
		/// Unlike the other text handlers this one has no try/catch and does not touch the status
		/// line.
		/// </summary>
		private void txtApplicationIdentifier_TextChanged(System.Object sender, System.EventArgs e)
		{
			barcodeView.EAN128ApplicationIdentifier = txtApplicationIdentifier.Text;
		}

		private void cbxMicroPDF417SymbolSize_SelectedIndexChanged(System.Object sender, EventArgs e)
		{
			string strMicroPDF417SymbolSize = cbxMicroPDF417SymbolSize.SelectedItem.ToString();
			barcodeView.MicroPDF417SymbolSize = (GARSALIX.Barcode4NET.MicroPDF417SymbolSize)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.MicroPDF417SymbolSize), strMicroPDF417SymbolSize, true);			
		}

		/// <summary>
		/// Rows and columns are parsed on their own, so changing one leaves the value last set for
		/// the other in the view.
		/// </summary>
		private void txtPDF417Rows_TextChanged(System.Object sender, EventArgs e)
		{
			try
			{
				barcodeView.Pdf417Rows = int.Parse(txtPDF417Rows.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid PDF417 Rows value", true);
			}			
		}

		private void txtPDF417Columns_TextChanged(System.Object sender, EventArgs e)
		{
			try
			{
				barcodeView.Pdf417Columns = int.Parse(txtPDF417Columns.Text);
				SetStatus("Ready", false);
			}
			catch 
			{
				SetStatus("Invalid PDF417 Columns value", true);
			}			
		}

		/// <summary>
		/// SetupUI starts this drop-down at "Level0", and the parsed name is passed straight to the
		/// view's PDF417 setting.
		/// </summary>
		private void cbxPDF417ErrorCorrectionLevel_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			string strPDF417ErrorCorrectionLevel = cbxPDF417ErrorCorrectionLevel.SelectedItem.ToString();
			barcodeView.Pdf417ErrorCorrectionLevel = (GARSALIX.Barcode4NET.PDF417ErrorCorrectionLevel)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.PDF417ErrorCorrectionLevel), strPDF417ErrorCorrectionLevel, true);			
		}

		private void cbxPDF417DataCompactionMode_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{			
			string strPDF417DataCompactionMode = cbxPDF417DataCompactionMode.SelectedItem.ToString();
			barcodeView.Pdf417DataCompactionMode = (GARSALIX.Barcode4NET.PDF417DataCompactionMode)System.Enum.Parse(typeof(GARSALIX.Barcode4NET.PDF417DataCompactionMode), strPDF417DataCompactionMode, true);			
		}

		/// <summary>
		/// Fills each drop-down with enum names and selects a default, which raises that box's
		/// SelectedIndexChanged handler and applies the value. The symbology goes first so that the
		/// option groups and tab are settled before the other defaults arrive.
		/// </summary>
		private void SetupUI()
		{
			// symbologies
			string[] strSymbologies = Enum.GetNames(typeof(GARSALIX.Barcode4NET.BarcodeSymbology));
			// Listing every enum name keeps the drop-down in step with the library's
			// BarcodeSymbology.
			cbxSymbology.Items.AddRange(strSymbologies);
			cbxSymbology.SelectedItem = "Code39"; 

			// data
			txtData.Text = "0123456789";

			// font button
            btnFont.Text = "Arial, 8pt";

			// border style
			string[] strBorderStyle = Enum.GetNames(typeof(Border3DStyle));
			// Border3DStyle is the Windows Forms enum, so the border choices are the framework's
			// 3D styles.
			cbxBorderStyle.Items.AddRange(strBorderStyle);
			cbxBorderStyle.SelectedItem = "Sunken";

			// rotation			
			string[] strRotation = Enum.GetNames(typeof(GARSALIX.Barcode4NET.BarcodeRotation));
			cbxRotation.Items.AddRange(strRotation);
			cbxRotation.SelectedItem = "NoRotation";

			// dimension unit
			string[] strXYDimensionUnit = Enum.GetNames(typeof(GARSALIX.Barcode4NET.XYDimensionUnit));
			cbxDimensionUnit.Items.AddRange(strXYDimensionUnit);
			cbxDimensionUnit.SelectedItem = "Mil";
			
			// data display location
			string[] strBarcodeTextLocation = Enum.GetNames(typeof(GARSALIX.Barcode4NET.BarcodeTextLocation));
			cbxDataDisplayLocation.Items.AddRange(strBarcodeTextLocation);
			cbxDataDisplayLocation.SelectedItem = "BelowEmbedded";

			// eanSupplementDisplayLocation
			string[] strEanBarcodeTextLocation = Enum.GetNames(typeof(GARSALIX.Barcode4NET.BarcodeTextLocation));
			cbxEanSupplementDisplayLocation.Items.AddRange(strEanBarcodeTextLocation);
			cbxEanSupplementDisplayLocation.SelectedItem = "Above";

			// DataMatrix symbol size
			string[] strDataMatrixSymbolSize = Enum.GetNames(typeof(GARSALIX.Barcode4NET.DataMatrixSymbolSize));
			cbxDataMatrixSymbolSize.Items.AddRange(strDataMatrixSymbolSize);
			cbxDataMatrixSymbolSize.SelectedItem = "Auto";

			// DataMatrix symbol encoding
			string[] strDataMatrixEncoding = Enum.GetNames(typeof(GARSALIX.Barcode4NET.DataMatrixEncoding));
			cbxDataMatrixEncoding.Items.AddRange(strDataMatrixEncoding);
			cbxDataMatrixEncoding.SelectedItem = "Auto";

			// MicroPDF417 symbol size
			string[] strMicroPDF417SymbolSize = Enum.GetNames(typeof(GARSALIX.Barcode4NET.MicroPDF417SymbolSize));
			cbxMicroPDF417SymbolSize.Items.AddRange(strMicroPDF417SymbolSize);
			cbxMicroPDF417SymbolSize.SelectedItem = "Auto";

			// PDF417 error correction level
			string[] strPDF417ErrorCorrectionLevel = Enum.GetNames(typeof(GARSALIX.Barcode4NET.PDF417ErrorCorrectionLevel));
			cbxPDF417ErrorCorrectionLevel.Items.AddRange(strPDF417ErrorCorrectionLevel);
			cbxPDF417ErrorCorrectionLevel.SelectedItem = "Level0";

			// PDF417 data compaction mode
			string[] strPDF417DataCompactionMode = Enum.GetNames(typeof(GARSALIX.Barcode4NET.PDF417DataCompactionMode));
			cbxPDF417DataCompactionMode.Items.AddRange(strPDF417DataCompactionMode);
			cbxPDF417DataCompactionMode.SelectedItem = "Text";
		}

		/// <summary>
		/// The single status writer for every input handler. An error shows the message on red;
		/// otherwise the control color is restored, so the last event always decides both text and
		/// color.
		/// </summary>
		private void SetStatus(string message, bool error)
		{
			if (error)
				this.lblStatus.BackColor = Color.Red;
			else
				this.lblStatus.BackColor = SystemColors.Control;
			lblStatus.Text = message;
		}

		#region " Windows Form Designer generated code "

		/// <summary>
		/// Every control is constructed and every handler attached before any property is set. The
		/// designer Text and Checked values assigned below therefore already run the matching
		/// change handlers and push those values into barcodeView, which exists by that point.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            this.barcodeView = new GARSALIX.Barcode4NET.WinControls.BarcodeView();
            this.gbxBarcode = new System.Windows.Forms.GroupBox();
            this.txtData = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbxSymbology = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxAppearance = new System.Windows.Forms.GroupBox();
            this.cbxRotation = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cbxBorderStyle = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.btnTextColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.btnBarColor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cd = new System.Windows.Forms.ColorDialog();
            this.fd = new System.Windows.Forms.FontDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxDimensionUnit = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtYDimension = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtXDimension = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.barcodesTab = new System.Windows.Forms.TabControl();
            this.page1D = new System.Windows.Forms.TabPage();
            this.gbx1D = new System.Windows.Forms.GroupBox();
            this.chkDisplayCheckSum = new System.Windows.Forms.CheckBox();
            this.chkEnableCheckSum = new System.Windows.Forms.CheckBox();
            this.cbxDataDisplayLocation = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.pageCodablockF = new System.Windows.Forms.TabPage();
            this.gbxCodablockF = new System.Windows.Forms.GroupBox();
            this.txtCodablockFColumns = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtCodablockFRows = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.pageCode16K = new System.Windows.Forms.TabPage();
            this.gbxCode16K = new System.Windows.Forms.GroupBox();
            this.txtCode16KRows = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.pageCode39 = new System.Windows.Forms.TabPage();
            this.gbxCode39 = new System.Windows.Forms.GroupBox();
            this.txtCode39WideToNarrowRatio = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.pageDataMatrix = new System.Windows.Forms.TabPage();
            this.gbxDataMatrix = new System.Windows.Forms.GroupBox();
            this.cbxDataMatrixEncoding = new System.Windows.Forms.ComboBox();
            this.cbxDataMatrixSymbolSize = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.pageEanUpc = new System.Windows.Forms.TabPage();
            this.gbxEanUpc = new System.Windows.Forms.GroupBox();
            this.cbxEanSupplementDisplayLocation = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtEanSupplementYDimension = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtEanSupplement = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.pageMicroPDF417 = new System.Windows.Forms.TabPage();
            this.gbxMicroPDF417 = new System.Windows.Forms.GroupBox();
            this.cbxMicroPDF417SymbolSize = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.pagePDF417 = new System.Windows.Forms.TabPage();
            this.gbxPDF417 = new System.Windows.Forms.GroupBox();
            this.cbxPDF417DataCompactionMode = new System.Windows.Forms.ComboBox();
            this.label26 = new System.Windows.Forms.Label();
            this.cbxPDF417ErrorCorrectionLevel = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txtPDF417Columns = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtPDF417Rows = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.pageUccEan = new System.Windows.Forms.TabPage();
            this.gbxUccEan = new System.Windows.Forms.GroupBox();
            this.Label27 = new System.Windows.Forms.Label();
            this.txtApplicationIdentifier = new System.Windows.Forms.TextBox();
            this.cbxSymbology.SelectedIndexChanged += new System.EventHandler(this.cbxSymbology_SelectedIndexChanged);
            this.txtData.TextChanged += new System.EventHandler(this.txtData_TextChanged);
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            this.btnBarColor.Click += new System.EventHandler(this.btnBarColor_Click);
            this.btnTextColor.Click += new System.EventHandler(this.btnTextColor_Click);
            this.cbxBorderStyle.SelectedIndexChanged += new System.EventHandler(this.cbxBorderStyle_SelectedIndexChanged);
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            this.cbxRotation.SelectedIndexChanged += new System.EventHandler(this.cbxRotation_SelectedIndexChanged);
            this.txtXDimension.TextChanged += new System.EventHandler(this.txtXDimension_TextChanged);
            this.txtYDimension.TextChanged += new System.EventHandler(this.txtYDimension_TextChanged);
            this.cbxDimensionUnit.SelectedIndexChanged += new System.EventHandler(this.cbxDimensionUnit_SelectedIndexChanged);
            this.chkDisplayCheckSum.CheckedChanged += new System.EventHandler(this.chkDisplayCheckSum_CheckedChanged);
            this.chkEnableCheckSum.CheckedChanged += new System.EventHandler(this.chkEnableCheckSum_CheckedChanged);
            this.cbxDataDisplayLocation.SelectedIndexChanged += new System.EventHandler(this.cbxDataDisplayLocation_SelectedIndexChanged);
            this.txtCodablockFColumns.TextChanged += new System.EventHandler(this.txtCodablockFColumns_TextChanged);
            this.txtCodablockFRows.TextChanged += new System.EventHandler(this.txtCodablockFRows_TextChanged);
            this.txtCode16KRows.TextChanged += new System.EventHandler(this.txtCode16KRows_TextChanged);
            this.txtCode39WideToNarrowRatio.TextChanged += new System.EventHandler(this.txtCode39WideToNarrowRatio_TextChanged);
            this.cbxDataMatrixEncoding.SelectedIndexChanged += new System.EventHandler(this.cbxDataMatrixEncoding_SelectedIndexChanged);
            this.cbxDataMatrixSymbolSize.SelectedIndexChanged += new System.EventHandler(this.cbxDataMatrixSymbolSize_SelectedIndexChanged);
            this.cbxEanSupplementDisplayLocation.SelectedIndexChanged += new System.EventHandler(this.cbxEanSupplementDisplayLocation_SelectedIndexChanged);
            this.txtEanSupplementYDimension.TextChanged += new System.EventHandler(this.txtEanSupplementYDimension_TextChanged);
            this.txtEanSupplement.TextChanged += new System.EventHandler(this.txtEanSupplement_TextChanged);
            this.cbxMicroPDF417SymbolSize.SelectedIndexChanged += new System.EventHandler(this.cbxMicroPDF417SymbolSize_SelectedIndexChanged);
            this.txtPDF417Columns.TextChanged += new System.EventHandler(this.txtPDF417Columns_TextChanged);
            this.txtPDF417Rows.TextChanged += new System.EventHandler(this.txtPDF417Rows_TextChanged);
            this.cbxPDF417ErrorCorrectionLevel.SelectedIndexChanged += new System.EventHandler(this.cbxPDF417ErrorCorrectionLevel_SelectedIndexChanged);
            this.cbxPDF417DataCompactionMode.SelectedIndexChanged += new System.EventHandler(this.cbxPDF417DataCompactionMode_SelectedIndexChanged);
            this.txtApplicationIdentifier.TextChanged += new System.EventHandler(this.txtApplicationIdentifier_TextChanged);
            this.gbxBarcode.SuspendLayout();
            this.gbxAppearance.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.barcodesTab.SuspendLayout();
            this.page1D.SuspendLayout();
            this.gbx1D.SuspendLayout();
            this.pageCodablockF.SuspendLayout();
            this.gbxCodablockF.SuspendLayout();
            this.pageCode16K.SuspendLayout();
            this.gbxCode16K.SuspendLayout();
            this.pageCode39.SuspendLayout();
            this.gbxCode39.SuspendLayout();
            this.pageDataMatrix.SuspendLayout();
            this.gbxDataMatrix.SuspendLayout();
            this.pageEanUpc.SuspendLayout();
            this.gbxEanUpc.SuspendLayout();
            this.pageMicroPDF417.SuspendLayout();
            this.gbxMicroPDF417.SuspendLayout();
            this.pagePDF417.SuspendLayout();
            this.gbxPDF417.SuspendLayout();
            this.pageUccEan.SuspendLayout();
            this.gbxUccEan.SuspendLayout();
            this.SuspendLayout();
            // 
            // barcodeView
            // 
            this.barcodeView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.barcodeView.BottomQuietZone = 2F;
            this.barcodeView.Code39WideToNarrowRatio = 3F;
            this.barcodeView.EANSupplementYDimension = 200F;
            this.barcodeView.LeftQuietZone = 2F;
            this.barcodeView.Location = new System.Drawing.Point(4, 4);
            this.barcodeView.Name = "barcodeView";
            this.barcodeView.PharmacodeBarSpacing = 40F;
            this.barcodeView.PharmacodeWideToNarrowRatio = 3F;
            this.barcodeView.RightQuietZone = 2F;
            this.barcodeView.SerialNumber = null;
            this.barcodeView.Size = new System.Drawing.Size(400, 336);
            this.barcodeView.TabIndex = 0;
            this.barcodeView.Text = "barcodeView1";
            this.barcodeView.TopQuietZone = 2F;
            this.barcodeView.XDimension = 12F;
            this.barcodeView.YDimension = 500F;
            // 
            // gbxBarcode
            // 
            this.gbxBarcode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxBarcode.Controls.Add(this.txtData);
            this.gbxBarcode.Controls.Add(this.label2);
            this.gbxBarcode.Controls.Add(this.cbxSymbology);
            this.gbxBarcode.Controls.Add(this.label1);
            this.gbxBarcode.Location = new System.Drawing.Point(408, 4);
            this.gbxBarcode.Name = "gbxBarcode";
            this.gbxBarcode.Size = new System.Drawing.Size(340, 80);
            this.gbxBarcode.TabIndex = 1;
            this.gbxBarcode.TabStop = false;
            this.gbxBarcode.Text = "Barcode";
            // 
            // txtData
            // 
            this.txtData.Location = new System.Drawing.Point(72, 48);
            this.txtData.Name = "txtData";
            this.txtData.Size = new System.Drawing.Size(260, 21);
            this.txtData.TabIndex = 3;
            this.txtData.Text = "0123456789";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "Data:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxSymbology
            // 
            this.cbxSymbology.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSymbology.Location = new System.Drawing.Point(72, 20);
            this.cbxSymbology.Name = "cbxSymbology";
            this.cbxSymbology.Size = new System.Drawing.Size(260, 21);
            this.cbxSymbology.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "Symbology:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // gbxAppearance
            // 
            this.gbxAppearance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxAppearance.Controls.Add(this.cbxRotation);
            this.gbxAppearance.Controls.Add(this.label8);
            this.gbxAppearance.Controls.Add(this.btnFont);
            this.gbxAppearance.Controls.Add(this.label7);
            this.gbxAppearance.Controls.Add(this.cbxBorderStyle);
            this.gbxAppearance.Controls.Add(this.label6);
            this.gbxAppearance.Controls.Add(this.btnTextColor);
            this.gbxAppearance.Controls.Add(this.label5);
            this.gbxAppearance.Controls.Add(this.btnBarColor);
            this.gbxAppearance.Controls.Add(this.label4);
            this.gbxAppearance.Controls.Add(this.btnBackColor);
            this.gbxAppearance.Controls.Add(this.label3);
            this.gbxAppearance.Location = new System.Drawing.Point(408, 84);
            this.gbxAppearance.Name = "gbxAppearance";
            this.gbxAppearance.Size = new System.Drawing.Size(340, 104);
            this.gbxAppearance.TabIndex = 2;
            this.gbxAppearance.TabStop = false;
            this.gbxAppearance.Text = "Appearance";
            // 
            // cbxRotation
            // 
            this.cbxRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRotation.Location = new System.Drawing.Point(224, 76);
            this.cbxRotation.Name = "cbxRotation";
            this.cbxRotation.Size = new System.Drawing.Size(108, 21);
            this.cbxRotation.TabIndex = 11;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(168, 76);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 23);
            this.label8.TabIndex = 10;
            this.label8.Text = "Rotation:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFont
            // 
            this.btnFont.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFont.Location = new System.Drawing.Point(72, 48);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(260, 23);
            this.btnFont.TabIndex = 9;
            this.btnFont.Text = "Font";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(4, 48);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 23);
            this.label7.TabIndex = 8;
            this.label7.Text = "Font:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxBorderStyle
            // 
            this.cbxBorderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBorderStyle.Location = new System.Drawing.Point(72, 76);
            this.cbxBorderStyle.Name = "cbxBorderStyle";
            this.cbxBorderStyle.Size = new System.Drawing.Size(92, 21);
            this.cbxBorderStyle.TabIndex = 7;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(4, 76);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(68, 23);
            this.label6.TabIndex = 6;
            this.label6.Text = "Border style:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnTextColor
            // 
            this.btnTextColor.BackColor = System.Drawing.Color.Black;
            this.btnTextColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTextColor.Location = new System.Drawing.Point(292, 20);
            this.btnTextColor.Name = "btnTextColor";
            this.btnTextColor.Size = new System.Drawing.Size(40, 23);
            this.btnTextColor.TabIndex = 5;
            this.btnTextColor.Text = "...";
            this.toolTip.SetToolTip(this.btnTextColor, "Select text color");
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(228, 20);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(60, 23);
            this.label5.TabIndex = 4;
            this.label5.Text = "Text color:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBarColor
            // 
            this.btnBarColor.BackColor = System.Drawing.Color.Black;
            this.btnBarColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBarColor.Location = new System.Drawing.Point(172, 20);
            this.btnBarColor.Name = "btnBarColor";
            this.btnBarColor.Size = new System.Drawing.Size(40, 23);
            this.btnBarColor.TabIndex = 3;
            this.btnBarColor.Text = "...";
            this.toolTip.SetToolTip(this.btnBarColor, "Select bar color");
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(120, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 23);
            this.label4.TabIndex = 2;
            this.label4.Text = "Bar color:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.Color.White;
            this.btnBackColor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackColor.Location = new System.Drawing.Point(72, 20);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(40, 23);
            this.btnBackColor.TabIndex = 1;
            this.btnBackColor.Text = "...";
            this.toolTip.SetToolTip(this.btnBackColor, "Select back color");
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 20);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 23);
            this.label3.TabIndex = 0;
            this.label3.Text = "Back color:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fd
            // 
            this.fd.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cbxDimensionUnit);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.txtYDimension);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.txtXDimension);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Location = new System.Drawing.Point(408, 188);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(340, 76);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Dimensions";
            // 
            // cbxDimensionUnit
            // 
            this.cbxDimensionUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDimensionUnit.Location = new System.Drawing.Point(88, 48);
            this.cbxDimensionUnit.Name = "cbxDimensionUnit";
            this.cbxDimensionUnit.Size = new System.Drawing.Size(244, 21);
            this.cbxDimensionUnit.TabIndex = 5;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(4, 48);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 23);
            this.label11.TabIndex = 4;
            this.label11.Text = "Dimension unit:";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtYDimension
            // 
            this.txtYDimension.Location = new System.Drawing.Point(232, 20);
            this.txtYDimension.Name = "txtYDimension";
            this.txtYDimension.TabIndex = 3;
            this.txtYDimension.Text = "500";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(168, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 23);
            this.label10.TabIndex = 2;
            this.label10.Text = "YDimension:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtXDimension
            // 
            this.txtXDimension.Location = new System.Drawing.Point(88, 20);
            this.txtXDimension.Name = "txtXDimension";
            this.txtXDimension.Size = new System.Drawing.Size(76, 21);
            this.txtXDimension.TabIndex = 1;
            this.txtXDimension.Text = "12";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 20);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(68, 23);
            this.label9.TabIndex = 0;
            this.label9.Text = "XDimension:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatus
            // 
            this.lblStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(0, 452);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(752, 23);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Ready";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // barcodesTab
            // 
            this.barcodesTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.barcodesTab.Controls.Add(this.page1D);
			this.barcodesTab.Controls.Add(this.pageCodablockF);
			this.barcodesTab.Controls.Add(this.pageCode16K);
			this.barcodesTab.Controls.Add(this.pageCode39);
			this.barcodesTab.Controls.Add(this.pageDataMatrix);
			this.barcodesTab.Controls.Add(this.pageEanUpc);
			this.barcodesTab.Controls.Add(this.pageUccEan);
			this.barcodesTab.Controls.Add(this.pageMicroPDF417);
			this.barcodesTab.Controls.Add(this.pagePDF417);
			this.barcodesTab.Location = new System.Drawing.Point(4, 344);
			this.barcodesTab.Name = "barcodesTab";
			this.barcodesTab.SelectedIndex = 0;
			this.barcodesTab.Size = new System.Drawing.Size(744, 104);
			this.barcodesTab.TabIndex = 10;
            // 
            // page1D
            // 
            this.page1D.Controls.Add(this.gbx1D);
            this.page1D.Location = new System.Drawing.Point(4, 22);
            this.page1D.Name = "page1D";
            this.page1D.Size = new System.Drawing.Size(736, 78);
            this.page1D.TabIndex = 0;
            this.page1D.Text = "1D symbologies";
            // 
            // gbx1D
            // 
            this.gbx1D.Controls.Add(this.chkDisplayCheckSum);
            this.gbx1D.Controls.Add(this.chkEnableCheckSum);
            this.gbx1D.Controls.Add(this.cbxDataDisplayLocation);
            this.gbx1D.Controls.Add(this.label12);
            this.gbx1D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbx1D.Enabled = false;
            this.gbx1D.Location = new System.Drawing.Point(0, 0);
            this.gbx1D.Name = "gbx1D";
            this.gbx1D.Size = new System.Drawing.Size(736, 78);
            this.gbx1D.TabIndex = 6;
            this.gbx1D.TabStop = false;
            // 
            // chkDisplayCheckSum
            // 
            this.chkDisplayCheckSum.Location = new System.Drawing.Point(120, 48);
            this.chkDisplayCheckSum.Name = "chkDisplayCheckSum";
            this.chkDisplayCheckSum.Size = new System.Drawing.Size(112, 24);
            this.chkDisplayCheckSum.TabIndex = 4;
            this.chkDisplayCheckSum.Text = "Display checksum";
            // 
            // chkEnableCheckSum
            // 
            this.chkEnableCheckSum.Checked = true;
            this.chkEnableCheckSum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnableCheckSum.Location = new System.Drawing.Point(8, 48);
            this.chkEnableCheckSum.Name = "chkEnableCheckSum";
            this.chkEnableCheckSum.Size = new System.Drawing.Size(112, 24);
            this.chkEnableCheckSum.TabIndex = 3;
            this.chkEnableCheckSum.Text = "Enable checksum";
            // 
            // cbxDataDisplayLocation
            // 
            this.cbxDataDisplayLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataDisplayLocation.Location = new System.Drawing.Point(116, 20);
            this.cbxDataDisplayLocation.Name = "cbxDataDisplayLocation";
            this.cbxDataDisplayLocation.Size = new System.Drawing.Size(216, 21);
            this.cbxDataDisplayLocation.TabIndex = 2;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(4, 20);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(112, 23);
            this.label12.TabIndex = 1;
            this.label12.Text = "Data display location:";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageCodablockF
            // 
            this.pageCodablockF.Controls.Add(this.gbxCodablockF);
            this.pageCodablockF.Location = new System.Drawing.Point(4, 22);
            this.pageCodablockF.Name = "pageCodablockF";
            this.pageCodablockF.Size = new System.Drawing.Size(736, 78);
            this.pageCodablockF.TabIndex = 1;
            this.pageCodablockF.Text = "Codablock F";
            // 
            // gbxCodablockF
            // 
            this.gbxCodablockF.Controls.Add(this.txtCodablockFColumns);
            this.gbxCodablockF.Controls.Add(this.label14);
            this.gbxCodablockF.Controls.Add(this.txtCodablockFRows);
            this.gbxCodablockF.Controls.Add(this.label15);
            this.gbxCodablockF.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxCodablockF.Enabled = false;
            this.gbxCodablockF.Location = new System.Drawing.Point(0, 0);
            this.gbxCodablockF.Name = "gbxCodablockF";
            this.gbxCodablockF.Size = new System.Drawing.Size(736, 78);
            this.gbxCodablockF.TabIndex = 7;
            this.gbxCodablockF.TabStop = false;
            // 
            // txtCodablockFColumns
            // 
            this.txtCodablockFColumns.Location = new System.Drawing.Point(212, 20);
            this.txtCodablockFColumns.Name = "txtCodablockFColumns";
            this.txtCodablockFColumns.TabIndex = 3;
            this.txtCodablockFColumns.Text = "7";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(156, 20);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(52, 23);
            this.label14.TabIndex = 2;
            this.label14.Text = "Columns:";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtCodablockFRows
            // 
            this.txtCodablockFRows.Location = new System.Drawing.Point(48, 20);
            this.txtCodablockFRows.Name = "txtCodablockFRows";
            this.txtCodablockFRows.TabIndex = 1;
            this.txtCodablockFRows.Text = "2";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(4, 20);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(40, 23);
            this.label15.TabIndex = 0;
            this.label15.Text = "Rows:";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageCode16K
            // 
            this.pageCode16K.Controls.Add(this.gbxCode16K);
            this.pageCode16K.Location = new System.Drawing.Point(4, 22);
            this.pageCode16K.Name = "pageCode16K";
            this.pageCode16K.Size = new System.Drawing.Size(736, 78);
            this.pageCode16K.TabIndex = 2;
            this.pageCode16K.Text = "Code 16K";
            // 
            // gbxCode16K
            // 
            this.gbxCode16K.Controls.Add(this.txtCode16KRows);
            this.gbxCode16K.Controls.Add(this.label16);
            this.gbxCode16K.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxCode16K.Enabled = false;
            this.gbxCode16K.Location = new System.Drawing.Point(0, 0);
            this.gbxCode16K.Name = "gbxCode16K";
            this.gbxCode16K.Size = new System.Drawing.Size(736, 78);
            this.gbxCode16K.TabIndex = 8;
            this.gbxCode16K.TabStop = false;
            // 
            // txtCode16KRows
            // 
            this.txtCode16KRows.Location = new System.Drawing.Point(48, 20);
            this.txtCode16KRows.Name = "txtCode16KRows";
            this.txtCode16KRows.TabIndex = 1;
            this.txtCode16KRows.Text = "2";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(4, 20);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 23);
            this.label16.TabIndex = 0;
            this.label16.Text = "Rows:";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageCode39
            // 
            this.pageCode39.Controls.Add(this.gbxCode39);
            this.pageCode39.Location = new System.Drawing.Point(4, 22);
            this.pageCode39.Name = "pageCode39";
            this.pageCode39.Size = new System.Drawing.Size(736, 78);
            this.pageCode39.TabIndex = 3;
            this.pageCode39.Text = "Code 32/39";
            // 
            // gbxCode39
            // 
            this.gbxCode39.Controls.Add(this.txtCode39WideToNarrowRatio);
            this.gbxCode39.Controls.Add(this.label13);
            this.gbxCode39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxCode39.Enabled = false;
            this.gbxCode39.Location = new System.Drawing.Point(0, 0);
            this.gbxCode39.Name = "gbxCode39";
            this.gbxCode39.Size = new System.Drawing.Size(736, 78);
            this.gbxCode39.TabIndex = 9;
            this.gbxCode39.TabStop = false;
            // 
            // txtCode39WideToNarrowRatio
            // 
            this.txtCode39WideToNarrowRatio.Location = new System.Drawing.Point(116, 20);
            this.txtCode39WideToNarrowRatio.Name = "txtCode39WideToNarrowRatio";
            this.txtCode39WideToNarrowRatio.Size = new System.Drawing.Size(96, 21);
            this.txtCode39WideToNarrowRatio.TabIndex = 1;
            this.txtCode39WideToNarrowRatio.Text = "3";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(4, 20);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(112, 23);
            this.label13.TabIndex = 0;
            this.label13.Text = "Wide to narrow ratio:";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageDataMatrix
            // 
            this.pageDataMatrix.Controls.Add(this.gbxDataMatrix);
            this.pageDataMatrix.Location = new System.Drawing.Point(4, 22);
            this.pageDataMatrix.Name = "pageDataMatrix";
            this.pageDataMatrix.Size = new System.Drawing.Size(736, 78);
            this.pageDataMatrix.TabIndex = 4;
            this.pageDataMatrix.Text = "DataMatrix";
            // 
            // gbxDataMatrix
            // 
            this.gbxDataMatrix.Controls.Add(this.cbxDataMatrixEncoding);
            this.gbxDataMatrix.Controls.Add(this.cbxDataMatrixSymbolSize);
            this.gbxDataMatrix.Controls.Add(this.label17);
            this.gbxDataMatrix.Controls.Add(this.label18);
            this.gbxDataMatrix.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxDataMatrix.Enabled = false;
            this.gbxDataMatrix.Location = new System.Drawing.Point(0, 0);
            this.gbxDataMatrix.Name = "gbxDataMatrix";
            this.gbxDataMatrix.Size = new System.Drawing.Size(736, 78);
            this.gbxDataMatrix.TabIndex = 10;
            this.gbxDataMatrix.TabStop = false;
            // 
            // cbxDataMatrixEncoding
            // 
            this.cbxDataMatrixEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataMatrixEncoding.Location = new System.Drawing.Point(72, 48);
            this.cbxDataMatrixEncoding.Name = "cbxDataMatrixEncoding";
            this.cbxDataMatrixEncoding.Size = new System.Drawing.Size(140, 21);
            this.cbxDataMatrixEncoding.TabIndex = 4;
            // 
            // cbxDataMatrixSymbolSize
            // 
            this.cbxDataMatrixSymbolSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDataMatrixSymbolSize.Location = new System.Drawing.Point(72, 20);
            this.cbxDataMatrixSymbolSize.Name = "cbxDataMatrixSymbolSize";
            this.cbxDataMatrixSymbolSize.Size = new System.Drawing.Size(140, 21);
            this.cbxDataMatrixSymbolSize.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(4, 48);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 23);
            this.label17.TabIndex = 2;
            this.label17.Text = "Encoding:";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(4, 20);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 23);
            this.label18.TabIndex = 0;
            this.label18.Text = "Symbol size:";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageEanUpc
            // 
            this.pageEanUpc.Controls.Add(this.gbxEanUpc);
            this.pageEanUpc.Location = new System.Drawing.Point(4, 22);
            this.pageEanUpc.Name = "pageEanUpc";
            this.pageEanUpc.Size = new System.Drawing.Size(736, 78);
            this.pageEanUpc.TabIndex = 5;
            this.pageEanUpc.Text = "EAN/UPC";
            // 
            // gbxEanUpc
            // 
            this.gbxEanUpc.Controls.Add(this.cbxEanSupplementDisplayLocation);
            this.gbxEanUpc.Controls.Add(this.label19);
            this.gbxEanUpc.Controls.Add(this.txtEanSupplementYDimension);
            this.gbxEanUpc.Controls.Add(this.label20);
            this.gbxEanUpc.Controls.Add(this.txtEanSupplement);
            this.gbxEanUpc.Controls.Add(this.label21);
            this.gbxEanUpc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxEanUpc.Enabled = false;
            this.gbxEanUpc.Location = new System.Drawing.Point(0, 0);
            this.gbxEanUpc.Name = "gbxEanUpc";
            this.gbxEanUpc.Size = new System.Drawing.Size(736, 78);
            this.gbxEanUpc.TabIndex = 4;
            this.gbxEanUpc.TabStop = false;
            // 
            // cbxEanSupplementDisplayLocation
            // 
            this.cbxEanSupplementDisplayLocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxEanSupplementDisplayLocation.Location = new System.Drawing.Point(168, 48);
            this.cbxEanSupplementDisplayLocation.Name = "cbxEanSupplementDisplayLocation";
            this.cbxEanSupplementDisplayLocation.Size = new System.Drawing.Size(232, 21);
            this.cbxEanSupplementDisplayLocation.TabIndex = 5;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(4, 48);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(160, 23);
            this.label19.TabIndex = 4;
            this.label19.Text = "Supplement display location:";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEanSupplementYDimension
            // 
            this.txtEanSupplementYDimension.Location = new System.Drawing.Point(300, 20);
            this.txtEanSupplementYDimension.Name = "txtEanSupplementYDimension";
            this.txtEanSupplementYDimension.TabIndex = 3;
            this.txtEanSupplementYDimension.Text = "200";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(168, 20);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(132, 23);
            this.label20.TabIndex = 2;
            this.label20.Text = "Supplement YDimension:";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtEanSupplement
            // 
            this.txtEanSupplement.Location = new System.Drawing.Point(88, 20);
            this.txtEanSupplement.Name = "txtEanSupplement";
            this.txtEanSupplement.Size = new System.Drawing.Size(76, 21);
            this.txtEanSupplement.TabIndex = 1;
            this.txtEanSupplement.Text = "";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(4, 20);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(68, 23);
            this.label21.TabIndex = 0;
            this.label21.Text = "Supplement:";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageMicroPDF417
            // 
            this.pageMicroPDF417.Controls.Add(this.gbxMicroPDF417);
            this.pageMicroPDF417.Location = new System.Drawing.Point(4, 22);
            this.pageMicroPDF417.Name = "pageMicroPDF417";
            this.pageMicroPDF417.Size = new System.Drawing.Size(736, 78);
            this.pageMicroPDF417.TabIndex = 6;
            this.pageMicroPDF417.Text = "Micro PDF417";
            // 
            // gbxMicroPDF417
            // 
            this.gbxMicroPDF417.Controls.Add(this.cbxMicroPDF417SymbolSize);
            this.gbxMicroPDF417.Controls.Add(this.label23);
            this.gbxMicroPDF417.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxMicroPDF417.Enabled = false;
            this.gbxMicroPDF417.Location = new System.Drawing.Point(0, 0);
            this.gbxMicroPDF417.Name = "gbxMicroPDF417";
            this.gbxMicroPDF417.Size = new System.Drawing.Size(736, 78);
            this.gbxMicroPDF417.TabIndex = 11;
            this.gbxMicroPDF417.TabStop = false;
            // 
            // cbxMicroPDF417SymbolSize
            // 
            this.cbxMicroPDF417SymbolSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxMicroPDF417SymbolSize.Location = new System.Drawing.Point(72, 20);
            this.cbxMicroPDF417SymbolSize.Name = "cbxMicroPDF417SymbolSize";
            this.cbxMicroPDF417SymbolSize.Size = new System.Drawing.Size(140, 21);
            this.cbxMicroPDF417SymbolSize.TabIndex = 3;
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(4, 20);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(68, 23);
            this.label23.TabIndex = 0;
            this.label23.Text = "Symbol size:";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pagePDF417
            // 
            this.pagePDF417.Controls.Add(this.gbxPDF417);
            this.pagePDF417.Location = new System.Drawing.Point(4, 22);
            this.pagePDF417.Name = "pagePDF417";
            this.pagePDF417.Size = new System.Drawing.Size(736, 78);
            this.pagePDF417.TabIndex = 7;
            this.pagePDF417.Text = "PDF417";
            // 
            // gbxPDF417
            // 
            this.gbxPDF417.Controls.Add(this.cbxPDF417DataCompactionMode);
            this.gbxPDF417.Controls.Add(this.label26);
            this.gbxPDF417.Controls.Add(this.cbxPDF417ErrorCorrectionLevel);
            this.gbxPDF417.Controls.Add(this.label25);
            this.gbxPDF417.Controls.Add(this.txtPDF417Columns);
            this.gbxPDF417.Controls.Add(this.label22);
            this.gbxPDF417.Controls.Add(this.txtPDF417Rows);
            this.gbxPDF417.Controls.Add(this.label24);
            this.gbxPDF417.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxPDF417.Enabled = false;
            this.gbxPDF417.Location = new System.Drawing.Point(0, 0);
            this.gbxPDF417.Name = "gbxPDF417";
            this.gbxPDF417.Size = new System.Drawing.Size(736, 78);
            this.gbxPDF417.TabIndex = 8;
            this.gbxPDF417.TabStop = false;
            // 
            // cbxPDF417DataCompactionMode
            // 
            this.cbxPDF417DataCompactionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPDF417DataCompactionMode.Location = new System.Drawing.Point(288, 48);
            this.cbxPDF417DataCompactionMode.Name = "cbxPDF417DataCompactionMode";
            this.cbxPDF417DataCompactionMode.Size = new System.Drawing.Size(100, 21);
            this.cbxPDF417DataCompactionMode.TabIndex = 8;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(164, 48);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(124, 23);
            this.label26.TabIndex = 7;
            this.label26.Text = "Data compaction mode:";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbxPDF417ErrorCorrectionLevel
            // 
            this.cbxPDF417ErrorCorrectionLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPDF417ErrorCorrectionLevel.Location = new System.Drawing.Point(288, 20);
            this.cbxPDF417ErrorCorrectionLevel.Name = "cbxPDF417ErrorCorrectionLevel";
            this.cbxPDF417ErrorCorrectionLevel.Size = new System.Drawing.Size(100, 21);
            this.cbxPDF417ErrorCorrectionLevel.TabIndex = 6;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(164, 20);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(112, 23);
            this.label25.TabIndex = 4;
            this.label25.Text = "Error correction level:";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPDF417Columns
            // 
            this.txtPDF417Columns.Location = new System.Drawing.Point(56, 48);
            this.txtPDF417Columns.Name = "txtPDF417Columns";
            this.txtPDF417Columns.TabIndex = 3;
            this.txtPDF417Columns.Text = "3";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(4, 48);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(52, 23);
            this.label22.TabIndex = 2;
            this.label22.Text = "Columns:";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtPDF417Rows
            // 
            this.txtPDF417Rows.Location = new System.Drawing.Point(56, 20);
            this.txtPDF417Rows.Name = "txtPDF417Rows";
            this.txtPDF417Rows.TabIndex = 1;
            this.txtPDF417Rows.Text = "3";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(4, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(40, 23);
            this.label24.TabIndex = 0;
            this.label24.Text = "Rows:";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pageUccEan
            // 
            this.pageUccEan.Controls.Add(this.gbxUccEan);
            this.pageUccEan.Location = new System.Drawing.Point(4, 22);
            this.pageUccEan.Name = "pageUccEan";
            this.pageUccEan.Size = new System.Drawing.Size(736, 78);
            this.pageUccEan.TabIndex = 8;
            this.pageUccEan.Text = "UCC/EAN 128";
            // 
            // gbxUccEan
            // 
            this.gbxUccEan.Controls.Add(this.txtApplicationIdentifier);
            this.gbxUccEan.Controls.Add(this.Label27);
            this.gbxUccEan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxUccEan.Enabled = false;
            this.gbxUccEan.Location = new System.Drawing.Point(0, 0);
            this.gbxUccEan.Name = "gbxUccEan";
            this.gbxUccEan.Size = new System.Drawing.Size(736, 78);
            this.gbxUccEan.TabIndex = 0;
            this.gbxUccEan.TabStop = false;
            // 
            // Label27
            // 
            this.Label27.Location = new System.Drawing.Point(4, 20);
            this.Label27.Name = "Label27";
            this.Label27.Size = new System.Drawing.Size(116, 23);
            this.Label27.TabIndex = 0;
            this.Label27.Text = "Application identifier:";
            this.Label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtApplicationIdentifier
            // 
            this.txtApplicationIdentifier.Location = new System.Drawing.Point(120, 20);
            this.txtApplicationIdentifier.Name = "txtApplicationIdentifier";
            this.txtApplicationIdentifier.Size = new System.Drawing.Size(120, 21);
            this.txtApplicationIdentifier.TabIndex = 1;
            this.txtApplicationIdentifier.Text = "";
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(752, 475);
            this.Controls.Add(this.barcodesTab);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbxAppearance);
            this.Controls.Add(this.gbxBarcode);
            this.Controls.Add(this.barcodeView);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "Barcode4NET - Barcode Explorer demo";
            this.gbxBarcode.ResumeLayout(false);
            this.gbxAppearance.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.barcodesTab.ResumeLayout(false);
            this.page1D.ResumeLayout(false);
            this.gbx1D.ResumeLayout(false);
            this.pageCodablockF.ResumeLayout(false);
            this.gbxCodablockF.ResumeLayout(false);
            this.pageCode16K.ResumeLayout(false);
            this.gbxCode16K.ResumeLayout(false);
            this.pageCode39.ResumeLayout(false);
            this.gbxCode39.ResumeLayout(false);
            this.pageDataMatrix.ResumeLayout(false);
            this.gbxDataMatrix.ResumeLayout(false);
            this.pageEanUpc.ResumeLayout(false);
            this.gbxEanUpc.ResumeLayout(false);
            this.pageMicroPDF417.ResumeLayout(false);
            this.gbxMicroPDF417.ResumeLayout(false);
            this.pagePDF417.ResumeLayout(false);
            this.gbxPDF417.ResumeLayout(false);
            this.pageUccEan.ResumeLayout(false);
            this.gbxUccEan.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion

	}
}
