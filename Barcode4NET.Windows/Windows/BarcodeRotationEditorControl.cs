/*
 * Drop-down control with four flat buttons placed in a cross, one per rotation, each carrying its
 * angle as text in Tag. A click parses that Tag, stores the matching enum value and closes the
 * drop-down, which lets the editor's DropDownControl call return and read Value. On Load, the
 * button for the current value is painted orange and focused. Value must therefore be set before
 * the control is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GARSALIX.Barcode4NET;

namespace Barcode4NET.Windows
{
	/// <summary>
	/// Summary description for BarcodeRotationEditorControl.
	/// </summary>
	internal class BarcodeRotationEditorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button			btnRotation180;
		private System.Windows.Forms.ImageList		ilHorizontalImages;
		private System.Windows.Forms.ImageList		ilVerticalImages;
		private System.Windows.Forms.Button			btnRotation90;
		private System.Windows.Forms.Button			btnRotation0;
		private System.Windows.Forms.Button			btnRotation270;
		private System.ComponentModel.IContainer	components;
		private IWindowsFormsEditorService			editorService;
		/// <summary>
		/// Holds NoRotation until the editor assigns Value; both the Load highlight and the
		/// returned result read it.
		/// </summary>
		private BarcodeRotation						enumValue;

		public BarcodeRotationEditorControl(IWindowsFormsEditorService editorService)
		{
            InitializeComponent();
			this.editorService = editorService;					
			this.enumValue = BarcodeRotation.NoRotation;
		}

		public BarcodeRotation Value
		{
			get
			{
				return enumValue;
			}
			set
			{
				this.enumValue = value;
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BarcodeRotationEditorControl));
            this.btnRotation180 = new System.Windows.Forms.Button();
            this.ilHorizontalImages = new System.Windows.Forms.ImageList(this.components);
            this.ilVerticalImages = new System.Windows.Forms.ImageList(this.components);
            this.btnRotation90 = new System.Windows.Forms.Button();
            this.btnRotation0 = new System.Windows.Forms.Button();
            this.btnRotation270 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnRotation180
            // 
            this.btnRotation180.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(69)), ((System.Byte)(85)), ((System.Byte)(95)));
            this.btnRotation180.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotation180.ImageIndex = 1;
            this.btnRotation180.ImageList = this.ilHorizontalImages;
            this.btnRotation180.Location = new System.Drawing.Point(0, 60);
            this.btnRotation180.Name = "btnRotation180";
            this.btnRotation180.Size = new System.Drawing.Size(60, 30);
            this.btnRotation180.TabIndex = 3;
            this.btnRotation180.Tag = "180";
            this.btnRotation180.Click += new System.EventHandler(this.RotationButton_Click);
            // 
            // ilHorizontalImages
            // 
            this.ilHorizontalImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.ilHorizontalImages.ImageSize = new System.Drawing.Size(53, 26);
            this.ilHorizontalImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilHorizontalImages.ImageStream")));
            this.ilHorizontalImages.TransparentColor = System.Drawing.Color.White;
            // 
            // ilVerticalImages
            // 
            this.ilVerticalImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth4Bit;
            this.ilVerticalImages.ImageSize = new System.Drawing.Size(26, 53);
            this.ilVerticalImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilVerticalImages.ImageStream")));
            this.ilVerticalImages.TransparentColor = System.Drawing.Color.White;
            // 
            // btnRotation90
            // 
            this.btnRotation90.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(69)), ((System.Byte)(85)), ((System.Byte)(95)));
            this.btnRotation90.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotation90.ImageIndex = 0;
            this.btnRotation90.ImageList = this.ilVerticalImages;
            this.btnRotation90.Location = new System.Drawing.Point(60, 0);
            this.btnRotation90.Name = "btnRotation90";
            this.btnRotation90.Size = new System.Drawing.Size(30, 60);
            this.btnRotation90.TabIndex = 2;
            this.btnRotation90.Tag = "90";
            this.btnRotation90.Click += new System.EventHandler(this.RotationButton_Click);
            // 
            // btnRotation0
            // 
            this.btnRotation0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRotation0.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(69)), ((System.Byte)(85)), ((System.Byte)(95)));
            this.btnRotation0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotation0.ImageIndex = 0;
            this.btnRotation0.ImageList = this.ilHorizontalImages;
            this.btnRotation0.Location = new System.Drawing.Point(90, 60);
            this.btnRotation0.Name = "btnRotation0";
            this.btnRotation0.Size = new System.Drawing.Size(60, 30);
            this.btnRotation0.TabIndex = 1;
            this.btnRotation0.Tag = "0";
            this.btnRotation0.Click += new System.EventHandler(this.RotationButton_Click);
            // 
            // btnRotation270
            // 
            this.btnRotation270.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRotation270.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(69)), ((System.Byte)(85)), ((System.Byte)(95)));
            this.btnRotation270.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRotation270.ImageIndex = 1;
            this.btnRotation270.ImageList = this.ilVerticalImages;
            this.btnRotation270.Location = new System.Drawing.Point(60, 90);
            this.btnRotation270.Name = "btnRotation270";
            this.btnRotation270.Size = new System.Drawing.Size(30, 60);
            this.btnRotation270.TabIndex = 4;
            this.btnRotation270.Tag = "270";
            this.btnRotation270.Click += new System.EventHandler(this.RotationButton_Click);
            // 
            // BarcodeRotationEditorControl
            // 
            this.Controls.Add(this.btnRotation270);
            this.Controls.Add(this.btnRotation0);
            this.Controls.Add(this.btnRotation90);
            this.Controls.Add(this.btnRotation180);
            this.Name = "BarcodeRotationEditorControl";
            this.Load += new System.EventHandler(this.BarcodeRotationEditorControl_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private void RotationButton_Click(object sender, EventArgs e) 
		{
			Button btn = sender as Button;
			if (btn != null)
			{
				// For example, Tag "180" parses to 180 and is cast to the BarcodeRotation member
				// with that number; the cast itself does not check that such a member exists.
				int buttonValue = Int32.Parse(btn.Tag.ToString());
				this.enumValue = (BarcodeRotation) buttonValue;

				// Closing here ends DropDownControl in the editor, which then returns enumValue as
				// the new property value.
				editorService.CloseDropDown();
			}
		}

		private void BarcodeRotationEditorControl_Load(object sender, EventArgs e) 
		{						
			// A value matching none of the four cases leaves every button in its default gray with
			// no focus.
			switch(enumValue)
			{
				case BarcodeRotation.NoRotation:
					btnRotation0.BackColor = System.Drawing.Color.FromArgb(243, 117, 50);
					btnRotation0.Focus();
					break;

				case BarcodeRotation.Rotation90Degrees:
					btnRotation90.BackColor = System.Drawing.Color.FromArgb(243, 117, 50);
					btnRotation90.Focus();
					break;

				case BarcodeRotation.Rotation180Degrees:
					btnRotation180.BackColor = System.Drawing.Color.FromArgb(243, 117, 50);
					btnRotation180.Focus();
					break;

				case BarcodeRotation.Rotation270Degrees:
					btnRotation270.BackColor = System.Drawing.Color.FromArgb(243, 117, 50);
					btnRotation270.Focus();
					break;
			}	
		}
	}
}
