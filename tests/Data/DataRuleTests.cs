/*
 * These tests check the rules the data jobs rely on. A second simulation node replaces the first
 * rather than adding a row. Changing a deleted site throws, and looking up an unknown node returns
 * null. Settings are written in a culture-independent form, and reading a setting whose row is
 * gone throws. Each test puts back the settings and rows it changed.
 */
using System;
using System.Globalization;
using System.Threading;
using ValteMex.Orion.Voip.Data;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.Data
{
	/// <summary>The rules the data jobs rest on: upserts, row-count checks, settings parsing.</summary>
	[Collection("Database")]
	public class DataRuleTests
	{
		[Fact]
		public void SimulationNodeUpsertUpdatesTheExistingRow()
		{
			Site site = Site.CreateSite("Upsert");
			site.SetSimulationNodeID(AddNode("127.0.0.1"));
			int second = AddNode("127.0.0.2");
			// Setting a second simulation node updates the existing row, as the count of 1 below
			// confirms.
			site.SetSimulationNodeID(second);
			Assert.Equal(second, site.GetSimulationNodeID());
			Assert.Equal(1, Execute("SELECT COUNT(*) FROM VoipSimulationNodes WHERE VoipSiteID=@site", "site", site.ID));
		}

		[Fact]
		public void ChangingAMissingSiteIsRefused()
		{
			Site site = Site.CreateSite("Gone");
			Site.DeleteSiteByID(site.ID);
			// Both setters refuse a site whose row is gone by throwing ApplicationException.
			Assert.Throws<ApplicationException>(() => site.SetName("Back"));
			Assert.Throws<ApplicationException>(() => site.SetIsHub(true));
			// An unknown node ID gives null rather than an exception.
			Assert.Null(Node.LookupById(-1));
		}

		[Fact]
		public void SettingsParseInvariantlyAndAMissingRowThrows()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// German formatting would write 1.5 as "1,5", so this culture checks that the value is
			// stored with a point.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				Config.LatencyWarningLevel = 1.5;
				Assert.Equal("1.5", Execute("SELECT [Value] FROM VoipConfig WHERE [Name]='LatencyWarningLevel'"));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
				// Runs even if the assertion fails, so later tests see the default thresholds.
				Config.RestoreDefaultThresholds();
			}

			Config.RestoreDefaultSettings();
			// Removes the row itself, not just its value, so the getter has nothing to read.
			Execute("DELETE FROM VoipConfig WHERE [Name]='TypeOfService'");
			try
			{
				Assert.Throws<ApplicationException>(() => Config.TypeOfService);
			}
			finally
			{
				// Puts the row back with a null value and its default, so later tests can read it
				// again.
				Execute("INSERT INTO VoipConfig ([Name], [Value], [DefaultValue]) VALUES ('TypeOfService', NULL, '184')");
			}
		}
	}
}
