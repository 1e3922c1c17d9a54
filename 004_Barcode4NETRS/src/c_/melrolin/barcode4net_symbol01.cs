using System;
using System.IO;
using System.Reflection;

using barcode4net_symbol05;
using barcode4net_symbol06;
using Microsoft.Win32;

namespace melrolin
{
	/// <summary>
	/// This class matches barcode values to the barcode definitions
	/// held in embedded resources.
	/// </summary>
	internal class barcode4net_symbol01
	{
		protected barcode4net_symbol01()
		{
		}

		/// <summary>
		/// Used to find out whether a value matches one of the defined barcodes.
		/// </summary>
		/// <param name="encoder">Barcode string to test</param>
		/// <param name="barcodeMapFile">Name of the embedded resource containing the barcode map</param>
		/// <param name="configFile">Name of the embedded resource containing the barcode definitions</param>
		/// <returns>true if valid, false if not valid</returns>
		public static bool isBarcode(string encoder, string barcodeMapFile, string configFile)
		{
			bool res = false;

			barcode4net_symbol05.barcode4net_symbol00 theConfig = null; 
			Stream theStream = null; 

			theStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(configFile);

			try
			{
				// Any exception while reading the definitions leaves theConfig null, so the method
				// then returns false.
				theConfig = new barcode4net_symbol05.barcode4net_symbol00(theStream);
			}
			catch{}

			theStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(barcodeMapFile);

			// A missing map or definitions resource gives false rather than an error.
			if(theStream != null && theConfig != null)
			{
				// We have both config and barcodeMapFile

				StreamReader sr = new StreamReader(theStream);
				string      input = sr.ReadToEnd();
				sr.Close();	

				barcode4net_symbol05.barcode4net_symbol01 xlexer = new barcode4net_symbol05.barcode4net_symbol01();
				xlexer.barcode4net_symbol03(input);
				xlexer.ay = theConfig;

				foreach(barcode4net_symbol06.barcode4net_symbol01 test in xlexer)
				{
					// Each definition gets the config before its own check runs.
					test.barcode4net_symbol063 = theConfig;

					// The cheap prefix test screens definitions before the full check, and a null
					// encoder never matches.
					if(encoder != null && encoder.StartsWith(test.barcode4net_symbol06()))
					{
						if(test.barcode4net_symbol00().br(test, encoder))
						{
							res = true;
							// The first definition that accepts the value decides, so the rest are
							// skipped.
							break;
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Used to get a text stored in the registry for an edition.
		/// Falls back to the NET edition when the edition has no entry.
		/// </summary>
		/// <param name="edition">Edition e.g. NET</param>
		/// <param name="example">Name of the entry to read</param>
		/// <returns>The stored text, or an empty string</returns>
		public static string getMessageMap(string edition, string example)
		{
			string res = "";
			try
			{
				RegistryKey theKey = Registry.LocalMachine;
				RegistryKey aKey = theKey.OpenSubKey(String.Format(@"SOFTWARE\TaltaRo\Barcode4NET\{0}\{1}", edition, example), false);
				if (aKey == null)
				{
					// Falls back to the NET edition key when the edition has none.
					aKey = theKey.OpenSubKey(@"SOFTWARE\TaltaRo\Barcode4NET\NET\" + example, false);
				}
				if (aKey != null)
				{
					// A non-string default value makes the cast throw, and the catch then leaves
					// the empty string.
					res = (string)aKey.GetValue("");
				}
			}
			catch
			{	
			}
			return res;
		}
	}
}
