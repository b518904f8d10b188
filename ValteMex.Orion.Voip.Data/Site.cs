/*
 * Maps rows of the VoipSites table to Site objects and writes changes back, one SQL command per
 * call. Static methods create, load, list, filter and delete sites, and every loaded object is
 * built by SiteFromReader. The instance Set methods each update one column and change the
 * in-memory field only after the database reports exactly one affected row. A site may also be
 * linked to a simulation node in VoipSimulationNodes, which the VoipSimulationNode property reads
 * lazily and caches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using ValteMex.Logging;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
    public class Site : System.IComparable<Site>
    {
        #region fields
        /// <summary>
        /// Set only by the two-argument constructor, CreateSite and SiteFromReader, and never
        /// changed afterwards; every lookup and update in this class is keyed on it.
        /// </summary>
        int id;
        string name;
        bool isHub;
        /// <summary>
        /// Cache for VoipSimulationNode; null means either not loaded yet or no linked node found.
        /// </summary>
        Node voipSimulationNode;
        #endregion

        public Site() { }
        public Site(int id, string name)
        {
            this.name = name;
            this.id = id;
        }
        #region properties
        public int ID
        {
            get { return id; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public bool IsHub
        {
            get { return isHub; }
            set { isHub = value; }
        }
        public Node VoipSimulationNode
        {
            get
            {
                // Queries only while the cache is empty; when the site has no link (ID 0) nothing
                // is cached, so each later read queries the database again.
                if (voipSimulationNode == null)
                {
                    int nodeId = GetSimulationNodeID();
                    if (nodeId > 0)
                    {
                        voipSimulationNode = Node.LookupById(nodeId);
                    }
                }
                return voipSimulationNode;
            }
            // Sets only the cache; the stored link changes only through SetSimulationNodeID, which
            // in turn does not touch this cache.
            set { voipSimulationNode = value; }
        }
        public string VoipSimulationNodeName
        {
            get
            {
                Node node = VoipSimulationNode;
                return (node != null) ? string.Format("{0} ({1})", node.Name, node.IPAddress) : string.Empty;
            }
        }
        #endregion

        /// <summary>
        /// The row is inserted first and its new ID is taken from InsertSite, so the returned
        /// object refers to a stored site; its isHub field stays false.
        /// </summary>
        public static Site CreateSite(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            Site result = new Site();
            result.name = name;
            result.id = InsertSite(name);

            return result;
        }

        public static IList<Site> GetAllSites()
        {
            // Only this list is sorted by name; the hub filters return rows in whatever order the
            // database gives.
            const string sql = @"SELECT * FROM VoipSites ORDER BY Name";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                IList<Site> result = new List<Site>();

                while (reader.Read())
                    result.Add(SiteFromReader(reader));

                return result;
            }
        }

        public static Site GetSiteByID(int id)
        {
            const string sql = @"SELECT * FROM VoipSites WHERE VoipSiteID=@site";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("site", id);

                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    if (reader.Read())
                        return SiteFromReader(reader);
                    else
                        return null;
                }
            }
        }

        public static IList<Site> GetHubs()
        {
            return GetSitesByIsHub(true);
        }
        
        public static IList<Site> GetNonHubs()
        {
            return GetSitesByIsHub(false);
        }

        /// <summary>
        /// Shared by GetHubs and GetNonHubs; returns an empty list, not null, when no site matches.
        /// </summary>
        private static IList<Site> GetSitesByIsHub(bool isHub)
        {
            const string sql = @"SELECT * FROM VoipSites WHERE IsHub=@isHub";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("isHub", isHub);

                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    IList<Site> result = new List<Site>();

                    while (reader.Read())
                        result.Add(SiteFromReader(reader));

                    return result;
                }
            }
        }

        //Check whether the site name is in use or not
        public static bool IsSiteNameUsed(string siteName)
        {
       

            // Uses its own connection; returns true as soon as one row has this exact name under
            // the column's collation.
            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                const string sql = @"SELECT Name FROM VoipSites WHERE Name=@siteName";

                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("siteName", siteName);
                    using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                    {
                        if(reader.Read())
                            return true;
                        else
                            return false;
                    }
                    
                }
            }


            
        }
        public int GetSimulationNodeID()
        {
            

            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                const string sql = @"SELECT NodeID FROM VoipSimulationNodes WHERE VoipSiteID=@site";

                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("site", ID);
                
                    object resultObj = cmd.ExecuteScalar();

                    // ExecuteScalar gives null when there is no row and DBNull for a NULL column;
                    // both fail this type test and become 0.
                    if (resultObj is int)
                    {
                        return (int)resultObj;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        public void SetSimulationNodeID(int nodeId)
        {
            // Upsert in one batch: updates the site's existing link or inserts a new one, so
            // writes through this method never add a second row for a site.
            const string sql = @"
IF EXISTS(SELECT * FROM VoipSimulationNodes WHERE VoipSiteID=@site)
	UPDATE VoipSimulationNodes SET NodeID=@node WHERE VoipSiteID=@site
ELSE
	INSERT INTO VoipSimulationNodes (VoipSiteID, NodeID) VALUES (@site, @node)
";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("site", id);
                cmd.Parameters.AddWithValue("node", nodeId);

                int count = SqlHelper.ExecuteNonQuery(cmd);

                // Exactly one affected row is the only accepted result; zero, or several rows for
                // the site, is logged and raised as ApplicationException.
                if (count != 1)
                {
                    log.ErrorFormat("Unexpected rowcount {0} updating VoipSimulationNodes with site={1} and node={2}", count, id, nodeId);
                    throw new ApplicationException("Failed to set SimulationNodeID");
                }
            }
        }
        
        public void SetName(string name)
        {
            const string sql = @"UPDATE VoipSites SET Name=@name WHERE VoipSiteID=@site";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("site", id);
                cmd.Parameters.AddWithValue("name", name);

                int count = SqlHelper.ExecuteNonQuery(cmd);

                if (count != 1)
                {
                    log.ErrorFormat("Unexpected rowcount {0} updating VoipSites.Name with site={1} and name={2}", count, id, name);
                    throw new ApplicationException("Failed to update set site name");
                }

                // Runs only after the row count check passes, so a failed update leaves the
                // object's name unchanged.
                this.name = name;
            }
        }

        public void SetIsHub(bool isHub)
        {
            const string sql = @"UPDATE VoipSites SET IsHub=@isHub WHERE VoipSiteID=@site";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("site", id);
                cmd.Parameters.AddWithValue("isHub", isHub);

                int count = SqlHelper.ExecuteNonQuery(cmd);

                if (count != 1)
                {
                    log.ErrorFormat("Unexpected rowcount {0} updating VoipSites.IsHub with site={1} and isHub={2}", count, id, isHub);
                    throw new ApplicationException("Failed to update set site name");
                }

                // As in SetName, the field changes only after the database update succeeds.
                this.isHub = isHub;
            }
        }

        /// <summary>
        /// Each column is cast directly, so a NULL in VoipSiteID, Name or IsHub raises
        /// InvalidCastException.
        /// </summary>
        static Site SiteFromReader(IDataReader reader)
        {
            Site result = new Site();
            result.id = (int)reader["VoipSiteID"];
            result.name = (string) reader["Name"];
            result.isHub = (bool) reader["IsHub"];
            return result;
        }

        static int InsertSite(string name)
        {
            const string sql =
@"INSERT INTO VoipSites (Name) VALUES (@name)
					SELECT SCOPE_IDENTITY()";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("name", name);
                // SCOPE_IDENTITY returns a numeric value that arrives boxed as decimal, so it must
                // be unboxed as decimal before narrowing to int.
                return (int)(decimal)SqlHelper.ExecuteScalar(cmd);
            }
        }

        public static void DeleteSiteByID(int siteID)
        {
            // One batch removes the site row, its simulation node link and every link that starts
            // or ends at the site; no row count is checked, so an unknown ID does nothing.
            const string sql =
@"DELETE FROM VoipSites WHERE VoipSiteID=@site
					DELETE FROM VoipSimulationNodes WHERE VoipSiteID=@site
					DELETE FROM VoipLinks WHERE SourceVoipSiteID=@site OR DestVoipSiteID=@site";
            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("site", siteID);
                SqlHelper.ExecuteNonQuery(cmd);                
            }
        }

        #region IComparable<Site> Members

        public int CompareTo(Site other)
        {
            // Culture-sensitive comparison of names, so sorting a list of sites orders them
            // alphabetically.
            return name.CompareTo(other.name);
        }

        #endregion

        private static readonly Log log = new Log();
    }

}
