/*
 * Checks the web layer's VoIP lists against rows written straight into the shared database. It
 * covers call managers with their newest counters, call paths and sites with the latest jitter
 * result and status, VoIP nodes and interfaces, active alerts, and which engine serves a node. The
 * helpers give each site its own loopback node, and link them with an hour-old bad result and a
 * minute-old good one, so each check also proves the newest row is the one read. Ids follow
 * "VS:id" and "VCP:source:dest".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Voip.BusinessLayer;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.Web;
using ValteMex.Orion.Web.DisplayTypes;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;
using DataSite = ValteMex.Orion.Voip.Data.Site;
using Node = ValteMex.Orion.NPM.Web.Node;
using Site = ValteMex.Orion.Voip.Web.Site;

namespace VoipMonitor.Tests.Web
{
	/// <summary>The VoIP lists of the web part, read through its classes from the database.</summary>
	[Collection("Database")]
	public class VoipListTests
	{
		[Fact]
		public void CallManagersAreListedWithTheirLatestCounters()
		{
			int ccm = AddNode("127.0.0.1"), ccme = AddNode("127.0.0.1");
			VoipCCMMonitoring.AddNodeHostofCCM(ccm, CallManagerType.CCM);
			VoipCCMMonitoring.AddNodeHostofCCM(ccme, CallManagerType.CCME);
			// Stored a minute ago: a row stored now may be a millisecond ahead of GETDATE() (datetime rounding).
			Execute("INSERT INTO VoipCCMStats (NodeID, RecordTime, ActivePhones) VALUES (@id, @old, 1), (@id, @new, 7)", "id", ccm, "old", DateTime.Now.AddHours(-1), "new", DateTime.Now.AddMinutes(-1));
			// Only the newer row gets InActiveGateways 2. Reading 7 phones and 2 gateways
			// therefore shows that the minute-old row is used, not the hour-old one.
			Execute("UPDATE VoipCCMStats SET InActiveGateways=2 WHERE ActivePhones=7 AND NodeID=@id", "id", ccm);

			CallManager manager = CallManager.GetAllCallManagers().Single(m => m.NetObjectID == "VCCM:" + ccm);
			Assert.True(manager.HasData);
			Assert.Equal(new[] { 7, 0, 2 }, new[] { manager.ActivePhones, manager.InactivePhones, manager.InactiveGateways });
			// The name is expected to be the node's name followed by " [CallManager]".
			Assert.Equal("router" + ccm + " [CallManager]", manager.Name);
			CallManager express = new CallManager("VCCM:" + ccme);
			Assert.Equal(CallManagerType.CCME, express.CCMType);
			// The CCME manager has no stats rows, so HasData is false.
			Assert.False(express.HasData);
			// A node with no monitoring row makes the constructor throw IndexOutOfRangeException.
			Assert.Throws<IndexOutOfRangeException>(() => new CallManager("VCCM:" + AddNode("127.0.0.1")));
		}

		[Fact]
		public void CallPathsAndSitesCarryTheLatestResults()
		{
			DataSite a = NewSite("Hub 9", out int nodeA), b = NewSite("Hub 10", out int nodeB), c = NewSite("Hub 11", out int nodeC);
			// a→b gets MOS 4.2 with latency 10, and a→c gets MOS 3.1 with latency 200. b→a is
			// linked with no test, so it has no results.
			AddResults(a, nodeA, b, nodeB, 1, 4.2, 10);
			AddResults(a, nodeA, c, nodeC, 2, 3.1, 200);
			SiteLink.AddLink(b.ID, a.ID);

			// Subset, because paths from other tests can remain in the shared database.
			Assert.Subset(new HashSet<string>(CallPath.GetAllCallPaths().Select(p => p.NetObjectID)), new HashSet<string> { Vcp(a, b), Vcp(a, c), Vcp(b, a) });
			Dictionary<string, CallPath> paths = CallPath.GetCallPathsForSite(new Site(a.ID)).ToDictionary(p => p.NetObjectID);
			// The site's paths include those where it is the destination, so a has three: a→b, a→c
			// and b→a.
			Assert.Equal(3, paths.Count);
			// Under default thresholds, 4.2 rates Up and 3.1 rates Down, while the path without
			// results is Unknown.
			Assert.Equal(new[] { "Up", "Down", "Unknown" }, new[] { Vcp(a, b), Vcp(a, c), Vcp(b, a) }.Select(id => paths[id].Status.ToString()));
			CallPath path = new CallPath(Vcp(a, b));
			Assert.Equal("Hub 9→Hub 10", path.Name);
			Assert.Equal(4.2, path.MOS.Value);
			Assert.Equal(Vcp(b, a), path.ReversePath.NetObjectID);
			// Both calls put a→c first: the latency call, with the flag false, ranks 200 above 10,
			// and the MOS call, with the flag true, ranks 3.1 below 4.2.
			Assert.Equal(new[] { Vcp(a, c) }, CallPath.TopNCallPathsByWorstMetric(new Site(a.ID), 1, ElementsOfQualityMetrics.LATENCY_OF_QM, false).Select(p => p.NetObjectID));
			Assert.Equal(new[] { Vcp(a, c) }, CallPath.TopNCallPathsByWorstMetric(new Site(a.ID), 1, ElementsOfQualityMetrics.MOS_OF_QM, true).Select(p => p.NetObjectID));

			List<string> all = Site.GetAllSites().Select(s => s.NetObjectID).ToList();
			// a, created first, is expected ahead of b.
			Assert.True(all.IndexOf("VS:" + a.ID) < all.IndexOf("VS:" + b.ID));
			List<Site> worst = Site.TopNSitesByWorstMetric(0, ElementsOfQualityMetrics.MOS_OF_QM, true).Where(s => s.VoipSite.Name.StartsWith("Hub ")).ToList();
			// A site's MOS is the mean of its paths with results. c has 3.1, a has (4.2 + 3.1) / 2
			// = 3.65 and b has 4.2, which gives the order c, a, b. The name filter drops sites
			// left by other tests.
			Assert.Equal(new[] { c.ID, a.ID, b.ID }, worst.Select(s => s.VoipSite.ID));
			Assert.Equal(3.65, worst[1].MOS.Value, 6);

			Site matrixA = Site.GetAllSitesWithCallPaths().Single(s => s.VoipSite.ID == a.ID);
			Assert.Equal(3, matrixA.CallPaths.Count);
			Assert.Equal(3.65, matrixA.MOS.Value, 6);
			// Up and Down summarize to Warning, and the Unknown b→a path gives way. Only the Down
			// a→c path counts as bad.
			Assert.Equal(OBJECT_STATUS.Warning, matrixA.Status.Value);
			Assert.Equal(new[] { Vcp(a, c) }, matrixA.BadCallPaths.Select(p => p.NetObjectID));
		}

		[Fact]
		public void VoipNodesInterfacesAndActiveAlertsAreListed()
		{
			NewSite("Simulated", out int simulation);
			int infrastructure = AddNode("127.0.0.2");
			// The interface id is ten times the node id. The same value goes to AddInterface and
			// is checked in the list.
			Execute("INSERT INTO Interfaces (InterfaceID, NodeID, InterfaceIndex, InterfaceName, Caption) VALUES (@id, @node, 2, 'Fa0/1', 'Fa0/1')", "id", infrastructure * 10, "node", infrastructure);
			VoipInfrastructure.AddNode(infrastructure);
			VoipInfrastructure.AddInterface(infrastructure * 10);
			// The simulation node is listed because a site uses it; the infrastructure node is
			// listed through VoipInfrastructure.AddNode.
			Assert.Contains(VoipNode.GetVoipSimulationNodes(), n => n.NetObjectID == "N:" + simulation);
			Assert.Contains(VoipNode.GetVoipInfrastructureNodes(), n => n.NetObjectID == "N:" + infrastructure);
			Assert.Contains(VoipNode.GetInterfaces(), i => i.InterfaceID == infrastructure * 10);
			Assert.Equal("Fa0/1", VoipNode.GetInterfacesForNode(new Node("N:" + infrastructure)).Single().InterfaceName);

			Guid qos = Guid.NewGuid(), down = Guid.NewGuid();
			Execute("INSERT INTO AlertDefinitions (AlertDefID, AlertName) VALUES (@qos, 'MOS below 3.5'), (@down, 'Node down')", "qos", qos, "down", down);
			Execute("INSERT INTO AlertStatus (AlertDefID, ActiveObject, ObjectType, ObjectName, TriggerTimeStamp) VALUES (@qos, 7, 'Voip QoS', 'Hub 9→Hub 10', @time), (@down, 7, 'Node', 'router', @time)",
				"qos", qos, "down", down, "time", new DateTime(2026, 3, 1, 8, 0, 0));
			// Only the alert whose object type is "Voip QoS" is listed. The object id comes back
			// as text, the monitored property is "Advanced Alerts" and the current value is empty.
			VoipAlert alert = VoipAlert.GetAllVoIPActiveAlerts().Single(x => x.EventMessage == "MOS below 3.5");
			Assert.Equal(new[] { "Voip QoS", "7", "Hub 9→Hub 10", "Advanced Alerts", "" }, new[] { alert.ObjectType, alert.ObjectID, alert.ObjectName, alert.MonitoredProperty, alert.CurrentValue });
			Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0), alert.AlertTime);
			Assert.DoesNotContain(VoipAlert.GetAllVoIPActiveAlerts(), x => x.EventMessage == "Node down");
		}

		[Fact]
		public void BusinessLayerIsTheVoipEngineOfTheNodesPoller()
		{
			int node = AddNode("127.0.0.1");
			// The engine row reuses the node id and is assigned to the node. UpdateKeepAlive then
			// registers "poller-web" as a VoIP engine, and the proxy is expected to use its name
			// with the configured port.
			Execute("INSERT INTO Engines (EngineID, ServerName) VALUES (@id, 'poller-web')", "id", node);
			Execute("UPDATE Nodes SET EngineID=@id WHERE NodeID=@id", "id", node);
			VoipEngine.UpdateKeepAlive("poller-web");
			VoipBusinessLayerProxy proxy = (VoipBusinessLayerProxy)BusinessLayer.GetBusinessLayerForNode(node);
			Assert.Equal("poller-web", proxy.Server);
			Assert.Equal(Config.BusinessLayerPort, proxy.Port);
			string fallback = ((VoipBusinessLayerProxy)BusinessLayer.GetBusinessLayerForNode(AddNode("127.0.0.1"))).Server;
			// A node with no engine falls back to the VoIP engine with the newest KeepAlive.
			Assert.Equal(Execute("SELECT TOP 1 ServerName FROM VoipEngines ORDER BY KeepAlive DESC"), fallback);
		}

		private static string Vcp(DataSite source, DataSite dest)
		{
			// Source 5 and destination 6 give "VCP:5:6".
			return "VCP:" + source.ID + ":" + dest.ID;
		}

		private static DataSite NewSite(string name, out int node)
		{
			DataSite site = DataSite.CreateSite(name);
			site.SetSimulationNodeID(node = AddNode("127.0.0.1"));
			return site;
		}

		/// <summary>Links the sites and stores an old and a latest jitter result (loss 0, jitter 1) for a new test.</summary>
		private static void AddResults(DataSite source, int sourceNode, DataSite dest, int destNode, int operation, double mos, double latency)
		{
			SiteLink.AddLink(source.ID, dest.ID);
			VoipTest.Insert(sourceNode, destNode, operation);
			// The old row holds MOS 1, jitter 99, latency 999 and loss 50. The newer row holds the
			// given MOS and latency with jitter 1 and loss 0, so any value read from the old row
			// fails the assertions.
			Execute("INSERT INTO VoipUdpJitterResultDetails (VoipLinkTestResultsID, RecordTime, MOS, Jitter, Latency, PacketLoss) VALUES (@id, @old, 1, 99, 999, 50), (@id, @new, @mos, 1, @latency, 0)",
				"id", VoipUdpJitter.GetVoipLinkTestResultsID(sourceNode, operation), "old", DateTime.Now.AddHours(-1), "new", DateTime.Now.AddMinutes(-1), "mos", mos, "latency", latency);
		}
	}
}
