/*
 * Checks a license key against license entries stored as embedded resources of the running
 * assembly, and separately reads a key from the local machine registry. ValidateLicense builds a
 * verification object from the keyResource stream, parses the license list from the
 * licensesResource text, and accepts the key if some entry matches. ReadRegistryLicense does not
 * depend on ValidateLicense and shares no state with it.
 */
using System;
using System.Reflection;
using System.IO;
using barcode4net_symbol03;

namespace Barcode4NET.Licensing
{
	internal class LicenseValidator
	{
        /// <summary>
        /// The protected constructor blocks creating instances from outside the class or its
        /// subclasses; every other member is static.
        /// </summary>
        protected LicenseValidator()
        {
        }

        public static bool ValidateLicense(string licenseKey, string licensesResource, string keyResource)
        {
            bool valid = false;
            global::barcode4net_symbol03.barcode4net_symbol00 verificationKey = null;
            Stream stream = null;

            stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(keyResource);

            // If keyResource is missing or cannot be read, the exception is swallowed and
            // verificationKey stays null, so the method returns false.
            try
            {
                verificationKey = new global::barcode4net_symbol03.barcode4net_symbol00(stream);
            }
            catch
            {
            }

            stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(licensesResource);

            if ((stream != null) && (verificationKey != null))
            {
                StreamReader reader = new StreamReader(stream);
                string licensesText = reader.ReadToEnd();
                reader.Close();

                global::barcode4net_symbol03.barcode4net_symbol01 licenses = new global::barcode4net_symbol03.barcode4net_symbol01();
                licenses.barcode4net_symbol03(licensesText);
                licenses.ay = verificationKey;

                foreach (global::barcode4net_symbol04.barcode4net_symbol01 license in licenses)
                {
                    license.barcode4net_symbol063 = verificationKey;
                    // Each entry gets the verification object before its check. The first entry
                    // whose prefix the key starts with and whose br check passes ends the loop
                    // with true. A null key never matches.
                    if ((licenseKey != null) && licenseKey.StartsWith(license.barcode4net_symbol06()) && license.barcode4net_symbol00().br(license, licenseKey))
                    {
                        valid = true;
                        break;
                    }
                }
            }

            return valid;
        }

        public static string ReadRegistryLicense(string platform, string product)
        {
            string licenseKey = "";

            try
            {
                Microsoft.Win32.RegistryKey root =
                          Microsoft.Win32.Registry.LocalMachine;
                Microsoft.Win32.RegistryKey productKey =
                          root.OpenSubKey(String.Format("SOFTWARE\\RENDATOR Solutions\\Barcode4NET\\{0}\\{1}", platform, product), false);

                // Falls back to a fixed NET segment when the platform-specific subkey does not
                // exist.
                if (productKey == null)
                {
                    productKey = root.OpenSubKey("SOFTWARE\\RENDATOR Solutions\\Barcode4NET\\NET\\" + product, false);
                }

                if (productKey != null)
                {
                    // Reads the subkey's default value. A missing value gives null, while any
                    // exception, such as from a non-string value, leaves the empty string.
                    licenseKey = (string) productKey.GetValue("");
                }
            }
            catch
            {
            }

            return licenseKey;
        }
    }
}
