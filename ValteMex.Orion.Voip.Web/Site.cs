using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using ValteMex.Orion.Common;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DisplayTypes;

using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.Web.DisplayTypes;


namespace ValteMex.Orion.Voip.Web
{
	/// <summary>
	/// Provides instance of Site which holds grouped setting information related to a specific site.
	/// </summary>
	public class Site : NetObject, IComparable<Site>
	{
		/// <summary>
		/// Prefix of Site NetObjectID.
		/// </summary>
		public const string Prefix = "VS";

		private Data.Site _site;
		private IList<CallPath> _callPaths = null;
		private IList<CallPath> _badCallPaths = null;
		private ValteMex.Orion.NPM.Web.Node _node = null;

		#region Overridden Properties
		/// <summary>
		/// Gets name of Site.
		/// </summary>
		public override string Name
		{
			get { return VoipSite.Name; }
		}

		/// <summary>
		/// Gets path to icon representing Site.
		/// </summary>
		public override string IconPath
		{
			get
			{
                return "/Orion/Voip/images/NetObject/Small/Site.png";
			}
		}
		#endregion

		#region Unique Properties
		/// <summary>
		/// Gets SiteSettings represented by this Site.
		/// </summary>
		public Data.Site VoipSite
		{
			get { return _site; }
            set { _site = value; }
		}
        
		/// <summary>
		/// Gets a list of all CallPaths terminating at this Site.
		/// </summary>
		public IList<CallPath> CallPaths
		{
			// Double-checked lazy load. The unlocked read returns a list already built here or by
			// GetAllSitesWithCallPaths.
			get 
			{
				if (_callPaths != null)
					return _callPaths;
				
				lock(this)
				{
					if(_callPaths == null)
                        _callPaths = CallPath.GetCallPathsForSite(this);
					return _callPaths;
				}
			}
		}

		/// <summary>
		/// Gets a list of all CallPaths terminating at this Site which are in an error state.
		/// </summary>
		public IList<CallPath> BadCallPaths
		{
			// Built once from CallPaths and holding only IsError paths. Later changes to paths are
			// not reflected.
			get
			{
				if (_badCallPaths != null)
					return _badCallPaths;

				lock(this)
				{
					if (_badCallPaths == null)
					{
						// Filled before it is published, so the unlocked read never sees it half built.
						List<CallPath> badCallPaths = new List<CallPath>();

						foreach (CallPath path in CallPaths)
						{
							if (path.IsError)
								badCallPaths.Add(path);
						}
						_badCallPaths = badCallPaths;
					}

					return _badCallPaths;
				}
			}
		}


		/// <summary>
		/// Gets the current Status of Site.
		/// </summary>
		public Status Status
		{
			// Down only when every counted path is in error, Up only when every counted one is
			// good, and any mix gives Warning. For example, 3 good and 1 bad give Warning.
			get
			{
				int good = 0;
				int bad = 0;
				int warning = 0;

				foreach (CallPath path in this.CallPaths)
				{
					if (path.IsGood)
						good++;
					else if (path.IsError)
						bad++;
					else if (path.IsWarning)
						warning++;
				}

				if (good == 0 && bad == 0 && warning == 0)
				{
					return new Status(OBJECT_STATUS.Unknown);
				}
				else if (good == 0 && warning == 0)
				{
					return new Status(OBJECT_STATUS.Down);
				}
				else if (bad == 0 && warning == 0)
				{
					return new Status(OBJECT_STATUS.Up);
				}
				else
				{
					return new Status(OBJECT_STATUS.Warning);
				}
			}
		}

		/// <summary>
		/// Gets the MOS associated with a Site.
		/// </summary>
		public MOS MOS
		{
			// _metrics is filled only by TopNSitesByWorstMetric (one metric) or
			// GetAllSitesWithCallPaths. Sites built any other way return defaults.
			get { return new MOS(_metrics.MOS); }
		}

		/// <summary>
		/// Gets the latency associated with a Site.
		/// </summary>
		public Latency Latency
		{
			get { return new Latency(_metrics.Latency); }
		}

		/// <summary>
		/// Gets the jitter associated with a Site.
		/// </summary>
		public Jitter Jitter
		{
			get { return new Jitter(_metrics.Jitter); }
		}

		/// <summary>
		/// Gets the packet loss ratio associated with a Site.
		/// </summary>
		public VoipPacketLoss PacketLoss
		{
            get { return new VoipPacketLoss(System.Convert.ToSingle(_metrics.PacketLossRatio)); }
		}

		/// <summary>
		/// Gets the simulation node associated with a Site.
		/// </summary>
		public ValteMex.Orion.NPM.Web.Node SimulationNode
		{
			// Built on first use from the simulation node id, without a lock.
			get
			{
				if (_node == null)
					_node = new ValteMex.Orion.NPM.Web.Node(string.Format("N:{0}", VoipSite.GetSimulationNodeID()));
				return _node;
			}
		}
		#endregion

        /// <summary>
        /// Initialized before any constructor body runs, so every Site has a metrics object.
        /// </summary>
        private QualityMetrics _metrics = new QualityMetrics();
		/// <summary>
		/// Initializes a new instance of the <see cref="Site"/> class.
		/// </summary>
		/// <param name="site">Site.</param>
		public Site(Data.Site site)
		{
			InitBySite(site);
		}

		private void InitBySite(Data.Site site)
		{
			this._site = site;
			this.NetObjectID = string.Format("{0}:{1}", Prefix, _site.ID);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Site"/> class.
		/// </summary>
		/// <param name="siteId">VoipSiteID of VoipSite.</param>
		public Site(int siteId)
		{
			InitBySite(Data.Site.GetSiteByID(siteId));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Site"/> class.
		/// </summary>
		/// <param name="netObjectId">NetObjectID of a VoipSite in the form of "VS:VoipSiteID".</param>
		public Site(string netObjectId)
		{
			string[] selfIdParts = netObjectId.Split(':');

			// "VS:5" splits into 2 parts. A non-numeric id makes int.Parse throw FormatException.
			if (selfIdParts[0] != Prefix || selfIdParts.Length != 2)
				throw new ArgumentException("netObjectId was not in the proper format for Site", "netObjectId");

			int siteId = int.Parse(selfIdParts[1]);

			InitBySite(Data.Site.GetSiteByID(siteId));
		}

		/// <summary>
		/// Checks whether or not the passed in limitation passes for the Simulation Node associated with this site.
		/// </summary>
		/// <param name="myLimit">Limitation to test against.</param>
		/// <returns>True if the limitation passes for the simulation node, false otherwise.</returns>
		public override bool PassesLimitation(Limitation myLimit)
		{
			// A site without a simulation node passes only when no limitation applies.
			return myLimit == null || VoipSite.GetSimulationNodeID() > 0 && this.SimulationNode.PassesLimitation(myLimit);
		}

		#region Object retrieval methods
		/// <summary>
		/// Gets all available Site objects.
		/// </summary>
		/// <returns>IEnumerable{NetObject} of all Site objects.</returns>
		public static IEnumerable<NetObject> GetAllObjects()
		{
			return ConvertList<Site>(GetAllSites());
		}
		#endregion

		#region Site retrieval methods
		/// <summary>
		/// Gets all available Sites.
		/// </summary>
		/// <returns>List of all Sites that meets the current limitation criteria.</returns>
		public static IList<Site> GetAllSites()
		{
			List<Site> sites = new List<Site>();

			foreach (Data.Site site in ValteMex.Orion.Voip.Data.Site.GetAllSites())
			{
				sites.Add(new Site(site));
			}

			// Sorted by natural name order before visibility filtering.
			sites.Sort();

			return Limitation.Filter<Site>(sites);
		}

		/// <summary>
		/// Gets the top N sites ordered by the given metric.
		/// </summary>
		/// <param name="n">Number of results to return.</param>
		/// <param name="metric">Metric by which to order results.</param>
		/// <param name="highValuesAreBetter">Indicates whether high values are better or worse for the given metric.</param>
		/// <returns>Top N sites visible to the user ordered by metric filtered by Limitation criteria.</returns>
		public static IList<Site> TopNSitesByWorstMetric(int n, ElementsOfQualityMetrics metric, bool highValuesAreBetter)
		{
            // For each site, this averages the latest result of every linked test where the site
            // is the source, together with those where it is the destination. SUM/COUNT across
            // both halves weights each result equally. For example, source rows summing 8 over 2
            // results plus one destination result of 2 give 10/3. {1} is the metric column and {2}
            // the sort direction.
            string query =
@"
SELECT (SUM(metricsum)/SUM(metriccount)) AS avgmetric,siteid FROM
(
SELECT SUM({1}) AS metricsum ,COUNT({1}) AS metriccount, SourceSiteID AS siteid FROM
(
SELECT SourceSites.VoipSiteID AS SourceSiteID, VoipUdpJitterResultDetails.*
FROM VoipUdpJitterResultDetails
INNER JOIN VoipLinkTestResults ON VoipUdpJitterResultDetails.VoipLinkTestResultsID=VoipLinkTestResults.VoipLinkTestResultsID
INNER JOIN VoipTestInstance ON VoipLinkTestResults.VoipTestInstanceID=VoipTestInstance.VoipTestInstanceID
INNER JOIN VoipSimulationNodes AS SourceNodes ON VoipTestInstance.SourceNodeID=SourceNodes.NodeID
INNER JOIN VoipSimulationNodes AS DestNodes ON VoipTestInstance.DestNodeID=DestNodes.NodeID
INNER JOIN VoipSites AS SourceSites ON SourceNodes.VoipSiteID = SourceSites.VoipSiteID
INNER JOIN VoipSites AS DestSites ON DestNodes.VoipSiteID = DestSites.VoipSiteID
INNER JOIN VoipLinks ON VoipLinks.SourceVoipSiteID=SourceSites.VoipSiteID AND VoipLinks.DestVoipSiteID=DestSites.VoipSiteID

WHERE (VoipUdpJitterResultDetails.RecordTime IS NULL OR VoipUdpJitterResultDetails.RecordTime <= GETDATE())
AND NOT EXISTS
(SELECT * FROM VoipUdpJitterResultDetails newerResults
	WHERE VoipUdpJitterResultDetails.VoipLinkTestResultsID=newerResults.VoipLinkTestResultsID
	AND newerResults.RecordTime > VoipUdpJitterResultDetails.RecordTime
	AND newerResults.RecordTime <= GETDATE())
) AS allvalues
GROUP BY SourceSiteID
UNION ALL
SELECT SUM({1}) AS metricsum, COUNT({1}) AS metriccount, DestSiteID AS siteid FROM
(
SELECT DestSites.VoipSiteID AS DestSiteID, VoipUdpJitterResultDetails.*
FROM VoipUdpJitterResultDetails
INNER JOIN VoipLinkTestResults ON VoipUdpJitterResultDetails.VoipLinkTestResultsID=VoipLinkTestResults.VoipLinkTestResultsID
INNER JOIN VoipTestInstance ON VoipLinkTestResults.VoipTestInstanceID=VoipTestInstance.VoipTestInstanceID
INNER JOIN VoipSimulationNodes AS SourceNodes ON VoipTestInstance.SourceNodeID=SourceNodes.NodeID
INNER JOIN VoipSimulationNodes AS DestNodes ON VoipTestInstance.DestNodeID=DestNodes.NodeID
INNER JOIN VoipSites AS SourceSites ON SourceNodes.VoipSiteID = SourceSites.VoipSiteID
INNER JOIN VoipSites AS DestSites ON DestNodes.VoipSiteID = DestSites.VoipSiteID
INNER JOIN VoipLinks ON VoipLinks.SourceVoipSiteID=SourceSites.VoipSiteID AND VoipLinks.DestVoipSiteID=DestSites.VoipSiteID

WHERE (VoipUdpJitterResultDetails.RecordTime IS NULL OR VoipUdpJitterResultDetails.RecordTime <= GETDATE())
AND NOT EXISTS
(SELECT * FROM VoipUdpJitterResultDetails newerResults
	WHERE VoipUdpJitterResultDetails.VoipLinkTestResultsID=newerResults.VoipLinkTestResultsID
	AND newerResults.RecordTime > VoipUdpJitterResultDetails.RecordTime
	AND newerResults.RecordTime <= GETDATE())
) AS allvalues
GROUP BY DestSiteID
) AS CompleteTable
GROUP BY siteid
ORDER BY avgmetric {2}
";

            // Ascending order puts the worst site first when high values are better. The count
            // limit is applied in code after filtering.
            query = string.Format(query, n > 0 ? string.Format("TOP {0} ", n) : string.Empty, (metric != ElementsOfQualityMetrics.NOT_INIT) ? QualityMetrics.GetColumnName(metric) : string.Empty, highValuesAreBetter ? "ASC" : "DESC");

            List<Site> sites = new List<Site>();

            using (SqlCommand myCmd = SqlHelper.GetTextCommand(query))
            {
                using (IDataReader myReader = SqlHelper.ExecuteReader(myCmd))
                {
                    while (myReader.Read())
                    {
                        Site site = new Site((int)myReader["siteid"]);

                        // avgmetric is null when no result had a value, and the metric then keeps
                        // its default. Only the requested metric is filled.
                        if (myReader["avgmetric"] is double)
                            site._metrics[metric] = (double)myReader["avgmetric"];

                        sites.Add(site);
                    }
                }
            }

            IList<Site> returnList = Limitation.Filter<Site>(sites);

            // Trimming after Limitation.Filter keeps up to n visible sites rather than fewer.
            if (n > 0)
            {
                while (returnList.Count > n)
                    returnList.RemoveAt(n);
            }

            return returnList;
		}

        /// <summary>
        /// Gets all sites visible to the current user, along with the call paths terminating at each site, and ready to be plugged directly into a CallPathMatrix.
        /// </summary>
        /// <returns>List of all sites that meets the current limitation criteria.</returns>
        public static IList<Site> GetAllSitesWithCallPaths()
        {
            // One query loads every path, and each site then picks its own, avoiding a query per
            // site.
            IList<Site> sites = GetAllSites();
            IList<CallPath> allCallPaths = CallPath.GetAllCallPaths();

            foreach (Site site in sites)
            {
                // Filling the field here means CallPaths returns it without running its own query.
                site._callPaths = CallPath.SelectCallPathsForSite(allCallPaths, site.VoipSite.ID, false);

                // The average covers only paths with data. For example, paths with MOS 4.0 and 3.0
                // plus one without data give 3.5. With no data paths, the value keeps its default.
                foreach (ElementsOfQualityMetrics metric in QualityMetrics.AllMetrics)
                {
                    int countPathsWithValue = 0;

                    foreach (CallPath path in site._callPaths)
                    {
                        if (path.HasData)
                        {
                            site._metrics[metric] += path.RawMetrics[metric];
                            countPathsWithValue++;
                        }
                    }

                    if (countPathsWithValue > 0)
                        site._metrics[metric] /= countPathsWithValue;
                }
            }

            return sites;
        }

		#endregion

		#region IComparable<Site> Members
		/// <summary>
		/// Compares current site to another site.
		/// </summary>
		/// <param name="other">Other Site against which comparison is based.</param>
		/// <returns>-1 if the current site comes before the other site, 1 if the current site comes after the other site, 0 if the sites are identical.</returns>
		public int CompareTo(Site other)
		{
			return CallPath.StrCmpLogicalW(this.Name, other.Name);
		}
		#endregion
	}
}
