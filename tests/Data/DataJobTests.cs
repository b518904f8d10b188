/*
 * These tests drive each data-layer job against the database that the "Database" collection
 * fixture starts. Each test makes its own sites, nodes (through AddNode) or result IDs (through
 * UniqueId), so a test does not depend on rows left by another. The collection runs its tests one
 * at a time. A test that changes shared settings sets them back before it ends. NewLink at the end
 * is also used by the interop tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using ValteMex.Orion.Voip.Data;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.Data
{
	/// <summary>One test per data-layer job, through the ValteMex.Orion.Voip.Data classes against the database stand-in.</summary>
	[Collection("Database")]
	public class DataJobTests
	{
		[Fact]
		public void SitesAreCreatedListedChangedAndDeleted()
		{
			Site site = Site.CreateSite("Paris");
			// Differing case and a trailing space still count as the used name "Paris", so the
			// name check is expected to ignore both.
			Assert.True(Site.IsSiteNameUsed("PARIS "));
			site.SetIsHub(true);
			Assert.Contains(Site.GetHubs(), s => s.ID == site.ID);
			Assert.DoesNotContain(Site.GetNonHubs(), s => s.ID == site.ID);
			site.SetName("Lyon");
			Assert.Equal("Lyon", Site.GetSiteByID(site.ID).Name);
			Assert.Contains(Site.GetAllSites(), s => s.Name == "Lyon");
			int node = AddNode("127.0.0.1");
			site.SetSimulationNodeID(node);
			Assert.Equal(node, site.GetSimulationNodeID());
			Assert.Equal("router" + node + " (127.0.0.1)", Site.GetSiteByID(site.ID).VoipSimulationNodeName);
			Site.DeleteSiteByID(site.ID);
			Assert.Null(Site.GetSiteByID(site.ID));
			// The site object still exists, but its simulation node now reads 0, so deleting the
			// site also removed its simulation-node row.
			Assert.Equal(0, site.GetSimulationNodeID());
		}

		[Fact]
		public void CallPathMeshIsReplacedAndBuiltFromHubs()
		{
			Site a = Site.CreateSite("MeshA"), b = Site.CreateSite("MeshB"), c = Site.CreateSite("MeshC");
			SiteLink.AddLink(a.ID, b.ID);
			Assert.True(SiteLink.LinkExists(a.ID, b.ID));
			// Links are directional: A to B does not make B to A exist.
			Assert.False(SiteLink.LinkExists(b.ID, a.ID));

			List<SiteLink> removed = null;
			// The callback receives the links that the replacement dropped. Here that is the old A
			// to B link, which is checked through SiteLink's value equality.
			SiteLink.ReplaceLinkSet(new List<SiteLink> { new SiteLink(c.ID, a.ID), new SiteLink(a.ID, c.ID) }, links => removed = links);
			Assert.Contains(new SiteLink(a.ID, b.ID), removed);
			// The whole table now holds exactly the two replacement links, both touching C.
			Assert.Equal(2, SiteLink.GetAllLinks().Count);
			Assert.Equal(2, SiteLink.GetLinksForSite(c.ID).Count);
			// B's only link was dropped, so B is no longer linked.
			Assert.False(SiteLink.IsLinked(b.ID));

			// With B as the only hub, the rebuilt mesh is expected to link B and C both ways and
			// to drop the earlier A to C link.
			SiteLink.UpdateLinkSetForHubs(new List<Site> { b });
			Assert.True(SiteLink.LinkExists(b.ID, c.ID) && SiteLink.LinkExists(c.ID, b.ID));
			Assert.False(SiteLink.LinkExists(a.ID, c.ID));
			SiteLink.DeleteLink(b.ID, c.ID);
			Assert.False(SiteLink.LinkExists(b.ID, c.ID));
		}

		[Fact]
		public void EverySettingIsWrittenAndDefaultsAreRestored()
		{
			// Writes each public static setting back with its own current value, so every setter
			// runs once against VoipConfig without changing anything.
			foreach (PropertyInfo setting in typeof(Config).GetProperties(BindingFlags.Public | BindingFlags.Static))
				setting.SetValue(null, setting.GetValue(null));
			Config.UdpJitterPort = 18000;
			Config.MOSErrorLevel = 3.25;
			Config.CollectMOS = false;
			// The setting is stored as text in the Value column.
			Assert.Equal("18000", Execute("SELECT [Value] FROM VoipConfig WHERE [Name]='UdpJitterPort'"));
			Config.RestoreDefaultSettings();
			Config.RestoreDefaultThresholds();
			// The port default comes from RestoreDefaultSettings and the 3.5 MOS level from
			// RestoreDefaultThresholds.
			Assert.Equal(17000, Config.UdpJitterPort);
			Assert.Equal(3.5, Config.MOSErrorLevel);
			// CollectMOS is still false after both restores, so the next step turns it back on for
			// later tests.
			Assert.False(Config.CollectMOS);
			Config.CollectMOS = true;
		}

		[Fact]
		public void VoiceInfrastructureKeepsAlertCopies()
		{
			int node = AddNode("127.0.0.1");
			// Node IDs from AddNode are unique, so ten times the node ID gives an interface ID no
			// other test uses. For example, node 1002 gives 1020.
			int iface = node * 10;
			Execute("INSERT INTO Interfaces (InterfaceID, NodeID, InterfaceIndex, InterfaceName) VALUES (@id, @node, 1, 'Fa0/0')", "id", iface, "node", node);
			// An alert row for the node; adding the node to the infrastructure is expected to copy
			// it into VoipAlertTypes.
			Execute("INSERT INTO AlertStatus (AlertDefID, ActiveObject, ObjectType) VALUES (@def, @node, 'Node')", "def", Guid.NewGuid().ToString(), "node", node);
			VoipInfrastructure.AddNode(node);
			// Adding the same node twice must still leave a single alert copy, as the count below
			// checks.
			VoipInfrastructure.AddNode(node);
			VoipInfrastructure.AddInterface(iface);
			Assert.Contains(node, VoipInfrastructure.GetAllNodes());
			Assert.Contains(iface, VoipInfrastructure.GetAllInterfaces());
			Assert.Equal(1, Execute("SELECT COUNT(*) FROM VoipAlertTypes WHERE ActiveObject=@node AND ObjectType='Node'", "node", node));

			// A second node with another vendor, so the tree has more than one vendor branch.
			Execute("UPDATE Nodes SET Vendor='Juniper' WHERE NodeID=@id", "id", AddNode("127.0.0.1"));
			DataSet tree = VoipInfrastructure.GetVendorMachineTypeNodeInterfaceTree();
			DataRow nodeRow = tree.Tables["Nodes"].Select("NodeID=" + node)[0];
			// The Nodes table hangs under its vendor through the MachineTypeNode relation and
			// carries its interfaces through NodeInterface.
			Assert.Equal("Cisco", nodeRow.GetParentRow("MachineTypeNode")["Vendor"]);
			Assert.Equal(1, nodeRow["IsInfrastructure"]);
			Assert.Single(nodeRow.GetChildRows("NodeInterface"));

			VoipInfrastructure.RemoveNode(node);
			VoipInfrastructure.RemoveInterface(iface);
			Assert.DoesNotContain(node, VoipInfrastructure.GetAllNodes());
			Assert.DoesNotContain(iface, VoipInfrastructure.GetAllInterfaces());
			// Removing the node drops every alert copy for it, whatever the object type.
			Assert.Equal(0, Execute("SELECT COUNT(*) FROM VoipAlertTypes WHERE ActiveObject=@node", "node", node));
		}

		[Fact]
		public void CallManagersAreRegisteredAndTheirStatsStored()
		{
			int node = AddNode("127.0.0.1");
			VoipCCMMonitoring.AddNodeHostofCCM(node, CallManagerType.CCME);
			Assert.Equal(CallManagerType.CCME, VoipCCMMonitoring.GetCCMTypeByNode(node));
			Assert.Contains(node, VoipCCMMonitoring.GetAllNodesHostOfCCM());
			// A node that already hosts a call manager is left out of the tree of candidate nodes.
			Assert.Empty(VoipCCMMonitoring.GetPossibleCallManagerNodeTree().Tables["Nodes"].Select("NodeID=" + node));

			// Counter names double as VoipCCMStats column names.
			VoipCCMMonitoring.StoreCCMScalarStats(new Dictionary<string, int> { { "ActivePhones", 3 }, { "InActivePhones", 1 } }, node);
			Assert.Equal(3, Execute("SELECT ActivePhones FROM VoipCCMStats WHERE NodeID=@node", "node", node));

			VoipCCMMonitoring.DeleteNodeHostOfCCM(node);
			// Once the node is deleted as a call-manager host, its type reads NONE instead of
			// failing.
			Assert.Equal(CallManagerType.NONE, VoipCCMMonitoring.GetCCMTypeByNode(node));
		}

		[Fact]
		public void TestInstancesAreRecordedRenumberedAndTheirResultsStored()
		{
			SiteLink link = NewLink(out int source, out int dest);
			// Records a test instance from the source node to the destination node under operation
			// number 5.
			VoipTest.Insert(source, dest, 5);
			VoipTest test = VoipTest.GetAllTestsForLink(link).Single();
			Assert.Equal(5, test.OperationNumber);
			Assert.Equal(test.VoipLinkTestResultsID, VoipUdpJitter.GetVoipLinkTestResultsID(source, 5));
			// GetTestsForNodes maps each link's source node to its operation numbers.
			Assert.Equal(new[] { 5 }, SiteLink.GetTestsForNodes(new List<SiteLink> { link })[source]);

			VoipTest.RewriteOperationNumber(source, dest, 7);
			Assert.Equal(7, VoipTest.GetAllTestsForLink(link).Single().OperationNumber);
			VoipTest.MarkAsRemove(source, 7);
			// MarkAsRemove keeps the instance row and sets its operation number to 0.
			Assert.Equal(0, VoipTest.GetAllTestsForLink(link).Single().OperationNumber);

			QualityMetrics metrics = new QualityMetrics { MOS = 4.1, Jitter = 2.5, Latency = 10.4, PacketLossRatio = 1 };
			// The flags pick MOS and latency, so jitter and loss are not stored even though the
			// metrics carry them.
			VoipUdpJitter.StoreOperationResult(ElementsOfQualityMetrics.MOS_OF_QM | ElementsOfQualityMetrics.LATENCY_OF_QM, test.VoipLinkTestResultsID, metrics);
			Assert.Equal(10.4, GaugeHelper.GetLastElementOfQualityMetric(ElementsOfQualityMetrics.LATENCY_OF_QM, test.VoipLinkTestResultsID));
			// Jitter was not stored, so it reads -1.
			Assert.Equal(-1.0, GaugeHelper.GetLastElementOfQualityMetric(ElementsOfQualityMetrics.JITTER_OF_QM, test.VoipLinkTestResultsID));
		}

		[Fact]
		public void EngineHeartbeatShowsInCollectorStatus()
		{
			VoipEngine.UpdateKeepAlive("poller-1");
			// The second heartbeat for the same server must update its row, since Single fails if
			// there are two.
			VoipEngine.UpdateKeepAlive("poller-1");
			DataRow row = VoipCollectorService.GetVoipCollectorServiceStatus().Select("ServerName='poller-1'").Single();
			Assert.True(DateTime.Now - (DateTime)row["KeepAlive"] < TimeSpan.FromMinutes(1));
		}

		[Fact]
		public void GroomingDeletesResultsOlderThanTheRetention()
		{
			int results = UniqueId();
			// One row is 31 days old and one is 29 days old. The retention is expected to fall
			// between the two.
			Execute("INSERT INTO VoipUdpJitterResultDetails (VoipLinkTestResultsID, RecordTime, MOS) VALUES (@id, @old, 1)", "id", results, "old", DateTime.Now.AddDays(-31));
			Execute("INSERT INTO VoipUdpJitterResultDetails (VoipLinkTestResultsID, RecordTime, MOS) VALUES (@id, @new, 2)", "id", results, "new", DateTime.Now.AddDays(-29));
			DatabaseGrooming.GroomTables(null);
			// A sum of 2.0 means only the 29-day row, with MOS 2, remains.
			Assert.Equal(2.0, Execute("SELECT SUM(MOS) FROM VoipUdpJitterResultDetails WHERE VoipLinkTestResultsID=@id", "id", results));
		}

		[Fact]
		public void DatabaseStatisticsDescribeTheTables()
		{
			int sites = (int)Execute("SELECT COUNT(*) FROM VoipSites");
			DatabaseStats.GetTableSpaceData("VoipSites", out string rows, out string data, out string indexes);
			// The row count may come back padded, hence the Trim.
			Assert.Equal(sites.ToString(), rows.Trim());
			Assert.NotEmpty(data);
			DatabaseStats.GetDatabaseSpaceData(out string size, out string unallocated);
			Assert.NotEqual("unknown", size);
			Assert.NotEmpty(DatabaseStats.GetDatabaseVersion());
			List<string> tables = DatabaseStats.GetAllTables();
			Assert.Contains("VoipConfig", tables);
			// GetAllTables must return its names sorted alphabetically, ignoring case.
			Assert.Equal(tables.OrderBy(t => t, StringComparer.OrdinalIgnoreCase), tables);
		}

		[Fact]
		public void GraphPeriodAndSampleSizeAreStoredPerResource()
		{
			int resource = UniqueId();
			// The first call stores the named period "TODAY". The second call overwrites it with a
			// custom range and no name.
			GraphHelper.SetGraphIntervalProperties(resource, false, DateTime.MinValue, DateTime.MinValue, "TODAY", "60M");
			DateTime start = new DateTime(2026, 3, 1, 8, 0, 0);
			GraphHelper.SetGraphIntervalProperties(resource, true, start, start.AddHours(2), null, "1H");
			string period = null, sampleSize = null;
			GraphHelper.GetCurrentGraphProperties(resource, ref period, ref sampleSize);
			// A custom range reads back as its start and end joined by a tilde.
			Assert.Equal("03/01/2026 08:00:00~03/01/2026 10:00:00", period);
			Assert.Equal("1H", sampleSize);
		}

		[Fact]
		public void NodeCredentialsMakeTheSnmpAgent()
		{
			// Non-default port, with the read-write community padded by spaces.
			int node = AddNode("127.0.0.2", "16100", "public", " private ");
			Node router = Node.LookupById(node);
			Assert.Equal(16100, router.Port);
			// The read-write agent uses the trimmed read-write community; the default agent uses
			// the read community.
			Assert.Equal("private", router.CreateSnmpAgent(true).Community);
			Assert.Equal("public", router.CreateSnmpAgent().Community);
			Assert.Contains(Node.GetPotentialVoipSimulationNodes(), n => n.ID == node);
			Site.CreateSite("Simulated").SetSimulationNodeID(node);
			// Once a site uses the node for simulation, it is no longer offered as a candidate.
			Assert.DoesNotContain(Node.GetPotentialVoipSimulationNodes(), n => n.ID == node);
		}

		/// <summary>
		/// Starts at 50000 and is pre-incremented, so the first ID handed out is 50001. IDs are
		/// never reused within a run.
		/// </summary>
		private static int lastId = 50000;

		private static int UniqueId()
		{
			return ++lastId;
		}

		/// <summary>A link between two new sites, each with a simulation node.</summary>
		internal static SiteLink NewLink(out int sourceNode, out int destNode)
		{
			// Both nodes get distinct addresses, and the returned link equals the stored one by
			// its site IDs.
			Site source = Site.CreateSite("Source"), dest = Site.CreateSite("Destination");
			source.SetSimulationNodeID(sourceNode = AddNode("127.0.0.1"));
			dest.SetSimulationNodeID(destNode = AddNode("127.0.0.2"));
			SiteLink.AddLink(source.ID, dest.ID);
			return new SiteLink(source.ID, dest.ID);
		}
	}
}
