// Does the report server's part for the Barcode4NET custom report item (on the stand-in in stubs/):
// it hands BarcodeItem a CustomReportItem whose custom properties and style come from the command line,
// calls Process, and writes the image bytes of RenderItem to a file.
//
//   ReportServerExample.exe <out.gif> [barcode4net:Name=value ...] [StyleName=value ...]
//   e.g. ReportServerExample.exe ean13.gif barcode4net:Symbology=Ean13 barcode4net:Data=590123412345 Color=Navy
using System;
using System.IO;
using GARSALIX.Barcode4NET.ReportingServices;
using Microsoft.ReportingServices.ReportRendering;

namespace ReportServerExample
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: ReportServerExample <out.gif> [barcode4net:Name=value ...] [StyleName=value ...]");
				return 1;
			}

			CustomReportItem cri = new CustomReportItem("Barcode1", "1");
			for (int i = 1; i < args.Length; i++)
			{
				int eq = args[i].IndexOf('=');
				string name = args[i].Substring(0, eq), value = args[i].Substring(eq + 1);
				if (name.StartsWith("barcode4net:"))
					cri.CustomProperties.Add(name, value);
				else if (name == "BackgroundColor" || name == "Color")
					cri.Style[name] = new ReportColor(value);
				else
					cri.Style[name] = value;
			}

			BarcodeItem item = new BarcodeItem();
			item.CustomItem = cri;
			item.Process();
			Image image = (Image)item.RenderItem;
			File.WriteAllBytes(args[0], image.ImageData);
			Console.WriteLine("{0}: {1}, {2} bytes, sizing {3}", args[0], image.MIMEType, image.ImageData.Length, image.Sizing);
			return 0;
		}
	}
}
