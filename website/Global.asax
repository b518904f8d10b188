<%@ Application Language="C#" %>
<script runat="server">
	void Application_Start(object sender, EventArgs e)
	{
		ValteMex.Orion.Web.OrionModuleManager.Initialize();
	}
</script>
