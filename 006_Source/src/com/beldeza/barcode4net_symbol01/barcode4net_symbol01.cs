using System;
using System.IO;
using System.Reflection;

namespace barcode4net_symbol01 {
	/// <summary>
	/// Checks values against a list of barcode symbologies stored in this assembly and
	/// reads configurable settings from the registry
	/// </summary>
	internal class BarcodeDetector {
		/// <summary>
		/// Constructor to prevent instantiation
		/// </summary>
		protected BarcodeDetector() {}

		/// <summary>
		/// Detects whether a given value matches one of the listed barcode symbologies
		/// </summary>
		/// <param name="value">The value which is to be checked</param>
		/// <param name="listResourceName">Resource name of the list of barcode symbologies</param>
		/// <param name="propertiesResourceName">Resource name of the properties for the barcode detection</param>
		/// <returns>The result of the barcode detection</returns>
		public static bool Detect(string value, string listResourceName, string propertiesResourceName) {
			bool detected = false;
	
			//load the product properties
			barcode4net_symbol04.barcode4net_symbol00 properties = null;
			Stream stream = null;
			stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(propertiesResourceName);
			// Any failure building the properties, including a missing resource stream, is
			// swallowed and leaves properties null, so Detect returns false instead of throwing.
			try {
				properties = new barcode4net_symbol04.barcode4net_symbol00(stream);
			} catch {}

			//load the list of barcodes to check
			stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(listResourceName);

			if (stream != null && properties != null) {
				StreamReader reader = new StreamReader(stream);
				string content = reader.ReadToEnd();
				reader.Close();

				barcode4net_symbol04.barcode4net_symbol01 symbols = new barcode4net_symbol04.barcode4net_symbol01();
				symbols.barcode4net_symbol03(content);
				symbols.ay = properties;

				//try to decode the barcode using the list of barcode symbols
				foreach (barcode4net_symbol05.barcode4net_symbol01 symbol in symbols) {
					symbol.barcode4net_symbol063 = properties;
					// A null value never matches. The second check runs only once the value starts
					// with the symbol's prefix; the first matching symbol ends the search.
					if (value != null && value.StartsWith(symbol.barcode4net_symbol06()) && symbol.barcode4net_symbol00().br(symbol, value)) {
						detected = true;
						break;
					}
				}
			}

			return detected;
		}

		/// <summary>
		/// Reads a given setting value from the registry for the given platform or, if it does not exist,
		/// for the NET platform
		/// </summary>
		/// <param name="platform">The processing platform (NET, JAVA or COM)</param>
		/// <param name="label">The label of the value, e.g. CLASSNAME</param>
		/// <returns>The value as string</returns>
		public static string GetSetting(string platform, string label) {
			string setting = "";
			// Registry errors such as denied access also yield the empty string.
			try {
				Microsoft.Win32.RegistryKey root = Microsoft.Win32.Registry.LocalMachine;
				Microsoft.Win32.RegistryKey key = root.OpenSubKey(String.Format("SOFTWARE\\TaltaRo\\Barcode4NET\\{0}\\{1}", platform, label), false);
				if (key == null) {
					// Falls back to the NET entry when the platform has no key of its own.
					key = root.OpenSubKey("SOFTWARE\\TaltaRo\\Barcode4NET\\NET\\" + label, false);
				}
				if (key != null) {
					// Reads the key's unnamed default value. If that value is absent the result is
					// null, not empty; a non-string value throws InvalidCastException, which is
					// caught and leaves the empty string.
					setting = (string)key.GetValue("");
				}
			} catch {}

			return setting;
		}
	}
}
