/*
 * Builds the smart-tag panel that the Windows Forms designer shows for a BarcodeTextBox.
 * GetSortedActionItems reads the control's current Symbology and assembles headers, text notes and
 * property items, adding the symbology-specific groups only when they apply. Each listed item is
 * bound by its name string to a wrapper property on this list. That wrapper reads the value live
 * from the control and writes it back through the control's PropertyDescriptor of the same name.
 * Changing Symbology asks the panel to refresh, which rebuilds the groups for the new symbology.
 */
using System;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Reflection;
using Barcode4NET.Windows;

namespace GARSALIX.Barcode4NET.WinControls.Design
{
	class BarcodeTextBoxDesignerActionList : DesignerActionList
	{
		public BarcodeTextBoxDesignerActionList(IComponent component)
			: base(component)
		{
			// With AutoShow set, the designer opens this panel on its own when the component is
			// added to the design surface, without a click on the smart-tag glyph.
			this.AutoShow = true;
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();
			// barcodeTextBox is null when the designed component is not a BarcodeTextBox; the
			// method then returns an empty collection and the panel shows nothing.
			if (this.barcodeTextBox != null)
			{
				items.Add(new DesignerActionHeaderItem("Barcode"));
				// The first argument must match a public property on this list, because the panel
				// binds to it by name; the second is the label shown. Category and description are
				// copied from the control's own property of the same name via GetCategory and
				// GetDescription.
				items.Add(new DesignerActionPropertyItem(
					"Symbology", "Symbology",
					GetCategory(this.barcodeTextBox, "Symbology"),
					this.GetDescription(this.barcodeTextBox, "Symbology")));
				items.Add(new DesignerActionPropertyItem(
					"Text", "Text",
					GetCategory(this.barcodeTextBox, "Text"),
					this.GetDescription(this.barcodeTextBox, "Text")));

				items.Add(new DesignerActionHeaderItem("Dimension"));
				// A text item attaches to the header whose name matches its category string, so
				// "Dimension" here must match the header above.
				items.Add(new DesignerActionTextItem("Properties that affect the barcode size.", "Dimension"));
				items.Add(new DesignerActionPropertyItem(
					"DimensionUnit", "Dimension Unit",
					GetCategory(this.barcodeTextBox, "DimensionUnit"),
					this.GetDescription(this.barcodeTextBox, "DimensionUnit")));
				items.Add(new DesignerActionPropertyItem(
					"XDimension", "XDimension",
					GetCategory(this.barcodeTextBox, "XDimension"),
					this.GetDescription(this.barcodeTextBox, "XDimension")));
				items.Add(new DesignerActionPropertyItem(
					"YDimension", "YDimension",
					GetCategory(this.barcodeTextBox, "YDimension"),
					this.GetDescription(this.barcodeTextBox, "YDimension")));

				// Groups are chosen from the enum's integer value: a symbology whose value is, for
				// example, 1300 passes this check (1300 < 10000) and gets the 1D group. Any value
				// of 10000 or more skips it.
				if ((int)this.barcodeTextBox.Symbology < 10000)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - 1D"));
					items.Add(new DesignerActionTextItem("Properties that affect 1D/linear barcodes.", "Symbology - 1D"));
					items.Add(new DesignerActionPropertyItem(
						"DataDisplayLocation", "Data display location",
						GetCategory(this.barcodeTextBox, "DataDisplayLocation"),
						this.GetDescription(this.barcodeTextBox, "DataDisplayLocation")));
					items.Add(new DesignerActionPropertyItem(
						"EnableCheckSum", "Enable checksum",
						GetCategory(this.barcodeTextBox, "EnableCheckSum"),
						this.GetDescription(this.barcodeTextBox, "EnableCheckSum")));
					items.Add(new DesignerActionPropertyItem(
						"DisplayCheckSum", "Display checksum",
						GetCategory(this.barcodeTextBox, "DisplayCheckSum"),
						this.GetDescription(this.barcodeTextBox, "DisplayCheckSum")));
				}
				
				// The checks below are independent ifs, not an else-chain, so one symbology can
				// collect several groups, for example the 1D group plus one of these.
				if (this.barcodeTextBox.Symbology == BarcodeSymbology.CodablockF)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - CodablockF"));
					items.Add(new DesignerActionTextItem("Properties that affect CODABLOCK F barcodes.", "Symbology - CodablockF"));
					items.Add(new DesignerActionPropertyItem(
						"CodablockFRows", "Rows",
						GetCategory(this.barcodeTextBox, "CodablockFRows"),
						this.GetDescription(this.barcodeTextBox, "CodablockFRows")));
					items.Add(new DesignerActionPropertyItem(
						"CodablockFColumns", "Columns",
						GetCategory(this.barcodeTextBox, "CodablockFColumns"),
						this.GetDescription(this.barcodeTextBox, "CodablockFColumns")));
				}

				if (this.barcodeTextBox.Symbology == BarcodeSymbology.Code16K)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - Code16K"));
					items.Add(new DesignerActionTextItem("Properties that affect CODE 16K barcodes.", "Symbology - Code16K"));
					items.Add(new DesignerActionPropertyItem(
						"Code16KRows", "Rows",
						GetCategory(this.barcodeTextBox, "Code16KRows"),
						this.GetDescription(this.barcodeTextBox, "Code16KRows")));
				}

				// Both Code39 variants share the wide-to-narrow ratio item.
				if (this.barcodeTextBox.Symbology == BarcodeSymbology.Code39 ||
					this.barcodeTextBox.Symbology == BarcodeSymbology.Code39Extended)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - Code39"));
					items.Add(new DesignerActionTextItem("Properties that affect Code 39 barcodes.", "Symbology - Code39"));
					items.Add(new DesignerActionPropertyItem(
						"Code39WideToNarrowRatio", "Wide to narrow ratio",
						GetCategory(this.barcodeTextBox, "Code39WideToNarrowRatio"),
						this.GetDescription(this.barcodeTextBox, "Code39WideToNarrowRatio")));
				}

				if (this.barcodeTextBox.Symbology == BarcodeSymbology.DataMatrix)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - DataMatrix"));
					items.Add(new DesignerActionTextItem("Properties that affect DataMatrix barcodes.", "Symbology - DataMatrix"));
					items.Add(new DesignerActionPropertyItem(
						"DataMatrixSymbolSize", "Symbol size",
						GetCategory(this.barcodeTextBox, "DataMatrixSymbolSize"),
						this.GetDescription(this.barcodeTextBox, "DataMatrixSymbolSize")));
					items.Add(new DesignerActionPropertyItem(
						"DataMatrixEncoding", "Encoding",
						GetCategory(this.barcodeTextBox, "DataMatrixEncoding"),
						this.GetDescription(this.barcodeTextBox, "DataMatrixEncoding")));
				}

				if (this.barcodeTextBox.Symbology == BarcodeSymbology.Ean128)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - EAN-128"));
					items.Add(new DesignerActionTextItem("Properties that affect EAN-128 barcodes.", "Symbology - EAN-128"));
					items.Add(new DesignerActionPropertyItem(
						"EAN128ApplicationIdentifier", "Application identifier",
						GetCategory(this.barcodeTextBox, "EAN128ApplicationIdentifier"),
						this.GetDescription(this.barcodeTextBox, "EAN128ApplicationIdentifier")));
				}

				// These raw integer values share the supplement group. Each of them is also below
				// 10000, so a symbology matching here also shows the 1D group; the value 1300, for
				// example, gets both.
				if ((int)this.barcodeTextBox.Symbology == 1300 ||
					(int)this.barcodeTextBox.Symbology == 1400 ||
					(int)this.barcodeTextBox.Symbology == 1600 ||
					(int)this.barcodeTextBox.Symbology == 1700 ||
					(int)this.barcodeTextBox.Symbology == 1800 ||
					(int)this.barcodeTextBox.Symbology == 1900 ||
					(int)this.barcodeTextBox.Symbology == 2700 ||
					(int)this.barcodeTextBox.Symbology == 2800)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - EAN/UPC based barcodes"));
					items.Add(new DesignerActionTextItem("Properties that affect EAN/UPC barcodes.", "Symbology - EAN/UPC based barcodes"));
					items.Add(new DesignerActionPropertyItem(
						"EANSupplement", "Supplement",
						GetCategory(this.barcodeTextBox, "EANSupplement"),
						this.GetDescription(this.barcodeTextBox, "EANSupplement")));
					items.Add(new DesignerActionPropertyItem(
						"EANSupplementDisplayLocation", "Supplement display location",
						GetCategory(this.barcodeTextBox, "EANSupplementDisplayLocation"),
						this.GetDescription(this.barcodeTextBox, "EANSupplementDisplayLocation")));
					items.Add(new DesignerActionPropertyItem(
						"EANSupplementYDimension", "Supplement YDimension",
						GetCategory(this.barcodeTextBox, "EANSupplementYDimension"),
						this.GetDescription(this.barcodeTextBox, "EANSupplementYDimension")));
				}

				if (this.barcodeTextBox.Symbology == BarcodeSymbology.MicroPdf417)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - MicroPDF417"));
					items.Add(new DesignerActionTextItem("Properties that affect Micro PDF417 barcodes.", "Symbology - MicroPDF417"));
					items.Add(new DesignerActionPropertyItem(
						"MicroPDF417SymbolSize", "Symbol size",
						GetCategory(this.barcodeTextBox, "MicroPDF417SymbolSize"),
						this.GetDescription(this.barcodeTextBox, "MicroPDF417SymbolSize")));
				}

				if (this.barcodeTextBox.Symbology == BarcodeSymbology.Pdf417)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - PDF417"));
					items.Add(new DesignerActionTextItem("Properties that affect PDF417 barcodes.", "Symbology - PDF417"));
					items.Add(new DesignerActionPropertyItem(
						"Pdf417Rows", "Rows",
						GetCategory(this.barcodeTextBox, "Pdf417Rows"),
						this.GetDescription(this.barcodeTextBox, "Pdf417Rows")));
					items.Add(new DesignerActionPropertyItem(
						"Pdf417Columns", "Columns",
						GetCategory(this.barcodeTextBox, "Pdf417Columns"),
						this.GetDescription(this.barcodeTextBox, "Pdf417Columns")));
					items.Add(new DesignerActionPropertyItem(
						"Pdf417DataCompactionMode", "Data compaction mode",
						GetCategory(this.barcodeTextBox, "Pdf417DataCompactionMode"),
						this.GetDescription(this.barcodeTextBox, "Pdf417DataCompactionMode")));
					items.Add(new DesignerActionPropertyItem(
						"Pdf417ErrorCorrectionLevel", "Error correction level",
						GetCategory(this.barcodeTextBox, "Pdf417ErrorCorrectionLevel"),
						this.GetDescription(this.barcodeTextBox, "Pdf417ErrorCorrectionLevel")));
				}
				
				// "OnAbout" is looked up on this list by name, so renaming the method breaks this
				// item. The final true also offers the action as a designer verb.
				items.Add(new DesignerActionMethodItem(this, "OnAbout",
								"About Barcode4NET ...", "About",
								"Displays version info for Barcode4NET", true));
			}
			return items;
		}

		#region Properties (Barcode)

		// need to have these alow Entry methods require by the UserInterface widget.

		[Editor(typeof(BarcodeSymbologyEditor), typeof(UITypeEditor))]
		public BarcodeSymbology Symbology
		{
			// Each getter reads straight from the control, so the panel always shows the control's
			// current value rather than a cached copy.
			get { return this.barcodeTextBox.Symbology; }
			set
			{
				// The comparison must run before SetValue; after the write the two values would be
				// equal and the refresh below would never happen.
				bool rebind = value != this.barcodeTextBox.Symbology;
				this.SetValue("Symbology", value);
				// the visible action items depend on the symbology, so the panel has to be refreshed
				if (rebind)
				{
					// Refresh makes the panel call GetSortedActionItems again, so the groups shown
					// match the new symbology.
					DesignerActionUIService dalService = this.GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
					dalService.Refresh(this.Component);
				}
			}
		}

		public string Text
		{
			get { return this.barcodeTextBox.Text; }
			// Like every setter here, this writes through SetValue rather than assigning the
			// control's property directly, so the change goes through the property descriptor.
			set { this.SetValue("Text", value); }
		}

		#endregion

		#region Properties (Dimension)

		public XYDimensionUnit DimensionUnit
		{
			get { return this.barcodeTextBox.DimensionUnit; }
			set { this.SetValue("DimensionUnit", value); }
		}

		public float XDimension
		{
			get { return this.barcodeTextBox.XDimension; }
			set { this.SetValue("XDimension", value); }
		}

		public float YDimension
		{
			get { return this.barcodeTextBox.YDimension; }
			set { this.SetValue("YDimension", value); }
		}

		#endregion

		#region Properties (Symbology - 1D)

		[Editor(typeof(TextLocationEditor), typeof(UITypeEditor))]
		public BarcodeTextLocation DataDisplayLocation
		{
			get { return this.barcodeTextBox.DataDisplayLocation; }
			set { this.SetValue("DataDisplayLocation", value); }
		}

		public bool EnableCheckSum
		{
			get { return this.barcodeTextBox.EnableCheckSum; }
			set { this.SetValue("EnableCheckSum", value); }
		}

		public bool DisplayCheckSum
		{
			get { return this.barcodeTextBox.DisplayCheckSum; }
			set { this.SetValue("DisplayCheckSum", value); }
		}

		#endregion

		#region Properties (Symbology - CodablockF)

		public int CodablockFRows
		{
			get { return this.barcodeTextBox.CodablockFRows; }
			set { this.SetValue("CodablockFRows", value); }
		}

		public int CodablockFColumns
		{
			get { return this.barcodeTextBox.CodablockFColumns; }
			set { this.SetValue("CodablockFColumns", value); }
		}

		#endregion

		#region Properties (Symbology - Code16K)

		public int Code16KRows
		{
			get { return this.barcodeTextBox.Code16KRows; }
			set { this.SetValue("Code16KRows", value); }
		}

		#endregion

		#region Properties (Symbology - Code39)

		public float Code39WideToNarrowRatio
		{
			get { return this.barcodeTextBox.Code39WideToNarrowRatio; }
			set { this.SetValue("Code39WideToNarrowRatio", value); }
		}

		#endregion

		#region Properties (Symbology - DataMatrix)

		public DataMatrixSymbolSize DataMatrixSymbolSize
		{
			get { return this.barcodeTextBox.DataMatrixSymbolSize; }
			set { this.SetValue("DataMatrixSymbolSize", value); }
		}

		public DataMatrixEncoding DataMatrixEncoding
		{
			get { return this.barcodeTextBox.DataMatrixEncoding; }
			set { this.SetValue("DataMatrixEncoding", value); }
		}

		#endregion

		#region Properties (Symbology - EAN-128)

		public string EAN128ApplicationIdentifier
		{
			get { return this.barcodeTextBox.EAN128ApplicationIdentifier; }
			set { this.SetValue("EAN128ApplicationIdentifier", value); }
		}

		#endregion

		#region Properties (Symbology - EAN/UPC based barcodes)

		public string EANSupplement
		{
			get { return this.barcodeTextBox.EANSupplement; }
			set { this.SetValue("EANSupplement", value); }
		}

		[Editor(typeof(TextLocationEditor), typeof(UITypeEditor))]
		public BarcodeTextLocation EANSupplementDisplayLocation
		{
			get { return this.barcodeTextBox.EANSupplementDisplayLocation; }
			set { this.SetValue("EANSupplementDisplayLocation", value); }
		}

		public float EANSupplementYDimension
		{
			get { return this.barcodeTextBox.EANSupplementYDimension; }
			set { this.SetValue("EANSupplementYDimension", value); }
		}

		#endregion

		#region Properties (Symbology - MicroPDF417)

		public MicroPDF417SymbolSize MicroPDF417SymbolSize
		{
			get { return this.barcodeTextBox.MicroPDF417SymbolSize; }
			set { this.SetValue("MicroPDF417SymbolSize", value); }
		}

		#endregion

		#region Properties (Symbology - PDF417)

		public int Pdf417Rows
		{
			get { return this.barcodeTextBox.Pdf417Rows; }
			set { this.SetValue("Pdf417Rows", value); }
		}

		public int Pdf417Columns
		{
			get { return this.barcodeTextBox.Pdf417Columns; }
			set { this.SetValue("Pdf417Columns", value); }
		}

		public PDF417ErrorCorrectionLevel Pdf417ErrorCorrectionLevel
		{
			get { return this.barcodeTextBox.Pdf417ErrorCorrectionLevel; }
			set { this.SetValue("Pdf417ErrorCorrectionLevel", value); }
		}

		public PDF417DataCompactionMode Pdf417DataCompactionMode
		{
			get { return this.barcodeTextBox.Pdf417DataCompactionMode; }
			set { this.SetValue("Pdf417DataCompactionMode", value); }
		}

		#endregion

		#region Properties (Appearance)

		public Color BackColor
		{
			get { return this.barcodeTextBox.BackColor; }
			set { this.SetValue("BackColor", value); }
		}

		public Color BarColor
		{
			get { return this.barcodeTextBox.BarColor; }
			set { this.SetValue("BarColor", value); }
		}

		public Color TextColor
		{
			get { return this.barcodeTextBox.BarcodeTextColor; }
			// The wrapper is named TextColor, but the name passed to SetValue is the control's own
			// property name, BarcodeTextColor; SetValue resolves names on the control, not on this
			// list.
			set { this.SetValue("BarcodeTextColor", value); }
		}

		[Editor(typeof(BarcodeRotationEditor), typeof(UITypeEditor))]
		public BarcodeRotation Rotation
		{
			get { return this.barcodeTextBox.Rotation; }
			set { this.SetValue("Rotation", value); }
		}

		#endregion

		#region Support methods

		BarcodeTextBox barcodeTextBox
		{
			// The "as" cast yields null for any component that is not a BarcodeTextBox;
			// GetSortedActionItems tests for that before it lists anything.
			get { return this.Component as BarcodeTextBox; }
		}

		void SetValue(string propName, object value)
		{
			// The descriptor is found by name through TypeDescriptor, so propName must match the
			// control's property name exactly.
			PropertyDescriptor prop = TypeDescriptor.GetProperties(this.barcodeTextBox)[propName];
			// Writing through the PropertyDescriptor, not the property itself, lets the design
			// environment see the change, so undo and the form's modified state follow it.
			prop.SetValue(this.barcodeTextBox, value);
		}

		string GetCategory(object component, string propName)
		{
			// Returns null when no component is given, so the item then has no category.
			if (null != component)
			{
				// Reflection reads the public property of that name from the component's runtime
				// type and takes the first CategoryAttribute declared on it.
				PropertyInfo prop = component.GetType().GetProperty(propName);
				CategoryAttribute attr =
					(CategoryAttribute)prop.GetCustomAttributes(
						typeof(CategoryAttribute), false)[0];
				return attr == null ? null : attr.Category;
			}
			return null;
		}

		string GetDescription(object component, string propName)
		{
			// Mirrors GetCategory, but reads DescriptionAttribute; the text becomes the item's
			// tooltip-style description in the panel.
			if (null != component)
			{
				PropertyInfo prop = component.GetType().GetProperty(propName);
				DescriptionAttribute attr =
					(DescriptionAttribute)prop.GetCustomAttributes(
						typeof(DescriptionAttribute), false)[0];
				return attr == null ? null : attr.Description;
			}
			return null;
		}

		#endregion

		#region Action Items

		protected void OnAbout()
		{
			// ShowDialog shows the About form modally and returns only after the user closes it.
			AboutForm frmAbout = new AboutForm();
			frmAbout.ShowDialog();
		}

		#endregion
	}
}
