/*
 * Supplies the smart-tag panel that the Windows Forms designer shows for a BarcodeView control,
 * with pass-through properties whose names match the items listed. When the component is a
 * BarcodeView, GetSortedActionItems lists the general and dimension entries and then adds groups
 * chosen by the control's current symbology. It pulls each entry's category and description from
 * attributes on the control's own property of the same name. Every setter writes back through
 * SetProperty, which uses the control's PropertyDescriptor. The Symbology setter also asks the
 * designer to rebuild the panel, so the symbology-specific groups follow the new choice.
 */
#region Using directives

using System.ComponentModel;
using System.Reflection;
using System.ComponentModel.Design;
using Barcode4NET.Windows;

#endregion

namespace GARSALIX.Barcode4NET.WinControls.Design
{
	/// <summary>
	/// Action list attached to a BarcodeView. The panel binds each DesignerActionPropertyItem to a
	/// public property of this class by name, and each DesignerActionMethodItem to a method of this
	/// class by name.
	/// </summary>
	internal class BarcodeViewDesignerActionList : DesignerActionList
	{
		/// <summary>
		/// Rebuilt whenever the designer refreshes the panel, so the result reflects the control's
		/// state at that moment. Headers and text items are added in the order they should appear.
		/// Property items take their category from the control, so the designer places them under
		/// the header whose text equals that category.
		/// </summary>
		public override System.ComponentModel.Design.DesignerActionItemCollection GetSortedActionItems()
		{
			DesignerActionItemCollection items = new DesignerActionItemCollection();

			// If the component is not a BarcodeView, the cast in the BarcodeView property yields
			// null and the list holds only the About entry.
			if (this.BarcodeView != null)
			{
				items.Add(new DesignerActionHeaderItem("Barcode"));

				// The first argument must match a property name on this class, and the same string
				// is passed to the helpers to read attributes from the control's property.
				// Renaming either side breaks the item.
				items.Add(new DesignerActionPropertyItem(
					"Symbology",
					"Symbology",
					this.GetCategory(this.BarcodeView, "Symbology"),
					this.GetDescription(this.BarcodeView, "Symbology")));

				items.Add(new DesignerActionPropertyItem(
					"Data",
					"Data",
					this.GetCategory(this.BarcodeView, "Data"),
					this.GetDescription(this.BarcodeView, "Data")));

				items.Add(new DesignerActionHeaderItem("Dimension"));

				// A text item's second argument is its category, so giving it the header's text
				// places it under that header.
				items.Add(new DesignerActionTextItem(
					"Properties that affect the barcode size.",
					"Dimension"));

				items.Add(new DesignerActionPropertyItem(
					"DimensionUnit",
					"Dimension Unit",
					this.GetCategory(this.BarcodeView, "DimensionUnit"),
					this.GetDescription(this.BarcodeView, "DimensionUnit")));

				items.Add(new DesignerActionPropertyItem(
					"XDimension",
					"XDimension",
					this.GetCategory(this.BarcodeView, "XDimension"),
					this.GetDescription(this.BarcodeView, "XDimension")));

				items.Add(new DesignerActionPropertyItem(
					"YDimension",
					"YDimension",
					this.GetCategory(this.BarcodeView, "YDimension"),
					this.GetDescription(this.BarcodeView, "YDimension")));

				// Symbology values are compared as integers. Any symbology whose numeric value is
				// below 10000 gets this section, for example 9999 but not 10000. The sections are
				// independent ifs, so this one can appear together with one of the specific
				// sections below.
				if ((int)this.BarcodeView.Symbology < 10000)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - 1D"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect 1D/linear barcodes.",
						"Symbology - 1D"));

					items.Add(new DesignerActionPropertyItem(
						"DataDisplayLocation",
						"Data display location",
						this.GetCategory(this.BarcodeView, "DataDisplayLocation"),
						this.GetDescription(this.BarcodeView, "DataDisplayLocation")));

					items.Add(new DesignerActionPropertyItem(
						"EnableCheckSum",
						"Enable checksum",
						this.GetCategory(this.BarcodeView, "EnableCheckSum"),
						this.GetDescription(this.BarcodeView, "EnableCheckSum")));

					items.Add(new DesignerActionPropertyItem(
						"DisplayCheckSum",
						"Display checksum",
						this.GetCategory(this.BarcodeView, "DisplayCheckSum"),
						this.GetDescription(this.BarcodeView, "DisplayCheckSum")));
				}

				// Each specific section compares the numeric value with a single enum member, so
				// at most one section matches per member listed.
				if ((int)this.BarcodeView.Symbology == (int)BarcodeSymbology.CodablockF)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - CodablockF"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect CODABLOCK F barcodes.",
						"Symbology - CodablockF"));

					items.Add(new DesignerActionPropertyItem(
						"CodablockFRows",
						"Rows",
						this.GetCategory(this.BarcodeView, "CodablockFRows"),
						this.GetDescription(this.BarcodeView, "CodablockFRows")));

					items.Add(new DesignerActionPropertyItem(
						"CodablockFColumns",
						"Columns",
						this.GetCategory(this.BarcodeView, "CodablockFColumns"),
						this.GetDescription(this.BarcodeView, "CodablockFColumns")));
				}

				if ((int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Code16K)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - Code16K"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect CODE 16K barcodes.",
						"Symbology - Code16K"));

					items.Add(new DesignerActionPropertyItem(
						"Code16KRows",
						"Rows",
						this.GetCategory(this.BarcodeView, "Code16KRows"),
						this.GetDescription(this.BarcodeView, "Code16KRows")));
				}

				// Code39 and Code39Extended share the wide-to-narrow ratio setting.
				if ((int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Code39 ||
					(int)this.BarcodeView.Symbology ==
					(int)BarcodeSymbology.Code39Extended)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - Code39"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect Code 39 barcodes.",
						"Symbology - Code39"));

					items.Add(new DesignerActionPropertyItem(
						"Code39WideToNarrowRatio",
						"Wide to narrow ratio",
						this.GetCategory(
							this.BarcodeView,
							"Code39WideToNarrowRatio"),
						this.GetDescription(
							this.BarcodeView,
							"Code39WideToNarrowRatio")));
				}

				if ((int)this.BarcodeView.Symbology == (int)BarcodeSymbology.DataMatrix)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - DataMatrix"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect DataMatrix barcodes.",
						"Symbology - DataMatrix"));

					items.Add(new DesignerActionPropertyItem(
						"DataMatrixSymbolSize",
						"Symbol size",
						this.GetCategory(this.BarcodeView, "DataMatrixSymbolSize"),
						this.GetDescription(this.BarcodeView, "DataMatrixSymbolSize")));

					items.Add(new DesignerActionPropertyItem(
						"DataMatrixEncoding",
						"Encoding",
						this.GetCategory(this.BarcodeView, "DataMatrixEncoding"),
						this.GetDescription(this.BarcodeView, "DataMatrixEncoding")));
				}

				if ((int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Ean128)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - EAN-128"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect EAN-128 barcodes.",
						"Symbology - EAN-128"));

					items.Add(new DesignerActionPropertyItem(
						"EAN128ApplicationIdentifier",
						"Application identifier",
						this.GetCategory(
							this.BarcodeView,
							"EAN128ApplicationIdentifier"),
						this.GetDescription(
							this.BarcodeView,
							"EAN128ApplicationIdentifier")));
				}

				// Eight symbologies share the supplement settings. A new EAN/UPC-style symbology
				// shows these settings only if it is added to this chain.
				if ((int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Ean8 ||
					(int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Ean13 ||
					(int)this.BarcodeView.Symbology == (int)BarcodeSymbology.UpcA ||
					(int)this.BarcodeView.Symbology == (int)BarcodeSymbology.UpcE ||
					(int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Isbn ||
					(int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Ismn ||
					(int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Issn ||
					(int)this.BarcodeView.Symbology ==
					(int)BarcodeSymbology.Jan13)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - EAN/UPC based barcodes"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect EAN/UPC barcodes.",
						"Symbology - EAN/UPC based barcodes"));

					items.Add(new DesignerActionPropertyItem(
						"EANSupplement",
						"Supplement",
						this.GetCategory(this.BarcodeView, "EANSupplement"),
						this.GetDescription(this.BarcodeView, "EANSupplement")));

					items.Add(new DesignerActionPropertyItem(
						"EANSupplementDisplayLocation",
						"Supplement display location",
						this.GetCategory(
							this.BarcodeView,
							"EANSupplementDisplayLocation"),
						this.GetDescription(
							this.BarcodeView,
							"EANSupplementDisplayLocation")));

					items.Add(new DesignerActionPropertyItem(
						"EANSupplementYDimension",
						"Supplement YDimension",
						this.GetCategory(this.BarcodeView, "EANSupplementYDimension"),
						this.GetDescription(
							this.BarcodeView,
							"EANSupplementYDimension")));
				}

				if ((int)this.BarcodeView.Symbology ==
					(int)BarcodeSymbology.MicroPdf417)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - MicroPDF417"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect Micro PDF417 barcodes.",
						"Symbology - MicroPDF417"));

					items.Add(new DesignerActionPropertyItem(
						"MicroPDF417SymbolSize",
						"Symbol size",
						this.GetCategory(this.BarcodeView, "MicroPDF417SymbolSize"),
						this.GetDescription(
							this.BarcodeView,
							"MicroPDF417SymbolSize")));
				}

				if ((int)this.BarcodeView.Symbology == (int)BarcodeSymbology.Pdf417)
				{
					items.Add(new DesignerActionHeaderItem("Symbology - PDF417"));

					items.Add(new DesignerActionTextItem(
						"Properties that affect PDF417 barcodes.",
						"Symbology - PDF417"));

					items.Add(new DesignerActionPropertyItem(
						"Pdf417Rows",
						"Rows",
						this.GetCategory(this.BarcodeView, "Pdf417Rows"),
						this.GetDescription(this.BarcodeView, "Pdf417Rows")));

					items.Add(new DesignerActionPropertyItem(
						"Pdf417Columns",
						"Columns",
						this.GetCategory(this.BarcodeView, "Pdf417Columns"),
						this.GetDescription(this.BarcodeView, "Pdf417Columns")));

					items.Add(new DesignerActionPropertyItem(
						"Pdf417DataCompactionMode",
						"Data compaction mode",
						this.GetCategory(
							this.BarcodeView,
							"Pdf417DataCompactionMode"),
						this.GetDescription(
							this.BarcodeView,
							"Pdf417DataCompactionMode")));

					items.Add(new DesignerActionPropertyItem(
						"Pdf417ErrorCorrectionLevel",
						"Error correction level",
						this.GetCategory(
							this.BarcodeView,
							"Pdf417ErrorCorrectionLevel"),
						this.GetDescription(
							this.BarcodeView,
							"Pdf417ErrorCorrectionLevel")));
				}
			}

			// Added whether or not the component is a BarcodeView. "OnAbout" is resolved by name
			// on this list. The final true also exposes the entry as a designer verb in the
			// control's context menu.
			items.Add(new DesignerActionMethodItem(
				this,
				"OnAbout",
				"About Barcode4NET ...",
				"About",
				"Displays version info for Barcode4NET",
				true));

			return items;
		}

		public BarcodeViewDesignerActionList(IComponent component) : base(component)
		{
			//don't automatically display designer action glyphs in the form surface.
			this.AutoShow = false;
		}

		#region Barcode4NET CS-editable properties

		/// <summary>
		/// Gives the panel entry the same custom editor UI for the symbology as the one named in
		/// the attribute, instead of the default enum list.
		/// </summary>
		[Editor(
			typeof(global::Barcode4NET.Windows.BarcodeSymbologyEditor),
			typeof(System.Drawing.Design.UITypeEditor))]
		public GARSALIX.Barcode4NET.BarcodeSymbology Symbology
		{
			get
			{
				return this.BarcodeView.Symbology;
			}
			set
			{
				// Computed before SetProperty, because afterwards the control already holds the
				// new value and the comparison would always be false.
				bool flag =
					value != this.BarcodeView.Symbology;

				this.SetProperty("Symbology", value);

				if (flag)
				{
					// Refresh makes the designer call GetSortedActionItems again, so the
					// symbology-specific groups are swapped to match the new symbology. Setting
					// the same value skips the rebuild.
					DesignerActionUIService actionUIService =
						this.GetService(typeof(DesignerActionUIService)) as
						DesignerActionUIService;

					actionUIService.Refresh(Component);
				}
			}
		}

		/// <summary>
		/// Like the other properties in this class, the getter reads the control directly and the
		/// setter goes through SetProperty, so the change reaches the designer rather than only the
		/// control.
		/// </summary>
		public string Data
		{
			get
			{
				return this.BarcodeView.Data;
			}
			set
			{
				this.SetProperty("Data", value);
			}
		}

		public GARSALIX.Barcode4NET.XYDimensionUnit DimensionUnit
		{
			get
			{
				return this.BarcodeView.DimensionUnit;
			}
			set
			{
				this.SetProperty("DimensionUnit", value);
			}
		}

		public float XDimension
		{
			get
			{
				return this.BarcodeView.XDimension;
			}
			set
			{
				this.SetProperty("XDimension", value);
			}
		}

		public float YDimension
		{
			get
			{
				return this.BarcodeView.YDimension;
			}
			set
			{
				this.SetProperty("YDimension", value);
			}
		}

		/// <summary>
		/// Shows the drop-down from TextLocationEditor when this value is edited in the panel.
		/// </summary>
		[Editor(
			typeof(GARSALIX.Barcode4NET.WinControls.Design.TextLocationEditor),
			typeof(System.Drawing.Design.UITypeEditor))]
		public GARSALIX.Barcode4NET.BarcodeTextLocation DataDisplayLocation
		{
			get
			{
				return this.BarcodeView.DataDisplayLocation;
			}
			set
			{
				this.SetProperty("DataDisplayLocation", value);
			}
		}

		public bool EnableCheckSum
		{
			get
			{
				return this.BarcodeView.EnableCheckSum;
			}
			set
			{
				this.SetProperty("EnableCheckSum", value);
			}
		}

		public bool DisplayCheckSum
		{
			get
			{
				return this.BarcodeView.DisplayCheckSum;
			}
			set
			{
				this.SetProperty("DisplayCheckSum", value);
			}
		}

		public int CodablockFRows
		{
			get
			{
				return this.BarcodeView.CodablockFRows;
			}
			set
			{
				this.SetProperty("CodablockFRows", value);
			}
		}

		public int CodablockFColumns
		{
			get
			{
				return this.BarcodeView.CodablockFColumns;
			}
			set
			{
				this.SetProperty("CodablockFColumns", value);
			}
		}

		public int Code16KRows
		{
			get
			{
				return this.BarcodeView.Code16KRows;
			}
			set
			{
				this.SetProperty("Code16KRows", value);
			}
		}

		public float Code39WideToNarrowRatio
		{
			get
			{
				return this.BarcodeView.Code39WideToNarrowRatio;
			}
			set
			{
				this.SetProperty("Code39WideToNarrowRatio", value);
			}
		}

		public GARSALIX.Barcode4NET.DataMatrixSymbolSize DataMatrixSymbolSize
		{
			get
			{
				return this.BarcodeView.DataMatrixSymbolSize;
			}
			set
			{
				this.SetProperty("DataMatrixSymbolSize", value);
			}
		}

		public GARSALIX.Barcode4NET.DataMatrixEncoding DataMatrixEncoding
		{
			get
			{
				return this.BarcodeView.DataMatrixEncoding;
			}
			set
			{
				this.SetProperty("DataMatrixEncoding", value);
			}
		}

		public string EAN128ApplicationIdentifier
		{
			get
			{
				return this.BarcodeView.EAN128ApplicationIdentifier;
			}
			set
			{
				this.SetProperty("EAN128ApplicationIdentifier", value);
			}
		}

		public string EANSupplement
		{
			get
			{
				return this.BarcodeView.EANSupplement;
			}
			set
			{
				this.SetProperty("EANSupplement", value);
			}
		}

		/// <summary>
		/// Uses the same drop-down editor as DataDisplayLocation, since both are
		/// BarcodeTextLocation values.
		/// </summary>
		[Editor(
			typeof(GARSALIX.Barcode4NET.WinControls.Design.TextLocationEditor),
			typeof(System.Drawing.Design.UITypeEditor))]
		public GARSALIX.Barcode4NET.BarcodeTextLocation EANSupplementDisplayLocation
		{
			get
			{
				return this.BarcodeView.EANSupplementDisplayLocation;
			}
			set
			{
				this.SetProperty("EANSupplementDisplayLocation", value);
			}
		}

		public float EANSupplementYDimension
		{
			get
			{
				return this.BarcodeView.EANSupplementYDimension;
			}
			set
			{
				this.SetProperty("EANSupplementYDimension", value);
			}
		}

		public GARSALIX.Barcode4NET.MicroPDF417SymbolSize MicroPDF417SymbolSize
		{
			get
			{
				return this.BarcodeView.MicroPDF417SymbolSize;
			}
			set
			{
				this.SetProperty("MicroPDF417SymbolSize", value);
			}
		}

		public int Pdf417Rows
		{
			get
			{
				return this.BarcodeView.Pdf417Rows;
			}
			set
			{
				this.SetProperty("Pdf417Rows", value);
			}
		}

		public int Pdf417Columns
		{
			get
			{
				return this.BarcodeView.Pdf417Columns;
			}
			set
			{
				this.SetProperty("Pdf417Columns", value);
			}
		}

		public GARSALIX.Barcode4NET.PDF417ErrorCorrectionLevel
			Pdf417ErrorCorrectionLevel
		{
			get
			{
				return this.BarcodeView.Pdf417ErrorCorrectionLevel;
			}
			set
			{
				this.SetProperty("Pdf417ErrorCorrectionLevel", value);
			}
		}

		public GARSALIX.Barcode4NET.PDF417DataCompactionMode
			Pdf417DataCompactionMode
		{
			get
			{
				return this.BarcodeView.Pdf417DataCompactionMode;
			}
			set
			{
				this.SetProperty("Pdf417DataCompactionMode", value);
			}
		}

		#endregion


		#region Standard WinForms elements (from the base class)

		/// <summary>
		/// These mirror visual properties of the control using the same read-directly,
		/// write-through-SetProperty pattern.
		/// </summary>
		public System.Drawing.Color BackColor
		{
			get
			{
				return this.BarcodeView.BackColor;
			}
			set
			{
				this.SetProperty("BackColor", value);
			}
		}

		public System.Drawing.Color BarColor
		{
			get
			{
				return this.BarcodeView.BarColor;
			}
			set
			{
				this.SetProperty("BarColor", value);
			}
		}

		public System.Drawing.Color TextColor
		{
			get
			{
				return this.BarcodeView.TextColor;
			}
			set
			{
				this.SetProperty("TextColor", value);
			}
		}

		/// <summary>
		/// Uses a custom rotation editor from the Barcode4NET.Windows namespace.
		/// </summary>
		[Editor(
			typeof(global::Barcode4NET.Windows.BarcodeRotationEditor),
			typeof(System.Drawing.Design.UITypeEditor))]
		public GARSALIX.Barcode4NET.BarcodeRotation Rotation
		{
			get
			{
				return this.BarcodeView.Rotation;
			}
			set
			{
				this.SetProperty("Rotation", value);
			}
		}

		public System.Windows.Forms.Border3DStyle BorderStyle
		{
			get
			{
				return this.BarcodeView.BorderStyle;
			}
			set
			{
				this.SetProperty("BorderStyle", value);
			}
		}
		#endregion

		#region Other helper routines

		/// <summary>
		/// Typed view of the component passed to the constructor. It returns null when that
		/// component is not a BarcodeView. Only GetSortedActionItems checks for that case; the
		/// property accessors use the result directly.
		/// </summary>
		private BarcodeView BarcodeView
		{
			get
			{
				return this.Component as BarcodeView;
			}
		}

		/// <summary>
		/// Assigning through the PropertyDescriptor instead of the control's property lets the
		/// designer track the edit. Change notifications, undo and code serialization see it as
		/// they would an edit made in the property grid.
		/// </summary>
		private void SetProperty(
			string WinFormsPropertyName,
			object WinFormsPropertyValue)
		{
			// Looks the property up by its exact name on the control. The name must exist there,
			// or the lookup yields no descriptor to set.
			PropertyDescriptor prop =
				TypeDescriptor.GetProperties(this.BarcodeView)[WinFormsPropertyName];

			prop.SetValue(this.BarcodeView, WinFormsPropertyValue);
		}

		/// <summary>
		/// Returns the Category attribute text of the named property on the object's runtime type,
		/// or null when the object is null. The named property is expected to exist and to carry a
		/// Category attribute.
		/// </summary>
		private string GetCategory(object sobject, string propertyname)
		{
			if (sobject != null)
			{
				PropertyInfo pinfo =
					sobject.GetType().GetProperty(propertyname);

				// Only attributes declared directly on the property are read (inherit is false),
				// and the first one found is used.
				CategoryAttribute cinfo =
					(CategoryAttribute)
					pinfo.GetCustomAttributes(typeof(CategoryAttribute), false)[0];

				if (cinfo == null)
				{
					return null;
				}

				return cinfo.Category;
			}

			return null;
		}

		/// <summary>
		/// Same lookup as GetCategory, but it reads the Description attribute. Its text becomes the
		/// tooltip-style description of the panel entry.
		/// </summary>
		private string GetDescription(object sobject, string propertyname)
		{
			if (sobject != null)
			{
				PropertyInfo pinfo =
					sobject.GetType().GetProperty(propertyname);

				DescriptionAttribute cinfo =
					(DescriptionAttribute)
					pinfo.GetCustomAttributes(
						typeof(DescriptionAttribute),
						false)[0];

				if (cinfo == null)
				{
					return null;
				}

				return cinfo.Description;
			}

			return null;
		}

		#endregion

		#region Actions

		/// <summary>
		/// Invoked by name from the About method item. It shows the about form modally and returns
		/// when the form is closed.
		/// </summary>
		protected void OnAbout()
		{
			AboutForm dlg = new AboutForm();

			dlg.ShowDialog();
		}
		#endregion

	}
}
