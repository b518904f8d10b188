/*
 * These tests check the interop objects that classic ASP pages build from a NetObjectID key. A
 * "VCCM:" key loads a node registered as a call manager, and a "VCP:source:destination" key loads
 * a call path between two sites. A key with another prefix, or one naming nothing loadable, throws
 * ArgumentException and leaves the object as it was. CallManagerNode registers a fresh node as a
 * CCM host for each test.
 */
using System;
using ValteMex.Orion.Voip.Data;
using VoipCOMInterop;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.Interop
{
	/// <summary>The objects the classic ASP pages create, each chosen by its key.</summary>
	[Collection("Database")]
	public class InteropTests
	{
		[Fact]
		public void CallManagerKeyLoadsTheMonitoredNode()
		{
			int node = CallManagerNode();
			// A lowercase prefix is accepted, and Key comes back with it in uppercase.
			VoipCallManager callManager = new VoipCallManager { NetObjectID = "vccm:" + node };
			Assert.Equal("VCCM:" + node, callManager.Key);
			Assert.Equal(node.ToString(), callManager.GetProperty("NodeId"));
			// The name is the node caption followed by " [CallManager]".
			Assert.Equal("router" + node + " [CallManager]", callManager.GetProperty("Name"));
		}

		[Fact]
		public void CallPathKeyLoadsTheLinkBetweenTwoSites()
		{
			SiteLink link = Data.DataJobTests.NewLink(out _, out _);
			VoipCallPath callPath = new VoipCallPath { NetObjectID = "VCP:" + link.SourceSiteID + ":" + link.DestSiteID };
			Assert.Equal(link.SourceSiteID.ToString(), callPath.GetProperty("SourceSiteID"));
			Assert.Equal(link.DestSiteID.ToString(), callPath.GetProperty("DestSiteID"));
			// The path is named from its two site names, "Source" and "Destination" from NewLink,
			// joined by an arrow.
			Assert.Equal("Source->Destination", callPath.GetProperty("Name"));
		}

		[Fact]
		public void KeyWithoutItsPrefixIsRefused()
		{
			int node = CallManagerNode();
			// A node key or a site key passed to the wrong object is refused by its prefix.
			Assert.Throws<ArgumentException>(() => new VoipCallManager().NetObjectID = "N:" + node);
			Assert.Throws<ArgumentException>(() => new VoipCallPath().NetObjectID = "VS:1:2");
		}

		[Fact]
		public void KeyThatFailsToLoadLeavesTheLoadedObject()
		{
			int node = CallManagerNode();
			VoipCallManager callManager = new VoipCallManager { NetObjectID = "VCCM:" + node };
			// The new node is not a registered call manager, so loading fails and the earlier key
			// stays.
			Assert.Throws<ArgumentException>(() => callManager.NetObjectID = "VCCM:" + AddNode("127.0.0.1"));
			Assert.Equal("VCCM:" + node, callManager.Key);

			SiteLink link = Data.DataJobTests.NewLink(out _, out _);
			VoipCallPath callPath = new VoipCallPath { NetObjectID = "VCP:" + link.SourceSiteID + ":" + link.DestSiteID };
			// Links are directional, so the reversed pair does not exist and the loaded path is
			// kept.
			Assert.Throws<ArgumentException>(() => callPath.NetObjectID = "VCP:" + link.DestSiteID + ":" + link.SourceSiteID);
			Assert.Equal("VCP:" + link.SourceSiteID + ":" + link.DestSiteID, callPath.Key);
		}

		private static int CallManagerNode()
		{
			int node = AddNode("127.0.0.1");
			VoipCCMMonitoring.AddNodeHostofCCM(node, CallManagerType.CCM);
			return node;
		}
	}
}
