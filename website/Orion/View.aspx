<%@ Page Language="C#" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="ValteMex.Orion.Web" %>
<%@ Import Namespace="ValteMex.Orion.Web.DAL" %>
<%@ Import Namespace="ValteMex.Orion.Web.UI" %>
<script runat="server">
	// A resource of the view: the user control in a CollapsePanel, with a place for its edit link.
	private class Placed
	{
		public BaseResourceControl Resource;
		public CollapsePanel Panel;
		public PlaceHolder Edit;
	}

	private readonly List<Placed> placed = new List<Placed>();

	// The view of the object in the query string (the ViewID given, else the first of the object's
	// view type) is kept in Context.Items for its limitation; its resources go into the columns of
	// the object's resource host.
	protected void Page_Init(object sender, EventArgs e)
	{
		string netObjectId = Request.QueryString["NetObject"];
		string viewType = NetObjectFactory.GetViewTypeForNetObject(netObjectId);
		ViewInfo view = null;
		List<ViewInfo> views = ViewManager.GetViewsByType(viewType);
		if (!string.IsNullOrEmpty(Request.QueryString["ViewID"]))
			view = ViewManager.GetViewByID(int.Parse(Request.QueryString["ViewID"]));
		else if (views.Count > 0)
			view = views[0];
		if (view == null)
			throw new HttpException(404, "There is no such view of type " + viewType + ".");
		Context.Items[typeof(ViewInfo).Name] = view;

		ResourceHostControl host = ResourceHostManager.CreateHost(viewType);
		HostPlace.Controls.Add(host);
		host.LoadFromRequest();

		NetObject netObject = NetObjectFactory.Create(netObjectId);
		Title = view.ViewTitle + " - " + netObject.Name;
		Heading.Text = HttpUtility.HtmlEncode(Title);
		Icon.ImageUrl = netObject.IconPath;
		Icon.Visible = netObject.IconPath != null;

		HtmlTableRow columns = new HtmlTableRow();
		int[] widths = { view.Column1Width, view.Column2Width, view.Column3Width };
		for (int i = 0; i < view.ColumnCount; i++)
		{
			HtmlTableCell column = new HtmlTableCell();
			column.VAlign = "top";
			if (widths[i] > 0)
				column.Width = widths[i].ToString();
			columns.Cells.Add(column);
		}
		HtmlTable table = new HtmlTable();
		table.Rows.Add(columns);
		host.Controls.Add(table);

		List<object[]> rows = new List<object[]>();
		ResourcesDAL.GetRecordsByViewID(view.ViewID, delegate(IDataReader reader)
		{
			rows.Add(new object[] { reader["Position"], reader["ResourceID"], reader["ViewColumn"], reader["ResourceFile"] });
		});
		rows.Sort(delegate(object[] a, object[] b) { return Convert.ToInt32(a[0]).CompareTo(Convert.ToInt32(b[0])); });
		foreach (object[] row in rows)
		{
			Placed resource = new Placed();
			HtmlGenericControl box = new HtmlGenericControl("div");
			box.Attributes["class"] = "Resource";
			columns.Cells[Convert.ToInt32(row[2]) - 1].Controls.Add(box);
			resource.Edit = new PlaceHolder();
			box.Controls.Add(resource.Edit);
			resource.Panel = new CollapsePanel();
			box.Controls.Add(resource.Panel);
			resource.Resource = (BaseResourceControl)LoadControl((string)row[3]);
			resource.Resource.Resource = new ResourceInfo { ID = Convert.ToInt32(row[1]) };
			resource.Panel.CollapseBlock.Controls.Add(resource.Resource);
			placed.Add(resource);
		}
		PreRenderComplete += ShowTitles;
	}

	// Titles, subtitles and edit links are read once the resources have loaded their data.
	private void ShowTitles(object sender, EventArgs e)
	{
		foreach (Placed resource in placed)
		{
			string title = HttpUtility.HtmlEncode(resource.Resource.Title);
			if (!string.IsNullOrEmpty(resource.Resource.SubTitle))
				title += " <small>" + HttpUtility.HtmlEncode(resource.Resource.SubTitle) + "</small>";
			resource.Panel.PanelTitle.Controls.Add(new LiteralControl(title));
			if (!string.IsNullOrEmpty(resource.Resource.EditURL))
				resource.Edit.Controls.Add(new HyperLink { Text = "Edit", NavigateUrl = resource.Resource.EditURL, CssClass = "EditResource" });
		}
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<meta charset="utf-8" />
	<title></title>
</head>
<body>
	<form id="ViewForm" runat="server">
		<h1><asp:Image ID="Icon" runat="server" /> <asp:Literal ID="Heading" runat="server" /></h1>
		<asp:PlaceHolder ID="HostPlace" runat="server" />
	</form>
</body>
</html>
