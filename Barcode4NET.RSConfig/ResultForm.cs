/*
 * A small results dialog: a read-only, multi-line text box fills the form above a Close button
 * docked to the bottom, and callers put their report into txtResult before showing it. Enter and
 * Escape both press Close, which ends the dialog with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Barcode4NET.RSConfig
{
	/// <summary>
	/// Shows the results of adding or removing the Barcode4NET settings
	/// </summary>
	public class ResultForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Internal rather than private, so code in the same assembly can set the result text
		/// directly.
		/// </summary>
		internal System.Windows.Forms.TextBox txtResult;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public ResultForm ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose; the base Form releases
		/// the child controls.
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
			this.txtResult = new System.Windows.Forms.TextBox ();
			this.btnClose = new System.Windows.Forms.Button ();
			// Layout is suspended while the controls are configured and resumed at the end, so
			// docking is not recalculated after each property change.
			this.SuspendLayout ();
			// 
			// txtResult
			// 
			this.txtResult.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtResult.Multiline = true;
			this.txtResult.Name = "txtResult";
			this.txtResult.ReadOnly = true;
			this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtResult.TabIndex = 0;
			this.txtResult.Text = "";
			// With word wrap off, long lines keep their shape and the horizontal scroll bar set
			// above becomes usable.
			this.txtResult.WordWrap = false;
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size (560, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			// 
			// ResultForm
			// 
			this.AcceptButton = this.btnClose;
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 14);
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size (560, 320);
			// The Fill text box is added before the Bottom button. Docking runs in reverse order
			// of addition, so the button claims its strip first and the text box takes what
			// remains.
			this.Controls.Add (this.txtResult);
			this.Controls.Add (this.btnClose);
			this.Font = new System.Drawing.Font ("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MinimizeBox = false;
			this.Name = "ResultForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Barcode4NET - Results";
			this.ResumeLayout (false);
		}
	}
}
