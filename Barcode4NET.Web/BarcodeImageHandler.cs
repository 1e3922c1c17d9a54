using System;
using System.Web;

namespace GARSALIX.Barcode4NET.WebControls
{
	/// <summary>
	/// Sends the barcode image that a BarcodeView put in the cache:
	/// barcodeservice.axd?barcode=&lt;id&gt;&amp;format=&lt;mime type&gt;.
	/// </summary>
	public class BarcodeImageHandler : IHttpHandler
	{
		private static readonly string[] formats = { "image/gif", "image/png", "image/jpeg", "image/bmp" };

		/// <summary>
		/// The handler keeps no state between requests.
		/// </summary>
		public bool IsReusable
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Answers a barcodeservice.axd request.
		/// </summary>
		public void ProcessRequest(HttpContext context)
		{
			WriteImage(context);
		}

		/// <summary>
		/// Writes the cached image named by the barcode and format parameters of the request,
		/// or answers 404 when there is none. A page used in ServerPage mode calls it.
		/// </summary>
		public static void WriteImage(HttpContext context)
		{
			string format = context.Request["format"];
			// The key prefix must match the one BarcodeView uses when it caches the image.
			byte[] image = context.Cache["barcode4net" + context.Request["barcode"]] as byte[];
			// A missing or expired entry and an unknown format both give 404. The format is echoed
			// as Content-Type, so only the four listed types pass.
			if( image == null || Array.IndexOf(formats, format) < 0 )
			{
				context.Response.StatusCode = 404;
				return;
			}
			context.Response.ContentType = format;
			context.Response.OutputStream.Write(image, 0, image.Length);
		}
	}
}
