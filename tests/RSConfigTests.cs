/*
 * Exercises the configuration form on six throwaway config files. Each test sets the form's
 * private text boxes and check boxes by reflection, invokes a button handler, and captures the
 * text of the result dialog that the handler shows. It then counts phrases in that text and
 * inspects the files for inserted entries, .bak backups, restored content or untouched bytes.
 * xUnit builds a new instance for each test, so each test gets its own folder and form, which
 * Dispose removes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Barcode4NET.RSConfig;
using Xunit;

namespace Barcode4NET.Tests
{
	// Drives Barcode4NET.RSConfig's MainForm through its own button handlers on small config files in a temp folder.
	public class RSConfigTests : IDisposable
	{
		/// <summary>
		/// Minimal policy with a Nothing root group and a nested Execution group for the MyComputer
		/// zone. The add handler is expected to find a place to insert here, unlike the contents in
		/// PolicyWithoutInsertionPointIsLeftUnchanged.
		/// </summary>
		const string Policy = "<configuration><mscorlib><security><policy><PolicyLevel version=\"1\">"
			+ "<CodeGroup class=\"FirstMatchCodeGroup\" version=\"1\" PermissionSetName=\"Nothing\">"
			+ "<IMembershipCondition class=\"AllMembershipCondition\" version=\"1\" />"
			+ "<CodeGroup class=\"FirstMatchCodeGroup\" version=\"1\" PermissionSetName=\"Execution\">"
			+ "<IMembershipCondition class=\"ZoneMembershipCondition\" version=\"1\" Zone=\"MyComputer\" />"
			+ "</CodeGroup></CodeGroup></PolicyLevel></policy></security></mscorlib></configuration>";
		/// <summary>
		/// Minimal server and designer content. Adding is expected to create ReportItems under
		/// Extensions, plus ReportItemDesigner for the designer file.
		/// </summary>
		const string Extensions = "<Configuration><Extensions><Render /></Extensions></Configuration>";

		// text box of MainForm -> file name and content
		static readonly string[][] Files = {
			new[] { "txtRsSrvPolicy2000", "rssrvpolicy2000.config", Policy },
			new[] { "txtRsPreviewPolicy2000", "rspreviewpolicy2000.config", Policy },
			new[] { "txtRsSrvPolicy2005", "rssrvpolicy.config", Policy },
			new[] { "txtRsReportServer2005", "rsreportserver.config", Extensions },
			new[] { "txtRsPreviewPolicy2005", "rspreviewpolicy.config", Policy },
			new[] { "txtRsReportDesigner2005", "rsreportdesigner.config", Extensions },
		};

		/// <summary>
		/// A GUID in the folder name keeps instances from sharing files.
		/// </summary>
		readonly string dir = Path.Combine (Path.GetTempPath (), "rsconfig-" + Guid.NewGuid ().ToString ("N"));
		readonly MainForm form = new MainForm ();

		public RSConfigTests ()
		{
			Directory.CreateDirectory (dir);
			// Both version groups start enabled, so all six files are processed unless a test
			// unticks one.
			Get<CheckBox> ("chkConfigRS2000").Checked = true;
			Get<CheckBox> ("chkConfigRS2005").Checked = true;
			foreach (string[] f in Files) {
				File.WriteAllText (Path.Combine (dir, f [1]), f [2]);
				// The handlers take each file path from the text box named in the first column.
				Get<TextBox> (f [0]).Text = Path.Combine (dir, f [1]);
			}
		}

		public void Dispose ()
		{
			form.Dispose ();
			// The delete is recursive, so any .bak files the handlers wrote go too.
			Directory.Delete (dir, true);
		}

		T Get<T> (string field)
		{
			// GetField returns null for an unknown name, so a wrong field name surfaces as a
			// NullReferenceException.
			return (T) typeof (MainForm).GetField (field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (form);
		}

		// Clicks a button through its handler; the ResultForm it shows is read and closed from a timer in its modal loop.
		string Click (string handler)
		{
			string result = null;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				ResultForm shown = Application.OpenForms.OfType<ResultForm> ().FirstOrDefault ();
				// Ticks before the dialog exists do nothing; the timer is stopped before reading
				// so no later tick reads it again.
				if (shown == null)
					return;
				timer.Stop ();
				result = ((TextBox) typeof (ResultForm).GetField ("txtResult", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (shown)).Text;
				shown.Close ();
			};
			timer.Start ();
			// Invoke returns only after the dialog is closed, so result is set by then. If the
			// handler shows no ResultForm, the timer never stops and result stays null.
			typeof (MainForm).GetMethod (handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke (form, new object[] { null, EventArgs.Empty });
			timer.Dispose ();
			return result;
		}

		static int Count (string text, string part)
		{
			// Counts non-overlapping occurrences from the length lost by removing them: "ab ab"
			// loses 4 characters, and 4 / 2 = 2.
			return (text.Length - text.Replace (part, "").Length) / part.Length;
		}

		int Entries (string file)
		{
			// Counts elements anywhere in the file whose Name attribute equals the entry name. The
			// string cast yields null where that attribute is absent.
			return XDocument.Load (Path.Combine (dir, file)).Descendants ().Count (e => (string) e.Attribute ("Name") == "Barcode4NET");
		}

		static string Normal (string xml)
		{
			// Parsing and reprinting removes layout differences, so XML that differs only in
			// whitespace compares equal.
			return XDocument.Parse (xml).ToString ();
		}

		[Fact]
		public void AddInsertsEachEntryOnceAndBacksUpTheFiles ()
		{
			string first = Click ("btnAddConfig_Click");
			// Each file must report success once and name a backup ending in .bak followed by a
			// quote, and each backup must equal the original content.
			Assert.Equal (6, Count (first, "has been updated with success"));
			Assert.Equal (6, Count (first, ".bak\""));
			foreach (string[] f in Files) {
				Assert.Equal (f [2], File.ReadAllText (Path.Combine (dir, f [1] + ".bak")));
				// The designer file gains two named entries, under ReportItems and
				// ReportItemDesigner; the others gain one.
				Assert.Equal (f [1] == "rsreportdesigner.config" ? 2 : 1, Entries (f [1]));
			}
			Assert.Contains ("GARSALIX.Barcode4NET.ReportingServices.BarcodeItem, Barcode4NET.RS", File.ReadAllText (Path.Combine (dir, "rsreportserver.config")));
			Assert.Contains ("GARSALIX.Barcode4NET.ReportingServices.Design.BarcodeDesigner, Barcode4NET.RS.Design", File.ReadAllText (Path.Combine (dir, "rsreportdesigner.config")));

			// A second add must change nothing. Five files report settings already present, the
			// element messages appear, no file is reported as updated, and the entry counts stay
			// the same.
			string second = Click ("btnAddConfig_Click");
			Assert.Equal (5, Count (second, "already contains Barcode4NET settings"));
			Assert.Contains ("already contains the <ReportItems> element", second);
			Assert.Contains ("already contains the <ReportItemDesigner> element", second);
			Assert.DoesNotContain ("has been updated", second);
			foreach (string[] f in Files)
				Assert.Equal (f [1] == "rsreportdesigner.config" ? 2 : 1, Entries (f [1]));
		}

		[Fact]
		public void RemoveRestoresTheFilesThenFindsNothing ()
		{
			Click ("btnAddConfig_Click");
			// After removal each file must match its original as XML, not byte for byte.
			string first = Click ("btnRemoveConfig_Click");
			Assert.Equal (6, Count (first, "has been updated with success"));
			foreach (string[] f in Files)
				Assert.Equal (Normal (f [2]), Normal (File.ReadAllText (Path.Combine (dir, f [1]))));

			string second = Click ("btnRemoveConfig_Click");
			// A second removal finds no entry in any of the six files and reports each one as not
			// updated.
			Assert.Equal (6, Count (second, "has not been updated. No <"));
			Assert.Equal (6, Count (second, "been found for Barcode4NET."));
		}

		[Fact]
		public void MissingFileIsReportedAndNotCreated ()
		{
			// The path is in a subfolder that never exists. The add must report it, not create it,
			// and still update the other five files.
			string missing = Path.Combine (dir, "missing", "rssrvpolicy.config");
			Get<TextBox> ("txtRsSrvPolicy2000").Text = missing;
			string result = Click ("btnAddConfig_Click");
			Assert.Contains ("File \"" + missing + "\" does not exist.", result);
			Assert.False (File.Exists (missing));
			Assert.Equal (5, Count (result, "has been updated with success"));
		}

		[Fact]
		public void UncheckedGroupAndBackupBoxAreHonoured ()
		{
			// Unticking the 2000 group skips its two files and unticking the 2005 backup box
			// leaves no backups, so four files succeed and no .bak file exists.
			Get<CheckBox> ("chkConfigRS2000").Checked = false;
			Get<CheckBox> ("chkBackup2005").Checked = false;
			string result = Click ("btnAddConfig_Click");
			Assert.Equal (4, Count (result, "has been updated with success"));
			Assert.Equal (0, Entries ("rssrvpolicy2000.config"));
			Assert.Empty (Directory.GetFiles (dir, "*.bak"));
		}

		/// <summary>
		/// A policy without the expected groups, an empty root and an unclosed root must each stop
		/// the add for that file and leave its text exactly as written.
		/// </summary>
		[Theory]
		[InlineData ("<configuration><mscorlib><security><policy><PolicyLevel version=\"1\"><CodeGroup class=\"UnionCodeGroup\" /></PolicyLevel></policy></security></mscorlib></configuration>", "has not been updated. No insertion point has been found")]
		[InlineData ("<configuration />", "has not been updated. No insertion point has been found")]
		[InlineData ("<configuration>", "can not be loaded")]
		public void PolicyWithoutInsertionPointIsLeftUnchanged (string content, string message)
		{
			string path = Path.Combine (dir, "rssrvpolicy2000.config");
			File.WriteAllText (path, content);
			Assert.Contains ("File \"" + path + "\" " + message, Click ("btnAddConfig_Click"));
			Assert.Equal (content, File.ReadAllText (path));
		}

		[Fact]
		public void DesignerConfigGetsOnlyTheMissingEntry ()
		{
			string path = Path.Combine (dir, "rsreportdesigner.config");
			// ReportItems already holds the entry with a placeholder type, so only
			// ReportItemDesigner is added and ReportItems keeps its single child.
			File.WriteAllText (path, "<Configuration><Extensions><ReportItems><ReportItem Name=\"Barcode4NET\" Type=\"x\" /></ReportItems></Extensions></Configuration>");
			string result = Click ("btnAddConfig_Click");
			Assert.Contains ("already contains the <ReportItems> element", result);
			Assert.Contains ("New <ReportItemDesigner> element has been added", result);
			XDocument doc = XDocument.Load (path);
			Assert.Single (doc.Root.Element ("Extensions").Element ("ReportItems").Elements ());
			Assert.Equal ("GARSALIX.Barcode4NET.ReportingServices.Design.BarcodeDesigner, Barcode4NET.RS.Design",
				(string) doc.Root.Element ("Extensions").Element ("ReportItemDesigner").Element ("ReportItem").Attribute ("Type"));
		}
	}
}
