/*
 * Property-grid editor for BarcodeSymbology values. It asks for a drop-down whenever a context is
 * present. EditValue builds a BarcodeSymbologyEditorControl, copies the current value into its
 * list, and waits in DropDownControl until the control closes. It then returns the symbology
 * selected in the list. Missing context, provider or editor service falls back to the base editor.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GARSALIX.Barcode4NET;

namespace Barcode4NET.Windows
{
	/// <summary>
	/// Summary description for BarcodeSymbologyEditor.
	/// </summary>
	internal class BarcodeSymbologyEditor : System.Drawing.Design.UITypeEditor
	{
		public BarcodeSymbologyEditor() : base()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			if (context == null)
			{
				return base.GetEditStyle (context);
			}
			return UITypeEditorEditStyle.DropDown;
		}

		public override  System.Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && provider != null)
			{
				IWindowsFormsEditorService editorService = (IWindowsFormsEditorService) provider.GetService (typeof (IWindowsFormsEditorService));

				if (editorService != null)
				{
					BarcodeSymbologyEditorControl BarcodeSymbologyEditor = new BarcodeSymbologyEditorControl(editorService);
					// Unboxing cast: null or a non-BarcodeSymbology value throws here.
					BarcodeSymbologyEditor.Value = (BarcodeSymbology)value;
					editorService.DropDownControl(BarcodeSymbologyEditor);
					// Reads the list's current symbology, so closing without a new choice returns
					// the value set above.
					return BarcodeSymbologyEditor.Value;
				}
			}
			return base.EditValue (context, provider, value);
		}
	}
}
