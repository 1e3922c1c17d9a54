namespace barcode4net_symbol00
{
    using GARSALIX.Barcode4NET.WinControls.Design;
    using System;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    internal class barcode4net_symbol07 : ControlDesigner
    {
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
                value[0] = new DesignerVerb("About Barcode4NET ...", new EventHandler(this.ShowAboutDialog));
                return new DesignerVerbCollection(value);
            }
        }

        protected void ShowAboutDialog(object sender, EventArgs e)
        {
            Barcode4NET.Windows.AboutForm aboutForm = new Barcode4NET.Windows.AboutForm();
            aboutForm.ShowDialog();
        }
    }
}
