/*
 * Designer for the barcode view control. It gives the design surface one smart-tag action list
 * built on the designed component, and one About verb that opens AboutForm as a modal dialog.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using Barcode4NET.Windows;

namespace GARSALIX.Barcode4NET.WinControls.Design
{
	class BarcodeViewDesigner : ControlDesigner
	{
		public BarcodeViewDesigner()
		{
			;
		}

		public override DesignerActionListCollection ActionLists
		{
			get
			{
				DesignerActionListCollection items = new DesignerActionListCollection();
				// Each read of ActionLists builds a new list that wraps the current component.
				items.Add(new GARSALIX.Barcode4NET.WinControls.Design.BarcodeViewDesignerActionList(this.Component));
				return items;
			}
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				DesignerVerb[] verbs = new DesignerVerb[1] {
				 new DesignerVerb("About Barcode4NET ...", new EventHandler(OnAbout))
				 };
				return new DesignerVerbCollection(verbs);
			}

		}

		protected void OnAbout(object sender, EventArgs e)
		{
			AboutForm frmAbout = new AboutForm();
			frmAbout.ShowDialog();
		}
	}
}
