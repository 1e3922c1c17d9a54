<%@ Page Language="C#" %>
<%-- The ServerPage mode's image page: sends the barcode image the BarcodeView put in the cache. --%>
<script runat="server">
	protected void Page_Load(object sender, EventArgs e)
	{
		GARSALIX.Barcode4NET.WebControls.BarcodeImageHandler.WriteImage(Context);
		Response.End();
	}
</script>
