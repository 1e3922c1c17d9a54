// Stand-in for the Report Designer's custom report item API of SQL Server 2005 Reporting Services
// (namespaces Microsoft.ReportDesigner and Microsoft.ReportDesigner.Drawing in Microsoft.ReportingServices.Designer.dll),
// which no package serves. It holds only the types and members that Barcode4NET.RS.Design (BarcodeDesigner) calls,
// with settable values through which a host (the tests) fills them in, as the Report Designer does.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.ReportDesigner
{
	/// <summary>Stands in for CustomReportItemDesigner, the base of a custom report item's design-time component.</summary>
	public abstract class CustomReportItemDesigner : Component
	{
		private readonly Dictionary<string, string> customProperties = new Dictionary<string, string>();
		private readonly Style style = new Style();

		/// <summary>The item's CustomProperties, as name/value strings of the report definition.</summary>
		public Dictionary<string, string> CustomProperties { get { return customProperties; } }

		public Style Style { get { return style; } }

		/// <summary>Asks the Report Designer to repaint the item; the stand-in has no surface to repaint.</summary>
		public void Invalidate()
		{
		}

		public virtual void OnFontChanged()
		{
		}

		public virtual void OnTextDecorationChanged()
		{
		}

		public virtual void OnPaint(PaintEventArgs e)
		{
		}
	}

	/// <summary>Stands in for the style of the designed item, with the Report Designer's defaults.</summary>
	public class Style
	{
		public Style()
		{
			BackgroundColor = new Drawing.ReportColor(System.Drawing.Color.Transparent);
			Color = new Drawing.ReportColor(System.Drawing.Color.Black);
			DrawingFont = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point);
		}

		public Drawing.ReportColor BackgroundColor { get; set; }
		public Drawing.ReportColor Color { get; set; }
		public Font DrawingFont { get; set; }
	}

	/// <summary>Stands in for CustomReportItemAttribute, which names the custom report item a designer is for.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class CustomReportItemAttribute : Attribute
	{
		public CustomReportItemAttribute(string name)
		{
		}
	}
}

namespace Microsoft.ReportDesigner.Drawing
{
	/// <summary>Stands in for ReportColor, a colour of the Report Designer.</summary>
	public struct ReportColor
	{
		public ReportColor(Color color) : this()
		{
			ColorRgb = color;
		}

		public Color ColorRgb { get; set; }
	}
}
