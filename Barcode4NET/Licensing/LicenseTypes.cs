using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;

// The key, licence list, licence and serial-number verifier that LicenseValidator uses.
// No key or licence list ships with the product: without them every serial number is refused.

namespace barcode4net_symbol03
{
	/// <summary>
	/// Public licence-signing key (an RSA public key in XML form).
	/// </summary>
	internal class barcode4net_symbol00
	{
		internal RSACryptoServiceProvider rsa;

		public barcode4net_symbol00(Stream stream)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			rsa = new RSACryptoServiceProvider();
			// The stream must hold the key as an RSA XML string; the reader is not closed here.
			rsa.FromXmlString(new StreamReader(stream).ReadToEnd());
		}
	}

	/// <summary>
	/// List of licences: one licence a line, each line the serial-number prefix of the licence.
	/// </summary>
	internal class barcode4net_symbol01 : IEnumerable
	{
		private ArrayList licenses = new ArrayList();

		public barcode4net_symbol00 ay;

		public void barcode4net_symbol03(string text)
		{
			// Null text is treated as empty; lines are trimmed, so CRLF line ends work, and blank
			// lines are skipped.
			foreach (string line in (text ?? "").Split('\n'))
			{
				if (line.Trim().Length > 0)
					licenses.Add(new global::barcode4net_symbol04.barcode4net_symbol01(line.Trim()));
			}
		}

		public IEnumerator GetEnumerator()
		{
			return licenses.GetEnumerator();
		}
	}
}

namespace barcode4net_symbol04
{
	/// <summary>
	/// One licence.
	/// </summary>
	internal class barcode4net_symbol01
	{
		private string prefix;

		/// <summary>
		/// Must be set before verification; if it is null, br returns false through its catch.
		/// </summary>
		public global::barcode4net_symbol03.barcode4net_symbol00 barcode4net_symbol063;

		public barcode4net_symbol01(string prefix)
		{
			this.prefix = prefix;
		}

		public string barcode4net_symbol06()
		{
			return prefix;
		}

		public barcode4net_symbol00 barcode4net_symbol00()
		{
			// Inside this namespace the name resolves to the verifier class below, so each call
			// returns a new verifier.
			return new barcode4net_symbol00();
		}
	}

	/// <summary>
	/// Serial-number verifier: a serial number is the licence prefix followed by the base-64
	/// RSA/SHA-1 signature of that prefix, made with the private half of the licence key.
	/// </summary>
	internal class barcode4net_symbol00
	{
		public bool br(barcode4net_symbol01 license, string licenseKey)
		{
			try
			{
				string prefix = license.barcode4net_symbol06();
				// The characters after the prefix length are decoded as the base-64 signature.
				byte[] signature = Convert.FromBase64String(licenseKey.Substring(prefix.Length));
				return license.barcode4net_symbol063.rsa.VerifyData(Encoding.UTF8.GetBytes(prefix), new SHA1CryptoServiceProvider(), signature);
			}
			catch
			{
				return false;
			}
		}
	}
}
