/*
 * Drop-down control that fills itself with an owner-drawn SymbologyListBox. Value reads and writes
 * the list's Symbology directly. Any selection change, click or double-click on the list closes
 * the drop-down through the editor service.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GARSALIX.Barcode4NET;
using GARSALIX.Barcode4NET.WinControls.Design;

namespace Barcode4NET.Windows
{
	/// <summary>
	/// Summary description for BarcodeSymbologyEditorControl.
	/// </summary>
	internal class BarcodeSymbologyEditorControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// InitializeComponent never assigns this field, so Dispose finds it null.
		/// </summary>
		private System.ComponentModel.Container		components;
		private IWindowsFormsEditorService			editorService;
		private SymbologyListBox		barcodeSymbologiesList;

		public BarcodeSymbologyEditorControl(IWindowsFormsEditorService editorService)
		{
            InitializeComponent();
			this.editorService = editorService;		
		}

		public BarcodeSymbology Value
		{
			get
			{
				// The list is created in the constructor, so this default applies only if Value is
				// read before InitializeComponent has run.
				if (barcodeSymbologiesList == null)
					return BarcodeSymbology.CodablockF;
				else
					return barcodeSymbologiesList.Symbology;
			}
			set
			{
				if (barcodeSymbologiesList != null)
					barcodeSymbologiesList.Symbology = value;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.barcodeSymbologiesList = new SymbologyListBox();
			this.SuspendLayout();
			// 
			// barcodeSymbologiesList
			// 
			this.barcodeSymbologiesList.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.barcodeSymbologiesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.barcodeSymbologiesList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.barcodeSymbologiesList.Location = new System.Drawing.Point(0, 0);
			this.barcodeSymbologiesList.Name = "barcodeSymbologiesList";
			this.barcodeSymbologiesList.Size = new System.Drawing.Size(300, 300);
			this.barcodeSymbologiesList.TabIndex = 1;
			this.barcodeSymbologiesList.SelectedIndexChanged += new System.EventHandler(this.SymbologySelected);
			this.barcodeSymbologiesList.Click += new System.EventHandler(this.SymbologySelected);
			this.barcodeSymbologiesList.DoubleClick += new System.EventHandler(this.SymbologySelected);
			// 
			// BarcodeSymbologyEditorControl
			// 
			this.Controls.Add(this.barcodeSymbologiesList);
			this.Name = "BarcodeSymbologyEditorControl";
			this.Size = new System.Drawing.Size(300, 300);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared by three list events, so choosing an item by mouse or keyboard ends the drop-down
		/// and the editor reads Value.
		/// </summary>
		private void SymbologySelected(object sender, EventArgs e) 
		{					
			editorService.CloseDropDown();
		}
	}
}
