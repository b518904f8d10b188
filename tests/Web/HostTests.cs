/*
 * Runs web-host parts without a real server. SiteRequest turns a folder into the current
 * HttpContext, so module start-up, the net-object factory and the resource catalogue read their
 * files from that folder. Tests build temporary site folders or use the repository's website
 * folder. Each SiteRequest must be disposed before the next one, because both the context and the
 * domain data it sets are global. The last tests render a collapse panel inside a page, and load
 * the QoS gauges under a host control that supplies a call path.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.UltraGauge.Resources;
using Infragistics.WebUI.UltraWebGauge;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.NPM.Web.UI;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.Web;
using ValteMex.Orion.Voip.Web.UI;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.UI;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;
using DataSite = ValteMex.Orion.Voip.Data.Site;
using Node = ValteMex.Orion.NPM.Web.Node;
using Site = ValteMex.Orion.Voip.Web.Site;

namespace VoipMonitor.Tests.Web
{
	/// <summary>The site's start-up, net-object factory, resource catalogue and QoS gauges.</summary>
	[Collection("Database")]
	public class HostTests
	{
		/// <summary>A request of the site in the folder (the app at "/"), as HttpContext.Current.</summary>
		private sealed class SiteRequest : SimpleWorkerRequest, IDisposable
		{
			private readonly string folder;

			/// <summary>
			/// The app sits at "/", the page is View.aspx with an empty query, and output goes to
			/// TextWriter.Null. The domain's ".appVPath" data is set to "/" so code reading the
			/// application path sees the site root.
			/// </summary>
			public SiteRequest(string folder) : base("/", folder, "View.aspx", "", TextWriter.Null)
			{
				this.folder = folder;
				AppDomain.CurrentDomain.SetData(".appVPath", "/");
				HttpContext.Current = new HttpContext(this);
			}

			public override string MapPath(string virtualPath)
			{
				// Virtual paths map straight under the folder: "/Orion/orion.config" becomes
				// folder/Orion/orion.config.
				return Path.Combine(folder, virtualPath.TrimStart('/'));
			}

			public void Dispose()
			{
				// Clears the static context and domain data, so later tests start without this
				// request.
				HttpContext.Current = null;
				AppDomain.CurrentDomain.SetData(".appVPath", null);
			}
		}

		/// <summary>Two sites joined by a call path whose link has the result.</summary>
		private static CallPath NewCallPath(double mos, double jitter, double latency, double loss)
		{
			DataSite from = DataSite.CreateSite("Host A"), to = DataSite.CreateSite("Host B");
			from.SetSimulationNodeID(AddNode("127.0.0.1"));
			to.SetSimulationNodeID(AddNode("127.0.0.2"));
			SiteLink.AddLink(from.ID, to.ID);
			// Operation 7 is registered between the two simulation nodes. The result row is dated
			// a minute back so it reads as the link's latest.
			VoipTest.Insert(from.GetSimulationNodeID(), to.GetSimulationNodeID(), 7);
			Execute("INSERT INTO VoipUdpJitterResultDetails (VoipLinkTestResultsID, RecordTime, MOS, Jitter, Latency, PacketLoss) VALUES (@id, @time, @mos, @jitter, @latency, @loss)",
				"id", VoipTest.GetAllTestsForLink(new SiteLink(from.ID, to.ID))[0].VoipLinkTestResultsID, "time", DateTime.Now.AddMinutes(-1),
				"mos", mos, "jitter", jitter, "latency", latency, "loss", loss);
			return new CallPath(from.ID, to.ID);
		}

		[Fact]
		public void ModulesStartAndTheFactoryCreatesEachObjectType()
		{
			int node = AddNode("127.0.0.1");
			Execute("INSERT INTO Interfaces (InterfaceID, NodeID, InterfaceIndex, InterfaceName) VALUES (@id, @id, 1, 'Fa0/0')", "id", node);
			Execute("INSERT INTO Volumes (VolumeID, NodeID, VolumeIndex, Caption, Status) VALUES (@id, @id, 1, 'flash:', 'Up')", "id", node);
			Execute("INSERT INTO VoipCCMMonitoring (NodeID, CCMType) VALUES (@id, 'CCME')", "id", node);
			CallPath path = NewCallPath(4, 10, 50, 0);
			// Creates tmp/random/Orion/Lab and takes the random folder two levels up as the site
			// root.
			string lab = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Orion", "Lab")).Parent.Parent.FullName;
			File.Copy(Path.Combine(Root, "website", "Orion", "orion.config"), Path.Combine(lab, "Orion", "orion.config"));
			// The lab module declares only the "vs" prefix, mapped to the web Site type. The
			// factory has to build a Site from the destination site's id using that declaration
			// alone.
			File.WriteAllText(Path.Combine(lab, "Orion", "Lab", "Lab.config"), "<configuration><moduleTitle>Lab</moduleTitle><homePage pagePath=\"/\" /><netObjectTypes>"
				+ "<netObject prefix=\"vs\" type=\"ValteMex.Orion.Voip.Web.Site, ValteMex.Orion.Voip.Web\" viewType=\"VoipSite\" friendlyName=\"Site\" /></netObjectTypes></configuration>");
			using (new SiteRequest(lab))
			{
				OrionModuleManager.Initialize();
				Assert.IsType<Site>(NetObjectFactory.Create(path.DestSite.NetObjectID));
			}

			using (new SiteRequest(Path.Combine(Root, "website")))
			{
				// Initialize runs a second time, now against the repository's website folder.
				OrionModuleManager.Initialize();

				// The interface and volume rows reuse the node id as their own id, so one number
				// resolves under each of the N, I, v and VCCM prefixes. An unknown prefix such as
				// X throws.
				Assert.Equal(node, Assert.IsType<Node>(NetObjectFactory.Create("N:" + node)).NodeID);
				Assert.IsType<Interface>(NetObjectFactory.Create("I:" + node));
				Assert.IsType<Volume>(NetObjectFactory.Create("v:" + node));
				Assert.Equal(CallManagerType.CCME, Assert.IsType<CallManager>(NetObjectFactory.Create("VCCM:" + node)).CCMType);
				Assert.Equal(path.SourceSite.Name, Assert.IsType<CallPath>(NetObjectFactory.Create(path.NetObjectID)).SourceSite.Name);
				Assert.IsType<Site>(NetObjectFactory.Create(path.DestSite.NetObjectID));
				Assert.Throws<InvalidOperationException>(() => NetObjectFactory.Create("X:1"));
				Assert.Equal("VoipCallPath", NetObjectFactory.GetViewTypeForNetObject(path.NetObjectID));
				Assert.IsType<CallPathResourceHost>(ResourceHostManager.CreateHost("VoipCallPath"));
				Assert.IsType<NodeResourceHost>(ResourceHostManager.CreateHost("NodeDetails"));

				// Even after Initialize, these two members are expected to throw LicenseException
				// in this host.
				Assert.Throws<LicenseException>(() => OrionModuleManager.IsInitialized);
				Assert.Throws<LicenseException>(() => OrionModuleManager.GetModules());
			}
		}

		[Fact]
		public void ResourceFoldersAreGroupedIntoCategoriesByPosition()
		{
			string site = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			Action<string, string> write = (path, text) =>
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(site, path)));
				File.WriteAllText(Path.Combine(site, path), text);
			};
			// Dials takes its title, subtitle and position 20 from Resources.config. Legacy takes
			// its title and required interface from the two lines of Group.txt. Notes has neither
			// file and is expected not to appear, and Legacy is expected to come ahead of Dials.
			write("Orion/Catalogue/Resources/Dials/Resources.config", "<configuration><resourceCategory><title>Dials</title><subtitle>Gauges</subtitle><position>20</position></resourceCategory></configuration>");
			write("Orion/Catalogue/Resources/Legacy/Group.txt", "Node Reports\nValteMex.Orion.NPM.Web.INodeProvider, ValteMex.Orion.NPM.Web\n");
			write("Orion/Catalogue/Resources/Legacy/Top10.resource", "Top 10 Nodes \n<% ' report %>");
			write("Orion/Catalogue/Resources/Notes/Readme.txt", "");

			using (new SiteRequest(site))
			{
				var categories = ResourceTemplateManager.GetCategories();

				Assert.Equal(new[] { "Node Reports", "Dials" }, categories.Select(c => c.Title));
				Assert.Equal("Gauges", categories[1].SubTitle);
				ResourceTemplate top10 = Assert.Single(categories[0].ResourceTemplates);
				// The first line of a .resource file gives the title, with its trailing space
				// trimmed.
				Assert.Equal("Top 10 Nodes", top10.Title);
				Assert.Equal("/Orion/Catalogue/Resources/Legacy/Top10.resource", top10.VirtualPath);
				Assert.Equal(new[] { typeof(INodeProvider) }, top10.RequiredInterfaces);
			}
		}

		/// <summary>A page that holds one panel with a title and a block, and keeps what it renders.</summary>
		private sealed class PanelPage : Page
		{
			/// <summary>
			/// Public so the test can set Collapsed before the page runs and read ClientID
			/// afterwards.
			/// </summary>
			public readonly CollapsePanel Panel = new CollapsePanel { ID = "Panel" };
			public readonly StringWriter Html = new StringWriter();

			protected override void OnInit(EventArgs e)
			{
				base.OnInit(e);
				// The templates are set in OnInit, before the panel joins the page's controls.
				Panel.TitleTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new LiteralControl("Title")));
				Panel.BlockTemplate = new CompiledTemplateBuilder(c => c.Controls.Add(new LiteralControl("Block")));
				Controls.Add(Panel);
			}

			protected override void Render(HtmlTextWriter writer)
			{
				// Renders into Html instead of the request's output, which goes to
				// TextWriter.Null, so the markup outlives the request.
				base.Render(new HtmlTextWriter(Html));
			}
		}

		[Fact]
		public void ACollapsedPanelHidesItsIndentedBlockBehindTheExpandButton()
		{
			foreach (bool collapsed in new[] { true, false })
			{
				PanelPage page;
				using (new SiteRequest(Path.Combine(Root, "website")))
				{
					page = new PanelPage();
					page.Panel.Collapsed = collapsed;
					// ProcessRequest runs the whole page lifecycle inside the request. The page
					// object keeps the HTML after the request is disposed.
					page.ProcessRequest(HttpContext.Current);
				}
				string html = page.Html.ToString();

				// Takes the style attribute of the element carrying the block's client id, and
				// splits it into trimmed declarations. The 12px indent is expected in both states,
				// "display: none" only when collapsed, the expand icon when collapsed, and the
				// block text always.
				string style = Regex.Match(html, "id=\"" + page.Panel.CollapseBlock.ClientID + "\"[^>]*style=\"([^\"]*)\"").Groups[1].Value;
				string[] declarations = style.Split(';').Select(d => d.Trim()).ToArray();
				Assert.Contains("padding-left:12px", declarations);
				Assert.Equal(collapsed, declarations.Contains("display: none"));
				Assert.Contains(collapsed ? "/Orion/images/Button.Expand.gif" : "/Orion/images/Button.Collapse.gif", html);
				Assert.Contains("Block", html);
			}
		}

		/// <summary>The gauges of the markup, in a host that gives the call path.</summary>
		private sealed class Gauges : VoipQosGaugeGraph
		{
			public Gauges()
			{
				// Fills the four gauge fields that the markup would otherwise supply. Scales takes
				// the first scale of each gauge's first radial gauge, in MOS, jitter, latency and
				// loss order, so it is read only after Show.
				MosGauge = new UltraGauge();
				JitterGauge = new UltraGauge();
				LatencyGauge = new UltraGauge();
				PacketLossGauge = new UltraGauge();
			}

			public RadialGaugeScale[] Scales
			{
				get { return new[] { MosGauge, JitterGauge, LatencyGauge, PacketLossGauge }.Select(g => ((RadialGauge)g.Gauges[0]).Scales[0]).ToArray(); }
			}

			public void Show()
			{
				// Exposes the protected OnLoad, where the gauges read the call path from their
				// parent host.
				OnLoad(EventArgs.Empty);
			}
		}

		private sealed class PathHost : Control, ICallPathProvider
		{
			/// <summary>
			/// Provides the call path through ICallPathProvider to the gauges added as its child.
			/// </summary>
			public CallPath CallPath { get; set; }
		}

		[Fact]
		public void QosGaugesShowTheLatestResultOfTheCallPath()
		{
			Gauges gauges = new Gauges();
			PathHost host = new PathHost { CallPath = NewCallPath(3.9, 21.5, 160, 2.5) };
			host.Controls.Add(gauges);

			gauges.Show();

			// Markers carry the latest result's values. The axes are expected to run 1–5 for MOS,
			// 0–100 for jitter, 0–250 for latency and 0–100 for loss. The mixed literals promote
			// to double[].
			Assert.Equal(new object[] { 3.9, 21.5, 160.0, 2.5 }, gauges.Scales.Select(s => s.Markers[0].Value));
			Assert.Equal(new[] { 1, 0, 0, 0.0 }, gauges.Scales.Select(s => s.Axis.StartValue));
			Assert.Equal(new[] { 5, 100, 250, 100.0 }, gauges.Scales.Select(s => s.Axis.EndValue));
		}
	}
}
