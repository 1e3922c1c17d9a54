using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using GARSALIX.Barcode4NET;
using barcode4net_symbol09 = barcode4net_symbol00.DataDisplayLocationEditorControl;

namespace barcode4net_symbol00
{
// HRI location editor class
	internal class TextLocationDropDownEditor : UITypeEditor
	{
		public TextLocationDropDownEditor()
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
					barcode4net_symbol09 dataDisplayLocationEditor = new barcode4net_symbol09( editorService );
					dataDisplayLocationEditor.Value = (BarcodeTextLocation)value;

					// show editor
					editorService.DropDownControl( dataDisplayLocationEditor );

					// return the selected value
					return dataDisplayLocationEditor.Value;
				}
			}

			return base.EditValue( context, provider, value );
		}
	}
}
