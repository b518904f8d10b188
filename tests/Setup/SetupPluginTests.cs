/*
 * Drives the VoIP setup plug-in with this class serving as both configuration host and host info,
 * and checks what its components do. ApplicationPath points at the data project's Database folder,
 * ending with a directory separator. Configure ignores progress callbacks and collects log
 * callbacks as "type: message" lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValteMex.ConfigurationWizard.Common;
using ValteMex.ConfigurationWizard.Plugin.Common;
using ValteMex.ConfigurationWizard.Plugin.VoIP;
using ValteMex.Orion.Voip.Data;
using Xunit;

namespace VoipMonitor.Tests.Setup
{
	/// <summary>The setup wizard's part: the fixture creates the VoIP tables through the plug-in's Database component.</summary>
	[Collection("Database")]
	public class SetupPluginTests : IOrionConfigHost, IHostInfo
	{
		public IHostInfo Info { get { return this; } }
		public string ApplicationPath { get { return Path.Combine(DatabaseFixture.Root, "ValteMex.Orion.Voip.Data", "Database") + Path.DirectorySeparatorChar; } }

		/// <summary>Configures the plug-in's component with the id; returns its log lines.</summary>
		public static List<string> Configure(int componentId)
		{
			List<string> lines = new List<string>();
			// A fresh host instance is passed on each call, and the component info carries only
			// the id and the Database type.
			VoIPPluginFactory.CreatePlugin().Configure(new SetupPluginTests(), new ComponentInfo(componentId, "", "", ComponentType.Database),
				(message, step, steps) => { }, (message, type) => lines.Add(type + ": " + message));
			return lines;
		}

		[Fact]
		public void DatabaseComponentCreatedTheVoipTables()
		{
			// The tables exist only because the database fixture has already run the Database
			// component. Three components means id 4 lies beyond the last one, which the refusal
			// test relies on.
			Assert.Contains("VoipSites", DatabaseStats.GetAllTables());
			Assert.Equal(17000, Config.UdpJitterPort);
			Assert.Equal(3, VoIPPluginFactory.CreatePlugin().Info.GetComponents().Count);
		}

		[Fact]
		public void ServiceComponentInstallsTheVoipService()
		{
			// Component 3 is expected to log both the service name and the service executable.
			Assert.Contains(Configure(3), line => line.Contains("VoipMonitorService") && line.Contains("ValteMex.Orion.Voip.Service.exe"));
		}

		[Fact]
		public void UnknownComponentIsRefused()
		{
			Assert.Throws<ArgumentOutOfRangeException>(() => Configure(4));
		}
	}
}
