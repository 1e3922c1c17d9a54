/*
 * Provides design-surface behaviour for the BarcodeView web control: a smart-tag action list, an
 * About verb and preview markup. For the preview, it renders the control's barcode to a GIF in the
 * temp folder under a file name fixed at construction, so each refresh overwrites the same file.
 * It then returns an img tag that points at that path, sized in 96 dpi pixels.
 */
using System;
using System.Web.UI.Design;

using GARSALIX.Barcode4NET.WebControls;

namespace GARSALIX.Barcode4NET.WebControls.Design
{
	#region BarcodeViewDesigner

	public class BarcodeViewDesigner : ControlDesigner
	{
		#region Constructor

		public BarcodeViewDesigner()
		{
			// A GUID in N format, 32 hex digits without dashes, gives each designer instance its
			// own file name.
			string tempFileName = System.IO.Path.GetTempPath() + System.Guid.NewGuid().ToString("N") + ".gif";
			_imageFileName = tempFileName;
		}

		#endregion

		#region DesignerActionLists

		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			get
			{
				System.ComponentModel.Design.DesignerActionListCollection actionLists = new System.ComponentModel.Design.DesignerActionListCollection();
				actionLists.Add(new BarcodeViewDesignerActionList(Component));
				return actionLists;
			}
		}

		#endregion

		#region Designer verbs

		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				System.ComponentModel.Design.DesignerVerb[] verbs = new System.ComponentModel.Design.DesignerVerb[1];
				verbs[0] = new System.ComponentModel.Design.DesignerVerb("About Barcode4NET ...", new EventHandler(OnAboutVerb));
				return new System.ComponentModel.Design.DesignerVerbCollection(verbs);
			}
		}

		protected void OnAboutVerb(object sender, EventArgs e)
		{
			global::Barcode4NET.Windows.AboutForm frm = new global::Barcode4NET.Windows.AboutForm();
			frm.ShowDialog();
		}

		#endregion

		#region Fields

		private string _imageFileName;

		#endregion

		#region Implementation

		public override string GetDesignTimeHtml()
		{
			BarcodeView barcodeView = (BarcodeView)Component;
			float resolution = barcodeView.Resolution;
			Barcode bc = barcodeView.Barcode;
			
			// A blank serial number is filled from the registry, keyed by this assembly's major
			// and minor version joined by a dot, before the barcode is rendered.
			if (bc.SerialNumber.Trim().Length == 0) {
				Version clientVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				bc.SerialNumber = global::Barcode4NET.Licensing.LicenseValidator.ReadRegistryLicense("Web", clientVersion.Major + "." + clientVersion.Minor);
			}

			System.Drawing.Bitmap img = bc.GetImage(resolution);
			// Converts the pixel size at the control's resolution into 96 dpi display pixels. For
			// example, a 600 by 300 image at 300 dpi becomes 192 by 96.
			int width = (int) Math.Round(((double) img.Width * 96.0F / resolution));
			int height = (int) Math.Round(((double) img.Height * 96.0F / resolution));
			img.Save(_imageFileName, System.Drawing.Imaging.ImageFormat.Gif);
			img.Dispose();
			
			// Invariant culture keeps the width and height free of locale-specific number
			// formatting.
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "<img border=\"0\" width=\"{0}\" height=\"{1}\" src=\"{2}\" />", width, height, _imageFileName);
		}

		#endregion
	}

	#endregion
}
