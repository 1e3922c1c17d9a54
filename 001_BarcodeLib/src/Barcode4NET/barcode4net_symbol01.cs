/*
 * Checks a license key against license entries read from an embedded resource, using a verifier
 * built from a second embedded resource, and separately reads a string value from the local
 * machine registry. If the verifier cannot be built or the licenses resource is absent, the check
 * returns false. The registry lookup returns an empty string when nothing is found or an exception
 * occurs.
 */
using System.Reflection;
using System.IO;
using barcode4net_symbol03;
using barcode4net_symbol04;
using Microsoft.Win32;
namespace barcode4net_symbol00
{
    internal class barcode4net_symbol01
    {
    protected barcode4net_symbol01()
    {
    }
    
    public static bool barcode4net_symbol00(string licenseKey, string licensesResource, string keyResource)
    {
    bool isValid = false;
    global::barcode4net_symbol03.barcode4net_symbol00 verifier = null;
    Stream stream = null;
    stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(keyResource);
    try
    {
    // A failed construction is swallowed, leaving verifier null so the license loop is skipped and
    // the result stays false.
    verifier = new global::barcode4net_symbol03.barcode4net_symbol00(stream);
    }
    catch
    {
    }
    stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(licensesResource);
    if(stream != null && verifier != null)
    {
    StreamReader reader = new StreamReader(stream);
    string content = reader.ReadToEnd();
    reader.Close();
    global::barcode4net_symbol03.barcode4net_symbol01 licenses = new global::barcode4net_symbol03.barcode4net_symbol01();
    licenses.barcode4net_symbol03(content);
    licenses.ff = verifier;
    foreach(barcode4net_symbol04.barcode4net_symbol01 license in licenses)
    {
    license.barcode4net_symbol063 = verifier;
    // A key matches only if it begins with the entry's returned string and the entry's check
    // accepts it; the first match ends the search.
    if(licenseKey != null && licenseKey.StartsWith(license.barcode4net_symbol06()) && license.barcode4net_symbol00().fx(license,licenseKey))
    {
    isValid = true;
    break;
    }
    }
    }
    return isValid;
    }

    public static string barcode4net_symbol00(string product, string version)
    {
    string value = "";
    try
    {
    RegistryKey root = Registry.LocalMachine;
    RegistryKey key = root.OpenSubKey(string.Format("{0}\\{1}\\{2}",@"SOFTWARE\TaltaRo\Barcode4NET",product,version),false);
    // When no product-specific key exists, fall back to the NET subkey for the same version.
    if (key == null)
    {
    key = root.OpenSubKey(@"SOFTWARE\TaltaRo\Barcode4NET\NET\" + version,false);
    }
    if (key != null) 
    {
    // Reads the key's default value; a non-string value throws and is caught, leaving the empty
    // string.
    value = (string) key.GetValue("");
    }
    }
    catch
    {
    }

    return value;
    }
    }
}
