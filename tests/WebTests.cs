/*
 * Serves the example web site inside this process and checks that every barcode image URL the page
 * emits returns an image of the size its img tag declares. ExampleSite is created once for the
 * whole WebTests class as a fixture. It copies the site and the built dlls into a fresh temp
 * folder and starts an ASP.NET app domain there. WebHost lives in that domain and is reached
 * through a remoting proxy. Each request goes through a CapturedRequest, which records status,
 * content type and body. One test instead starts the site's serve.sh script and fetches the pages
 * over real HTTP. Dispose unloads the domain and then deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using GARSALIX.Barcode4NET;
using GARSALIX.Barcode4NET.WebControls;
using Xunit;

namespace Barcode4NET.Tests
{
	/// <summary>
	/// Runs requests through Mono's own ASP.NET runtime, hosted in an app domain of this process
	/// (ApplicationHost), and keeps the response's status, content type and bytes.
	/// </summary>
	public class WebHost : MarshalByRefObject
	{
		/// <summary>
		/// ProcessRequest can finish asynchronously, so the call waits up to 60 s for EndOfRequest
		/// to set Done. On a timeout, whatever was captured so far is returned and Status may still
		/// be 0.
		/// </summary>
		public byte[] Request(string url, string postData, out int status, out string contentType)
		{
			CapturedRequest wr = new CapturedRequest(url, postData);
			HttpRuntime.ProcessRequest(wr);
			wr.Done.WaitOne(60000);
			status = wr.Status;
			contentType = wr.ContentType;
			return wr.Body.ToArray();
		}

		public void Stop()
		{
			HttpRuntime.UnloadAppDomain();
		}

		/// <summary>
		/// A null lease means the cross-domain proxy never expires, so the shared host stays usable
		/// for every test in the class.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	public class CapturedRequest : SimpleWorkerRequest
	{
		public int Status;
		public string ContentType;
		public MemoryStream Body = new MemoryStream();
		public System.Threading.ManualResetEvent Done = new System.Threading.ManualResetEvent(false);
		private readonly byte[] post;

		/// <summary>
		/// The URL is split at its first '?' into an app-relative page and a query string. For
		/// example, "/BarcodeImage.aspx?barcode=x&amp;format=image/png" becomes page
		/// "BarcodeImage.aspx" and query "barcode=x&amp;format=image/png". The base writer is
		/// TextWriter.Null because the overrides below collect the response.
		/// </summary>
		public CapturedRequest(string url, string postData)
			: base(url.Split('?')[0].TrimStart('/'), url.Contains("?") ? url.Substring(url.IndexOf('?') + 1) : "", TextWriter.Null)
		{
			// A null postData makes the request a GET with no body. Any other value is sent as a
			// UTF-8 form POST.
			post = postData == null ? null : Encoding.UTF8.GetBytes(postData);
		}

		public override string GetHttpVerbName() { return post == null ? "GET" : "POST"; }
		public override byte[] GetPreloadedEntityBody() { return post; }
		public override bool IsEntireEntityBodyIsPreloaded() { return post != null; }
		/// <summary>
		/// For a POST, the content type and length headers are supplied so ASP.NET parses the
		/// preloaded body as form fields.
		/// </summary>
		public override string GetKnownRequestHeader(int index)
		{
			if (post != null && index == HeaderContentType) return "application/x-www-form-urlencoded";
			if (post != null && index == HeaderContentLength) return post.Length.ToString();
			return base.GetKnownRequestHeader(index);
		}
		public override void SendStatus(int statusCode, string statusDescription) { Status = statusCode; }
		/// <summary>
		/// The content type can arrive either as a known or as an unknown header, so both overrides
		/// record it.
		/// </summary>
		public override void SendKnownResponseHeader(int index, string value) { if (index == HeaderContentType) ContentType = value; }
		public override void SendUnknownResponseHeader(string name, string value) { if (name == "Content-Type") ContentType = value; }
		/// <summary>
		/// The response can arrive in several chunks, and each one is appended to Body in order.
		/// </summary>
		public override void SendResponseFromMemory(byte[] data, int length) { Body.Write(data, 0, length); }
		public override void EndOfRequest() { Done.Set(); }
	}

	/// <summary>
	/// A copy of Barcode4NET.Web/example (Default.aspx with a BarcodeView per streaming mode, BarcodeImage.aspx,
	/// web.config with barcodeservice.axd) in a temp folder, with the built dlls in its bin/.
	/// </summary>
	public class ExampleSite : IDisposable
	{
		public readonly string Root;
		public readonly WebHost Host;

		public ExampleSite()
		{
			// Starts from the test assembly's folder and climbs parent folders until one contains
			// Barcode4NET.Web. That folder is taken as the repository root.
			string bin = Path.GetDirectoryName(new Uri(typeof(WebHost).Assembly.CodeBase).LocalPath);
			string repo = bin;
			while (!Directory.Exists(Path.Combine(repo, "Barcode4NET.Web")))
				repo = Path.GetDirectoryName(repo);
			string example = Path.Combine(repo, "Barcode4NET.Web", "example");
			// A new GUID folder for each fixture keeps separate runs from sharing or deleting each
			// other's files.
			Root = Path.Combine(Path.GetTempPath(), "b4n-web-" + Guid.NewGuid().ToString("N"));
			// The img folder must exist because the TempFile streaming mode writes its GIFs there.
			Directory.CreateDirectory(Path.Combine(Root, "img"));
			Directory.CreateDirectory(Path.Combine(Root, "bin"));
			foreach (string name in new[] { "Default.aspx", "BarcodeImage.aspx", "web.config" })
				File.Copy(Path.Combine(example, name), Path.Combine(Root, name));
			foreach (string dll in Directory.GetFiles(bin, "*.dll"))
				File.Copy(dll, Path.Combine(Root, "bin", Path.GetFileName(dll)));
			// CreateApplicationHost starts a new app domain rooted at Root with virtual path "/".
			// It creates WebHost there, which is why the dlls were copied into Root/bin first.
			Host = (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), "/", Root);
		}

		public string Get(string url, out int status, out string contentType)
		{
			return Encoding.UTF8.GetString(Host.Request(url, null, out status, out contentType));
		}

		/// <summary>Posts the page's form back with the given symbology and data (and the Show button when show).</summary>
		public string PostBack(string page, string symbology, string data, bool show)
		{
			// The hidden __VIEWSTATE and __EVENTVALIDATION values are scraped from the page and
			// sent back so the postback restores the page's state. show=Show names the button, so
			// only then does its click run. symbology is sent unencoded as an enum name.
			int status;
			string type;
			string form = "__VIEWSTATE=" + HttpUtility.UrlEncode(Hidden(page, "__VIEWSTATE"))
				+ "&__EVENTVALIDATION=" + HttpUtility.UrlEncode(Hidden(page, "__EVENTVALIDATION"))
				+ "&symbology=" + symbology + "&data=" + HttpUtility.UrlEncode(data) + (show ? "&show=Show" : "");
			string html = Encoding.UTF8.GetString(Host.Request("Default.aspx", form, out status, out type));
			Assert.Equal(200, status);
			return html;
		}

		static string Hidden(string page, string name)
		{
			// Expects the id attribute before value. If there is no match, the group value is an
			// empty string.
			return Regex.Match(page, "id=\"" + name + "\" value=\"([^\"]*)\"").Groups[1].Value;
		}

		/// <summary>The src of the page's img tags: TempFile, HttpHandler, ServerPage, in page order.</summary>
		public static List<Match> Images(string page)
		{
			List<Match> images = new List<Match>();
			// The pattern needs the exact attribute order border, width, height, src. Group 1 is
			// the width, 2 the height and 3 the src.
			foreach (Match m in Regex.Matches(page, "<img border=\"0\" width=\"(\\d+)\" height=\"(\\d+)\" src=\"([^\"]*)\" />"))
				images.Add(m);
			return images;
		}

		public void Dispose()
		{
			Host.Stop();
			try { Directory.Delete(Root, true); } catch { }
		}
	}

	public class WebTests : IClassFixture<ExampleSite>
	{
		readonly ExampleSite site;

		public WebTests(ExampleSite site)
		{
			this.site = site;
		}

		static System.Drawing.Size ImageSize(byte[] bytes)
		{
			using (System.Drawing.Image image = System.Drawing.Image.FromStream(new MemoryStream(bytes)))
				return image.Size;
		}

		[Theory]
		[InlineData(0, "^/img/[0-9a-f]{32}\\.gif$", "image/gif")]
		[InlineData(1, "^barcodeservice\\.axd\\?barcode=[0-9a-f]{32}&format=image/png$", "image/png")]
		[InlineData(2, "^/BarcodeImage\\.aspx\\?barcode=[0-9a-f]{32}&format=image/png$", "image/png")]
		public void PageRendersImgWhoseUrlGivesTheBarcode(int index, string urlPattern, string mime)
		{
			int status;
			string type;
			string page = site.Get("Default.aspx", out status, out type);
			Assert.Equal(200, status);
			Match img = ExampleSite.Images(page)[index];
			string url = img.Groups[3].Value;
			Assert.Matches(urlPattern, url);

			byte[] image;
			// Index 0 is the TempFile img, a file on disk. The other two are served by the handler
			// or the page, so their status and MIME type are checked too.
			if (index == 0)
			{
				// TempFile: a static file in the ImageStreamingUrl folder (img/<id>.gif, not "img\<id>.gif")
				image = File.ReadAllBytes(Path.Combine(site.Root, url.TrimStart('/')));
			}
			else
			{
				image = site.Host.Request(url, null, out status, out type);
				Assert.Equal(200, status);
				Assert.Equal(mime, type);
			}
			// The decoded image must have the width and height written in the img tag.
			Assert.Equal(new System.Drawing.Size(int.Parse(img.Groups[1].Value), int.Parse(img.Groups[2].Value)), ImageSize(image));
		}

		/// <summary>
		/// The README command: Barcode4NET.Web/example/serve.sh (mono-fastcgi-server4 behind nginx on 127.0.0.1) serves the
		/// page and all three images.
		/// </summary>
		[Fact]
		public void ExampleSiteServedByNginxAndFastCgi()
		{
			string repo = Path.GetDirectoryName(new Uri(typeof(WebHost).Assembly.CodeBase).LocalPath);
			while (!Directory.Exists(Path.Combine(repo, "Barcode4NET.Web")))
				repo = Path.GetDirectoryName(repo);
			// serve.sh is given one port for HTTP and one for FastCGI.
			int http = FreePort(), fcgi = FreePort();
			System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo("bash",
				Path.Combine(repo, "Barcode4NET.Web", "example", "serve.sh") + " " + http + " " + fcgi);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			info.RedirectStandardError = true;
			// Both output streams are redirected and read asynchronously so the script cannot
			// block on a full pipe.
			System.Diagnostics.Process server = System.Diagnostics.Process.Start(info);
			server.BeginOutputReadLine();
			server.BeginErrorReadLine();
			try
			{
				System.Net.WebClient client = new System.Net.WebClient();
				string baseUrl = "http://127.0.0.1:" + http + "/";
				string page = null;
				// Polls up to 120 times, 500 ms apart, about 60 s in all, while the server starts.
				// A WebException means it is not answering yet.
				for (int i = 0; page == null && i < 120; i++)
				{
					try { page = client.DownloadString(baseUrl + "Default.aspx"); }
					catch (System.Net.WebException) { System.Threading.Thread.Sleep(500); }
				}
				Assert.NotNull(page);
				List<Match> images = ExampleSite.Images(page);
				Assert.Equal(3, images.Count);
				foreach (Match img in images)
				{
					byte[] image = client.DownloadData(baseUrl + img.Groups[3].Value.TrimStart('/'));
					Assert.Equal(new System.Drawing.Size(int.Parse(img.Groups[1].Value), int.Parse(img.Groups[2].Value)), ImageSize(image));
				}
			}
			finally
			{
				// The script gets SIGTERM through kill, then the test waits up to 20 s for it to
				// exit.
				System.Diagnostics.Process.Start("kill", "-TERM " + server.Id).WaitForExit();
				server.WaitForExit(20000);
			}
		}

		static int FreePort()
		{
			// Port 0 lets the OS choose a free loopback port. The listener is stopped so the
			// server can bind that port.
			System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			listener.Start();
			int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		[Fact]
		public void HandlerRefusesUnknownIdAndUnlistedFormat()
		{
			int status;
			string type;
			string page = site.Get("Default.aspx", out status, out type);
			// Takes a valid id from the page's handler img so that only the id or the format
			// changes between the three requests.
			string known = Regex.Match(page, "barcode=([0-9a-f]{32})&format=image/png\" />").Groups[1].Value;

			site.Get("barcodeservice.axd?barcode=" + Guid.NewGuid().ToString("N") + "&format=image/png", out status, out type);
			Assert.Equal(404, status);
			site.Get("barcodeservice.axd?barcode=" + known + "&format=text/html", out status, out type);
			Assert.Equal(404, status);
			// The known id with a listed format returns 200. This shows that the two 404s came
			// from the id and format checks.
			site.Get("barcodeservice.axd?barcode=" + known + "&format=image/png", out status, out type);
			Assert.Equal(200, status);
		}

		[Fact]
		public void PostBackShowsNewBarcodeAndKeepsSymbology()
		{
			int status;
			string type;
			string page = site.Get("Default.aspx", out status, out type);
			string ean = site.PostBack(page, "Ean13", "590123412345", true);
			// a postback without Show: the symbology comes back from ViewState only
			string again = site.PostBack(ean, "Code39", "ignored", false);
			// Both pages must show the EAN-13 barcode. The second postback, made without Show,
			// must not apply Code39 or "ignored".
			foreach (string html in new[] { ean, again })
			{
				string url = ExampleSite.Images(html)[1].Groups[3].Value;
				System.Drawing.Size size = ImageSize(site.Host.Request(url, null, out status, out type));
				Assert.Equal(200, status);
				Assert.Equal(LibraryImageSize<EAN13Barcode>(BarcodeSymbology.Ean13, "590123412345"), size);
			}
			// The id from the first GET still returns that page's Code 39 barcode after the
			// postbacks.
			Assert.Equal(LibraryImageSize<Code39Barcode>(BarcodeSymbology.Code39, "HELLO-456"), ImageSize(site.Host.Request(ExampleSite.Images(page)[1].Groups[3].Value, null, out status, out type)));
		}

		// the size of the control's barcode as the library draws it here (its text height comes from this machine's fonts)
		static System.Drawing.Size LibraryImageSize<T>(BarcodeSymbology symbology, string data)
		{
			// Builds a control outside the site and checks it chose the expected barcode class, so
			// sizes are compared like with like.
			BarcodeView view = new BarcodeView();
			view.Symbology = symbology;
			view.Data = data;
			Assert.IsType<T>(view.Barcode);
			using (System.Drawing.Image image = view.Barcode.GetImage(view.Resolution))
				return image.Size;
		}

		[Fact]
		public void InvalidDataGivesOnePixelFallbackImage()
		{
			int status;
			string type;
			// Lower-case letters are invalid in Code 39, so every img falls back to 1x1. The
			// ServerPage URL must also return a 1x1 image.
			string page = site.PostBack(site.Get("Default.aspx", out status, out type), "Code39", "lower case", true);
			foreach (Match img in ExampleSite.Images(page))
				Assert.Equal("1x1", img.Groups[1].Value + "x" + img.Groups[2].Value);
			byte[] image = site.Host.Request(ExampleSite.Images(page)[2].Groups[3].Value, null, out status, out type);
			Assert.Equal(200, status);
			Assert.Equal(new System.Drawing.Size(1, 1), ImageSize(image));
		}

		[Theory]
		[InlineData(BarcodeSymbology.UpcA, 11)]
		[InlineData(BarcodeSymbology.UpcE, 7)]
		public void UpcSymbologyGetsSampleDataOfItsLength(BarcodeSymbology symbology, int length)
		{
			BarcodeView view = new BarcodeView();
			view.Symbology = symbology;
			// Switching to UPC-A or UPC-E gives sample data of 11 or 7 characters.
			Assert.Equal(length, view.Barcode.Data.Length);
		}

		[Theory]
		[InlineData(1, true)]
		[InlineData(30, true)]
		[InlineData(31, false)]
		public void Pdf417ColumnsRange(int columns, bool allowed)
		{
			BarcodeView view = new BarcodeView();
			// Record.Exception catches the setter's exception, so 1 and 30 are accepted and 31 is
			// refused.
			Exception e = Record.Exception(() => view.Pdf417Columns = columns);
			Assert.Equal(allowed, e == null);
		}
	}
}
