using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.Voip.CCM;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.IpSla;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.IpSla
{
	/// <summary>One test per IP SLA and CallManager polling job, through the ValteMex.Orion.Voip.IpSla and .CCM classes against the router stand-ins.</summary>
	[Collection("Database")]
	public class PollingJobTests
	{
		/// <summary>
		/// The destination's scalar that the creation job is expected to change from 2 to 1.
		/// </summary>
		private const string Responder = "1.3.6.1.4.1.9.9.42.1.1.13.0";
		private readonly RouterFixture router;

		public PollingJobTests(RouterFixture router)
		{
			this.router = router;
		}

		[Fact]
		public void UdpJitterOperationIsCreatedTowardsAResponderAndRecorded()
		{
			router.Set("127.0.0.2", Responder, "integer", 2);
			int source = AddNode("127.0.0.1", RouterFixture.Port), dest = AddNode("127.0.0.2", RouterFixture.Port);
			// The next operation number is the highest on the source plus one, or 1 when there are
			// none. For example, existing numbers 3 and 5 give 6.
			int next = Operation.GetOperationNumbers(source).DefaultIfEmpty().Max() + 1;
			Operation op = DefaultRulesForCollectQoS.CreateDefaultRules(source, dest);
			op.CreateOnSourceNode();
			op.RecordTestInstance();
			Assert.Equal(next, op.OperationNumber);
			Assert.Equal("[\"integer\",1]", router.State("127.0.0.2")[Responder]);
			Assert.Equal("[\"octet\",\"7F000002\"]", router.State("127.0.0.1")["1.3.6.1.4.1.9.9.42.1.2.2.1.2." + next]);
			Assert.Equal(1, Execute("SELECT COUNT(*) FROM VoipTestInstance WHERE SourceNodeID=@s AND DestNodeID=@d AND IpSlaOperationNum=@n", "s", source, "d", dest, "n", next));
		}

		[Fact]
		public void LatestJitterFiguresAreStoredAsMosJitterLatencyAndLoss()
		{
			int n = Create(out int source, out int dest).OperationNumber;
			SetLatestJitter(router, n);
			// Builds the operation again with its existing number, so only the stored results are
			// read.
			DefaultRulesForCollectQoS.CreateDefaultRules(source, dest, n).StoreOperationResult();
			// MOS 435/100, jitter (40+30+20+10)/(10+10+5+5), latency 1005/97, loss (2+1)*100/(2+1+97)
			double[] expected = { 4.35, 100 / 30.0, 1005 / 97.0, 3 };
			string[] columns = { "MOS", "Jitter", "Latency", "PacketLoss" };
			// Each column is compared to nine decimal places. For example, jitter is about
			// 3.333333333 and loss is exactly 3.
			for (int i = 0; i < columns.Length; i++)
				Assert.Equal(expected[i], (double)Execute("SELECT " + columns[i] + " FROM VoipUdpJitterResultDetails WHERE VoipLinkTestResultsID=@id",
					"id", VoipUdpJitter.GetVoipLinkTestResultsID(source, n)), 9);
		}

		[Fact]
		public void OperationsAreListedCheckedAndDeleted()
		{
			Operation op = Create(out int source, out _);
			Assert.Contains(op.OperationNumber, Operation.GetOperationNumbers(source));
			Assert.True(op.ExistsOnSourceNode());
			Operation.DeleteOperation(source, op.OperationNumber);
			Assert.False(op.ExistsOnSourceNode());
			Assert.DoesNotContain(op.OperationNumber, Operation.GetOperationNumbers(source));
			// Deleting the operation keeps the instance row and sets its number to 0.
			Assert.Equal(0, Execute("SELECT IpSlaOperationNum FROM VoipTestInstance WHERE SourceNodeID=@s", "s", source));

			// Both checks must pass quietly for a node whose two communities differ.
			Operation.VerifyIpSlaSupport(source);
			Operation.IsSNMPWriteAccess(source);
			// The read-write community equals the read community, so write access is refused with
			// a message naming the caption.
			int readOnly = AddNode("127.0.0.1", RouterFixture.Port, "public", "public");
			Assert.Equal("You must provide a read/write community string for router" + readOnly,
				Assert.Throws<System.Exception>(() => Operation.IsSNMPWriteAccess(readOnly)).Message);
		}

		[Fact]
		public void CallManagerAndExpressCountersAreStored()
		{
			int ccm = AddNode("127.0.0.1", RouterFixture.Port), ccme = AddNode("127.0.0.2", RouterFixture.Port);
			// Counters 10 to 13; the assertions expect the second, third and fourth of them in
			// InActivePhones, ActiveGateways and InActiveGateways.
			for (int i = 0; i < 4; i++)
				router.Set("127.0.0.1", oidCCM.oidCCMGlobInfo[i], "counter", 10 + i);
			for (int i = 0; i < 5; i++)
				router.Set("127.0.0.2", oidCCME.oidCCMEActiveStats[i], "gauge", new[] { 4, 40, 35, 6, 5 }[i]);

			// Both kinds run through the base type, collecting first and then storing what was
			// collected.
			foreach (CallManager manager in new CallManager[] { new CiscoCCM(ccm), new CiscoCCME(ccme) })
			{
				manager.CollectData();
				manager.StoreData();
			}
			Assert.Equal(11, Execute("SELECT InActivePhones FROM VoipCCMStats WHERE NodeID=@n AND ActiveGateways=12 AND InActiveGateways=13", "n", ccm));
			Assert.Equal(35, Execute("SELECT ActivePhones FROM VoipCCMStats WHERE NodeID=@n AND EphoneCallLegs=4", "n", ccme));
			Assert.Equal(5, Execute("SELECT InActivePhones FROM VoipCCMStats WHERE NodeID=@n", "n", ccme));
		}

		/// <summary>Latest-jitter figures of an operation, all 16 the code reads.</summary>
		internal static void SetLatestJitter(RouterFixture router, int op)
		{
			// The values are chosen so the stored MOS, jitter, latency and loss work out to the
			// round figures in the storage test.
			Dictionary<UDPJitterLastEntry, int> figures = new Dictionary<UDPJitterLastEntry, int>
			{
				{ UDPJitterLastEntry.NUM_OF_RTT, 97 }, { UDPJitterLastEntry.RTT_SUM, 1005 }, { UDPJitterLastEntry.MOS, 435 },
				{ UDPJitterLastEntry.SUM_OF_POSITIVES_SD, 40 }, { UDPJitterLastEntry.SUM_OF_NEGATIVES_SD, 30 },
				{ UDPJitterLastEntry.SUM_OF_POSITIVES_DS, 20 }, { UDPJitterLastEntry.SUM_OF_NEGATIVES_DS, 10 },
				{ UDPJitterLastEntry.NUM_OF_POSITIVES_SD, 10 }, { UDPJitterLastEntry.NUM_OF_NEGATIVES_SD, 10 },
				{ UDPJitterLastEntry.NUM_OF_POSITIVES_DS, 5 }, { UDPJitterLastEntry.NUM_OF_NEGATIVES_DS, 5 },
				{ UDPJitterLastEntry.PACKET_LOSS_SD, 2 }, { UDPJitterLastEntry.PACKET_LOSS_DS, 0 }, { UDPJitterLastEntry.PACKET_MIA, 1 },
				{ UDPJitterLastEntry.PACKET_LATE_ARRIVAL, 0 }, { UDPJitterLastEntry.PACKET_OUT_OF_SEQUENCE, 0 }
			};
			foreach (KeyValuePair<UDPJitterLastEntry, int> figure in figures)
				router.Set("127.0.0.1", "1.3.6.1.4.1.9.9.42.1.5.2.1." + (int)figure.Key + "." + op, "gauge", figure.Value);
		}

		/// <summary>A recorded UDP-jitter operation from a new node on the source router to one on the destination.</summary>
		internal static Operation Create(out int source, out int dest)
		{
			source = AddNode("127.0.0.1", RouterFixture.Port);
			dest = AddNode("127.0.0.2", RouterFixture.Port);
			// Builds, creates and records in the order the jobs need, so the operation exists on
			// the router and in VoipTestInstance.
			Operation op = DefaultRulesForCollectQoS.CreateDefaultRules(source, dest);
			op.CreateOnSourceNode();
			op.RecordTestInstance();
			return op;
		}
	}
}
