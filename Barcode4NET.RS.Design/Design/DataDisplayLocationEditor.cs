/*
 * Lets a property grid edit a BarcodeTextLocation value through a drop-down. When the grid
 * supplies a context, the edit style is a drop-down. EditValue gets the editor service, seeds a
 * DataDisplayLocationEditorControl with the current value, shows it, and returns the control's
 * value after the drop-down closes. If no button was clicked, that returned value is the original
 * one.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using GARSALIX.Barcode4NET;

namespace GARSALIX.Barcode4NET.WinControls.Design
{
// HRI location editor class
	internal class DataDisplayLocationEditor : UITypeEditor
	{
		public DataDisplayLocationEditor()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle( System.ComponentModel.ITypeDescriptorContext context )
		{
			if ( context == null )
				return base.GetEditStyle( context );

			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue( System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value )
		{
			if ( context != null && provider != null )
			{
				IWindowsFormsEditorService editorService = ( IWindowsFormsEditorService )provider.GetService( typeof( IWindowsFormsEditorService ) );
				if ( editorService != null )
				{
					// intialize editor control
					DataDisplayLocationEditorControl dataDisplayLocationEditor = new DataDisplayLocationEditorControl( editorService );
					// The unboxing cast requires value to be a BarcodeTextLocation; any other
					// type, or null, throws.
					dataDisplayLocationEditor.Value = ( BarcodeTextLocation )value;

					// show editor
					editorService.DropDownControl( dataDisplayLocationEditor );

					// return the selected value
					return dataDisplayLocationEditor.Value;
				}
			}

			// Used when the context, the provider or the editor service is missing.
			return base.EditValue( context, provider, value );
		}
	}
}
