/*
 * Runs service poll cycles against the shared database and the router fixture. Each test creates
 * sites whose simulation nodes point at the fixture's addresses and port, runs
 * VoipService.KeepAlive and Poll, then checks the rows, tests and router operations left behind.
 * The constructor empties VoipLinks and VoipCCMMonitoring, so each poll sees only the call paths
 * and managers that the running test adds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Voip.CCM;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.IpSla;
using ValteMex.Orion.Voip.Service;
using VoipMonitor.Tests.IpSla;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.Service
{
	/// <summary>The service's cycle against the database and router stand-ins; only these tests' call paths are polled.</summary>
	[Collection("Database")]
	public class VoipServiceTests
	{
		private readonly RouterFixture router;

		public VoipServiceTests(RouterFixture router)
		{
			this.router = router;
			Execute("DELETE FROM VoipLinks");
			Execute("DELETE FROM VoipCCMMonitoring");
		}

		[Fact]
		public void CyclesLeaveAHeartbeatJitterResultsAndCallManagerCounters()
		{
			SiteLink link = NewLink(NewSite(out int source));
			int manager = AddNode("127.0.0.1", RouterFixture.Port);
			VoipCCMMonitoring.AddNodeHostofCCM(manager, CallManagerType.CCM);
			// Every global call-manager OID reads as counter 9 on the source router. This is why
			// the final assertion looks for ActivePhones=9.
			foreach (string oid in oidCCM.oidCCMGlobInfo)
				router.Set("127.0.0.1", oid, "counter", 9);

			// Called with a null state argument. It must leave exactly one VoipEngines row for
			// this machine's name.
			VoipService.KeepAlive(null);
			// The first poll creates the jitter operation for the link. The second runs after the
			// router holds a result for that operation, so it stores the result. Each poll stores
			// one VoipCCMStats row for the manager, which gives the expected count of 2.
			VoipService.Poll();
			int op = VoipTest.GetAllTestsForLink(link).Single().OperationNumber;
			PollingJobTests.SetLatestJitter(router, op);
			VoipService.Poll();

			Assert.Equal(1, Execute("SELECT COUNT(*) FROM VoipEngines WHERE ServerName=@name", "name", Environment.MachineName));
			// 4.35 is the MOS expected from the jitter values that SetLatestJitter places on the
			// router for this operation, read back through the link's result id.
			Assert.Equal(4.35, Execute("SELECT MOS FROM VoipUdpJitterResultDetails WHERE VoipLinkTestResultsID=@id", "id", VoipUdpJitter.GetVoipLinkTestResultsID(source, op)));
			Assert.Equal(2, Execute("SELECT COUNT(*) FROM VoipCCMStats WHERE NodeID=@node AND ActivePhones=9", "node", manager));
		}

		[Fact]
		public void ARemovedTestIsCreatedAgainAndTheOperationOfAGoneCallPathDeleted()
		{
			Site site = NewSite(out int source);
			SiteLink kept = NewLink(site), gone = NewLink(site);
			VoipService.Poll();
			int removed = VoipTest.GetAllTestsForLink(kept).Single().OperationNumber;
			// Removing the operation from the source router and deleting the second link sets up
			// both cases that the next poll must handle.
			Operation.DeleteOperation(source, removed);
			SiteLink.DeleteLink(gone.SourceSiteID, gone.DestSiteID);

			VoipService.Poll();
			int again = VoipTest.GetAllTestsForLink(kept).Single().OperationNumber;
			// The poll recreates the removed operation with a new number. That number is then the
			// only operation left on the source node, and the deleted path's test reports
			// operation 0.
			Assert.NotEqual(0, again);
			Assert.Equal(new List<int> { again }, Operation.GetOperationNumbers(source));
			Assert.Equal(0, VoipTest.GetAllTestsForLink(gone).Single().OperationNumber);
		}

		private static Site NewSite(out int node)
		{
			Site site = Site.CreateSite("Polled");
			// Every node these tests add uses the fixture's port, so polls reach the router
			// processes.
			site.SetSimulationNodeID(node = AddNode("127.0.0.1", RouterFixture.Port));
			return site;
		}

		/// <summary>A call path from the site to a new site simulated on the destination router.</summary>
		private static SiteLink NewLink(Site from)
		{
			Site to = Site.CreateSite("Polled");
			to.SetSimulationNodeID(AddNode("127.0.0.2", RouterFixture.Port));
			SiteLink.AddLink(from.ID, to.ID);
			return new SiteLink(from.ID, to.ID);
		}
	}
}
