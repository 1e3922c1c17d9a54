/*
 * Provides design-time support for the barcode text box: a smart-tag action list built over the
 * component, and a context-menu verb that opens the About form.
 */
namespace GARSALIX.Barcode4NET.WinControls.Design
{
    using System;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    internal class BarcodeTextBoxDesigner : ControlDesigner
    {
        /// <summary>
        /// Builds a new collection each time the designer asks for it, holding one action list for
        /// the designed component.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                return new DesignerActionListCollection { new BarcodeTextBoxDesignerActionList(this.Component) };
            }
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerb[] value = new DesignerVerb[1];
                // Clicking the verb calls ShowAboutDialog, which shows the form modally.
                value[0] = new DesignerVerb("About Barcode4NET ...", new EventHandler(this.ShowAboutDialog));
                return new DesignerVerbCollection(value);
            }
        }

        protected void ShowAboutDialog(object sender, EventArgs e)
        {
            global::Barcode4NET.Windows.AboutForm aboutForm = new global::Barcode4NET.Windows.AboutForm();
            aboutForm.ShowDialog();
        }
    }
}
