/*
 * These tests cover the polling jobs' error paths. An operation number absent from the router has
 * no results. A call manager polled twice stores its second figures, and a host without the CCM
 * MIB is refused. A node on a port where nothing answers is reported down, with a timeout as the
 * inner exception.
 */
using System;
using ValteMex.Orion.Voip.CCM;
using ValteMex.Orion.Voip.IpSla;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.IpSla
{
	/// <summary>The rules and error paths the polling jobs rest on.</summary>
	[Collection("Database")]
	public class PollingRuleTests
	{
		private readonly RouterFixture router;

		public PollingRuleTests(RouterFixture router)
		{
			this.router = router;
		}

		[Fact]
		public void AnOperationMissingOnTheRouterHasNoResults()
		{
			Operation op = DefaultRulesForCollectQoS.CreateDefaultRules(AddNode("127.0.0.1", RouterFixture.Port), AddNode("127.0.0.2", RouterFixture.Port), 9999);
			Assert.Equal("Specified operation does not exist on the router.", Assert.Throws<ApplicationException>(op.StoreOperationResult).Message);
		}

		[Fact]
		public void ACallManagerIsPolledAgainAndAHostWithoutItsMibRefused()
		{
			CiscoCCM manager = new CiscoCCM(AddNode("127.0.0.1", RouterFixture.Port));
			// Two rounds set every counter to 7 and then to 8; a maximum of 8 shows that the
			// second poll was stored.
			foreach (int phones in new[] { 7, 8 })
			{
				foreach (string oid in oidCCM.oidCCMGlobInfo)
					router.Set("127.0.0.1", oid, "counter", phones);
				manager.CollectData();
				manager.StoreData();
			}
			Assert.Equal(8, Execute("SELECT MAX(ActivePhones) FROM VoipCCMStats WHERE NodeID=@n", "n", manager.NodeID));

			// No CCM counters are seeded on this router, so collecting fails.
			CiscoCCM notCallManager = new CiscoCCM(AddNode("127.0.0.2", RouterFixture.Port));
			Assert.Equal("Target does not support CISCO-CCM-MIB", Assert.Throws<ApplicationException>(notCallManager.CollectData).Message);
		}

		[Fact]
		public void ARouterThatDoesNotAnswerIsReportedDown()
		{
			// Nothing is expected to answer on port 16199, so the SNMP request times out.
			int node = AddNode("127.0.0.1", "16199");
			Exception down = Assert.Throws<Exception>(() => Operation.VerifyIpSlaSupport(node));
			Assert.Equal("Site can not be added because device router" + node + " is down", down.Message);
			Assert.IsType<TimeoutException>(down.InnerException);
		}
	}
}
