<%@ Page Language="C#" %>
<%@ Import Namespace="GARSALIX.Barcode4NET" %>
<%@ Import Namespace="GARSALIX.Barcode4NET.WebControls" %>
<script runat="server">
	protected void Page_Load(object sender, EventArgs e)
	{
		if (!IsPostBack)
		{
			symbology.DataSource = Enum.GetNames(typeof(BarcodeSymbology));
			symbology.DataBind();
			symbology.SelectedValue = "Code39";
		}
	}

	protected void Show_Click(object sender, EventArgs e)
	{
		foreach (BarcodeView view in new BarcodeView[] { tempFile, httpHandler, serverPage })
		{
			view.Symbology = (BarcodeSymbology)Enum.Parse(typeof(BarcodeSymbology), symbology.SelectedValue);
			view.Data = data.Text;
		}
	}
</script>
<!DOCTYPE html>
<html>
<head><title>Barcode4NET web control example</title></head>
<body>
<form runat="server">
	<p>
		Symbology: <asp:DropDownList id="symbology" runat="server" />
		Data: <asp:TextBox id="data" runat="server" Text="HELLO-456" />
		<asp:Button id="show" runat="server" Text="Show" OnClick="Show_Click" />
	</p>
	<p>TempFile (image file in img/):<br />
		<b4n:BarcodeView id="tempFile" runat="server" Data="HELLO-456" ImageStreamingMode="TempFile" ImageStreamingUrl="~/img" ImageType="Gif" /></p>
	<p>HttpHandler (barcodeservice.axd):<br />
		<b4n:BarcodeView id="httpHandler" runat="server" Data="HELLO-456" ImageStreamingMode="HttpHandler" ImageType="Png" /></p>
	<p>ServerPage (BarcodeImage.aspx):<br />
		<b4n:BarcodeView id="serverPage" runat="server" Data="HELLO-456" ImageStreamingMode="ServerPage" ImageStreamingUrl="~/BarcodeImage.aspx" ImageType="Png" /></p>
</form>
</body>
</html>
