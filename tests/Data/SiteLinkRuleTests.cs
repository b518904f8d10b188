/*
 * Checks SiteLink's own rules, which need no database: a link from a site to itself is refused,
 * and links sort by source site and then by destination site.
 */
using System;
using System.Collections.Generic;
using ValteMex.Orion.Voip.Data;
using Xunit;

namespace VoipMonitor.Tests.Data
{
	public class SiteLinkRuleTests
	{
		[Fact]
		public void SelfReferencingLinkIsRefused()
		{
			Assert.Throws<ArgumentException>(() => new SiteLink(3, 3));
		}

		[Fact]
		public void LinksSortBySourceThenDestination()
		{
			List<SiteLink> links = new List<SiteLink> { new SiteLink(2, 1), new SiteLink(1, 3), new SiteLink(1, 2) };
			links.Sort();
			// Each link prints as "CallPath(source, destination)"; after sorting, 1,2 comes before
			// 1,3, which comes before 2,1.
			Assert.Equal("CallPath(1, 2) CallPath(1, 3) CallPath(2, 1)", string.Join(" ", links));
			// Comparing a link with null gives a positive result, so null sorts first.
			Assert.True(new SiteLink(1, 2).CompareTo(null) > 0);
		}
	}
}
