using System;
using System.Collections.Generic;
using System.Threading;
using ValteMex.Logging;
using ValteMex.Orion.Voip.CCM;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.IpSla;

namespace ValteMex.Orion.Voip.Service
{
	/// <summary>
	/// The VoIP Monitor service the setup plug-in installs: keeps this engine's heartbeat, grooms old results and,
	/// every IP SLA polling interval, keeps one UDP jitter operation per call path, stores its results and the
	/// counters of every call manager. Runs until it is stopped.
	/// </summary>
	public static class VoipService
	{
		private static readonly Log log = new Log();

		public static void Main()
		{
			Log.Configure(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
			log.InfoFormat("VoIP Monitor service started on {0}", Environment.MachineName);
			using (new Timer(KeepAlive, null, TimeSpan.Zero, TimeSpan.FromMinutes(1)))
			using (new Timer(DatabaseGrooming.GroomTables, null, TimeSpan.Zero, TimeSpan.FromHours(1)))
			{
				while (true)
				{
					Poll();
					Thread.Sleep(Config.IpSlaPollingInterval);
				}
			}
		}

		public static void KeepAlive(object state)
		{
			VoipEngine.UpdateKeepAlive(Environment.MachineName);
		}

		/// <summary>
		/// One cycle: a call path without a test gets the default operation, a test marked removed (operation 0)
		/// gets it again, and an existing one has its results stored; operations that no call path's test holds
		/// are deleted from the source routers; then every call manager is polled.
		/// </summary>
		public static void Poll()
		{
			List<SiteLink> links = SiteLink.GetAllLinks();
			foreach (SiteLink link in links)
				Try(link.ToString(), () => PollLink(link));
			foreach (KeyValuePair<int, List<int>> node in SiteLink.GetTestsForNodes(links))
				Try("Node " + node.Key, () =>
				{
					foreach (int operation in Operation.GetOperationNumbers(node.Key))
						if (!node.Value.Contains(operation))
							Operation.DeleteOperation(node.Key, operation);
				});
			IList<int> callManagers = VoipCCMMonitoring.GetAllNodesHostOfCCM();
			foreach (int node in callManagers)
				Try("Call manager " + node, () => PollCallManager(node));
			log.InfoFormat("Polled {0} call paths and {1} call managers", links.Count, callManagers.Count);
		}

		private static void PollLink(SiteLink link)
		{
			int source = link.GetSourceSite().GetSimulationNodeID();
			int dest = link.GetDestSite().GetSimulationNodeID();
			List<VoipTest> tests = VoipTest.GetAllTestsForLink(link);
			if (tests.Count == 0)
			{
				Operation op = DefaultRulesForCollectQoS.CreateDefaultRules(source, dest);
				op.CreateOnSourceNode();
				op.RecordTestInstance();
			}
			foreach (VoipTest test in tests)
			{
				Operation op = DefaultRulesForCollectQoS.CreateDefaultRules(source, dest, test.OperationNumber);
				if (test.OperationNumber == 0)
				{
					op.CreateOnSourceNode();
					op.UnMarkAsRemove();
				}
				else
					op.StoreOperationResult();
			}
		}

		private static void PollCallManager(int node)
		{
			CallManager manager;
			if (VoipCCMMonitoring.GetCCMTypeByNode(node) == CallManagerType.CCME)
				manager = new CiscoCCME(node);
			else
				manager = new CiscoCCM(node);
			manager.CollectData();
			manager.StoreData();
		}

		/// <summary>Runs one device's part of the cycle: a device that fails is logged and the others still run.</summary>
		private static void Try(string part, Action action)
		{
			try
			{
				action();
			}
			catch (Exception ex)
			{
				log.Error(part + " failed", ex);
			}
		}
	}
}
