/*
 * Tests the Windows Forms controls, their design-time editors and action lists, and the
 * BarcodeExplorer form, all without a property grid or a shown window. EditorHost stands in for
 * the grid: each editor gets it as both context and service provider, and it passes the drop-down
 * control to a callback that clicks or selects as a user would. Protected and private members are
 * reached by reflection: OnClick and OnKeyPress, form fields such as cbxSymbology and
 * lblControlVersion, and MainForm_Load. Renaming those members breaks these tests. Most
 * BarcodeView and BarcodeTextBox tests switch symbology and check that data and settings move to
 * the new barcode object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Barcode4NET.Windows;
using GARSALIX.Barcode4NET;
using GARSALIX.Barcode4NET.WinControls;
using GARSALIX.Barcode4NET.WinControls.Design;
using Xunit;

namespace Barcode4NET.Tests
{
	// Barcode4NET.Windows (BarcodeView, BarcodeTextBox, designers, drop-down editors, AboutForm) and BarcodeExplorer.
	public class WinFormsTests
	{
		// Plays the property grid: hands the editor's drop-down control to `pick`, which clicks in it as a user would.
		class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			readonly Action<Control> pick;
			/// <summary>
			/// Counts CloseDropDown calls. The editor tests expect exactly one after a click.
			/// </summary>
			public int Closed;
			public EditorHost(Action<Control> pick) { this.pick = pick; }
			/// <summary>
			/// pick runs before DropDownControl returns, so the click has already happened when the
			/// editor reads its result.
			/// </summary>
			public void DropDownControl(Control control) { pick(control); }
			public void CloseDropDown() { Closed++; }
			/// <summary>
			/// Any modal dialog an editor opens counts as cancelled.
			/// </summary>
			public DialogResult ShowDialog(Form dialog) { return DialogResult.Cancel; }
			/// <summary>
			/// Editors ask the provider for IWindowsFormsEditorService, and this object answers
			/// with itself.
			/// </summary>
			public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
			public IContainer Container { get { return null; } }
			public object Instance { get { return null; } }
			public PropertyDescriptor PropertyDescriptor { get { return null; } }
			public bool OnComponentChanging() { return true; }
			public void OnComponentChanged() { }
		}

		/// <summary>
		/// Only direct children are searched. tag.Equals(c.Tag) never matches a null or non-string
		/// Tag. The protected OnClick is invoked by reflection to raise Click on a window that is
		/// never shown.
		/// </summary>
		static void ClickButtonTagged(Control parent, string tag)
		{
			foreach (Control c in parent.Controls)
				if (c is Button && tag.Equals(c.Tag))
					typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		static object Get(object o, string property)
		{
			return o.GetType().GetProperty(property).GetValue(o, null);
		}

		[Fact]
		public void BarcodeView_SymbologySwitchKeepsDataThatTheNewSymbologyRejects()
		{
			BarcodeView view = new BarcodeView();
			Assert.IsType<Code39Barcode>(view.Barcode);
			Assert.Equal("0123456789", view.Barcode.Data);

			view.Symbology = BarcodeSymbology.Ean13;   // 10 digits: not an EAN-13, kept aside
			Assert.IsType<EAN13Barcode>(view.Barcode);
			// The control still reports the text that EAN-13 rejected. Switching to Code 128B then
			// applies it to the new barcode.
			Assert.Equal("0123456789", view.Data);
			view.Symbology = BarcodeSymbology.Code128B;
			Assert.Equal("0123456789", view.Barcode.Data);

			view.Symbology = BarcodeSymbology.Ean13;
			// Data set while EAN-13 is active is also kept aside, and Code 39 takes it up on the
			// next switch.
			view.Data = "ABC";
			view.Symbology = BarcodeSymbology.Code39;
			Assert.Equal("ABC", view.Barcode.Data);
			Assert.Equal(BarcodeSymbology.Code39, view.Symbology);

			// Shared settings such as the quiet zone are copied to each new barcode object.
			view.LeftQuietZone = 7;
			view.Symbology = BarcodeSymbology.DataMatrix;
			Assert.Equal(7, view.Barcode.LeftQuietZone);
		}

		// Each per-symbology property reaches its barcode when set, and again after switching away and back.
		[Theory]
		[InlineData(BarcodeSymbology.Code128B, "DataDisplayLocation", BarcodeTextLocation.AboveEmbedded, "DataDisplayLocation")]
		[InlineData(BarcodeSymbology.Code93, "EnableCheckSum", false, "EnableCheckSum")]
		[InlineData(BarcodeSymbology.Codabar, "DisplayCheckSum", true, "DisplayCheckSum")]
		[InlineData(BarcodeSymbology.CodablockF, "CodablockFRows", 5, "Rows")]
		[InlineData(BarcodeSymbology.CodablockF, "CodablockFColumns", 9, "Columns")]
		[InlineData(BarcodeSymbology.Code16K, "Code16KRows", 6, "Rows")]
		[InlineData(BarcodeSymbology.Code39Extended, "Code39WideToNarrowRatio", 2.5f, "WideToNarrowRatio")]
		[InlineData(BarcodeSymbology.DataMatrix, "DataMatrixSymbolSize", DataMatrixSymbolSize.Size20x20, "SymbolSize")]
		[InlineData(BarcodeSymbology.DataMatrix, "DataMatrixEncoding", DataMatrixEncoding.Base256, "Encoding")]
		[InlineData(BarcodeSymbology.Ean128, "EAN128ApplicationIdentifier", "01", "ApplicationIdentifier")]
		[InlineData(BarcodeSymbology.Jan13, "EANSupplement", "12", "Supplement")]
		[InlineData(BarcodeSymbology.UpcA, "EANSupplementDisplayLocation", BarcodeTextLocation.Below, "SupplementDisplayLocation")]
		[InlineData(BarcodeSymbology.Isbn, "EANSupplementYDimension", 150f, "SupplementYDimension")]
		[InlineData(BarcodeSymbology.MicroPdf417, "MicroPDF417SymbolSize", MicroPDF417SymbolSize.Size11x2, "SymbolSize")]
		[InlineData(BarcodeSymbology.Pdf417, "Pdf417Rows", 7, "Rows")]
		[InlineData(BarcodeSymbology.Pdf417, "Pdf417Columns", 4, "Columns")]
		[InlineData(BarcodeSymbology.Pdf417, "Pdf417ErrorCorrectionLevel", PDF417ErrorCorrectionLevel.Level3, "ErrorCorrectionLevel")]
		[InlineData(BarcodeSymbology.Pdf417, "Pdf417DataCompactionMode", PDF417DataCompactionMode.Byte, "CompactionMode")]
		[InlineData(BarcodeSymbology.Pharmacode, "PharmacodeWideToNarrowRatio", 2f, "WideToNarrowRatio")]
		[InlineData(BarcodeSymbology.Pharmacode, "PharmacodeBarSpacing", 30f, "BarSpacing")]
		public void BarcodeView_PerSymbologyPropertyReachesItsBarcode(BarcodeSymbology symbology, string property, object value, string barcodeProperty)
		{
			BarcodeView view = new BarcodeView();
			view.Symbology = symbology;
			// Sets the control property by name, then checks the matching property on the barcode.
			// After a switch to Code 128C the control still reports the value, and switching back
			// hands it to the new barcode.
			typeof(BarcodeView).GetProperty(property).SetValue(view, value, null);
			Assert.Equal(value, Get(view.Barcode, barcodeProperty));

			view.Symbology = BarcodeSymbology.Code128C;
			Assert.Equal(value, Get(view, property));
			view.Symbology = symbology;
			Assert.Equal(value, Get(view.Barcode, barcodeProperty));
		}

		/// <summary>
		/// Makes the protected OnKeyPress callable. Handled == true means the box refused the key.
		/// </summary>
		class KeyBox : BarcodeTextBox
		{
			public bool Refuses(char c)
			{
				KeyPressEventArgs e = new KeyPressEventArgs(c);
				OnKeyPress(e);
				return e.Handled;
			}
		}

		[Fact]
		public void BarcodeTextBox_RefusesALetterInAnEan13Box()
		{
			KeyBox box = new KeyBox();
			box.Symbology = BarcodeSymbology.Ean13;
			Assert.IsType<EAN13Barcode>(box.Barcode);
			Assert.True(box.Refuses('A'));
			Assert.False(box.Refuses('7'));
			// Backspace must pass even in a digits-only box.
			Assert.False(box.Refuses('\b'));
		}

		[Fact]
		public void BarcodeTextBox_KeepsItsTextAsDataAcrossSymbologies()
		{
			BarcodeTextBox box = new BarcodeTextBox();
			box.Text = "AB-12";
			Assert.Equal("AB-12", box.Barcode.Data);

			box.Text = "0123456789";
			box.Symbology = BarcodeSymbology.Ean13;   // rejects it: the box keeps the text
			Assert.Equal("0123456789", box.Text);
			box.Symbology = BarcodeSymbology.Code128B;
			Assert.Equal("0123456789", box.Text);
			Assert.Equal("0123456789", box.Barcode.Data);

			box.TopQuietZone = 7;
			// Code 16K barcodes get the quiet zone set earlier, like the other symbologies.
			box.Symbology = BarcodeSymbology.Code16K;
			Assert.Equal(7, box.Barcode.TopQuietZone);
		}

		[Theory]
		[InlineData(1, true)]
		[InlineData(31, false)]
		public void BarcodeTextBox_Pdf417ColumnsRangeIsOneToThirty(int columns, bool accepted)
		{
			BarcodeTextBox box = new BarcodeTextBox();
			if (accepted)
			{
				box.Pdf417Columns = columns;
				Assert.Equal(columns, box.Pdf417Columns);
			}
			else
				Assert.Throws<ArgumentOutOfRangeException>(() => box.Pdf417Columns = columns);
		}

		[Fact]
		public void RotationEditor_ReturnsTheClickedAngle()
		{
			EditorHost host = new EditorHost(c => ClickButtonTagged(c, "270"));
			object result = new BarcodeRotationEditor().EditValue(host, host, BarcodeRotation.NoRotation);
			Assert.Equal(BarcodeRotation.Rotation270Degrees, result);
			Assert.Equal(1, host.Closed);
		}

		[Fact]
		public void TextLocationEditor_ReturnsTheClickedLocation()
		{
			EditorHost host = new EditorHost(c => ClickButtonTagged(c, "AboveEmbedded"));
			object result = new TextLocationEditor().EditValue(host, host, BarcodeTextLocation.Below);
			Assert.Equal(BarcodeTextLocation.AboveEmbedded, result);
			Assert.Equal(1, host.Closed);
		}

		[Fact]
		public void SymbologyEditor_ReturnsTheSymbologyPickedInTheList()
		{
			int items = 0;
			EditorHost host = new EditorHost(c =>
			{
				// The drop-down holds a ListBox of SymbologyItem entries. The item whose Symbology
				// is Pdf417 is selected, and the editor returns that selection.
				ListBox list = (ListBox)c.Controls[0];
				items = list.Items.Count;
				for (int i = 0; i < items; i++)
					if (((GARSALIX.Barcode4NET.WinControls.Design.SymbologyItem)list.Items[i]).Symbology == BarcodeSymbology.Pdf417)
						list.SelectedIndex = i;
			});
			object result = new BarcodeSymbologyEditor().EditValue(host, host, BarcodeSymbology.Code39);
			Assert.Equal(BarcodeSymbology.Pdf417, result);
			Assert.Equal(45, items);
		}

		[Fact]
		public void AboutForm_Opens()
		{
			using (AboutForm about = new AboutForm())
			{
				// Shown and pumped once so the form's load code runs before the icon and version
				// label are read.
				about.Show();
				Application.DoEvents();
				Assert.NotNull(about.Icon);
				Label version = (Label)typeof(AboutForm).GetField("lblControlVersion", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(about);
				Assert.Contains("Barcode4NET.Windows.dll, ", version.Text);
				about.Close();
			}
		}

		[Theory]
		[InlineData(BarcodeSymbology.Jan13, true)]
		[InlineData(BarcodeSymbology.Code39, false)]
		public void BarcodeViewActionList_ShowsTheEanSectionForEanBarcodes(BarcodeSymbology symbology, bool shown)
		{
			BarcodeView view = new BarcodeView();
			view.Symbology = symbology;
			bool found = false;
			// The EAN/UPC header is found by its display name among the sorted action items.
			foreach (DesignerActionItem item in new BarcodeViewDesignerActionList(view).GetSortedActionItems())
				found |= item is DesignerActionHeaderItem && item.DisplayName == "Symbology - EAN/UPC based barcodes";
			Assert.Equal(shown, found);
		}

		[Fact]
		public void BarcodeTextBoxActionList_TextColorSetsBarcodeTextColor()
		{
			BarcodeTextBox box = new BarcodeTextBox();
			new BarcodeTextBoxDesignerActionList(box).TextColor = Color.Red;
			Assert.Equal(Color.Red, box.BarcodeTextColor);
		}

		class Protectable : Barcode4NET.Windows.ProtectableCollectionBase { }

		[Fact]
		public void ProtectableCollection_RefusesChangesOnceProtected()
		{
			// Adding through IList works before SetProtected. After it, Add fails with the
			// E_CollectionReadOnly message, Clear fails too, and the one item stays.
			Protectable list = new Protectable();
			((IList)list).Add("a");
			list.SetProtected();
			Exception e = Assert.ThrowsAny<Exception>(() => ((IList)list).Add("b"));
			Assert.Contains("E_CollectionReadOnly", e.Message);
			Assert.ThrowsAny<Exception>(() => list.Clear());
			Assert.Single(list);
		}

		// BarcodeExplorer: every entry of the symbology combo reaches the view; Code 39 Extended and JAN-13 get their groups.
		[Fact]
		public void BarcodeExplorer_SwitchesThroughEverySymbology()
		{
			using (BarcodeExplorer.MainForm form = new BarcodeExplorer.MainForm())
			{
				// not shown: another test's modal dialog would disable a shown form (and so its groups)
				typeof(BarcodeExplorer.MainForm).GetMethod("MainForm_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
				// Reads the form's private fields by name.
				Func<string, Control> get = name => (Control)typeof(BarcodeExplorer.MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				ComboBox symbologies = (ComboBox)get("cbxSymbology");
				BarcodeView view = (BarcodeView)get("barcodeView");
				Assert.Equal(BarcodeSymbology.Code39, view.Symbology);
				Assert.Equal("0123456789", view.Barcode.Data);

				foreach (string name in Enum.GetNames(typeof(BarcodeSymbology)))
				{
					// Combo items are the enum names, so each name is selected and DoEvents lets
					// the change handlers run. The data stays "0123456789" through every
					// symbology, including those that reject it.
					symbologies.SelectedItem = name;
					Application.DoEvents();
					Assert.Equal(name, view.Symbology.ToString());
					Assert.Equal("0123456789", view.Data);
					if (name == "Code39Extended")
						Assert.True(get("gbxCode39").Enabled);
					if (name == "Jan13")
						Assert.True(get("gbxEanUpc").Enabled);
				}
				// The status label must read "Ready" after all the switches.
				Assert.Equal("Ready", get("lblStatus").Text);
			}
		}
	}
}
