/*
 * Provides a drop-down editor for BarcodeTextLocation values in the designer. GetEditStyle reports
 * DropDown whenever a context is given. EditValue hosts a DataDisplayLocationEditorControl in the
 * editor service's drop-down, seeds it with the current value, and returns the control's value
 * once the blocking DropDownControl call closes.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;

#endregion

namespace GARSALIX.Barcode4NET.WinControls.Design
{
	internal class TextLocationEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(
			ITypeDescriptorContext context)
		{
			if (context == null)
			{
				return base.GetEditStyle(context);
			}

			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(
			ITypeDescriptorContext context,
			IServiceProvider provider,
			object value)
		{
			if (context != null && provider != null)
			{
				IWindowsFormsEditorService editorService =
					(IWindowsFormsEditorService)
					provider.GetService(typeof(IWindowsFormsEditorService));

				if (editorService != null)
				{
					DataDisplayLocationEditorControl control = new DataDisplayLocationEditorControl(editorService);

					control.Value = (
						(GARSALIX.Barcode4NET.BarcodeTextLocation)value);

					editorService.DropDownControl(control);
					return control.Value;
				}
			}
			return base.EditValue(context, provider, value);
		}
	}
}
