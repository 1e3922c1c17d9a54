/*
 * Checks that license validation rejects null, empty and made-up serial numbers for each license
 * and key name pair. It also checks how the licensing types handle bad input: non-key bytes throw
 * on load, a list read from blank lines stays empty, and a signature that is not valid base64 does
 * not verify.
 */
using System.IO;
using System.Linq;
using System.Text;
using Barcode4NET.Licensing;
using Xunit;

namespace Barcode4NET.Tests
{
	public class LicensingTests
	{
		[Theory]
		[InlineData("GARSALIX.Barcode4NET.Library.Barcode4NET.lic", "GARSALIX.Barcode4NET.LicenseSignKeys.Barcode4NET.plsk")]
		[InlineData("GARSALIX.Barcode4NET.WinControls.WinControl.Barcode4NET.Windows.lic", "GARSALIX.Barcode4NET.WinControls.LicenseSignKeys.Barcode4NET.plsk")]
		public void NoSerialNumberPassesWithoutAKey(string licenses, string key)
		{
			// Every serial in this set must fail against the same pair.
			foreach (string serial in new string[] { null, "", "ABC-123", "B4N-xyz-AAAA" })
				Assert.False(LicenseValidator.ValidateLicense(serial, licenses, key));
		}

		[Fact]
		public void BadKeyDataIsRefusedAndAMalformedListParsesEmpty()
		{
			// Any exception type is accepted, so the test does not depend on which step of loading
			// the four text bytes fails.
			Assert.ThrowsAny<System.Exception>(() => new barcode4net_symbol03.barcode4net_symbol00(new MemoryStream(Encoding.UTF8.GetBytes("junk"))));
			var list = new barcode4net_symbol03.barcode4net_symbol01();
			list.barcode4net_symbol03("\n\n");
			Assert.Empty(list.Cast<object>());
			var license = new barcode4net_symbol04.barcode4net_symbol01("B4N-");
			Assert.False(license.barcode4net_symbol00().br(license, "B4N-!!not base64"));
		}
	}
}
