/*
 * Tests the rules the web jobs depend on: a view's limitation placed in
 * HttpContext.Current.Items["ViewInfo"] filtering call managers and sites, status limitations
 * showing status names, period parsing under en-GB, and GraphResource's edit link and sample size.
 * Contexts are built by hand from a bare HttpRequest and HttpResponse: the limitation test sets
 * HttpContext.Current and clears it in finally, while the graph helpers bind a context to a Page
 * through ProcessRequest. Graph is a minimal GraphResource that exposes getPeriodData.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using System.Web.UI;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.Web;
using ValteMex.Orion.Web;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;
using DataSite = ValteMex.Orion.Voip.Data.Site;
using Site = ValteMex.Orion.Voip.Web.Site;

namespace VoipMonitor.Tests.Web
{
	/// <summary>The rules the web jobs rest on: the view's limitation, status limitations, periods.</summary>
	[Collection("Database")]
	public class WebRuleTests
	{
		[Fact]
		public void TheViewsLimitationHidesObjectsOutsideIt()
		{
			int shown = AddNode("127.0.0.1"), hidden = AddNode("127.0.0.1");
			VoipCCMMonitoring.AddNodeHostofCCM(shown, CallManagerType.CCM);
			VoipCCMMonitoring.AddNodeHostofCCM(hidden, CallManagerType.CCM);
			DataSite limited = DataSite.CreateSite("Limited"), bare = DataSite.CreateSite("Bare");
			// Only the limited site has a node, so the view's limitation can reach it; the bare
			// site has none.
			limited.SetSimulationNodeID(shown);
			// With no limitation in place, the bare site is listed.
			Assert.Contains(Site.GetAllSites(), s => s.VoipSite.ID == bare.ID);

			Limitation limit = Limitation.CreateNewLimitation(WebDataJobTests.NewLimitationType("Nodes", "NodeID", "Selection"), new[] { shown.ToString() });
			// AddNode's default caption is "router" plus the node ID.
			Assert.Equal(new[] { "router" + shown }, limit.GetDisplayNames());
			Execute("UPDATE Nodes SET Caption='Twin' WHERE NodeID=@a OR NodeID=@b", "a", shown, "b", hidden);
			// Both nodes now share one caption, so "Twin" is a single key that maps to one of the
			// two IDs.
			Assert.Contains(limit.GetNameValuePairs()["Twin"], new[] { shown.ToString(), hidden.ToString() });
			// Not at "/": Mono would keep the root of this bare request as having no web.config.
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/Orion/View.aspx", ""), new HttpResponse(TextWriter.Null));
			try
			{
				// The call manager and site lookups take the limitation from the ViewInfo held in
				// the request's Items.
				HttpContext.Current.Items["ViewInfo"] = new ViewInfo { LimitationID = limit.LimitationID };
				// Filtering to the two test IDs keeps rows from other tests out of the comparison.
				Assert.Equal(new[] { "VCCM:" + shown }, CallManager.GetAllCallManagers().Select(m => m.NetObjectID).Where(id => id == "VCCM:" + shown || id == "VCCM:" + hidden));
				Assert.Equal(new[] { limited.ID }, Site.GetAllSites().Select(s => s.VoipSite.ID).Where(id => id == limited.ID || id == bare.ID));
			}
			finally
			{
				// Cleared so that no other test runs with this request's limitation.
				HttpContext.Current = null;
			}
		}

		[Fact]
		public void StatusLimitationsShowStatusNames()
		{
			int down = AddNode("127.0.0.1");
			Execute("UPDATE Nodes SET Status=2 WHERE NodeID=@id", "id", down);
			Limitation limit = Limitation.CreateNewLimitation(WebDataJobTests.NewLimitationType("Nodes", "Status", "Checkbox"), new[] { "1", "2" });
			// Status codes show as names: 1 is Up and 2 is Down, and Unmanaged maps back to 9.
			Assert.Equal(new[] { "Up", "Down" }, limit.GetDisplayNames());
			Assert.Equal("9", limit.GetNameValuePairs()["Unmanaged"]);
			Assert.Contains("N:" + down, limit.GetNetObjectIDs());
		}

		[Fact]
		public void ASingleTimestampIsAnHourWhateverTheCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// en-GB reads dates day first, so the timestamp must still parse as 5 June.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
			try
			{
				string name = "2005-06-05 10:33:37";
				DateTime begin = DateTime.MinValue, end = DateTime.MinValue;
				Periods.Parse(ref name, ref begin, ref end);
				// A lone timestamp spans one hour less a second: 10:33:37 plus 1 hour minus 1
				// second gives 11:33:36.
				Assert.Equal(new DateTime(2005, 6, 5, 11, 33, 36), end);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void GraphEditLinkDropsOnlyThePeriodAndTheSampleSizeIsStored()
		{
			int resource = Convert.ToInt32(Execute("INSERT INTO Resources (ViewID) VALUES (0) SELECT SCOPE_IDENTITY()"));
			// A SampleSize of 2H is read as an Interval of 120 minutes.
			Execute("INSERT INTO ResourceProperties (ResourceID, PropertyName, PropertyValue) VALUES (@id, 'SampleSize', '2H')", "id", resource);
			// Period is dropped from the return URL wherever it sits, and the remaining parameters
			// keep their order.
			Assert.Equal("/Orion/View.aspx?NetObject=VCP:1:2", EditReturnUrl("/Orion/View.aspx?Period=Today&NetObject=VCP:1:2", resource));
			Assert.Equal("/Orion/View.aspx?NetObject=VCP:1:2", EditReturnUrl("/Orion/View.aspx?NetObject=VCP:1:2&Period=Today", resource));
			Assert.Equal("/Orion/View.aspx?a=1&b=2", EditReturnUrl("/Orion/View.aspx?a=1&Period=Today&b=2", resource));
			Graph graph = NewGraph("/Orion/View.aspx", resource);
			graph.ReadPeriod();
			Assert.Equal(120, graph.Interval);
			// With no Period property stored, the graph falls back to TODAY.
			Assert.Equal("TODAY", graph.SubTitle);
		}

		private static string EditReturnUrl(string url, int resource)
		{
			string edit = NewGraph(url, resource).EditURL;
			Assert.StartsWith("/Orion/Voip/Resources/GraphEdit.aspx?ResourceID=" + resource + "&ReturnURL=", edit);
			// "ReturnURL=" is 10 characters; the rest is decoded so it can be compared as a plain
			// URL.
			return HttpUtility.UrlDecode(edit.Substring(edit.IndexOf("ReturnURL=") + 10));
		}

		private static Graph NewGraph(string url, int resource)
		{
			// HttpRequest takes the query string as a separate argument; a URL without "?" gets an
			// empty one.
			HttpContext context = new HttpContext(new HttpRequest("", "http://localhost" + url, url.Contains("?") ? url.Split('?')[1] : ""), new HttpResponse(TextWriter.Null));
			Page page = new Page();
			// ProcessRequest binds the context to the page, which gives the graph a request to
			// read.
			page.ProcessRequest(context);
			return new Graph { Page = page, Resource = new ResourceInfo { ID = resource } };
		}

		private class Graph : GraphResource
		{
			public override string Title
			{
				get { return "Graph"; }
			}

			public void ReadPeriod()
			{
				getPeriodData();
			}
		}
	}
}
