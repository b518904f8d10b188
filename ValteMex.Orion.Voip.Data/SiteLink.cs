using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
	/// <summary>
	/// Handles relationship between two sites. This represents the actual "semi-mesh" part
	/// of the Semi-Meshed Call Path Test concept. Unlike a site to site mesh, not every site
	/// is linked to every other site.
	/// </summary>
	public class SiteLink : IComparable<SiteLink>, IEquatable<SiteLink>
	{
		/// <summary>
		/// Source site ID (VoipSiteID)
		/// </summary>
		private int sourceSiteID;

		/// <summary>
		/// Destination site ID (VoipSiteID)
		/// </summary>
		private int destSiteID;

		public SiteLink(int sourceSiteID, int destSiteID)
		{
			if (sourceSiteID == destSiteID)
				throw new ArgumentException("Self-referencing site links are not allowed.");

			this.sourceSiteID = sourceSiteID;
			this.destSiteID = destSiteID;
		}

		/// <summary>
		/// Used only when reading rows, so this path skips the self-link check made by the public
		/// constructor.
		/// </summary>
		private SiteLink(IDataReader reader)
		{
			sourceSiteID = (int)reader["SourceVoipSiteID"];
			destSiteID = (int)reader["DestVoipSiteID"];
		}

		public int SourceSiteID
		{
			get
			{
				return sourceSiteID;
			}
			// The setter does not repeat the self-link check, so a link can be made
			// self-referencing after construction.
			set
			{
				sourceSiteID = value;
			}
		}

		public int DestSiteID
		{
			get
			{
				return destSiteID;
			}
			set
			{
				destSiteID = value;
			}
		}

		public static bool LinkExists(int sourceSiteID, int destSiteID)
		{
            const string query = @"SELECT COUNT(*) FROM VoipLinks WHERE SourceVoipSiteID=@source AND DestVoipSiteID=@dest";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            {
                cmd.Parameters.AddWithValue("source", sourceSiteID);
                cmd.Parameters.AddWithValue("dest", destSiteID);
                int existedLinks = (int)SqlHelper.ExecuteScalar(cmd);
                // Any count other than exactly one, including a duplicate pair stored twice,
                // reports false.
                return existedLinks == 1;
            }
		}

		/// <summary>
		/// Creates a new highly-connected link
		/// </summary>
		/// <param name="sourceSiteID">Local DB ID of source site</param>
		/// <param name="destSiteID">Local DB ID of destination site</param>
		/// <exception cref="ArgumentException">If sourceSiteID == destSiteID</exception>
		public static void AddLink(int sourceSiteID, int destSiteID)
		{
			if (sourceSiteID == destSiteID)
				throw new ArgumentException("Self-referencing site links are not allowed.");

            // The existence check makes a repeated add of the same pair a no-op instead of a
            // second row.
            const string query = @"IF NOT EXISTS (SELECT * FROM VoipLinks WHERE SourceVoipSiteID=@source AND DestVoipSiteID=@dest)
										INSERT VoipLinks (SourceVoipSiteID, DestVoipSiteID) VALUES (@source, @dest)";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            {
                cmd.Parameters.AddWithValue("source", sourceSiteID);
                cmd.Parameters.AddWithValue("dest", destSiteID);
                SqlHelper.ExecuteNonQuery(cmd);
            }
		}

		/// <summary>
		/// Deletes the given link
		/// </summary>
		/// <param name="sourceSiteID">Local DB ID of source site</param>
		/// <param name="destSiteID">Local DB ID of destination site</param>
		public static void DeleteLink(int sourceSiteID, int destSiteID)
		{
            // Only the given direction is removed; the reverse link (dest, source) stays.
            const string query = @"DELETE FROM VoipLinks WHERE SourceVoipSiteID=@source AND DestVoipSiteID=@dest";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            {
                cmd.Parameters.AddWithValue("source", sourceSiteID);
                cmd.Parameters.AddWithValue("dest", destSiteID);
                SqlHelper.ExecuteNonQuery(cmd);
            }
		}

		/// <summary>
		/// Returns all links in the system.
		/// </summary>
		public static List<SiteLink> GetAllLinks()
		{
            const string query = @"SELECT * FROM VoipLinks";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                List<SiteLink> links = new List<SiteLink>();
                while (reader.Read())
                {
                    links.Add(new SiteLink(reader));
                }

                return links;
            }
		}

		/// <summary>
		/// Gets all links involving the given Voip Site
		/// </summary>
		/// <param name="siteId">Local Voip site ID</param>
		public static List<SiteLink> GetLinksForSite(int siteId)
		{
            // Matches the site on either end, so a link is returned once even when both ends would
            // match.
            const string query = @"SELECT * FROM VoipLinks WHERE SourceVoipSiteID=@site OR DestVoipSiteID=@site";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            {
                cmd.Parameters.AddWithValue("site", siteId);
                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    List<SiteLink> links = new List<SiteLink>();
                    while (reader.Read())
                    {
                        links.Add(new SiteLink(reader));
                    }

                    return links;
                }
            }
		}

		/// <summary>
		/// Replaces a batch of links, deleating old links, and creating new links as necessary
		/// </summary>
		public static void ReplaceLinkSet(List<SiteLink> links, DeleteTestForEachRemoveLinks RemoveTests)
		{
			List<SiteLink> existingLinks = SiteLink.GetAllLinks();

			// Both lists must be sorted before Difference, which relies on BinarySearch; this
			// sorts the caller's list in place.
			links.Sort();
			existingLinks.Sort();
			// compute links to delete
			List<SiteLink> deletes = Difference(existingLinks, links);
			// compute links to add
			List<SiteLink> adds = Difference(links, existingLinks);

            // The callback runs before any delete, so throwing from it aborts the whole replace
            // with the database unchanged.
            if (RemoveTests != null)
                RemoveTests(deletes);

			// Deletes run before adds; each call is its own command, so a failure midway leaves a
			// partial set.
			foreach (SiteLink remove in deletes)
				SiteLink.DeleteLink(remove.sourceSiteID, remove.destSiteID);
			foreach (SiteLink add in adds)
				SiteLink.AddLink(add.sourceSiteID, add.destSiteID);
		}

		/// <summary>
		/// Builds links in both directions between each hub and every other site, then makes that
		/// the entire link set, dropping all other links.
		/// </summary>
		public static void UpdateLinkSetForHubs(IList<Site> hubs, DeleteTestForEachRemoveLinks RemoveTests)
		{
			IList<Site> allSites = Site.GetAllSites();
			List<SiteLink> newLinks = new List<SiteLink>();

			foreach (Site hub in hubs)
			{
				foreach (Site possibleSpoke in allSites)
				{
					// Skipping the hub itself keeps the constructor from throwing on a self-link.
					if (hub.ID != possibleSpoke.ID)
					{
						SiteLink link = new SiteLink(hub.ID, possibleSpoke.ID);
						SiteLink linkReversed = new SiteLink(possibleSpoke.ID, hub.ID);

						// Contains uses Equals, so a pair already added through another hub is not
						// added twice.
						if (!newLinks.Contains(link))
						{
							newLinks.Add(link);
						}
						if (!newLinks.Contains(linkReversed))
						{
							newLinks.Add(linkReversed);
						}

					}
				}
			}

            ReplaceLinkSet(newLinks, RemoveTests);
		}

        /// <summary>
        /// Replaces the link set without any per-link check on removed links.
        /// </summary>
        public static void UpdateLinkSetForHubs(IList<Site> hubs)
        {
            UpdateLinkSetForHubs(hubs, null);
        }

        /// <summary>
        /// Get the tests between every nodes.
        /// </summary>
        /// <returns>a dictionary of nodeId to corresponding test id list</returns>
        public static IDictionary<int, List<int>> GetTestsForNodes(List<SiteLink> links)
        {
            IDictionary<int, List<int>> testsOfNodeIdTable = new Dictionary<int, List<int>>();

            foreach (SiteLink link in links)
            {
                // Tests are grouped by the source site's node, so several links from sites on the
                // same node merge into one list.
                int nodeId = link.GetSourceSite().GetSimulationNodeID();

                List<VoipTest> tests = VoipTest.GetAllTestsForLink(link);
                List<int> testIds = new List<int>();
                foreach (VoipTest test in tests)
                {
                    testIds.Add(test.OperationNumber);
                }

                // A test id can appear more than once in a list if it belongs to several links of
                // the same node.
                if (testsOfNodeIdTable.ContainsKey(nodeId))
                {
                    testsOfNodeIdTable[nodeId].AddRange(testIds);
                }
                else
                {
                    testsOfNodeIdTable.Add(nodeId, testIds);
                }
            }

            return testsOfNodeIdTable;
        }

		/// <summary>
		/// Use set subtraction to compute a theoretical difference. Assumes sorted 'left' and 'right'
		/// </summary>
		private static List<T> Difference<T>(List<T> left, List<T> right)
		{
			List<T> result = new List<T>();
			foreach (T l in left)
			{
				if (right.BinarySearch(l) < 0)
					result.Add(l);
			}
			return result;
		}

		#region IComparable / IEquatable Members

		public int CompareTo(SiteLink other)
		{
			// A null sorts before every link.
			if (other == null)
				return 1;

			// Orders by source site, then destination, so (1,2) comes before (2,1).
			int result = sourceSiteID.CompareTo(other.sourceSiteID);
			if (result == 0)
				result = destSiteID.CompareTo(other.destSiteID);
			return result;
		}

		public override string ToString()
		{
			return String.Format("CallPath({0}, {1})", sourceSiteID, destSiteID);
		}

        public bool Equals(SiteLink other)
        {
            // Compares ids only, so two separately built links with the same pair are equal.
            return other.sourceSiteID == sourceSiteID && other.destSiteID == destSiteID;
        }

		#endregion

		public Site GetSourceSite()
		{
			return Site.GetSiteByID(this.SourceSiteID);
		}

		public Site GetDestSite()
		{
			return Site.GetSiteByID(this.DestSiteID);
		}

		/// <summary>
		/// Reads every link and scans them in memory rather than filtering in the query.
		/// </summary>
		public static bool IsLinked(int siteID)
		{
			List<SiteLink> links = SiteLink.GetAllLinks();

			foreach (SiteLink link in links)
			{
				if (link.DestSiteID == siteID || link.SourceSiteID == siteID)
				{
					return true;
				}
			}
			return false;

		}
        /// <summary>
        /// A delegate function to do test for each removed links. ex: check whether testes have Udp
        /// simulation. If true, then throw exception telling you remove links are not allowed.
        /// </summary>
        public delegate void DeleteTestForEachRemoveLinks(List<SiteLink> sitelinks);
    }
}
