/*
 * A Windows Forms dialog that registers or unregisters one component in SQL Server Reporting
 * Services 2000 and 2005 configuration files, then shows a text report of what happened to each
 * file. Two checkboxes enable the file path rows for each product version, and the Add and Remove
 * buttons both route through UpdateConfigFiles. UpdateConfigFiles sets the shared backup flag and
 * then calls one update or removal method per non-blank path. Each of those methods first calls
 * CheckAndBackupFile, then loads the XML with XmlDocument, finds the insertion or removal point,
 * saves the file in place and appends status lines to the shared StringBuilder. After all files
 * are processed, the click handler hands that text to a ResultForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;

namespace Barcode4NET.RSConfig
{
	/// <summary>
	/// Summary description for MainForm
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Report buffer shared by every update and removal method. Each click handler empties it,
		/// each per-file method appends a block that starts with a blank line, and the final text
		/// is copied into the result form. Because it is an instance field, text would carry over
		/// between runs if the clear step in the click handlers were removed.
		/// </summary>
		private System.Text.StringBuilder sContent = new System.Text.StringBuilder ();
		/// <summary>
		/// Read only by CheckAndBackupFile. UpdateConfigFiles overwrites it with the 2000 or 2005
		/// backup checkbox before processing that group's files, so the initial true is replaced
		/// before any backup decision is made. Any new file method must be called after this
		/// assignment to get the right group's setting.
		/// </summary>
		private bool bBackup = true;
		private System.Windows.Forms.GroupBox gbxRS2000;
		private System.Windows.Forms.ToolTip ttp;
		/// <summary>
		/// The path text boxes are read through Trim() in UpdateConfigFiles. A blank or
		/// whitespace-only path skips that file entirely, and no report block is written for it.
		/// </summary>
		private System.Windows.Forms.TextBox txtRsSrvPolicy2000;
		private System.Windows.Forms.Button btnBrowseRsSrvPolicy2000;
		private System.Windows.Forms.TextBox txtRsPreviewPolicy2000;
		private System.Windows.Forms.Label lblRsPreviewPolicy2000;
		private System.Windows.Forms.Label lblRsSrvPolicy2000;
		private System.Windows.Forms.Label lblRsSrvPolicyInfo2000;
		private System.Windows.Forms.Label lblRsPreviewPolicyInfo2000;
		/// <summary>
		/// When checked, this enables the 2000 rows in its handler, and UpdateConfigFiles processes
		/// the 2000 files only while it stays checked.
		/// </summary>
		private System.Windows.Forms.CheckBox chkConfigRS2000;
		private System.Windows.Forms.Button btnBrowseRsPreviewPolicy2000;
		/// <summary>
		/// A single dialog reused by all six browse handlers. Each handler sets FileName and Title
		/// before ShowDialog, so nothing from a previous browse leaks into the suggested name.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog ofd;
		private System.Windows.Forms.GroupBox gbxRS2005;
		private System.Windows.Forms.Label lblRsReportServerInfo2005;
		private System.Windows.Forms.Button btnBrowseRsReportServer2005;
		private System.Windows.Forms.Button btnBrowseRsSrvPolicy2005;
		private System.Windows.Forms.Label lblRsSrvPolicyInfo2005;
		private System.Windows.Forms.TextBox txtRsReportServer2005;
		private System.Windows.Forms.Label lblRsReportServer2005;
		private System.Windows.Forms.TextBox txtRsSrvPolicy2005;
		private System.Windows.Forms.Label lblRsSrvPolicy2005;
		/// <summary>
		/// The 2005 counterpart of chkConfigRS2000. It governs four path rows plus the backup
		/// option.
		/// </summary>
		private System.Windows.Forms.CheckBox chkConfigRS2005;
		private System.Windows.Forms.Label lblRsReportDesignerInfo2005;
		private System.Windows.Forms.Button btnBrowseRsReportDesigner2005;
		private System.Windows.Forms.Label lblRsPreviewPolicyInfo2005;
		private System.Windows.Forms.TextBox txtRsReportDesigner2005;
		private System.Windows.Forms.Label lblRsReportDesigner2005;
		private System.Windows.Forms.TextBox txtRsPreviewPolicy2005;
		private System.Windows.Forms.Label lblRsPreviewPolicy2005;
		private System.Windows.Forms.Button btnBrowseRsPreviewPolicy2005;
		private System.Windows.Forms.CheckBox chkBackup2005;
		private System.Windows.Forms.CheckBox chkBackup2000;
		/// <summary>
		/// Both action buttons stay enabled at all times. If neither version checkbox is ticked, a
		/// click produces an empty report.
		/// </summary>
		private System.Windows.Forms.Button btnAddConfig;
		private System.Windows.Forms.Button btnRemoveConfig;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public MainForm ()
		{
			// Builds every control in the disabled state. Only the two CheckedChanged handlers
			// enable them later.
			InitializeComponent ();
		}

		/// <summary>
		/// The components container holds only the ToolTip (registered at construction), so this
		/// releases it. The base call disposes the form and its child controls.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		/// <summary> 
		/// Required method for Designer support - 
		/// </summary>
		private void InitializeComponent ()
		{
			// The ToolTip below is created with this container, which is how Dispose reaches it.
			this.components = new System.ComponentModel.Container ();
			// Reads the form's embedded resources. It is used only to load the window icon near
			// the end of this method.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (MainForm));
			this.gbxRS2000 = new System.Windows.Forms.GroupBox ();
			this.chkBackup2000 = new System.Windows.Forms.CheckBox ();
			this.lblRsSrvPolicyInfo2000 = new System.Windows.Forms.Label ();
			this.btnBrowseRsPreviewPolicy2000 = new System.Windows.Forms.Button ();
			this.btnBrowseRsSrvPolicy2000 = new System.Windows.Forms.Button ();
			this.lblRsPreviewPolicyInfo2000 = new System.Windows.Forms.Label ();
			this.txtRsPreviewPolicy2000 = new System.Windows.Forms.TextBox ();
			this.lblRsPreviewPolicy2000 = new System.Windows.Forms.Label ();
			this.txtRsSrvPolicy2000 = new System.Windows.Forms.TextBox ();
			this.lblRsSrvPolicy2000 = new System.Windows.Forms.Label ();
			this.chkConfigRS2000 = new System.Windows.Forms.CheckBox ();
			this.ttp = new System.Windows.Forms.ToolTip (this.components);
			this.btnBrowseRsReportServer2005 = new System.Windows.Forms.Button ();
			this.btnBrowseRsSrvPolicy2005 = new System.Windows.Forms.Button ();
			this.txtRsReportServer2005 = new System.Windows.Forms.TextBox ();
			this.lblRsReportServer2005 = new System.Windows.Forms.Label ();
			this.txtRsSrvPolicy2005 = new System.Windows.Forms.TextBox ();
			this.lblRsSrvPolicy2005 = new System.Windows.Forms.Label ();
			this.btnBrowseRsReportDesigner2005 = new System.Windows.Forms.Button ();
			this.btnBrowseRsPreviewPolicy2005 = new System.Windows.Forms.Button ();
			this.txtRsReportDesigner2005 = new System.Windows.Forms.TextBox ();
			this.lblRsReportDesigner2005 = new System.Windows.Forms.Label ();
			this.txtRsPreviewPolicy2005 = new System.Windows.Forms.TextBox ();
			this.lblRsPreviewPolicy2005 = new System.Windows.Forms.Label ();
			this.ofd = new System.Windows.Forms.OpenFileDialog ();
			this.gbxRS2005 = new System.Windows.Forms.GroupBox ();
			this.chkBackup2005 = new System.Windows.Forms.CheckBox ();
			this.lblRsPreviewPolicyInfo2005 = new System.Windows.Forms.Label ();
			this.lblRsReportServerInfo2005 = new System.Windows.Forms.Label ();
			this.lblRsSrvPolicyInfo2005 = new System.Windows.Forms.Label ();
			this.chkConfigRS2005 = new System.Windows.Forms.CheckBox ();
			this.lblRsReportDesignerInfo2005 = new System.Windows.Forms.Label ();
			this.btnAddConfig = new System.Windows.Forms.Button ();
			this.btnRemoveConfig = new System.Windows.Forms.Button ();
			// Layout is suspended on both group boxes and the form while the controls are added
			// and positioned, and resumed at the end, so layout runs once instead of after every
			// property change.
			this.gbxRS2000.SuspendLayout ();
			this.gbxRS2005.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// gbxRS2000
			// 
			this.gbxRS2000.Controls.Add (this.chkBackup2000);
			// Controls are added to the 2000 group box before their own properties are set. This
			// works because layout is suspended until the end of the method.
			this.gbxRS2000.Controls.Add (this.lblRsPreviewPolicyInfo2000);
			this.gbxRS2000.Controls.Add (this.btnBrowseRsPreviewPolicy2000);
			this.gbxRS2000.Controls.Add (this.btnBrowseRsSrvPolicy2000);
			this.gbxRS2000.Controls.Add (this.lblRsSrvPolicyInfo2000);
			this.gbxRS2000.Controls.Add (this.txtRsPreviewPolicy2000);
			this.gbxRS2000.Controls.Add (this.lblRsPreviewPolicy2000);
			this.gbxRS2000.Controls.Add (this.txtRsSrvPolicy2000);
			this.gbxRS2000.Controls.Add (this.lblRsSrvPolicy2000);
			this.gbxRS2000.Controls.Add (this.chkConfigRS2000);
			// The 2000 box spans y 6 to 184, and the 2005 box starts at y 188, just below it.
			this.gbxRS2000.Location = new System.Drawing.Point (6, 6);
			this.gbxRS2000.Name = "gbxRS2000";
			this.gbxRS2000.Size = new System.Drawing.Size (614, 178);
			this.gbxRS2000.TabIndex = 0;
			this.gbxRS2000.TabStop = false;
			// 
			// chkBackup2000
			// 
			this.chkBackup2000.Checked = true;
			this.chkBackup2000.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBackup2000.Enabled = false;
			this.chkBackup2000.Location = new System.Drawing.Point (8, 148);
			this.chkBackup2000.Name = "chkBackup2000";
			this.chkBackup2000.Size = new System.Drawing.Size (156, 24);
			this.chkBackup2000.TabIndex = 19;
			this.chkBackup2000.Text = "Backup configuration files";
			// 
			// lblRsSrvPolicyInfo2000
			// 
			this.lblRsSrvPolicyInfo2000.BackColor = System.Drawing.SystemColors.Info;
			this.lblRsSrvPolicyInfo2000.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRsSrvPolicyInfo2000.Enabled = false;
			this.lblRsSrvPolicyInfo2000.Location = new System.Drawing.Point (128, 48);
			this.lblRsSrvPolicyInfo2000.Name = "lblRsSrvPolicyInfo2000";
			this.lblRsSrvPolicyInfo2000.Size = new System.Drawing.Size (452, 32);
			this.lblRsSrvPolicyInfo2000.TabIndex = 6;
			// The info label repeats the tooltip text of its text box so the expected location is
			// visible without hovering.
			this.lblRsSrvPolicyInfo2000.Text = "Path to rssrvpolicy.config file, usually C:\\Program Files\\Microsoft SQL Server" +
					"\\MSSQL\\Reporting Services\\ReportServer\\rssrvpolicy.config";
			// 
			// btnBrowseRsPreviewPolicy2000
			// 
			this.btnBrowseRsPreviewPolicy2000.Enabled = false;
			this.btnBrowseRsPreviewPolicy2000.Location = new System.Drawing.Point (580, 88);
			this.btnBrowseRsPreviewPolicy2000.Name = "btnBrowseRsPreviewPolicy2000";
			this.btnBrowseRsPreviewPolicy2000.Size = new System.Drawing.Size (24, 21);
			this.btnBrowseRsPreviewPolicy2000.TabIndex = 8;
			this.btnBrowseRsPreviewPolicy2000.Text = "...";
			// Every browse button, label and text box in a row carries a tooltip. The info labels
			// and tooltips describe the same default path.
			this.ttp.SetToolTip (this.btnBrowseRsPreviewPolicy2000, "Browse for rspreviewpolicy.config");
			// Each browse button has its own handler, because each one presets a different file
			// name and dialog title.
			this.btnBrowseRsPreviewPolicy2000.Click += new System.EventHandler (this.btnBrowseRsPreviewPolicy2000_Click);
			// 
			// btnBrowseRsSrvPolicy2000
			// 
			this.btnBrowseRsSrvPolicy2000.Enabled = false;
			this.btnBrowseRsSrvPolicy2000.Location = new System.Drawing.Point (580, 24);
			this.btnBrowseRsSrvPolicy2000.Name = "btnBrowseRsSrvPolicy2000";
			this.btnBrowseRsSrvPolicy2000.Size = new System.Drawing.Size (24, 21);
			this.btnBrowseRsSrvPolicy2000.TabIndex = 7;
			this.btnBrowseRsSrvPolicy2000.Text = "...";
			this.ttp.SetToolTip (this.btnBrowseRsSrvPolicy2000, "Browse for rssrvpolicy.config");
			this.btnBrowseRsSrvPolicy2000.Click += new System.EventHandler (this.btnBrowseRsSrvPolicy2000_Click);
			// 
			// lblRsPreviewPolicyInfo2000
			// 
			this.lblRsPreviewPolicyInfo2000.BackColor = System.Drawing.SystemColors.Info;
			this.lblRsPreviewPolicyInfo2000.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRsPreviewPolicyInfo2000.Enabled = false;
			this.lblRsPreviewPolicyInfo2000.Location = new System.Drawing.Point (128, 112);
			this.lblRsPreviewPolicyInfo2000.Name = "lblRsPreviewPolicyInfo2000";
			this.lblRsPreviewPolicyInfo2000.Size = new System.Drawing.Size (452, 32);
			this.lblRsPreviewPolicyInfo2000.TabIndex = 9;
			this.lblRsPreviewPolicyInfo2000.Text = "Path to rspreviewpolicy.config file, usually C:\\Program Files\\Microsoft SQL Serv" +
					"er\\80\\Tools\\Report Designer\\rspreviewpolicy.config";
			// 
			// txtRsPreviewPolicy2000
			// 
			this.txtRsPreviewPolicy2000.Enabled = false;
			this.txtRsPreviewPolicy2000.Location = new System.Drawing.Point (128, 88);
			this.txtRsPreviewPolicy2000.Name = "txtRsPreviewPolicy2000";
			this.txtRsPreviewPolicy2000.Size = new System.Drawing.Size (452, 21);
			this.txtRsPreviewPolicy2000.TabIndex = 5;
			// Paths start empty, so a version checkbox ticked without any browsing leads
			// UpdateConfigFiles to skip every file in that group.
			this.txtRsPreviewPolicy2000.Text = "";
			this.ttp.SetToolTip (this.txtRsPreviewPolicy2000, "Path to rspreviewpolicy.config file, usually C:\\Program Files\\Microsoft SQL Serv" +
					"er\\80\\Tools\\Report Designer\\rspreviewpolicy.config");
			// 
			// lblRsPreviewPolicy2000
			// 
			this.lblRsPreviewPolicy2000.Enabled = false;
			this.lblRsPreviewPolicy2000.Location = new System.Drawing.Point (8, 92);
			this.lblRsPreviewPolicy2000.Name = "lblRsPreviewPolicy2000";
			this.lblRsPreviewPolicy2000.Size = new System.Drawing.Size (120, 16);
			this.lblRsPreviewPolicy2000.TabIndex = 4;
			this.lblRsPreviewPolicy2000.Text = "rspreviewpolicy.config:";
			this.lblRsPreviewPolicy2000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ttp.SetToolTip (this.lblRsPreviewPolicy2000, "Path to rspreviewpolicy.config file, usually C:\\Program Files\\Microsoft SQL Serv" +
					"er\\80\\Tools\\Report Designer\\rspreviewpolicy.config");
			// 
			// txtRsSrvPolicy2000
			// 
			this.txtRsSrvPolicy2000.Enabled = false;
			this.txtRsSrvPolicy2000.Location = new System.Drawing.Point (128, 24);
			this.txtRsSrvPolicy2000.Name = "txtRsSrvPolicy2000";
			this.txtRsSrvPolicy2000.Size = new System.Drawing.Size (452, 21);
			this.txtRsSrvPolicy2000.TabIndex = 3;
			this.txtRsSrvPolicy2000.Text = "";
			this.ttp.SetToolTip (this.txtRsSrvPolicy2000, "Path to rssrvpolicy.config file, usually C:\\Program Files\\Microsoft SQL Server" +
					"\\MSSQL\\Reporting Services\\ReportServer\\rssrvpolicy.config");
			// 
			// lblRsSrvPolicy2000
			// 
			this.lblRsSrvPolicy2000.Enabled = false;
			this.lblRsSrvPolicy2000.Location = new System.Drawing.Point (8, 26);
			this.lblRsSrvPolicy2000.Name = "lblRsSrvPolicy2000";
			this.lblRsSrvPolicy2000.Size = new System.Drawing.Size (96, 16);
			this.lblRsSrvPolicy2000.TabIndex = 2;
			this.lblRsSrvPolicy2000.Text = "rssrvpolicy.config:";
			this.lblRsSrvPolicy2000.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ttp.SetToolTip (this.lblRsSrvPolicy2000, "Path to rssrvpolicy.config file, usually C:\\Program Files\\Microsoft SQL Server" +
					"\\MSSQL\\Reporting Services\\ReportServer\\rssrvpolicy.config");
			// 
			// chkConfigRS2000
			// 
			this.chkConfigRS2000.Location = new System.Drawing.Point (12, -4);
			this.chkConfigRS2000.Name = "chkConfigRS2000";
			this.chkConfigRS2000.Size = new System.Drawing.Size (220, 24);
			this.chkConfigRS2000.TabIndex = 1;
			this.chkConfigRS2000.Text = "Configure SQL Reporting Services 2000";
			// This handler is the only code that enables the 2000 controls.
			this.chkConfigRS2000.CheckedChanged += new System.EventHandler (this.chkConfigRS2000_CheckedChanged);
			// 
			// btnBrowseRsReportServer2005
			// 
			this.btnBrowseRsReportServer2005.Enabled = false;
			// The 2005 rows sit at y 24 (rssrvpolicy), 88 (rsreportserver), 152 (rspreviewpolicy)
			// and 216 (rsreportdesigner), with their info labels 24 pixels lower and the backup
			// box at 276.
			this.btnBrowseRsReportServer2005.Location = new System.Drawing.Point (580, 88);
			this.btnBrowseRsReportServer2005.Name = "btnBrowseRsReportServer2005";
			this.btnBrowseRsReportServer2005.Size = new System.Drawing.Size (24, 21);
			this.btnBrowseRsReportServer2005.TabIndex = 8;
			this.btnBrowseRsReportServer2005.Text = "...";
			this.ttp.SetToolTip (this.btnBrowseRsReportServer2005, "Browse for rsreportserver.config");
			this.btnBrowseRsReportServer2005.Click += new System.EventHandler (this.btnBrowseRsReportServer2005_Click);
			// 
			// btnBrowseRsSrvPolicy2005
			// 
			this.btnBrowseRsSrvPolicy2005.Enabled = false;
			this.btnBrowseRsSrvPolicy2005.Location = new System.Drawing.Point (580, 24);
			this.btnBrowseRsSrvPolicy2005.Name = "btnBrowseRsSrvPolicy2005";
			this.btnBrowseRsSrvPolicy2005.Size = new System.Drawing.Size (24, 21);
			this.btnBrowseRsSrvPolicy2005.TabIndex = 7;
			this.btnBrowseRsSrvPolicy2005.Text = "...";
			this.ttp.SetToolTip (this.btnBrowseRsSrvPolicy2005, "Browse for rssrvpolicy.config");
			this.btnBrowseRsSrvPolicy2005.Click += new System.EventHandler (this.btnBrowseRsSrvPolicy2005_Click);
			// 
			// txtRsReportServer2005
			// 
			this.txtRsReportServer2005.Enabled = false;
			this.txtRsReportServer2005.Location = new System.Drawing.Point (128, 88);
			this.txtRsReportServer2005.Name = "txtRsReportServer2005";
			this.txtRsReportServer2005.Size = new System.Drawing.Size (452, 21);
			this.txtRsReportServer2005.TabIndex = 5;
			this.txtRsReportServer2005.Text = "";
			this.ttp.SetToolTip (this.txtRsReportServer2005, "Path to rsreportserver.config file, usually C:\\Program Files\\Microsoft SQL Serv" +
					"er\\MSSQL.3\\Reporting Services\\ReportServer\\rsreportserver.config");
			// 
			// lblRsReportServer2005
			// 
			this.lblRsReportServer2005.Enabled = false;
			this.lblRsReportServer2005.Location = new System.Drawing.Point (8, 92);
			this.lblRsReportServer2005.Name = "lblRsReportServer2005";
			this.lblRsReportServer2005.Size = new System.Drawing.Size (120, 16);
			this.lblRsReportServer2005.TabIndex = 4;
			this.lblRsReportServer2005.Text = "rsreportserver.config:";
			this.lblRsReportServer2005.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ttp.SetToolTip (this.lblRsReportServer2005, "Path to rsreportserver.config file, usually C:\\Program Files\\Microsoft SQL Serv" +
					"er\\MSSQL.3\\Reporting Services\\ReportServer\\rsreportserver.config");
			// 
			// txtRsSrvPolicy2005
			// 
			this.txtRsSrvPolicy2005.Enabled = false;
			this.txtRsSrvPolicy2005.Location = new System.Drawing.Point (128, 24);
			this.txtRsSrvPolicy2005.Name = "txtRsSrvPolicy2005";
			this.txtRsSrvPolicy2005.Size = new System.Drawing.Size (452, 21);
			this.txtRsSrvPolicy2005.TabIndex = 3;
			this.txtRsSrvPolicy2005.Text = "";
			this.ttp.SetToolTip (this.txtRsSrvPolicy2005, "Path to rssrvpolicy.config file, usually C:\\Program Files\\Microsoft SQL Server" +
					"\\MSSQL.3\\Reporting Services\\ReportServer\\rssrvpolicy.config");
			// 
			// lblRsSrvPolicy2005
			// 
			this.lblRsSrvPolicy2005.Enabled = false;
			this.lblRsSrvPolicy2005.Location = new System.Drawing.Point (8, 26);
			this.lblRsSrvPolicy2005.Name = "lblRsSrvPolicy2005";
			this.lblRsSrvPolicy2005.Size = new System.Drawing.Size (96, 16);
			this.lblRsSrvPolicy2005.TabIndex = 2;
			this.lblRsSrvPolicy2005.Text = "rssrvpolicy.config:";
			this.lblRsSrvPolicy2005.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ttp.SetToolTip (this.lblRsSrvPolicy2005, "Path to rssrvpolicy.config file, usually C:\\Program Files\\Microsoft SQL Server" +
					"\\MSSQL.3\\Reporting Services\\ReportServer\\rssrvpolicy.config");
			// 
			// btnBrowseRsReportDesigner2005
			// 
			this.btnBrowseRsReportDesigner2005.Enabled = false;
			// The designer row goes through the same enable and browse pattern as the other rows.
			// It is processed last in UpdateConfigFiles.
			this.btnBrowseRsReportDesigner2005.Location = new System.Drawing.Point (580, 216);
			this.btnBrowseRsReportDesigner2005.Name = "btnBrowseRsReportDesigner2005";
			this.btnBrowseRsReportDesigner2005.Size = new System.Drawing.Size (24, 21);
			this.btnBrowseRsReportDesigner2005.TabIndex = 16;
			this.btnBrowseRsReportDesigner2005.Text = "...";
			this.ttp.SetToolTip (this.btnBrowseRsReportDesigner2005, "Browse for rsreportdesigner.config");
			this.btnBrowseRsReportDesigner2005.Click += new System.EventHandler (this.btnBrowseRsReportDesigner2005_Click);
			// 
			// btnBrowseRsPreviewPolicy2005
			// 
			this.btnBrowseRsPreviewPolicy2005.Enabled = false;
			this.btnBrowseRsPreviewPolicy2005.Location = new System.Drawing.Point (580, 152);
			this.btnBrowseRsPreviewPolicy2005.Name = "btnBrowseRsPreviewPolicy2005";
			this.btnBrowseRsPreviewPolicy2005.Size = new System.Drawing.Size (24, 21);
			this.btnBrowseRsPreviewPolicy2005.TabIndex = 15;
			this.btnBrowseRsPreviewPolicy2005.Text = "...";
			this.ttp.SetToolTip (this.btnBrowseRsPreviewPolicy2005, "Browse for rspreviewpolicy.config");
			this.btnBrowseRsPreviewPolicy2005.Click += new System.EventHandler (this.btnBrowseRsPreviewPolicy2005_Click);
			// 
			// txtRsReportDesigner2005
			// 
			this.txtRsReportDesigner2005.Enabled = false;
			this.txtRsReportDesigner2005.Location = new System.Drawing.Point (129, 216);
			this.txtRsReportDesigner2005.Name = "txtRsReportDesigner2005";
			this.txtRsReportDesigner2005.Size = new System.Drawing.Size (451, 21);
			this.txtRsReportDesigner2005.TabIndex = 13;
			this.txtRsReportDesigner2005.Text = "";
			this.ttp.SetToolTip (this.txtRsReportDesigner2005, "Path to rsreportdesigner.config file, usually C:\\Program Files\\Microsoft Visual " +
					"Studio .Net 2005\\Common7\\IDE\\PrivateAssemblies\\rsreportdesigner.config");
			// 
			// lblRsReportDesigner2005
			// 
			this.lblRsReportDesigner2005.Enabled = false;
			this.lblRsReportDesigner2005.Location = new System.Drawing.Point (8, 220);
			this.lblRsReportDesigner2005.Name = "lblRsReportDesigner2005";
			this.lblRsReportDesigner2005.Size = new System.Drawing.Size (127, 16);
			this.lblRsReportDesigner2005.TabIndex = 12;
			this.lblRsReportDesigner2005.Text = "rsreportdesigner.config:";
			this.lblRsReportDesigner2005.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ttp.SetToolTip (this.lblRsReportDesigner2005, "Path to rsreportdesigner.config file, usually C:\\Program Files\\Microsoft Visual " +
					"Studio .Net 2005\\Common7\\IDE\\PrivateAssemblies\\rsreportdesigner.config");
			// 
			// txtRsPreviewPolicy2005
			// 
			this.txtRsPreviewPolicy2005.Enabled = false;
			this.txtRsPreviewPolicy2005.Location = new System.Drawing.Point (129, 152);
			this.txtRsPreviewPolicy2005.Name = "txtRsPreviewPolicy2005";
			this.txtRsPreviewPolicy2005.Size = new System.Drawing.Size (451, 21);
			this.txtRsPreviewPolicy2005.TabIndex = 11;
			this.txtRsPreviewPolicy2005.Text = "";
			this.ttp.SetToolTip (this.txtRsPreviewPolicy2005, "Path to rspreviewpolicy.config file, usually C:\\Program Files\\Microsoft Visual S" +
					"tudio .Net 2005\\Common7\\IDE\\PrivateAssemblies\\rspreviewpolicy.config");
			// 
			// lblRsPreviewPolicy2005
			// 
			this.lblRsPreviewPolicy2005.Enabled = false;
			this.lblRsPreviewPolicy2005.Location = new System.Drawing.Point (8, 152);
			this.lblRsPreviewPolicy2005.Name = "lblRsPreviewPolicy2005";
			this.lblRsPreviewPolicy2005.Size = new System.Drawing.Size (119, 16);
			this.lblRsPreviewPolicy2005.TabIndex = 10;
			this.lblRsPreviewPolicy2005.Text = "rspreviewpolicy.config:";
			this.lblRsPreviewPolicy2005.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ttp.SetToolTip (this.lblRsPreviewPolicy2005, "Path to rspreviewpolicy.config file, usually C:\\Program Files\\Microsoft Visual S" +
					"tudio .Net 2005\\Common7\\IDE\\PrivateAssemblies\\rspreviewpolicy.config");
			// 
			// ofd
			// 
			this.ofd.Filter = "Config files (*.config)|*.config|All files (*.*)|*.*";
			// 
			// gbxRS2005
			// 
			this.gbxRS2005.Controls.Add (this.chkBackup2005);
			this.gbxRS2005.Controls.Add (this.lblRsReportDesignerInfo2005);
			this.gbxRS2005.Controls.Add (this.btnBrowseRsReportDesigner2005);
			this.gbxRS2005.Controls.Add (this.btnBrowseRsPreviewPolicy2005);
			this.gbxRS2005.Controls.Add (this.lblRsPreviewPolicyInfo2005);
			this.gbxRS2005.Controls.Add (this.txtRsReportDesigner2005);
			this.gbxRS2005.Controls.Add (this.lblRsReportDesigner2005);
			this.gbxRS2005.Controls.Add (this.txtRsPreviewPolicy2005);
			this.gbxRS2005.Controls.Add (this.lblRsPreviewPolicy2005);
			this.gbxRS2005.Controls.Add (this.lblRsReportServerInfo2005);
			this.gbxRS2005.Controls.Add (this.btnBrowseRsReportServer2005);
			this.gbxRS2005.Controls.Add (this.btnBrowseRsSrvPolicy2005);
			this.gbxRS2005.Controls.Add (this.lblRsSrvPolicyInfo2005);
			this.gbxRS2005.Controls.Add (this.txtRsReportServer2005);
			this.gbxRS2005.Controls.Add (this.lblRsReportServer2005);
			this.gbxRS2005.Controls.Add (this.txtRsSrvPolicy2005);
			this.gbxRS2005.Controls.Add (this.lblRsSrvPolicy2005);
			this.gbxRS2005.Controls.Add (this.chkConfigRS2005);
			// The 2005 box spans y 188 to 492, which leaves room for the action buttons at y 500.
			this.gbxRS2005.Location = new System.Drawing.Point (8, 188);
			this.gbxRS2005.Name = "gbxRS2005";
			this.gbxRS2005.Size = new System.Drawing.Size (612, 304);
			this.gbxRS2005.TabIndex = 1;
			this.gbxRS2005.TabStop = false;
			// 
			// chkBackup2005
			// 
			this.chkBackup2005.Checked = true;
			this.chkBackup2005.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBackup2005.Enabled = false;
			this.chkBackup2005.Location = new System.Drawing.Point (8, 276);
			this.chkBackup2005.Name = "chkBackup2005";
			this.chkBackup2005.Size = new System.Drawing.Size (156, 24);
			this.chkBackup2005.TabIndex = 18;
			this.chkBackup2005.Text = "Backup configuration files";
			// 
			// lblRsPreviewPolicyInfo2005
			// 
			this.lblRsPreviewPolicyInfo2005.BackColor = System.Drawing.SystemColors.Info;
			this.lblRsPreviewPolicyInfo2005.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRsPreviewPolicyInfo2005.Enabled = false;
			this.lblRsPreviewPolicyInfo2005.Location = new System.Drawing.Point (129, 176);
			this.lblRsPreviewPolicyInfo2005.Name = "lblRsPreviewPolicyInfo2005";
			this.lblRsPreviewPolicyInfo2005.Size = new System.Drawing.Size (451, 32);
			this.lblRsPreviewPolicyInfo2005.TabIndex = 14;
			this.lblRsPreviewPolicyInfo2005.Text = "Path to rspreviewpolicy.config file, usually C:\\Program Files\\Microsoft Visual S" +
					"tudio .Net 2005\\Common7\\IDE\\PrivateAssemblies\\rspreviewpolicy.config";
			// 
			// lblRsReportServerInfo2005
			// 
			this.lblRsReportServerInfo2005.BackColor = System.Drawing.SystemColors.Info;
			this.lblRsReportServerInfo2005.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRsReportServerInfo2005.Enabled = false;
			this.lblRsReportServerInfo2005.Location = new System.Drawing.Point (128, 112);
			this.lblRsReportServerInfo2005.Name = "lblRsReportServerInfo2005";
			this.lblRsReportServerInfo2005.Size = new System.Drawing.Size (452, 32);
			this.lblRsReportServerInfo2005.TabIndex = 9;
			this.lblRsReportServerInfo2005.Text = "Path to rsreportserver.config file, usually C:\\Program Files\\Microsoft SQL Serv" +
					"er\\MSSQL.3\\Reporting Services\\ReportServer\\rsreportserver.config";
			// 
			// lblRsSrvPolicyInfo2005
			// 
			this.lblRsSrvPolicyInfo2005.BackColor = System.Drawing.SystemColors.Info;
			this.lblRsSrvPolicyInfo2005.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRsSrvPolicyInfo2005.Enabled = false;
			this.lblRsSrvPolicyInfo2005.Location = new System.Drawing.Point (128, 48);
			this.lblRsSrvPolicyInfo2005.Name = "lblRsSrvPolicyInfo2005";
			this.lblRsSrvPolicyInfo2005.Size = new System.Drawing.Size (452, 32);
			this.lblRsSrvPolicyInfo2005.TabIndex = 6;
			this.lblRsSrvPolicyInfo2005.Text = "Path to rssrvpolicy.config file, usually C:\\Program Files\\Microsoft SQL Server" +
					"\\MSSQL.3\\Reporting Services\\ReportServer\\rssrvpolicy.config";
			// 
			// chkConfigRS2005
			// 
			this.chkConfigRS2005.Location = new System.Drawing.Point (12, -4);
			this.chkConfigRS2005.Name = "chkConfigRS2005";
			this.chkConfigRS2005.Size = new System.Drawing.Size (220, 24);
			this.chkConfigRS2005.TabIndex = 1;
			this.chkConfigRS2005.Text = "Configure SQL Reporting Services 2005";
			this.chkConfigRS2005.CheckedChanged += new System.EventHandler (this.chkConfigRS2005_CheckedChanged);
			// 
			// lblRsReportDesignerInfo2005
			// 
			this.lblRsReportDesignerInfo2005.BackColor = System.Drawing.SystemColors.Info;
			this.lblRsReportDesignerInfo2005.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblRsReportDesignerInfo2005.Enabled = false;
			this.lblRsReportDesignerInfo2005.Location = new System.Drawing.Point (129, 240);
			this.lblRsReportDesignerInfo2005.Name = "lblRsReportDesignerInfo2005";
			this.lblRsReportDesignerInfo2005.Size = new System.Drawing.Size (451, 32);
			this.lblRsReportDesignerInfo2005.TabIndex = 17;
			this.lblRsReportDesignerInfo2005.Text = "Path to rsreportdesigner.config file, usually C:\\Program Files\\Microsoft Visual " +
					"Studio .Net 2005\\Common7\\IDE\\PrivateAssemblies\\rsreportdesigner.config";
			// 
			// btnAddConfig
			// 
			this.btnAddConfig.Location = new System.Drawing.Point (8, 500);
			this.btnAddConfig.Name = "btnAddConfig";
			this.btnAddConfig.Size = new System.Drawing.Size (304, 23);
			this.btnAddConfig.TabIndex = 2;
			// This button calls UpdateConfigFiles with true, which selects the Update* methods.
			this.btnAddConfig.Text = "Add Barcode4NET to Reporting Services config files";
			this.btnAddConfig.Click += new System.EventHandler (this.btnAddConfig_Click);
			// 
			// btnRemoveConfig
			// 
			this.btnRemoveConfig.Location = new System.Drawing.Point (316, 500);
			this.btnRemoveConfig.Name = "btnRemoveConfig";
			this.btnRemoveConfig.Size = new System.Drawing.Size (304, 23);
			this.btnRemoveConfig.TabIndex = 3;
			// This button calls UpdateConfigFiles with false, which selects the Downgrade*
			// methods.
			this.btnRemoveConfig.Text = "Remove Barcode4NET from Reporting Services config files";
			this.btnRemoveConfig.Click += new System.EventHandler (this.btnRemoveConfig_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 14);
			this.ClientSize = new System.Drawing.Size (626, 531);
			this.Controls.Add (this.btnRemoveConfig);
			this.Controls.Add (this.btnAddConfig);
			this.Controls.Add (this.gbxRS2005);
			this.Controls.Add (this.gbxRS2000);
			// Child controls that set no font of their own inherit this Tahoma 8.25 pt font.
			this.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			// A fixed dialog border and no maximize box keep the client area at 626 by 531, which
			// the absolute control positions assume.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			// The icon comes from the resource entry keyed "$this.Icon" in the form's embedded
			// resources.
			this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Barcode4NET - SQL Reporting Services configuration utility";
			// ResumeLayout(false) re-enables layout without forcing an immediate pass; the pending
			// layout happens when the form is shown.
			this.gbxRS2000.ResumeLayout (false);
			this.gbxRS2005.ResumeLayout (false);
			this.ResumeLayout (false);
		}
		
		/// <summary>
		/// Main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The message loop runs until this form closes. The STAThread attribute is needed for
			// Windows Forms and for the common file dialog used by the browse buttons.
			Application.Run (new MainForm ());
		}

		#region Form event handlers

		/// <summary>
		/// Mirrors the checkbox state onto both 2000 rows and the backup option. Unchecking
		/// disables editing but keeps the typed paths, and UpdateConfigFiles then ignores them
		/// because it tests this same checkbox.
		/// </summary>
		private void chkConfigRS2000_CheckedChanged (object sender, EventArgs e)
		{
			lblRsSrvPolicy2000.Enabled = chkConfigRS2000.Checked;
			lblRsSrvPolicyInfo2000.Enabled = chkConfigRS2000.Checked;
			txtRsSrvPolicy2000.Enabled = chkConfigRS2000.Checked;
			btnBrowseRsSrvPolicy2000.Enabled = chkConfigRS2000.Checked;
			
			lblRsPreviewPolicy2000.Enabled = chkConfigRS2000.Checked;
			lblRsPreviewPolicyInfo2000.Enabled = chkConfigRS2000.Checked;
			txtRsPreviewPolicy2000.Enabled = chkConfigRS2000.Checked;
			btnBrowseRsPreviewPolicy2000.Enabled = chkConfigRS2000.Checked;

			chkBackup2000.Enabled = chkConfigRS2000.Checked;
		}

		/// <summary>
		/// Suggests the expected file name and, only on OK, copies the chosen full path into the
		/// text box. Cancelling leaves the previous text unchanged. The path is not checked here;
		/// existence is tested later in CheckAndBackupFile.
		/// </summary>
		private void btnBrowseRsSrvPolicy2000_Click (object sender, System.EventArgs e)
		{
			ofd.FileName = "rssrvpolicy.config";
			ofd.Title = "Open rssrvpolicy.config for SQL Reporting Services 2000";
			if (ofd.ShowDialog () == DialogResult.OK) 
			{
				txtRsSrvPolicy2000.Text = ofd.FileName;
			}
		}

		/// <summary>
		/// Same pattern as the rssrvpolicy browse handler, targeting the 2000 preview policy text
		/// box.
		/// </summary>
		private void btnBrowseRsPreviewPolicy2000_Click (object sender, System.EventArgs e)
		{
			ofd.FileName = "rspreviewpolicy.config";
			ofd.Title = "Open rspreviewpolicy.config for SQL Reporting Services 2000";
			if (ofd.ShowDialog () == DialogResult.OK) 
			{
				txtRsPreviewPolicy2000.Text = ofd.FileName;
			}
		}

		/// <summary>
		/// Same mirroring as the 2000 handler, applied to the four 2005 rows (server policy, report
		/// server, preview policy, report designer) and the 2005 backup option.
		/// </summary>
		private void chkConfigRS2005_CheckedChanged (object sender, System.EventArgs e)
		{
			lblRsSrvPolicy2005.Enabled = chkConfigRS2005.Checked;
			lblRsSrvPolicyInfo2005.Enabled = chkConfigRS2005.Checked;
			txtRsSrvPolicy2005.Enabled = chkConfigRS2005.Checked;
			btnBrowseRsSrvPolicy2005.Enabled = chkConfigRS2005.Checked;
			
			lblRsReportServer2005.Enabled = chkConfigRS2005.Checked;
			lblRsReportServerInfo2005.Enabled = chkConfigRS2005.Checked;
			txtRsReportServer2005.Enabled = chkConfigRS2005.Checked;
			btnBrowseRsReportServer2005.Enabled = chkConfigRS2005.Checked;

			lblRsPreviewPolicy2005.Enabled = chkConfigRS2005.Checked;
			lblRsPreviewPolicyInfo2005.Enabled = chkConfigRS2005.Checked;
			txtRsPreviewPolicy2005.Enabled = chkConfigRS2005.Checked;
			btnBrowseRsPreviewPolicy2005.Enabled = chkConfigRS2005.Checked;

			lblRsReportDesigner2005.Enabled = chkConfigRS2005.Checked;
			lblRsReportDesignerInfo2005.Enabled = chkConfigRS2005.Checked;
			txtRsReportDesigner2005.Enabled = chkConfigRS2005.Checked;
			btnBrowseRsReportDesigner2005.Enabled = chkConfigRS2005.Checked;

			chkBackup2005.Enabled = chkConfigRS2005.Checked;
		}

		/// <summary>
		/// Presets the 2005 server policy file name and fills the text box only when the dialog
		/// returns OK.
		/// </summary>
		private void btnBrowseRsSrvPolicy2005_Click (object sender, System.EventArgs e)
		{
			ofd.FileName = "rssrvpolicy.config";
			ofd.Title = "Open rssrvpolicy.config for SQL Reporting Services 2005";
			if (ofd.ShowDialog () == DialogResult.OK) 
			{
				txtRsSrvPolicy2005.Text = ofd.FileName;
			}
		}

		/// <summary>
		/// Fills the rsreportserver.config path, which UpdateConfigFiles passes to the Extensions
		/// methods.
		/// </summary>
		private void btnBrowseRsReportServer2005_Click (object sender, System.EventArgs e)
		{
			ofd.FileName = "rsreportserver.config";
			ofd.Title = "Open rsreportserver.config for SQL Reporting Services 2005";
			if (ofd.ShowDialog () == DialogResult.OK) 
			{
				txtRsReportServer2005.Text = ofd.FileName;
			}
		}

		/// <summary>
		/// Fills the 2005 preview policy path, which receives the same CodeGroup handling as the
		/// 2005 server policy file.
		/// </summary>
		private void btnBrowseRsPreviewPolicy2005_Click (object sender, System.EventArgs e)
		{
			ofd.FileName = "rspreviewpolicy.config";
			ofd.Title = "Open rspreviewpolicy.config for SQL Reporting Services 2005";
			if (ofd.ShowDialog () == DialogResult.OK) 
			{
				txtRsPreviewPolicy2005.Text = ofd.FileName;
			}
		}

		/// <summary>
		/// Fills the rsreportdesigner.config path, which is handled by the methods that touch both
		/// ReportItems and ReportItemDesigner.
		/// </summary>
		private void btnBrowseRsReportDesigner2005_Click (object sender, System.EventArgs e)
		{
			ofd.FileName = "rsreportdesigner.config";
			ofd.Title = "Open rsreportdesigner.config for SQL Reporting Services 2005";
			if (ofd.ShowDialog () == DialogResult.OK) 
			{
				txtRsReportDesigner2005.Text = ofd.FileName;
			}
		}

		/// <summary>
		/// Runs the whole add pass synchronously on the UI thread, then shows the collected report
		/// in a modal dialog. The form is unresponsive until every selected file has been
		/// processed.
		/// </summary>
		private void btnAddConfig_Click (object sender, System.EventArgs e)
		{
			// Remove(0, Length) empties the buffer so the dialog shows only this run's results.
			sContent.Remove (0, sContent.Length);

			UpdateConfigFiles (true);

			// A fresh result form is created on each click. Its text box is filled before
			// ShowDialog, so the text is in place when the dialog appears.
			ResultForm MessageForm = new ResultForm ();
			MessageForm.txtResult.Text = sContent.ToString ();
			
			MessageForm.ShowDialog ();
		}

		/// <summary>
		/// Mirror of the add handler that passes false, so the Downgrade* methods run instead of
		/// the Update* methods.
		/// </summary>
		private void btnRemoveConfig_Click (object sender, System.EventArgs e)
		{
			sContent.Remove (0, sContent.Length);

			UpdateConfigFiles (false); 

			ResultForm MessageForm = new ResultForm ();
			MessageForm.txtResult.Text = sContent.ToString ();
			
			MessageForm.ShowDialog ();
		}

		#endregion

		#region Utility methods

		/// <summary>
		/// Dispatches per file. addConfig chooses between the Update* and Downgrade* families, and
		/// each version group runs only while its checkbox is ticked. The order is fixed: the 2000
		/// server policy, then the 2000 preview policy, then the 2005 server policy, report server,
		/// preview policy and designer files. Each call is independent, so a failure on one file
		/// does not stop the others.
		/// </summary>
		private void UpdateConfigFiles (bool addConfig)
		{
			if (addConfig) 
			{
				if (chkConfigRS2000.Checked) 
				{
					// Must happen before the group's first file call, because CheckAndBackupFile
					// reads bBackup rather than the checkbox.
					bBackup = chkBackup2000.Checked;
					// The path is trimmed both for the emptiness test and for the argument. For
					// example, "  C:\a.config " becomes "C:\a.config" before File.Exists sees it.
					if (txtRsSrvPolicy2000.Text.Trim ().Length > 0) 
					{
						UpdateConfigRSSrv2000 (txtRsSrvPolicy2000.Text.Trim ());
					}
					if (txtRsPreviewPolicy2000.Text.Trim ().Length > 0) 
					{
						UpdateConfigRSPreview2000 (txtRsPreviewPolicy2000.Text.Trim ());
					}
				}
				// Both groups can run in one click. If both are ticked, bBackup switches from the
				// 2000 setting to the 2005 setting here.
				if (chkConfigRS2005.Checked) 
				{
					bBackup = chkBackup2005.Checked;
					if (txtRsSrvPolicy2005.Text.Trim ().Length > 0) 
					{
						UpdateConfigRSSrv2005 (txtRsSrvPolicy2005.Text.Trim ());
					}
					if (txtRsReportServer2005.Text.Trim ().Length > 0) 
					{
						UpdateConfigRSExtensions2005 (txtRsReportServer2005.Text.Trim ());
					}
					if (txtRsPreviewPolicy2005.Text.Trim ().Length > 0) 
					{
						UpdateConfigRSPreview2005 (txtRsPreviewPolicy2005.Text.Trim ());
					}
					if (txtRsReportDesigner2005.Text.Trim ().Length > 0) 
					{
						UpdateConfigRSDesigner2005 (txtRsReportDesigner2005.Text.Trim ());
					}
				}
			} 
			else 
			{
				// The removal branch has the same structure, flag handling and file order as the
				// add branch, but calls the Downgrade* methods.
				if (chkConfigRS2000.Checked) 
				{
					bBackup = chkBackup2000.Checked;
					if (txtRsSrvPolicy2000.Text.Trim ().Length > 0) 
					{
						DowngradeConfigRSSrv2000 (txtRsSrvPolicy2000.Text.Trim ());
					}
					if (txtRsPreviewPolicy2000.Text.Trim ().Length > 0) 
					{
						DowngradeConfigRSPreview2000 (txtRsPreviewPolicy2000.Text.Trim ());
					}
				}
				if (chkConfigRS2005.Checked) 
				{
					// The 2005 backup choice also applies to removal, so removing entries still
					// creates .bak copies unless that box is cleared.
					bBackup = chkBackup2005.Checked;
					if (txtRsSrvPolicy2005.Text.Trim ().Length > 0) 
					{
						DowngradeConfigRSSrv2005 (txtRsSrvPolicy2005.Text.Trim ());
					}
					if (txtRsReportServer2005.Text.Trim ().Length > 0) 
					{
						DowngradeConfigRSExtensions2005 (txtRsReportServer2005.Text.Trim ());
					}
					if (txtRsPreviewPolicy2005.Text.Trim ().Length > 0) 
					{
						DowngradeConfigRSPreview2005 (txtRsPreviewPolicy2005.Text.Trim ());
					}
					if (txtRsReportDesigner2005.Text.Trim ().Length > 0) 
					{
						DowngradeConfigRSDesigner2005 (txtRsReportDesigner2005.Text.Trim ());
					}
				}
			}
		}

		/// <summary>
		/// The gate in front of every file edit. It returns false if the file is absent or a
		/// requested backup copy fails, and each caller then returns before loading, so the file is
		/// left untouched. With bBackup false it only checks existence.
		/// </summary>
		private bool CheckAndBackupFile (string sFilePath) 
		{
			// File.Exists also returns false for malformed paths or paths the process cannot
			// inspect, and all of these are reported as "does not exist".
			if (!File.Exists (sFilePath)) 
			{
				sContent.Append ("File \"" + sFilePath + "\" does not exist.\r\n");
				return false;
			}

			// The backup is made before the file is parsed, so a .bak appears even when the XML
			// later fails to load or nothing needs changing.
			if (bBackup)
			{
				try 
				{
					// The copy goes next to the original with ".bak" appended, for example
					// rssrvpolicy.config becomes rssrvpolicy.config.bak. With overwrite set to
					// true, a second run replaces the earlier backup with the state just before
					// that run.
					File.Copy (sFilePath, sFilePath + ".bak", true);
					sContent.Append ("File \"" + sFilePath + "\" copied to \"" + sFilePath + ".bak\".\r\n");
				} 
				catch (Exception ex) 
				{
					// Any copy failure (permissions, locked file, full disk) ends processing of
					// this file. The three messages tell the user that the original was not
					// modified.
					sContent.Append ("Backup copy could not be created for file \"" + sFilePath + ".\r\n");
					sContent.Append ("Error: \"" + ex.Message + ".\r\n");
					sContent.Append ("File \"" + sFilePath + "\" has not been updated.\r\n");
					return false;
				}
			}

			// True means the caller may load and rewrite the file.
			return true;
		}

		/// <summary>
		/// Adds a strong-name code group to a 2000 server policy file. It locates the first
		/// CodeGroup under mscorlib/security/policy/PolicyLevel, picks its first child CodeGroup
		/// whose class is FirstMatchCodeGroup, refuses to add anything if that child already holds
		/// an entry with the same Name, and otherwise appends a new UnionCodeGroup and saves. Every
		/// outcome appends exactly one message block.
		/// </summary>
		private void UpdateConfigRSSrv2000 (string sFilePath) 
		{
			// The blank line separates this file's block from the previous one in the report.
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			// With no resolver, Load does not fetch external DTDs or entities referenced by the
			// file.
			config.XmlResolver = null;
			try
			{
				// Malformed XML or an I/O error ends here. If backup was on, the .bak copy already
				// exists.
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// The path is relative to the document element, so the root must directly contain
			// mscorlib. SelectSingleNode returns only the first matching CodeGroup, and null means
			// the method falls through to the "no insertion point" message.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				// Walks the direct children of that code group. Comments and text nodes fail the
				// LocalName test, so only CodeGroup elements are considered.
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						// The duplicate test covers only the direct children of this
						// FirstMatchCodeGroup. Non-element nodes have null Attributes and are
						// skipped by the first condition.
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								sContent.Append ("File \"" + sFilePath + "\" already contains Barcode4NET settings. No changes have been performed.\r\n");
								return;
							}
						}
						try 
						{
							// The new element gets five attributes in a fixed order. The Name
							// value is the exact literal that the duplicate check and the
							// Downgrade methods search for, so the two must stay identical.
							XmlNode xmlNodeAdd = config.CreateElement ("CodeGroup");

							XmlAttribute xmlattrCodeGroup = config.CreateAttribute ("class");
							xmlattrCodeGroup.Value = "UnionCodeGroup";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("version");
							xmlattrCodeGroup.Value = "2";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("PermissionSetName");
							xmlattrCodeGroup.Value = "FullTrust";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Name");
							xmlattrCodeGroup.Value = "Barcode4NET";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Description");
							xmlattrCodeGroup.Value = "This code group grants FullTrust to Barcode4NET.dll assembly.";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);

							// InnerXml gives the new group a single StrongNameMembershipCondition
							// child that identifies the assembly by the PublicKeyBlob literal. The
							// 2000 methods share one blob, and the 2005 policy methods use a
							// different one.
							xmlNodeAdd.InnerXml = @"<IMembershipCondition class=""StrongNameMembershipCondition"" version=""2"" PublicKeyBlob=""00240000048000009400000006020000002400005253413100040000010001003fae1daf0d6dcc969069ced0ebc2d71fabda6a00d750fe1e0447e52e3b899a64355e28d01598d62cf569d888472ab48e4929360b19c774ec0002af83d3352b1ad9c4d36da271e83c0c0d9dcbb22e0bc39a2929446518e66d65d19105203628f47e293ded809198d35068344a8919905aa5f1b82816a7b8b879ee895869aaa2ac"" />";

							// The entry becomes the last child of the FirstMatchCodeGroup, after
							// any existing sibling groups.
							xmlNodeFirstMatchChild.AppendChild (xmlNodeAdd);
				
							// Save overwrites the original path. If it throws, the catch below
							// reports the failure, and the file on disk keeps whatever state the
							// failed write left.
							config.Save (sFilePath);
							sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
							sContent.Append ("New <CodeGroup> element has been added for Barcode4NET.\r\n");
						}
						catch (Exception ex) 
						{
							sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
							sContent.Append ("Error: " + ex.Message);
						}
						// Ok, stop here
						return;
					}
				}
			}
			// Reached when the path selects nothing or when no child carries class
			// FirstMatchCodeGroup. The file is not saved in either case.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No insertion point has been found.\r\n");
		}	

		/// <summary>
		/// Identical steps to UpdateConfigRSSrv2000 (backup gate, resolver-free load, first
		/// FirstMatchCodeGroup, duplicate check by Name, append, save), applied to the 2000 preview
		/// policy file with the same public key blob and description.
		/// </summary>
		private void UpdateConfigRSPreview2000 (string sFilePath) 
		{
			// Starts this file's block in the shared report.
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Same insertion point as the server policy file: the first CodeGroup under
			// mscorlib/security/policy/PolicyLevel relative to the root.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								sContent.Append ("File \"" + sFilePath + "\" already contains Barcode4NET settings. No changes have been performed.\r\n");
								return;
							}
						}
						try 
						{
							XmlNode xmlNodeAdd = config.CreateElement ("CodeGroup");

							XmlAttribute xmlattrCodeGroup = config.CreateAttribute ("class");
							xmlattrCodeGroup.Value = "UnionCodeGroup";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("version");
							xmlattrCodeGroup.Value = "2";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("PermissionSetName");
							xmlattrCodeGroup.Value = "FullTrust";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Name");
							xmlattrCodeGroup.Value = "Barcode4NET";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Description");
							xmlattrCodeGroup.Value = "This code group grants FullTrust to Barcode4NET.dll assembly.";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);

							xmlNodeAdd.InnerXml = @"<IMembershipCondition class=""StrongNameMembershipCondition"" version=""2"" PublicKeyBlob=""00240000048000009400000006020000002400005253413100040000010001003fae1daf0d6dcc969069ced0ebc2d71fabda6a00d750fe1e0447e52e3b899a64355e28d01598d62cf569d888472ab48e4929360b19c774ec0002af83d3352b1ad9c4d36da271e83c0c0d9dcbb22e0bc39a2929446518e66d65d19105203628f47e293ded809198d35068344a8919905aa5f1b82816a7b8b879ee895869aaa2ac"" />";

							xmlNodeFirstMatchChild.AppendChild (xmlNodeAdd);
				
							config.Save (sFilePath);
							sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
							sContent.Append ("New <CodeGroup> element has been added for Barcode4NET.\r\n");
						}
						catch (Exception ex) 
						{
							sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
							sContent.Append ("Error: " + ex.Message);
						}
						// Ok, stop here
						return;
					}
				}
			}
			// Reached when no FirstMatchCodeGroup child exists under the located code group.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No insertion point has been found.\r\n");
		}	

		/// <summary>
		/// The 2005 server policy version of the code group insertion. The flow matches the 2000
		/// methods, but the description names the .RS assembly and the membership condition uses
		/// the 2005 public key blob.
		/// </summary>
		private void UpdateConfigRSSrv2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// The same relative path as the 2000 files, so the 2005 policy file must have the same
			// mscorlib/security/policy/PolicyLevel nesting under its root.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								sContent.Append ("File \"" + sFilePath + "\" already contains Barcode4NET settings. No changes have been performed.\r\n");
								return;
							}
						}
						try 
						{
							XmlNode xmlNodeAdd = config.CreateElement ("CodeGroup");

							XmlAttribute xmlattrCodeGroup = config.CreateAttribute ("class");
							xmlattrCodeGroup.Value = "UnionCodeGroup";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("version");
							xmlattrCodeGroup.Value = "2";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("PermissionSetName");
							xmlattrCodeGroup.Value = "FullTrust";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Name");
							xmlattrCodeGroup.Value = "Barcode4NET";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Description");
							xmlattrCodeGroup.Value = "This code group grants FullTrust to Barcode4NET.RS.dll assembly.";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);

							// This blob is shared with UpdateConfigRSPreview2005, so the server
							// policy and preview policy both grant to the same signed assembly.
							xmlNodeAdd.InnerXml = @"<IMembershipCondition class=""StrongNameMembershipCondition"" version=""2"" PublicKeyBlob=""0024000004800000940000000602000000240000525341310004000001000100e3b54f9ca0f68f94a88fc162a5e0f7e7b01088eb03b98a3bc9f3a071d6592dd9414258dd116b2511b2bc5527368e8f957915a3c268ff4ee82dee57f7a03c92171de7a75c3f2df8a1bc65acc046fa886b5659edf2c52d1b1d2bbdd43f01207ddd57cecdbbceb0e208a6a789c004a248572565fbad80a99a4976523168d74d519d"" />";

							xmlNodeFirstMatchChild.AppendChild (xmlNodeAdd);
				
							config.Save (sFilePath);
							sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
							sContent.Append ("New <CodeGroup> element has been added for Barcode4NET.\r\n");
						}
						catch (Exception ex) 
						{
							sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
							sContent.Append ("Error: " + ex.Message);
						}
						// Ok, stop here
						return;
					}
				}
			}
			// Reached when the policy structure is absent, and the file is not rewritten.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No insertion point has been found.\r\n");
		}	

		/// <summary>
		/// Registers a ReportItem element in rsreportserver.config. It requires an Extensions child
		/// of the root, refuses to add anything if any ReportItems section already holds an item
		/// with the same Name, creates a ReportItems section when none exists, and otherwise
		/// appends to the first section found.
		/// </summary>
		private void UpdateConfigRSExtensions2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Only a direct child named Extensions is accepted. Without it, the method reports "no
			// insertion point" and does not save.
			XmlNode xmlNodeExtensions2005 = config.DocumentElement.SelectSingleNode ("Extensions");
			if (xmlNodeExtensions2005 != null)
			{
				// Check all report items sections for an item that refers to Barcode4NET
				XmlNodeList xmlnlReportItems = xmlNodeExtensions2005.SelectNodes ("ReportItems");
				// Checks every ReportItems section, not just the first, so an existing
				// registration anywhere prevents a second one.
				for (int i=0; i<xmlnlReportItems.Count; ++i) 
				{
					XmlNodeList xmlnlReportItemsChildren = xmlnlReportItems [i].ChildNodes;
					for (int j=0; j<xmlnlReportItemsChildren.Count; ++j) 
					{
						if (xmlnlReportItemsChildren [j].Attributes != null 
							&& xmlnlReportItemsChildren [j].Attributes ["Name"] != null 
							&& xmlnlReportItemsChildren [j].Attributes ["Name"].Value == "Barcode4NET") 
						{
							sContent.Append ("File \"" + sFilePath + "\" already contains Barcode4NET settings. No changes have been performed.\r\n");
							return;
						}
					}
				}

				XmlNode xmlNodeReportItems = null;
				// With zero sections, a new ReportItems element becomes the last child of
				// Extensions. With two or more, for example, the item goes into the first section
				// in document order.
				if (xmlnlReportItems.Count == 0) 
				{
					xmlNodeReportItems = config.CreateElement ("ReportItems");
					xmlNodeExtensions2005.AppendChild (xmlNodeReportItems);
				}
				else
				{
					xmlNodeReportItems = xmlnlReportItems [0];
				}

				try 
				{
					// All DOM changes happen in memory. If Save fails, nothing is written, so the
					// on-disk file keeps its previous content apart from what a failed write
					// leaves.
					XmlNode xmlNodeAdd = config.CreateElement ("ReportItem");

					XmlAttribute xmlattrCodeGroup = config.CreateAttribute ("Name");
					xmlattrCodeGroup.Value = "Barcode4NET";
					xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
					xmlattrCodeGroup = config.CreateAttribute ("Type");
					// An assembly-qualified type reference: the full type name, then the assembly
					// name after the comma.
					xmlattrCodeGroup.Value = "GARSALIX.Barcode4NET.ReportingServices.BarcodeItem, Barcode4NET.RS";
					xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);

					xmlNodeReportItems.AppendChild (xmlNodeAdd);

					config.Save (sFilePath);
					sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
					sContent.Append ("New <ReportItem> element has been added for Barcode4NET.\r\n");
				}
				catch (Exception ex)
				{
					sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
					sContent.Append ("Error: " + ex.Message);
				}
				// Returns after the attempt whether the save succeeded or failed, so the "no
				// insertion point" line is written only when Extensions is missing.
				return;
			}
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No insertion point has been found.\r\n");
		}	

		/// <summary>
		/// The 2005 preview policy counterpart of UpdateConfigRSSrv2005, with the same path,
		/// duplicate rule, attributes and public key blob.
		/// </summary>
		private void UpdateConfigRSPreview2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Located relative to the document element, like the other policy files.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								sContent.Append ("File \"" + sFilePath + "\" already contains Barcode4NET settings. No changes have been performed.\r\n");
								return;
							}
						}
						try 
						{
							XmlNode xmlNodeAdd = config.CreateElement ("CodeGroup");

							XmlAttribute xmlattrCodeGroup = config.CreateAttribute ("class");
							xmlattrCodeGroup.Value = "UnionCodeGroup";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("version");
							xmlattrCodeGroup.Value = "2";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("PermissionSetName");
							xmlattrCodeGroup.Value = "FullTrust";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Name");
							xmlattrCodeGroup.Value = "Barcode4NET";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
							xmlattrCodeGroup = config.CreateAttribute ("Description");
							xmlattrCodeGroup.Value = "This code group grants FullTrust to Barcode4NET.RS.dll assembly.";
							xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);

							xmlNodeAdd.InnerXml = @"<IMembershipCondition class=""StrongNameMembershipCondition"" version=""2"" PublicKeyBlob=""0024000004800000940000000602000000240000525341310004000001000100e3b54f9ca0f68f94a88fc162a5e0f7e7b01088eb03b98a3bc9f3a071d6592dd9414258dd116b2511b2bc5527368e8f957915a3c268ff4ee82dee57f7a03c92171de7a75c3f2df8a1bc65acc046fa886b5659edf2c52d1b1d2bbdd43f01207ddd57cecdbbceb0e208a6a789c004a248572565fbad80a99a4976523168d74d519d"" />";

							xmlNodeFirstMatchChild.AppendChild (xmlNodeAdd);
				
							config.Save (sFilePath);
							sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
							sContent.Append ("New <CodeGroup> element has been added for Barcode4NET.\r\n");
						}
						catch (Exception ex) 
						{
							sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
							sContent.Append ("Error: " + ex.Message);
						}
						// Ok, stop here
						return;
					}
				}
			}
			// Reached only when the policy structure or a FirstMatchCodeGroup child is not found.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No insertion point has been found.\r\n");
		}	

		/// <summary>
		/// Handles rsreportdesigner.config, which needs two registrations under Extensions: a
		/// ReportItem in ReportItems and a designer ReportItem in ReportItemDesigner. Each is
		/// checked and added independently, and the file is saved once if at least one was added.
		/// For example, if ReportItems already has the entry but ReportItemDesigner does not exist,
		/// only the designer section is created and only its message is written.
		/// </summary>
		private void UpdateConfigRSDesigner2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Same Extensions lookup as the server file. Nothing is done if it is absent.
			XmlNode xmlNodeExtensions2005 = config.DocumentElement.SelectSingleNode ("Extensions");
			if (xmlNodeExtensions2005 != null)
			{
				bool bReportItemFound = false;
				// Only the first ReportItems section is examined and used, unlike
				// UpdateConfigRSExtensions2005, which scans every section.
				XmlNode xmlNodeReportItems = xmlNodeExtensions2005.SelectSingleNode ("ReportItems");
				if (xmlNodeReportItems != null) 
				{
					// Report items already there: check, if one refers to Barcode4NET
					XmlNodeList xmlnlReportItemsChildren = xmlNodeReportItems.ChildNodes;
					// The loop does not stop at a match. Two matching children produce two
					// "already contains" lines, and the flag simply stays true.
					for (int i=0; i<xmlnlReportItemsChildren.Count; ++i) 
					{
						if (xmlnlReportItemsChildren [i].Attributes != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"] != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"].Value == "Barcode4NET") 
						{
							sContent.Append ("File \"" + sFilePath + "\" already contains the <ReportItems> element for Barcode4NET.\r\n");
							bReportItemFound = true;
						}
					}
				}

				// Creating the section here only when it is missing keeps any existing entries and
				// appends the new item after them.
				if (!bReportItemFound)
				{
					// Report items are not there OR there is no item of Barcode4NET type: insert new
					if (xmlNodeReportItems == null) 
					{
						xmlNodeReportItems = config.CreateElement ("ReportItems");
						xmlNodeExtensions2005.AppendChild (xmlNodeReportItems);
					}
					// Same Name and Type as the report server registration, so both files refer to
					// the same runtime type.
					XmlNode xmlNodeAdd = config.CreateElement ("ReportItem");

					XmlAttribute xmlattrCodeGroup = config.CreateAttribute ("Name");
					xmlattrCodeGroup.Value = "Barcode4NET";
					xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
					xmlattrCodeGroup = config.CreateAttribute ("Type");
					xmlattrCodeGroup.Value = "GARSALIX.Barcode4NET.ReportingServices.BarcodeItem, Barcode4NET.RS";
					xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);

					xmlNodeReportItems.AppendChild (xmlNodeAdd);
				}

				// The designer registration is evaluated regardless of the ReportItems outcome.
				bool bDesignerFound = false;
				// Again, only the first ReportItemDesigner section under Extensions is considered.
				XmlNode xmlNodeReportItemDesigner = xmlNodeExtensions2005.SelectSingleNode ("ReportItemDesigner");
				if (xmlNodeReportItemDesigner != null) 
				{
					// Report item designer already there: check, if one refers to Barcode4NET
					XmlNodeList xmlnlReportItemsChildren = xmlNodeReportItemDesigner.ChildNodes;
					// The same non-breaking scan as above, matching by the Name attribute only.
					for (int i=0; i<xmlnlReportItemsChildren.Count; ++i) 
					{
						if (xmlnlReportItemsChildren [i].Attributes != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"] != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"].Value == "Barcode4NET") 
						{
							sContent.Append ("File \"" + sFilePath + "\" already contains the <ReportItemDesigner> element for Barcode4NET.\r\n");
							bDesignerFound = true;
						}
					}
				}

				if (!bDesignerFound)
				{
					// Report item designer is not there OR there is no item of Barcode4NET type: insert new
					if (xmlNodeReportItemDesigner == null) 
					{
						xmlNodeReportItemDesigner = config.CreateElement ("ReportItemDesigner");
						xmlNodeExtensions2005.AppendChild (xmlNodeReportItemDesigner);
					}
					XmlNode xmlNodeAdd = config.CreateElement ("ReportItem");

					XmlAttribute xmlattrCodeGroup = config.CreateAttribute ("Name");
					xmlattrCodeGroup.Value = "Barcode4NET";
					xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);
					xmlattrCodeGroup = config.CreateAttribute ("Type");
					// The designer entry points to a type in the separate .Design assembly, while
					// the ReportItem above points to the runtime assembly.
					xmlattrCodeGroup.Value = "GARSALIX.Barcode4NET.ReportingServices.Design.BarcodeDesigner, Barcode4NET.RS.Design";
					xmlNodeAdd.Attributes.Append (xmlattrCodeGroup);

					xmlNodeReportItemDesigner.AppendChild (xmlNodeAdd);
				}

				// The file is saved only if something was appended. When both entries exist, the
				// file is left unwritten, although a .bak may already have been made.
				if (!bReportItemFound || !bDesignerFound) 
				{
					try 
					{
						// One save covers both additions, so they land together or not at all.
						config.Save (sFilePath);
						sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
						if (!bReportItemFound) 
						{
							sContent.Append ("New <ReportItems> element has been added for Barcode4NET.\r\n");
						}
						if (!bDesignerFound) 
						{
							sContent.Append ("New <ReportItemDesigner> element has been added for Barcode4NET.\r\n");
						}
					}
					catch (Exception ex)
					{
						sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
						sContent.Append ("Error: " + ex.Message);
					}
				} 
				else 
				{
					// Both registrations were already present.
					sContent.Append ("No changes have been performed on file \"" + sFilePath + "\".\r\n");
				}
				return;
			}
			// Reached only when the root has no Extensions child.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No insertion point has been found.\r\n");
		}	

		/// <summary>
		/// Removes the code group from a 2000 server policy file. Unlike the update path, it keeps
		/// searching later FirstMatchCodeGroup children when one has no match. It removes only the
		/// first child with the matching Name, then saves and stops.
		/// </summary>
		private void DowngradeConfigRSSrv2000 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Same relative lookup as the update methods. A null result leads straight to the "not
			// found" message.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						// A forward loop is fine here because the method returns right after the
						// single removal, so the shifting child indexes are never revisited.
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								try 
								{
									// The in-memory removal happens inside the try, together with
									// the save, and the outcome is reported from the catch if
									// either fails.
									xmlNodeFirstMatchChild.RemoveChild (xmlNodeChild);
									
									config.Save (sFilePath);
									sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
									sContent.Append ("The <CodeGroup> element for Barcode4NET has been removed.\r\n");
								}
								catch (Exception ex) 
								{
									sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
									sContent.Append ("Error: " + ex.Message);
								}
								// Ok, stop here
								return;
							}
						}
					}
				}
			}
			// Covers a missing policy path, missing FirstMatchCodeGroup children, and groups
			// without a matching entry. The file is not saved.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No <CodeGroup> element has been found for Barcode4NET.\r\n");
		}	

		/// <summary>
		/// The 2000 preview policy counterpart of DowngradeConfigRSSrv2000, using identical lookup
		/// and single-entry removal.
		/// </summary>
		private void DowngradeConfigRSPreview2000 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Lookup relative to the root, shared with every other policy method.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								try 
								{
									xmlNodeFirstMatchChild.RemoveChild (xmlNodeChild);
									
									config.Save (sFilePath);
									sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
									sContent.Append ("The <CodeGroup> element for Barcode4NET has been removed.\r\n");
								}
								catch (Exception ex) 
								{
									sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
									sContent.Append ("Error: " + ex.Message);
								}
								// Ok, stop here
								return;
							}
						}
					}
				}
			}
			// Reached whenever no matching child was removed.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No <CodeGroup> element has been found for Barcode4NET.\r\n");
		}	

		/// <summary>
		/// The 2005 preview policy removal, with the same steps as the other CodeGroup downgrade
		/// methods: only the first matching entry is removed.
		/// </summary>
		private void DowngradeConfigRSPreview2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Same mscorlib/security/policy/PolicyLevel path relative to the root.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								try 
								{
									xmlNodeFirstMatchChild.RemoveChild (xmlNodeChild);
									
									config.Save (sFilePath);
									sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
									sContent.Append ("The <CodeGroup> element for Barcode4NET has been removed.\r\n");
								}
								catch (Exception ex) 
								{
									sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
									sContent.Append ("Error: " + ex.Message);
								}
								// Ok, stop here
								return;
							}
						}
					}
				}
			}
			// The file is not written when nothing matched.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No <CodeGroup> element has been found for Barcode4NET.\r\n");
		}	

		/// <summary>
		/// Reverses UpdateConfigRSDesigner2005. It removes every child with the matching Name from
		/// the first ReportItems and the first ReportItemDesigner section, drops a section this run
		/// emptied, and saves once if anything was removed. If nothing matched in either section,
		/// it falls through to the final message.
		/// </summary>
		private void DowngradeConfigRSDesigner2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			XmlNode xmlNodeExtensions2005 = config.DocumentElement.SelectSingleNode ("Extensions");
			if (xmlNodeExtensions2005 != null)
			{
				bool bReportItemFound = false;
				XmlNode xmlNodeReportItems = xmlNodeExtensions2005.SelectSingleNode ("ReportItems");
				if (xmlNodeReportItems != null) 
				{
					// Report items already there: check, if one refers to Barcode4NET
					XmlNodeList xmlnlReportItemsChildren = xmlNodeReportItems.ChildNodes;
					// Counts down because ChildNodes is a live list. For children [A, B, C] with B
					// and C matching, it removes C at index 2 and then B at index 1. A forward
					// loop would shift C into index 1 after B's removal and skip it.
					for (int i=xmlnlReportItemsChildren.Count-1; i>=0; --i) 
					{
						if (xmlnlReportItemsChildren [i].Attributes != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"] != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"].Value == "Barcode4NET") 
						{
							xmlNodeReportItems.RemoveChild (xmlnlReportItemsChildren [i]);
							bReportItemFound = true;
						}
					}
					// A section is removed only if this run took something out of it and no child
					// nodes of any kind remain. A section that was already empty, or one that
					// holds other items, is kept.
					if (bReportItemFound && xmlNodeReportItems.ChildNodes.Count == 0)
					{
						xmlNodeExtensions2005.RemoveChild (xmlNodeReportItems);
					}
				}

				bool bDesignerFound = false;
				XmlNode xmlNodeReportItemDesigner = xmlNodeExtensions2005.SelectSingleNode ("ReportItemDesigner");
				if (xmlNodeReportItemDesigner != null) 
				{
					// Report item designer already there: check, if one refers to Barcode4NET
					XmlNodeList xmlnlReportItemsChildren = xmlNodeReportItemDesigner.ChildNodes;
					// Same backward removal for the designer section, for the same reason: the
					// live ChildNodes list.
					for (int i=xmlnlReportItemsChildren.Count-1; i>=0 ;--i) 
					{
						if (xmlnlReportItemsChildren [i].Attributes != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"] != null 
							&& xmlnlReportItemsChildren [i].Attributes ["Name"].Value == "Barcode4NET") 
						{
							xmlNodeReportItemDesigner.RemoveChild (xmlnlReportItemsChildren [i]);
							bDesignerFound = true;
						}
					}
					// Mirrors the ReportItems rule: drop the designer section only if this run
					// emptied it.
					if (bDesignerFound && xmlNodeReportItemDesigner.ChildNodes.Count == 0) 
					{
						xmlNodeExtensions2005.RemoveChild(xmlNodeReportItemDesigner);
					}
				}

				// One save covers both removals. If neither flag is set, control skips the save
				// and reaches the message after this block.
				if (bReportItemFound || bDesignerFound) 
				{
					try 
					{
						config.Save (sFilePath);
						sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
						if (bReportItemFound) 
						{
							sContent.Append ("The <ReportItems> element for Barcode4NET has been removed.\r\n");
						}
						if (bDesignerFound) 
						{
							sContent.Append ("The <ReportItemDesigner> element for Barcode4NET has been removed.\r\n");
						}
					}
					catch (Exception ex)
					{
						sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
						sContent.Append ("Error: " + ex.Message);
					}
					return;
				} 
			}
			// Reached if Extensions is absent or if neither section contained a matching entry.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No <ReportItems> and <ReportItemDesigner> elements have been found for Barcode4NET.\r\n");
		}	

		/// <summary>
		/// The 2005 server policy removal, with the same first-match-and-stop logic as
		/// DowngradeConfigRSSrv2000.
		/// </summary>
		private void DowngradeConfigRSSrv2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Same lookup relative to the root as the 2005 update method.
			XmlNode xmlNodeFirstMatch = config.DocumentElement.SelectSingleNode ("mscorlib/security/policy/PolicyLevel/CodeGroup");
			if (xmlNodeFirstMatch != null) 
			{
				for (int i=0; i<xmlNodeFirstMatch.ChildNodes.Count; ++i) 
				{
					XmlNode xmlNodeFirstMatchChild = xmlNodeFirstMatch.ChildNodes [i];
					if (xmlNodeFirstMatchChild.LocalName == "CodeGroup" 
						&& xmlNodeFirstMatchChild.Attributes != null 
						&& xmlNodeFirstMatchChild.Attributes ["class"] != null
						&& xmlNodeFirstMatchChild.Attributes ["class"].Value == "FirstMatchCodeGroup") 
					{   
						for (int j=0; j<xmlNodeFirstMatchChild.ChildNodes.Count; ++j) 
						{
							XmlNode xmlNodeChild = xmlNodeFirstMatchChild.ChildNodes [j];
							if (xmlNodeChild.Attributes != null 
								&& xmlNodeChild.Attributes ["Name"] != null 
								&& xmlNodeChild.Attributes ["Name"].Value == "Barcode4NET") 
							{
								try 
								{
									xmlNodeFirstMatchChild.RemoveChild (xmlNodeChild);
									
									config.Save (sFilePath);
									sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
									sContent.Append ("The <CodeGroup> element for Barcode4NET has been removed.\r\n");
								}
								catch (Exception ex) 
								{
									sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
									sContent.Append ("Error: " + ex.Message);
								}
								// Ok, stop here
								return;
							}
						}
					}
				}
			}
			// The file is not saved when no matching code group was found.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No <CodeGroup> element has been found for Barcode4NET.\r\n");
		}	

		/// <summary>
		/// Reverses UpdateConfigRSExtensions2005 by scanning every ReportItems section under
		/// Extensions, removing every child with the matching Name, and dropping sections left with
		/// no children. The file is saved only if at least one item was removed.
		/// </summary>
		private void DowngradeConfigRSExtensions2005 (string sFilePath) 
		{
			sContent.Append ("\r\n");
			if (!CheckAndBackupFile (sFilePath)) 
			{
				return;
			}

			XmlDocument config = new XmlDocument ();
			config.XmlResolver = null;
			try
			{
				config.Load (sFilePath);
			}
			catch (Exception ex) 
			{
				sContent.Append ("File \"" + sFilePath + "\" can not be loaded.\r\n");
				sContent.Append ("Error: " + ex.Message);
				return;
			}

			// Declared outside the section loop, so the flag stays true once any section had a
			// match. From then on, every later-processed section that has no children left is also
			// removed.
			bool bReportItemFound = false;
			XmlNode xmlNodeExtensions2005 = config.DocumentElement.SelectSingleNode ("Extensions");
			if (xmlNodeExtensions2005 != null)
			{
				// Remove every report item that refers to Barcode4NET, and report items sections left empty
				XmlNodeList xmlnlReportItems = xmlNodeExtensions2005.SelectNodes ("ReportItems");
				// Walks the sections from last to first, so that removing a section does not
				// disturb the positions of those still to be visited.
				for (int i=xmlnlReportItems.Count-1; i>=0; --i) 
				{
					XmlNodeList xmlnlReportItemsChildren = xmlnlReportItems [i].ChildNodes;
					// Children are also removed from last to first, because ChildNodes is live and
					// removal shifts the later siblings down.
					for (int j=xmlnlReportItemsChildren.Count-1; j>=0; --j) 
					{
						if (xmlnlReportItemsChildren [j].Attributes != null 
							&& xmlnlReportItemsChildren [j].Attributes ["Name"] != null 
							&& xmlnlReportItemsChildren [j].Attributes ["Name"].Value == "Barcode4NET") 
						{
							xmlnlReportItems [i].RemoveChild (xmlnlReportItemsChildren [j]);
							bReportItemFound = true;
						}
					}
					// Example: if one section holds only the matching item, it becomes empty after
					// removal and is itself taken out of Extensions.
					if (bReportItemFound && xmlnlReportItems [i].ChildNodes.Count == 0)
					{
						xmlNodeExtensions2005.RemoveChild (xmlnlReportItems [i]);
					}
				}

				// Save once, after every section has been processed.
				if (bReportItemFound) 
				{
					try 
					{
						config.Save (sFilePath);
						sContent.Append ("File \"" + sFilePath + "\" has been updated with success.\r\n");
						// Removing items from several sections still produces a single message
						// line.
						sContent.Append ("The <ReportItem> element for Barcode4NET has been removed.\r\n");
					}
					catch (Exception ex)
					{
						sContent.Append ("File \"" + sFilePath + "\" could not be updated.\r\n");
						sContent.Append ("Error: " + ex.Message);
					}
					return;
				} 
			}
			// Reached when the root has no Extensions child or when no section contained a
			// matching ReportItem.
			sContent.Append ("File \"" + sFilePath + "\" has not been updated. No <ReportItem> element has been found for Barcode4NET.\r\n");
		}	

		#endregion
	}
}
