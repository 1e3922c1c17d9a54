namespace GARSALIX.Barcode4NET.WebControls
{
	/// <summary>
	/// The image format of the barcode image sent to the browser.
	/// </summary>
	public enum ImageType
	{
		/// <summary>
		/// Windows bitmap (image/bmp).
		/// </summary>
		Bmp,
		/// <summary>
		/// GIF image (image/gif).
		/// </summary>
		Gif,
		/// <summary>
		/// JPEG image (image/jpeg).
		/// </summary>
		Jpeg,
		/// <summary>
		/// PNG image (image/png).
		/// </summary>
		Png
	}

	/// <summary>
	/// The way the barcode image reaches the browser.
	/// </summary>
	public enum ImageStreamingMode
	{
		/// <summary>
		/// The image is saved as a file in the folder given by ImageStreamingUrl.
		/// </summary>
		TempFile,
		/// <summary>
		/// The image is kept in the cache and sent by the barcodeservice.axd handler (BarcodeImageHandler).
		/// </summary>
		HttpHandler,
		/// <summary>
		/// The image is kept in the cache and sent by the page given by ImageStreamingUrl, which calls BarcodeImageHandler.WriteImage.
		/// </summary>
		ServerPage
	}
}
