// Stand-in for the report-rendering object model of SQL Server 2005 Reporting Services
// (namespace Microsoft.ReportingServices.ReportRendering in Microsoft.ReportingServices.ProcessingCore.dll),
// which no package serves. It holds only the types and members that Barcode4NET.RS (BarcodeItem) calls,
// plus constructors and setters through which a host (the example, the tests) fills them in, as the report server does.
using System.Collections.Generic;
using System.Drawing;

namespace Microsoft.ReportingServices.ReportRendering
{
	/// <summary>Stands in for ICustomReportItem, the interface of a custom report item's run-time component.</summary>
	public interface ICustomReportItem
	{
		ReportItem RenderItem { get; }
		Action Action { get; }
		ChangeType Process();
		CustomReportItem CustomItem { set; }
	}

	/// <summary>Stands in for ChangeType (the real enum has more members).</summary>
	public enum ChangeType
	{
		None
	}

	/// <summary>Stands in for Action, the hyperlink/drillthrough of a report item.</summary>
	public class Action
	{
	}

	/// <summary>Stands in for ReportItem, the base of the rendered report items.</summary>
	public abstract class ReportItem
	{
		private readonly string name;
		private readonly string id;
		private readonly Style style = new Style();
		private readonly CustomPropertyCollection customProperties = new CustomPropertyCollection();

		protected ReportItem(string name, string id)
		{
			this.name = name;
			this.id = id;
		}

		public string Name { get { return name; } }
		public string ID { get { return id; } }
		public Style Style { get { return style; } }
		public CustomPropertyCollection CustomProperties { get { return customProperties; } }
	}

	/// <summary>Stands in for CustomReportItem, the CustomReportItem element of the report definition.</summary>
	public sealed class CustomReportItem : ReportItem
	{
		public CustomReportItem(string name, string id) : base(name, id)
		{
		}
	}

	/// <summary>Stands in for Image, the image report item a custom report item renders to.</summary>
	public class Image : ReportItem
	{
		public enum Sizings
		{
			FitProportional,
			Clip
		}

		public Image(string definitionName, string instanceName) : base(definitionName, instanceName)
		{
		}

		public string MIMEType { get; set; }
		public byte[] ImageData { get; set; }
		public Sizings Sizing { get; set; }
	}

	/// <summary>
	/// Stands in for Style, the style properties of a report item. Like the report server, it answers a property
	/// that the report definition leaves out with its RDL default.
	/// </summary>
	public class Style
	{
		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Style()
		{
			values["BackgroundColor"] = new ReportColor("Transparent");
			values["Color"] = new ReportColor("Black");
			values["FontFamily"] = "Arial";
			values["FontSize"] = "10pt";
			values["FontWeight"] = "Normal";
			values["FontStyle"] = "Normal";
			values["TextDecoration"] = "None";
		}

		public object this[string styleName]
		{
			get
			{
				object value;
				return values.TryGetValue(styleName, out value) ? value : null;
			}
			set { values[styleName] = value; }
		}
	}

	/// <summary>Stands in for ReportColor, an RDL colour (a name such as Red or #RRGGBB).</summary>
	public sealed class ReportColor
	{
		private readonly Color color;

		public ReportColor(string color)
		{
			this.color = ColorTranslator.FromHtml(color);
		}

		public Color ToColor()
		{
			return color;
		}
	}

	/// <summary>Stands in for CustomPropertyCollection, the CustomProperties of a report item.</summary>
	public sealed class CustomPropertyCollection
	{
		private readonly Dictionary<string, CustomProperty> properties = new Dictionary<string, CustomProperty>();

		public CustomProperty this[string name]
		{
			get
			{
				CustomProperty property;
				return properties.TryGetValue(name, out property) ? property : null;
			}
		}

		public void Add(string name, object value)
		{
			properties[name] = new CustomProperty(value);
		}
	}

	/// <summary>Stands in for CustomProperty, a name/value pair of CustomProperties.</summary>
	public sealed class CustomProperty
	{
		private readonly object value;

		public CustomProperty(object value)
		{
			this.value = value;
		}

		public object Value { get { return value; } }
	}
}
