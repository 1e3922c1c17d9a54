/*
 * Offers the five text positions as buttons around a striped sample barcode and reports the one
 * clicked. The Above button is docked to the top, Below and None are docked to the bottom, and the
 * two embedded buttons are anchored between them. The editor sets Value before showing the
 * control, and the Load handler then highlights the matching button. A click parses that button's
 * Tag into Value and closes the drop-down through the editor service, which ends DropDownControl
 * in the calling editor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using GARSALIX.Barcode4NET;

namespace GARSALIX.Barcode4NET.WinControls.Design
{
	// visualy shows the enum values and notifies the property grid of changes
	internal class DataDisplayLocationEditorControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button btnNone;
		private System.Windows.Forms.Button btnBelow;
		private System.Windows.Forms.Button btnAbove;
		private System.Windows.Forms.Button btnAboveEmbedded;
		private System.Windows.Forms.Button btnBelowEmbedded;
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc;
		/// <summary>
		/// Starts as BelowEmbedded and is replaced by the editor's assignment. It must be set
		/// before Load runs, because only Load shows it on the buttons.
		/// </summary>
		private BarcodeTextLocation textLocation;

		public DataDisplayLocationEditorControl( System.Windows.Forms.Design.IWindowsFormsEditorService editorService )
		{
			InitializeComponent();
			edSvc = editorService;
			textLocation = BarcodeTextLocation.BelowEmbedded;
		}

		public BarcodeTextLocation Value
		{
			get
			{
				return textLocation;
			}
			set
			{
				textLocation = value;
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
			this.btnNone = new System.Windows.Forms.Button();
			this.btnBelow = new System.Windows.Forms.Button();
			this.btnAbove = new System.Windows.Forms.Button();
			this.btnAboveEmbedded = new System.Windows.Forms.Button();
			this.btnBelowEmbedded = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnNone
			// 
			this.btnNone.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 69 ) ), ( ( System.Byte )( 85 ) ), ( ( System.Byte )( 95 ) ) );
			this.btnNone.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNone.Location = new System.Drawing.Point( 0, 100 );
			this.btnNone.Name = "btnNone";
			this.btnNone.Size = new System.Drawing.Size( 140, 20 );
			this.btnNone.TabIndex = 5;
			this.btnNone.Tag = "None";
			this.btnNone.Text = "None";
			this.btnNone.Click += new System.EventHandler( this.button_Click );
			// 
			// btnBelow
			// 
			this.btnBelow.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 69 ) ), ( ( System.Byte )( 85 ) ), ( ( System.Byte )( 95 ) ) );
			this.btnBelow.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.btnBelow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBelow.Location = new System.Drawing.Point( 0, 80 );
			this.btnBelow.Name = "btnBelow";
			this.btnBelow.Size = new System.Drawing.Size( 140, 20 );
			this.btnBelow.TabIndex = 4;
			this.btnBelow.Tag = "Below";
			this.btnBelow.Click += new System.EventHandler( this.button_Click );
			// 
			// btnAbove
			// 
			this.btnAbove.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 69 ) ), ( ( System.Byte )( 85 ) ), ( ( System.Byte )( 95 ) ) );
			this.btnAbove.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnAbove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAbove.Location = new System.Drawing.Point( 0, 0 );
			this.btnAbove.Name = "btnAbove";
			this.btnAbove.Size = new System.Drawing.Size( 140, 20 );
			this.btnAbove.TabIndex = 1;
			this.btnAbove.Tag = "Above";
			this.btnAbove.Click += new System.EventHandler( this.button_Click );
			// 
			// btnAboveEmbedded
			// 
			this.btnAboveEmbedded.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnAboveEmbedded.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 69 ) ), ( ( System.Byte )( 85 ) ), ( ( System.Byte )( 95 ) ) );
			this.btnAboveEmbedded.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAboveEmbedded.Location = new System.Drawing.Point( 30, 20 );
			this.btnAboveEmbedded.Name = "btnAboveEmbedded";
			this.btnAboveEmbedded.Size = new System.Drawing.Size( 80, 20 );
			this.btnAboveEmbedded.TabIndex = 2;
			this.btnAboveEmbedded.Tag = "AboveEmbedded";
			this.btnAboveEmbedded.Click += new System.EventHandler( this.button_Click );
			// 
			// btnBelowEmbedded
			// 
			this.btnBelowEmbedded.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
						| System.Windows.Forms.AnchorStyles.Right ) ) );
			this.btnBelowEmbedded.BackColor = System.Drawing.Color.FromArgb( ( ( System.Byte )( 69 ) ), ( ( System.Byte )( 85 ) ), ( ( System.Byte )( 95 ) ) );
			this.btnBelowEmbedded.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBelowEmbedded.Location = new System.Drawing.Point( 30, 60 );
			this.btnBelowEmbedded.Name = "btnBelowEmbedded";
			this.btnBelowEmbedded.Size = new System.Drawing.Size( 80, 20 );
			this.btnBelowEmbedded.TabIndex = 3;
			this.btnBelowEmbedded.Tag = "BelowEmbedded";
			this.btnBelowEmbedded.Click += new System.EventHandler( this.button_Click );
			// 
			// DataDisplayLocationEditorControl
			// 
			this.Controls.Add( this.btnBelowEmbedded );
			this.Controls.Add( this.btnAboveEmbedded );
			this.Controls.Add( this.btnAbove );
			this.Controls.Add( this.btnBelow );
			this.Controls.Add( this.btnNone );
			this.Name = "DataDisplayLocationEditorControl";
			this.Size = new System.Drawing.Size( 140, 120);
			this.Load += new System.EventHandler( this.DataDisplayLocationEditorControl_Load );
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.DataDisplayLocationEditorControl_Paint );
			this.ResumeLayout( false );
		}
		#endregion

		/// <summary>
		/// Fills the client area with alternating black and white vertical stripes between 1 and 3
		/// pixels wide. A new Random on each paint changes the pattern every time the control
		/// repaints. The do-while always draws at least one stripe and stops only after i passes
		/// the width, so the last stripe can extend past the edge.
		/// </summary>
		private void DataDisplayLocationEditorControl_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
		{
			// draw a background
			SolidBrush blue = new SolidBrush( Color.Black );
			SolidBrush white = new SolidBrush( Color.White );
			int i = 0;
			bool colorFlag = true;
			Random r = new Random();
			do
			{
				int randomWidth = r.Next( 3 ) + 1;
				e.Graphics.FillRectangle( colorFlag ? blue : white, i, 0, randomWidth, ClientSize.Height );
				colorFlag = !colorFlag;
				i += randomWidth;
			} 
			while ( i <= ClientSize.Width );
		}

		/// <summary>
		/// Marks the current location's button with the same color used for symbology names in
		/// SymbologyListBox, and puts sample digits on it; None gets only the color. Changing Value
		/// after Load does not update the buttons.
		/// </summary>
		private void DataDisplayLocationEditorControl_Load( object sender, System.EventArgs e )
		{
			switch ( textLocation )
			{
				case BarcodeTextLocation.Above:
					btnAbove.BackColor = System.Drawing.Color.FromArgb( 243, 117, 50 );
					btnAbove.Text = "0123456789";
					break;
				case BarcodeTextLocation.AboveEmbedded:
					btnAboveEmbedded.BackColor = System.Drawing.Color.FromArgb( 243, 117, 50 );
					btnAboveEmbedded.Text = "0123456789";
					break;
				case BarcodeTextLocation.Below:
					btnBelow.BackColor = System.Drawing.Color.FromArgb( 243, 117, 50 );
					btnBelow.Text = "0123456789";
					break;
				case BarcodeTextLocation.BelowEmbedded:
					btnBelowEmbedded.BackColor = System.Drawing.Color.FromArgb( 243, 117, 50 );
					btnBelowEmbedded.Text = "0123456789";
					break;
				case BarcodeTextLocation.None:
					btnNone.BackColor = System.Drawing.Color.FromArgb( 243, 117, 50 );
					break;
			}
		}

		private void button_Click( object sender, System.EventArgs e )
		{
			Button button = sender as Button;
			if ( button != null )
			{
				// Tag holds an enum member name and is parsed ignoring case. For example, the Tag
				// AboveEmbedded yields BarcodeTextLocation.AboveEmbedded before the drop-down is
				// closed.
				string v = button.Tag.ToString();
				textLocation = (BarcodeTextLocation)Enum.Parse( typeof( BarcodeTextLocation ), v, true );
				edSvc.CloseDropDown();
			}
		}
	}
}
