/*
 * Property-grid editor for BarcodeRotation values. With a context it asks for a drop-down.
 * EditValue seeds a BarcodeRotationEditorControl with the current value and blocks in
 * DropDownControl until the control closes the drop-down, then returns the control's Value.
 * Without a context, a provider or an editor service, it hands the call to the base editor.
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
	/// Summary description for BarcodeRotationEditor.
	/// </summary>
	internal class BarcodeRotationEditor : System.Drawing.Design.UITypeEditor
	{
		public BarcodeRotationEditor() : base()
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

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && provider != null)
			{
				IWindowsFormsEditorService editorService = (IWindowsFormsEditorService) provider.GetService (typeof (IWindowsFormsEditorService));

				if (editorService != null)
				{
					BarcodeRotationEditorControl BarcodeRotationEditor = new BarcodeRotationEditorControl(editorService);
					// Unboxing cast: a null value or a value of another type throws here.
					BarcodeRotationEditor.Value = (BarcodeRotation) value;
					editorService.DropDownControl(BarcodeRotationEditor);
					// If the drop-down is dismissed without a button click, this is still the
					// seeded value, so the property is left unchanged.
					return BarcodeRotationEditor.Value;
				}
			}
			return base.EditValue (context, provider, value);
		}
	}
}
