<%@ Page Language="C#" %>
<%@ Import Namespace="ValteMex.Orion.Voip.Data" %>
<%@ Import Namespace="ValteMex.Orion.Voip.Web" %>
<script runat="server">
	// The period and sample size of the graph resource ResourceID; Submit stores them and returns
	// to ReturnURL.
	private int ResourceID
	{
		get { return int.Parse(Request.QueryString["ResourceID"]); }
	}

	protected void Page_Load(object sender, EventArgs e)
	{
		if (IsPostBack)
			return;
		string period = GaugeConstants.DEFAULT_PERIOD_VALUE;
		string sampleSize = GaugeConstants.DEFAULT_SAMPLE_SIZE;
		GraphHelper.GetCurrentGraphProperties(ResourceID, ref period, ref sampleSize);
		foreach (string name in Periods.GenerateSelectionList())
		{
			PeriodList.Items.Add(name);
			string sample = Periods.Lookup(name).SampleSize;
			if (SampleSizeList.Items.FindByValue(sample) == null)
				SampleSizeList.Items.Add(sample);
		}
		Period current = Periods.GetPeriod(period);
		if (current != null)
			PeriodList.Items.FindByValue(current.Name).Selected = true;
		if (SampleSizeList.Items.FindByValue(sampleSize) != null)
			SampleSizeList.Items.FindByValue(sampleSize).Selected = true;
	}

	protected void Submit_Click(object sender, EventArgs e)
	{
		GraphHelper.SetGraphIntervalProperties(ResourceID, false, DateTime.MinValue, DateTime.MinValue, PeriodList.SelectedValue, SampleSizeList.SelectedValue);
		Response.Redirect(Request.QueryString["ReturnURL"]);
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server">
	<title>Edit Graph</title>
</head>
<body>
	<h1>Edit Graph</h1>
	<form id="GraphForm" runat="server">
		<p>Time period: <asp:DropDownList ID="PeriodList" runat="server" /></p>
		<p>Sample interval: <asp:DropDownList ID="SampleSizeList" runat="server" /></p>
		<p><asp:Button ID="Submit" runat="server" Text="Submit" OnClick="Submit_Click" /></p>
	</form>
</body>
</html>
