using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.InteropServices;

using ValteMex.Orion.Common;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DisplayTypes;

using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.Web.DisplayTypes;

namespace ValteMex.Orion.Voip.Web
{
	/// <summary>
    /// Provides instance of CallPath which holds quality metric data for a Source-Destination pair of Sites.
	/// </summary>
	public class CallPath : NetObject, IComparable<CallPath>
	{
		/// <summary>
		/// Prefix of CallPath NetObjectID.
		/// </summary>
		public const string Prefix = "VCP";

		private Site _sourceSite;
		private Site _destSite;

		private CallPath _reverse;
		private bool _reverseInit;

		private bool _hasData = false;
        private int _testInstanceID = 0;
		private QualityMetrics _metrics = null;

		#region Utility methods
		/// <summary>
		/// Shell comparison that treats runs of digits as numbers. Both CompareTo methods use it.
		/// </summary>
		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
		internal static extern int StrCmpLogicalW(String strA, String strB);
		#endregion

		#region Overridden properties
		/// <summary>
		/// Gets name of CallPath formatted as "SourceName→DestName".
		/// </summary>
		public override string Name
		{
			get { return string.Format("{0}→{1}", SourceSite.Name, DestSite.Name); }
		}

		/// <summary>
		/// Gets status of CallPath.
		/// </summary>
		public Status Status
		{
			// Up only when every metric is good, Down when IsError holds, Warning otherwise.
			// Unknown when no metric was read.
			get
			{
				OBJECT_STATUS status;

                if (this.HasData)
                {
                    if (this.IsGood)
                        status = OBJECT_STATUS.Up;
                    else if (this.IsError)
                        status = OBJECT_STATUS.Down;
                    else
                        status = OBJECT_STATUS.Warning;
                }
                else
                {
                    status = OBJECT_STATUS.Unknown;
                }

				return new Status(status);
			}
		}

		/// <summary>
		/// Gets path to icon representing CallPath.
		/// </summary>
		public override string IconPath
		{
			get
			{
                return "/Orion/Voip/images/NetObject/Small/CallPath.png";
			}
		}
		#endregion

		#region Unique properties
		/// <summary>
		/// Gets source site of CallPath.
		/// </summary>
		public Site SourceSite
		{
			get { return _sourceSite; }
            set { _sourceSite = value; }
		}

		/// <summary>
		/// Gets destination Site of CallPath.
		/// </summary>
		public Site DestSite
		{
			get { return _destSite; }
            set { _destSite = value; }
		}

		/// <summary>
		/// Gets SiteLink which corresponds to this CallPath.
		/// </summary>
		public SiteLink SiteLink
		{
			// Built fresh on every call from the two sites' VoipSite ids.
			get { return new SiteLink(_sourceSite.VoipSite.ID, _destSite.VoipSite.ID); }
		}

		/// <summary>
		/// Gets the reverse CallPath, from DestSite to SourceSite.
		/// </summary>
		public CallPath ReversePath
		{
			// The reverse path is looked up once and cached. A separate flag is needed because
			// null is a valid cached result when no reverse link exists. The lock makes concurrent
			// callers share a single lookup.
			get
			{
				lock (this)
				{
					if (!_reverseInit)
					{
						// The flag is set before the lookup. If LinkExists or the constructor
						// throws, the flag stays set, and later calls return null without trying
						// again.
						_reverseInit = true;
						
						if (SiteLink.LinkExists(this._destSite.VoipSite.ID, this._sourceSite.VoipSite.ID))
						{
                            
							_reverse = new CallPath(this._destSite.VoipSite.ID, this._sourceSite.VoipSite.ID);
						}
					}
					return _reverse;
				}
			}
		}

        /// <summary>
        /// Gets or sets a value indicating whether the CallPath has data.
        /// </summary>
        public bool HasData
        {
            get { return _hasData; }
            set { _hasData = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the CallPath has a VoipTestInstance associated.
        /// </summary>
        public bool HasTest
        {
            get { return _testInstanceID > 0; }
        }

        /// <summary>
        /// Gets the QualityMetrics, as values.
        /// </summary>
        public QualityMetrics RawMetrics
        {
            get { return _metrics; }
        }

		/// <summary>
		/// Gets MOS value of CallPath.
		/// </summary>
		public MOS MOS
		{
			// Every constructor path assigns _metrics. Without data, these wrappers receive the
			// defaults of QualityMetrics.
			get { return new MOS(_metrics.MOS); }
		}

		/// <summary>
		/// Gets latency value of CallPath.
		/// </summary>
		public Latency Latency
		{
			get { return new Latency(_metrics.Latency); }
		}

		/// <summary>
		/// Gets jitter value of CallPath.
		/// </summary>
		public Jitter Jitter
		{
			get { return new Jitter(_metrics.Jitter); }
		}

		/// <summary>
		/// Gets loss value of CallPath.
		/// </summary>
		public VoipPacketLoss PacketLoss
		{
			get { return new VoipPacketLoss(Convert.ToSingle(_metrics.PacketLossRatio)); }
		}

        /// <summary>
        /// Gets a value indicating whether or not all associated metrics are in an Up state.
        /// </summary>
        public bool IsGood
        {
            get
            {
                return this.HasData && this.MOS.IsGood && this.Latency.IsGood && this.Jitter.IsGood && this.PacketLoss.IsGood;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the CallPath has data but is neither good nor in error.
        /// </summary>
        public bool IsWarning
        {
            get
            {
                return this.HasData && !this.IsGood && !this.IsError;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not any associated metric is in a Down state. 
        /// </summary>
        public bool IsError
        {
            get
            {
                return (this.HasData && this.MOS.IsError) || this.Latency.IsError || this.Jitter.IsError || this.PacketLoss.IsError;
            }
        }
		#endregion

        /// <summary>
        /// Used only by GetCallPaths, which fills the fields from reader rows instead of running
        /// per-path queries.
        /// </summary>
        private CallPath()
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CallPath"/> class.
        /// </summary>
        /// <param name="sourceSiteId">VoipSiteID of source Site.</param>
        /// <param name="destSiteId">VoipSiteID of destination Site.</param>
		public CallPath(int sourceSiteId, int destSiteId)
		{
            InitBySiteIDs(sourceSiteId, destSiteId);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="CallPath"/> class.
        /// </summary>
        /// <param name="netObjectId">NetObjectID of a CallPath in the form of "VCP:sourceId:destId".</param>
		public CallPath(string netObjectId)
		{
			string[] selfIdParts = netObjectId.Split(':');

			// "VCP:1:2" splits into 3 parts. A non-numeric id part makes int.Parse throw
			// FormatException.
			if (selfIdParts[0] != Prefix || selfIdParts.Length != 3)
				throw new ArgumentException("netObjectId was not in the proper format for CallPath", "netObjectId");

			int sourceSiteId = int.Parse(selfIdParts[1]);
			int destSiteId = int.Parse(selfIdParts[2]);

            // Unlike the id-pair constructor, this one rejects a pair with no link.
            if (!SiteLink.LinkExists(sourceSiteId, destSiteId))
            {
                throw new System.Collections.Generic.KeyNotFoundException(
                    string.Format("There is no CallPath from site {0} to site {1}.", sourceSiteId, destSiteId));
            }

			InitBySiteIDs(sourceSiteId, destSiteId);
		}

		/// <summary>
		/// Checks whether or not the passed in limitation passes for both source and destination sites.
		/// </summary>
		/// <param name="myLimit">Limitation to test against.</param>
		/// <returns>True if the limitation passes for both sites, false otherwise.</returns>
		public override bool PassesLimitation(Limitation myLimit)
		{
			return this.SourceSite.PassesLimitation(myLimit) && this.DestSite.PassesLimitation(myLimit);
		}

		#region Object retrieval methods
		/// <summary>
		/// Gets all CallPath objects.
		/// </summary>
		/// <returns>List of all CallPath objects that meet the current limitation criteria.</returns>
		public static IEnumerable<NetObject> GetAllObjects()
		{
			return ConvertList<CallPath>(GetAllCallPaths());
		}

        /// <summary>
        /// Only the first test returned for the link is used. With no tests, HasData stays false
        /// and the metrics keep their defaults.
        /// </summary>
        private void InitBySiteIDs(int sourceSiteId, int destSiteId)
        {
            this.SourceSite = new Site(sourceSiteId);
            this.DestSite = new Site(destSiteId);
            this.NetObjectID = string.Format("{0}:{1}:{2}", Prefix, sourceSiteId, destSiteId);

            this._metrics = new QualityMetrics();

            List<VoipTest> tests = VoipTest.GetAllTestsForLink(new SiteLink(sourceSiteId, destSiteId));
            if (tests.Count > 0)
            {
                this._testInstanceID = tests[0].InstanceID;

                this.HasData = true;
                this._metrics.MOS = GaugeHelper.GetLastElementOfQualityMetric(ElementsOfQualityMetrics.MOS_OF_QM, tests[0].VoipLinkTestResultsID);
                this._metrics.Latency = GaugeHelper.GetLastElementOfQualityMetric(ElementsOfQualityMetrics.LATENCY_OF_QM, tests[0].VoipLinkTestResultsID);
                this._metrics.Jitter = GaugeHelper.GetLastElementOfQualityMetric(ElementsOfQualityMetrics.JITTER_OF_QM, tests[0].VoipLinkTestResultsID);
                this._metrics.PacketLossRatio = GaugeHelper.GetLastElementOfQualityMetric(ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM, tests[0].VoipLinkTestResultsID);
            }
        }
		#endregion

		#region Site retrieval methods
		/// <summary>
		/// Gets all the CallPath objects visible to the user.
		/// </summary>
		/// <returns>List of all CallPath objects that meet the current limitation criteria.</returns>
		public static IList<CallPath> GetAllCallPaths()
		{
			return GetCallPathsForSite(null);
		}

        /// <summary>
        /// Gets all the CallPath objects for a given site.
        /// </summary>
        /// <param name="site">Limits query to CallPaths containing this site.</param>
        /// <returns>List of all CallPath objects that meet the current limitation criteria and which start or end at the provided site.</returns>
        public static IList<CallPath> GetCallPathsForSite(Site site)
        {
            return GetCallPathsInternal(site, 0, ElementsOfQualityMetrics.NOT_INIT, false);
        }
		#endregion

		#region Site query methods
        /// <summary>
        /// Shared by the full listing and the top-N query. A metric of NOT_INIT means no ORDER BY,
        /// and n of 0 or less means no trimming.
        /// </summary>
        private static IList<CallPath> GetCallPathsInternal(Site site, int n, ElementsOfQualityMetrics metric, bool highValuesAreBetter)
		{
			// The derived table keeps, for each VoipLinkTestResultsID, the rows at its latest
			// RecordTime that is not in the future. The outer joins keep links that have no test
			// or no result, and those rows carry nulls in the metric columns. Several rows sharing
			// the same latest RecordTime yield several rows for one link.
			string query =
@"
SELECT
	SourceSite.Name as SourceSiteName, DestSite.Name as DestSiteName, 
	SourceSite.VoipSiteID as SourceSiteID, DestSite.VoipSiteID as DestSiteID,
	VoipTestInstance.VoipTestInstanceID, VoipUdpJitterResultDetails2.*

FROM VoipLinks
INNER JOIN VoipSites as SourceSite ON VoipLinks.SourceVoipSiteID=SourceSite.VoipSiteID
INNER JOIN VoipSites as DestSite ON VoipLinks.DestVoipSiteID=DestSite.VoipSiteID
INNER JOIN VoipSimulationNodes AS SourceNode on SourceNode.VoipSiteID=SourceSite.VoipSiteID
INNER JOIN VoipSimulationNodes AS DestNode on DestNode.VoipSiteID=DestSite.VoipSiteID
LEFT OUTER JOIN VoipTestInstance
	ON VoipTestInstance.SourceNodeID=SourceNode.NodeID 
		AND VoipTestInstance.DestNodeID=DestNode.NodeID
LEFT OUTER JOIN VoipLinkTestResults 
	ON VoipLinkTestResults.VoipTestInstanceID=VoipTestInstance.VoipTestInstanceID
		AND HasUdpJitterOperation=1
LEFT OUTER JOIN
	(SELECT VoipUdpJitterResultDetails.* FROM VoipUdpJitterResultDetails
		INNER JOIN
			(SELECT VoipLinkTestResultsID, MAX(RecordTime) as RecordTime
				FROM VoipUdpJitterResultDetails
				WHERE RecordTime <= GETDATE()
				GROUP BY VoipLinkTestResultsID) LatestJitter
		ON VoipUdpJitterResultDetails.RecordTime=LatestJitter.RecordTime 
			AND VoipUdpJitterResultDetails.VoipLinkTestResultsID=LatestJitter.VoipLinkTestResultsID)
 VoipUdpJitterResultDetails2
ON VoipUdpJitterResultDetails2.VoipLinkTestResultsID=VoipLinkTestResults.VoipLinkTestResultsID
{0}
{1}
";

            // {0} adds the optional site filter and {1} the optional ordering. When high values
            // are better, ascending order puts the worst paths first; otherwise descending does.
            // Paths without results come last either way.
            // The column name is text from GetColumnName, and only the site id goes in as a
            // parameter.
            query = string.Format(query, 
                site != null ? 
                    "WHERE VoipLinks.SourceVoipSiteID=@site OR VoipLinks.DestVoipSiteID=@site" :
                    string.Empty,
                metric != ElementsOfQualityMetrics.NOT_INIT ?
                    string.Format("ORDER BY CASE WHEN {0} IS NULL THEN 1 ELSE 0 END, {0} {1}",
                        QualityMetrics.GetColumnName(metric),
                        highValuesAreBetter ? "ASC" : "DESC") :
                    string.Empty);

            IList<CallPath> callPaths;

            if (site == null)
                callPaths = GetCallPaths(query, QualityMetrics.AllMetrics);
            else
                callPaths = GetCallPaths(query, QualityMetrics.AllMetrics, new SqlParameter("site", site.VoipSite.ID));

            // Trimming runs after Limitation.Filter inside GetCallPaths, so up to n visible paths
            // remain. For example, 10 rows with 3 hidden and n = 5 gives 5 paths.
            if (n > 0)
            {
                while (callPaths.Count > n)
                {
                    callPaths.RemoveAt(n);
                }
            }

            return callPaths;
		}

		private static IList<CallPath> GetCallPaths(string select, ElementsOfQualityMetrics[] metrics, params SqlParameter[] sqlparams)
		{
			List<CallPath> callPaths;

			using (SqlCommand myCmd = SqlHelper.GetTextCommand(select))
			{
				myCmd.Parameters.AddRange(sqlparams);

				using (IDataReader myReader = SqlHelper.ExecuteReader(myCmd))
				{
					callPaths = new List<CallPath>();
					// A per-query cache, so each site id builds one Site (which loads from the
					// database) and paths sharing a site share the instance.
					Dictionary<int, Site> sites = new Dictionary<int, Site>();

					while (myReader.Read())
					{
						CallPath path = new CallPath();

						int sourceId = (int)myReader["SourceSiteID"];
						int destId = (int)myReader["DestSiteID"];
						path.NetObjectID = string.Format("{0}:{1}:{2}", Prefix, sourceId, destId);
						path.SourceSite = GetSite(sourceId, sites);
						path.DestSite = GetSite(destId, sites);

                        // The column is DBNull when the outer join found no test instance.
                        // _testInstanceID then stays 0, so HasTest is false.
                        if (myReader["VoipTestInstanceID"] is int)
						    path._testInstanceID = (int)myReader["VoipTestInstanceID"];

						path._metrics = new QualityMetrics();

						foreach (ElementsOfQualityMetrics elem in metrics)
						{
                            string columnName = QualityMetrics.GetColumnName(elem);
                            // A null column arrives as DBNull, not double, so that metric keeps
                            // its default. One present metric is enough to set HasData.
                            if (myReader[columnName] is double)
                            {
                                path.HasData = true;
                                path._metrics[elem] = (double)myReader[columnName];
                            }
						}

						callPaths.Add(path);
					}
				}
			}
			// Visibility filtering happens only after all rows are read, so rows the user cannot
			// see still cost a Site construction.
			return Limitation.Filter<CallPath>(callPaths);
		}

		private static Site GetSite(int siteId, Dictionary<int,Site> sites)
		{
			Site site;

			if (!sites.TryGetValue(siteId, out site))
				sites[siteId] = site = new Site(siteId);

			return site;
		}

        /// <summary>
        /// Gets top N CallPaths ordered by the given metric, filtered by existing Site resource which CallPath has to contain.
        /// </summary>
        /// <param name="site">Site which the CallPath should contain.</param>
        /// <param name="howMany">Number of results to return.</param>
        /// <param name="metric">Metric by which to order results.</param>
        /// <param name="highValuesAreBetter">Indicates whether high values are better or worse for the given metric.</param>
        /// <returns>Top N CallPaths visible to the user ordered by metric</returns>
        public static IList<CallPath> TopNCallPathsByWorstMetric(Site site, int howMany, ElementsOfQualityMetrics metric, bool highValuesAreBetter)
        {
            return GetCallPathsInternal(site, howMany, metric, highValuesAreBetter);
        }

		/// <summary>
		/// Selects CallPaths where the given site is either Source or Destination.
		/// </summary>
        /// <param name="callPaths">Callpaths from which to select.</param>
		/// <param name="siteId">VoipSiteID from which to retrieve paths.</param>
		/// <param name="badCallPathsOnly">Indicates whether only "bad" call paths should be returned.</param>
        /// <returns>CallPaths associated with the site.</returns>
		public static IList<CallPath> SelectCallPathsForSite(IList<CallPath> callPaths, int siteId, bool badCallPathsOnly)
		{
			List<CallPath> selected = new List<CallPath>();

			foreach (CallPath callPath in callPaths)
			{
				if (callPath.SourceSite.VoipSite.ID == siteId || callPath.DestSite.VoipSite.ID == siteId)
				{
					// With badCallPathsOnly, anything not good is kept, including warning and
					// no-data paths.
					if (!badCallPathsOnly || !callPath.IsGood)
						selected.Add(callPath);
				}
			}

			// Uses CompareTo, so the result is in natural name order.
			selected.Sort();
			return selected;
		}
		#endregion

		#region IComparable<CallPath> Members

		/// <summary>
		/// Used for natural comparison of CallPath names.
		/// </summary>
		/// <param name="other">Other CallPath to compare to.</param>
		/// <returns>Negative, zero or positive value according to the natural order of the names.</returns>
		public int CompareTo(CallPath other)
		{
			// Natural order, so "Site2" sorts before "Site10". Both sites must be set, since Name
			// reads them.
			return StrCmpLogicalW(this.Name, other.Name);
		}

		#endregion
	}
}
