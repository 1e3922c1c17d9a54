/*
 * Supplies the smart-tag panel of the web BarcodeView at design time. The panel shows a Barcode
 * header with Symbology and Data entries, whose getters read the control and whose setters write
 * through its property descriptors.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

namespace GARSALIX.Barcode4NET.WebControls.Design
{
	/// <summary>
	/// The smart tag of the web BarcodeView (the web copy of the WinForms BarcodeViewDesignerActionList).
	/// </summary>
	internal class BarcodeViewDesignerActionList : DesignerActionList
	{
		public BarcodeViewDesignerActionList(IComponent component) : base(component)
		{
			// Keeps the panel from opening on its own when the control is dropped on the page.
			this.AutoShow = false;
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();
			items.Add(new DesignerActionHeaderItem("Barcode"));
			// The first argument must match a property name on this class, since the panel binds
			// to it by name.
			items.Add(new DesignerActionPropertyItem("Symbology", "Symbology", "Barcode", "Indicates the type of the barcode displayed in the control."));
			items.Add(new DesignerActionPropertyItem("Data", "Data", "Barcode", "The data encoded as barcode."));
			return items;
		}

		[Editor("Barcode4NET.Windows.BarcodeSymbologyEditor, Barcode4NET.Windows", typeof(System.Drawing.Design.UITypeEditor))]
		public BarcodeSymbology Symbology
		{
			get
			{
				return this.BarcodeView.Symbology;
			}
			set
			{
				// Setting through the property descriptor, instead of on the control, lets the
				// designer host be notified of the change.
				TypeDescriptor.GetProperties(this.BarcodeView)["Symbology"].SetValue(this.BarcodeView, value);
			}
		}

		public string Data
		{
			get
			{
				return this.BarcodeView.Data;
			}
			set
			{
				TypeDescriptor.GetProperties(this.BarcodeView)["Data"].SetValue(this.BarcodeView, value);
			}
		}

		/// <summary>
		/// An as-cast, so it yields null when the component is not a BarcodeView.
		/// </summary>
		private BarcodeView BarcodeView
		{
			get
			{
				return this.Component as BarcodeView;
			}
		}
	}
}
