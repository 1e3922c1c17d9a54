/*
 * Shows a fixed-size About dialog with a logo, the product title, two version labels and two
 * links. Both links start the same web address through Process.Start, and the Close button closes
 * the form. On Load, the control label is rebuilt from the file version of the assembly that
 * contains this form, and the library label is given a fixed version string. Any exception during
 * that step is swallowed, so the designer-set label texts stay in place.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

namespace Barcode4NET.Windows
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel panelOrange;
		private System.Windows.Forms.Panel panelGray;
		private System.Windows.Forms.LinkLabel linkO2Solutions;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.LinkLabel linkNewReleases;
		private System.Windows.Forms.Label lblBarcode4NET;
		private System.Windows.Forms.Label lblControlVersion;
		private System.Windows.Forms.Label lblLibraryVersion;
		/// <summary>
		/// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutForm()
		{
			InitializeComponent();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AboutForm));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelOrange = new System.Windows.Forms.Panel();
			this.panelGray = new System.Windows.Forms.Panel();
			this.linkO2Solutions = new System.Windows.Forms.LinkLabel();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblBarcode4NET = new System.Windows.Forms.Label();
			this.lblLibraryVersion = new System.Windows.Forms.Label();
			this.lblControlVersion = new System.Windows.Forms.Label();
			this.linkNewReleases = new System.Windows.Forms.LinkLabel();
			this.panelGray.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = (System.Drawing.Image) (resources.GetObject("pictureBox1.Image"));
			this.pictureBox1.Location = new System.Drawing.Point(0, 48);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(192, 96);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// panelOrange
			// 
			this.panelOrange.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(117)), ((System.Byte)(50)));
			this.panelOrange.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelOrange.Location = new System.Drawing.Point(0, 0);
			this.panelOrange.Name = "panelOrange";
			this.panelOrange.Size = new System.Drawing.Size(478, 32);
			this.panelOrange.TabIndex = 1;
			// 
			// panelGray
			// 
			this.panelGray.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(69)), ((System.Byte)(85)), ((System.Byte)(95)));
			this.panelGray.Controls.Add(this.linkO2Solutions);
			this.panelGray.Controls.Add(this.btnClose);
			this.panelGray.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelGray.Location = new System.Drawing.Point(0, 163);
			this.panelGray.Name = "panelGray";
			this.panelGray.Size = new System.Drawing.Size(478, 32);
			this.panelGray.TabIndex = 2;
			// 
			// linkO2Solutions
			// 
			this.linkO2Solutions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkO2Solutions.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(117)), ((System.Byte)(50)));
			this.linkO2Solutions.Location = new System.Drawing.Point(12, 4);
			this.linkO2Solutions.Name = "linkO2Solutions";
			this.linkO2Solutions.Size = new System.Drawing.Size(84, 23);
			this.linkO2Solutions.TabIndex = 2;
			this.linkO2Solutions.TabStop = true;
			this.linkO2Solutions.Text = "www.raltevo.com";
			this.linkO2Solutions.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(117)), ((System.Byte)(50)));
			this.linkO2Solutions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkO2Solutions_LinkClicked);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(117)), ((System.Byte)(50)));
			this.btnClose.Location = new System.Drawing.Point(374, 4);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 24);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblBarcode4NET
			// 
			this.lblBarcode4NET.Font = new System.Drawing.Font("Tahoma", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblBarcode4NET.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(69)), ((System.Byte)(85)), ((System.Byte)(95)));
			this.lblBarcode4NET.Location = new System.Drawing.Point(196, 36);
			this.lblBarcode4NET.Name = "lblBarcode4NET";
			this.lblBarcode4NET.Size = new System.Drawing.Size(280, 28);
			this.lblBarcode4NET.TabIndex = 3;
			this.lblBarcode4NET.Text = "Barcode4NET";
			this.lblBarcode4NET.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblLibraryVersion
			// 
			this.lblLibraryVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLibraryVersion.Location = new System.Drawing.Point(196, 104);
			this.lblLibraryVersion.Name = "lblLibraryVersion";
			this.lblLibraryVersion.Size = new System.Drawing.Size(280, 32);
			this.lblLibraryVersion.TabIndex = 5;
			this.lblLibraryVersion.Text = "Barcode class library - Assembly: Barcode4NET.dll";
			this.lblLibraryVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblControlVersion
			// 
			this.lblControlVersion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblControlVersion.Location = new System.Drawing.Point(196, 68);
			this.lblControlVersion.Name = "lblControlVersion";
			this.lblControlVersion.Size = new System.Drawing.Size(280, 32);
			this.lblControlVersion.TabIndex = 4;
			this.lblControlVersion.Text = "BarcodeView control - Assembly: Barcode4NET.Windows.dll";
			this.lblControlVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// linkNewReleases
			// 
			this.linkNewReleases.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkNewReleases.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(117)), ((System.Byte)(50)));
			this.linkNewReleases.Location = new System.Drawing.Point(196, 140);
			this.linkNewReleases.Name = "linkNewReleases";
			this.linkNewReleases.Size = new System.Drawing.Size(280, 23);
			this.linkNewReleases.TabIndex = 1;
			this.linkNewReleases.TabStop = true;
			this.linkNewReleases.Text = "Check for new releases";
			this.linkNewReleases.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.linkNewReleases.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(243)), ((System.Byte)(117)), ((System.Byte)(50)));
			this.linkNewReleases.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkNewReleases_LinkClicked);
			// 
			// AboutForm
			// 

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(478, 195);
			this.Controls.Add(this.lblLibraryVersion);
			this.Controls.Add(this.linkNewReleases);
			this.Controls.Add(this.lblControlVersion);
			this.Controls.Add(this.lblBarcode4NET);
			this.Controls.Add(this.panelGray);
			this.Controls.Add(this.panelOrange);
			this.Controls.Add(this.pictureBox1);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About Barcode4NET";
			this.Load += new System.EventHandler(this.AboutForm_Load);
			this.panelGray.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void linkNewReleases_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
            System.Diagnostics.Process.Start("http://www.raltevo.com/");
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// Opens the same address as the new-releases link, so the two handlers behave the same.
        /// </summary>
        private void linkO2Solutions_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.raltevo.com/");
        }

		private void AboutForm_Load(object sender, System.EventArgs e)
		{
			string ctrlVerText = "BarcodeView WinForms control\r\nAssembly: Barcode4NET.Windows.dll, ";
			// The library version is fixed text here; it is not read from that assembly.
			string libVerText = "Barcode class library\r\nAssembly: Barcode4NET.dll, 1.0.2000.0";
			try
			{
				// Location is the path of the assembly holding this form, and GetVersionInfo reads
				// that file's version resource, so the label shows the file version rather than
				// the assembly version.
				string ctrlVer = Assembly.GetExecutingAssembly().Location;
				string ctrlVer2 = System.Diagnostics.FileVersionInfo.GetVersionInfo(ctrlVer).FileVersion;
				lblControlVersion.Text = ctrlVerText + ctrlVer2;
				// Sits after the control lookup inside the try, so if that lookup throws, this
				// label keeps its designer text too.
				lblLibraryVersion.Text = libVerText;
			}
			catch
			{
			}
		}
	}
}
