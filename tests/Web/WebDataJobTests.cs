/*
 * Tests the web data layer against the shared "Database" collection: views with their resources
 * and device-type mappings, limitations and their types, per-user settings, menu bars and NPM
 * thresholds. Each test writes rows through a DAL or through raw SQL with DatabaseFixture's
 * Execute, then reads them back through the DAL to check what was stored. NewLimitationType
 * creates a limitation type under a counter-based ID, and WebRuleTests calls it too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DAL;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.Web
{
	/// <summary>One test per web data job (views, limitations, user settings, menus, thresholds).</summary>
	[Collection("Database")]
	public class WebDataJobTests
	{
		[Fact]
		public void ViewsAreStoredWithTheirResourcesAndMappedToDeviceTypes()
		{
			int view = ViewsDAL.InsertNew("Call Paths", "VoipCallPath", 2, 400, 600, 0, false, true, 0);
			// A title that differs only by case and surrounding spaces is rejected, so duplicate
			// titles are compared trimmed and case-insensitively.
			Assert.Throws<ArgumentException>(() => ViewsDAL.InsertNew("call paths ", "VoipCallPath", false, true, 0));
			// The padded title is stored trimmed, as the next assertion shows.
			ViewsDAL.Update(new ViewInfo { ViewID = view, ViewTitle = " Call Path Details ", ColumnCount = 3, Column1Width = 300, Column2Width = 300, Column3Width = 300 });
			string title = null;
			// Joining title and Columns lets one assertion check both values: "Call Path Details"
			// + 3 gives "Call Path Details3".
			ViewsDAL.GetRecordByViewID(view, r => title = (string)r["ViewTitle"] + r["Columns"]);
			Assert.Equal("Call Path Details3", title);
			List<int> ofType = new List<int>();
			ViewsDAL.GetRecordsByViewType("VoipCallPath", r => ofType.Add((int)r["ViewID"]));
			Assert.Equal(new[] { view }, ofType);

			// SCOPE_IDENTITY returns the new ResourceID as a numeric value, hence Convert.ToInt32.
			int resource = Convert.ToInt32(Execute("INSERT INTO Resources (ViewID) VALUES (@view) SELECT SCOPE_IDENTITY()", "view", view));
			// The property row lets the counts after Delete show that removal reaches a resource's
			// properties too.
			Execute("INSERT INTO ResourceProperties (ResourceID, PropertyName, PropertyValue) VALUES (@id, 'Period', 'TODAY')", "id", resource);
			ViewsByDeviceTypeDAL.SetViewIDForNodeType("Cisco 2811", view);
			Assert.Equal(view, ViewsByDeviceTypeDAL.GetViewIDForNodeType("Cisco 2811"));
			// A mapping made for a node type does not carry over to interfaces of the same name;
			// an unmapped type reads as 0.
			Assert.Equal(0, ViewsByDeviceTypeDAL.GetViewIDForInterfaceType("Cisco 2811"));
			// Setting 0 clears the mapping, and it then reads back as unmapped.
			ViewsByDeviceTypeDAL.SetViewIDForNodeType("Cisco 2811", 0);
			Assert.Equal(0, ViewsByDeviceTypeDAL.GetViewIDForNodeType("Cisco 2811"));

			ViewsDAL.Delete(view);
			// The callback runs once per remaining view, so no row may still carry the deleted ID.
			ViewsDAL.GetAllRecords(r => Assert.NotEqual(view, (int)r["ViewID"]));
			Assert.Equal(0, Execute("SELECT COUNT(*) FROM ResourceProperties WHERE ResourceID=@id", "id", resource));
			Assert.Equal(0, Execute("SELECT COUNT(*) FROM Resources WHERE ViewID=@view", "view", view));
		}

		[Fact]
		public void LimitationsAreCreatedReadChangedAndDeleted()
		{
			LimitationType type = NewLimitationType("Nodes", "Vendor", "Checkbox");
			Assert.Contains(type, LimitationType.GetAllLimitationTypes());
			// The Method column text "Checkbox" is read back as LimitationMethod.Checkbox.
			Assert.Equal(LimitationMethod.Checkbox, LimitationType.GetLimitationTypeById(type.LimitationTypeID).Method);
			int acme = AddNode("127.0.0.1");
			Execute("UPDATE Nodes SET Vendor='Acme' WHERE NodeID=@id", "id", acme);

			Limitation limit = Limitation.CreateNewLimitation(type, new[] { "Acme" });
			// Node net object IDs take the "N:" prefix.
			Assert.Equal(new[] { "N:" + acme }, limit.GetNetObjectIDs());
			Assert.Equal(new[] { "Acme" }, limit.GetDisplayNames());
			// The name-value pairs offer values beyond the selected items: Cisco maps to itself
			// although only Acme is selected.
			Assert.Equal("Cisco", limit.GetNameValuePairs()["Cisco"]);

			limit.Update(new[] { "Acme", "Cisco" });
			limit = Limitation.GetLimitationByID(limit.LimitationID);
			Assert.Equal(new[] { "Acme", "Cisco" }, limit.Items);
			// A node added after the update is still listed, so the IDs are worked out when
			// GetNetObjectIDs is called.
			Assert.Contains("N:" + AddNode("127.0.0.1"), limit.GetNetObjectIDs());
			Limitation.DeleteLimitation(limit);
			// Looking up a deleted limitation gives null rather than throwing.
			Assert.Null(Limitation.GetLimitationByID(limit.LimitationID));

			// A boolean column on VoipSites takes its items as the strings "True" and "False".
			limit = Limitation.CreateNewLimitation(NewLimitationType("VoipSites", "IsHub", "Checkbox"), new[] { "True" });
			limit.Update(new[] { "True", "False" });
			Assert.Equal(new[] { "True", "False" }, Limitation.GetLimitationByID(limit.LimitationID).Items);
		}

		[Fact]
		public void WebUserSettingsAreSetAndRead()
		{
			WebUserSettingsDAL.Set("admin", "Voip.SiteSort", "Name");
			// The second Set for the same user and key replaces the first value.
			WebUserSettingsDAL.Set("admin", "Voip.SiteSort", "Status");
			WebUserSettingsDAL.Set("guest", "Voip.SiteSort", null);
			Assert.Equal("Status", WebUserSettingsDAL.Get("admin", "Voip.SiteSort"));
			Assert.Null(WebUserSettingsDAL.Get("guest", "Voip.SiteSort"));
			Assert.Null(WebUserSettingsDAL.Get("admin", "Voip.Missing"));
		}

		[Fact]
		public void MenuBarsKeepTheirItemsInOrder()
		{
			MenuBar bar = new MenuBar("VoipMenu");
			// Inserting at 0 shifts the rest: Sites gives [Sites], Summary at 0 gives [Summary,
			// Sites], and index 2, equal to Count, appends.
			bar.Insert(new MenuItem("Sites", "/Orion/Voip/Sites.aspx"), 0);
			bar.Insert(new MenuItem("Summary", "/Orion/Voip/Summary.aspx"), 0);
			bar.Insert(new MenuItem("Call Managers", "/Orion/Voip/CallManagers.aspx"), 2);
			Assert.Equal(new[] { "Summary", "Sites", "Call Managers" }, bar.Select(i => i.Title));
			// Index 4 is past Count 3, so it is rejected.
			Assert.Throws<ArgumentException>(() => bar.Insert(new MenuItem("Far", "/"), 4));

			bar.Remove(bar.First());
			// A fresh MenuBar with the same name sees the removal, so changes are written to the
			// database.
			Assert.Equal(new[] { "Sites", "Call Managers" }, new MenuBar("VoipMenu").Select(i => i.Title));
			// Removal renumbers the zero-based positions: Call Managers moves from 2 to 1.
			Assert.Equal(1, Execute("SELECT Position FROM MenuItems WHERE Title='Call Managers'"));
			Assert.Contains(MenuBar.GetAllMenuBars(), b => b.Name == "VoipMenu" && b.Count == 2);
		}

		[Fact]
		public void NpmThresholdsAreReadFromTheSettings()
		{
			// Thresholds reads its values from these Settings IDs.
			Execute("INSERT INTO Settings (SettingID, CurrentValue) VALUES ('NetPerfMon-PercentLoss-Error', 50), ('NetPerfMon-PercentLoss-Warning', 20.5)");
			Assert.Equal(50, Thresholds.PacketLossError.CurrentValue);
			Assert.Equal(20.5, Thresholds.PacketLossWarning.CurrentValue);
			// A threshold with no Settings row is null.
			Assert.Null(Thresholds.BufferMissError);
		}

		/// <summary>
		/// Incremented before use, so the IDs it hands out start at 1 and never repeat within a
		/// run.
		/// </summary>
		private static int lastTypeId;

		/// <summary>A new limitation type on the table and column.</summary>
		internal static LimitationType NewLimitationType(string table, string field, string method)
		{
			int id = ++lastTypeId;
			Execute("INSERT INTO LimitationTypes (LimitationTypeID, LimitationTypeName, LimitationTypeTable, LimitationTypeField, Method, Description) VALUES (@id, @name, @table, @field, @method, '')",
				"id", id, "name", table + " by " + field, "table", table, "field", field, "method", method);
			// Reading the type back through the DAL returns it as LimitationType parses it.
			return LimitationType.GetLimitationTypeById(id);
		}
	}
}
