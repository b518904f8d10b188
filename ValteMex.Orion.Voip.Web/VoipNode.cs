/*
 * Lists the nodes and interfaces named in the VoIP tables, joining the general Nodes or Interfaces
 * table to a VoIP table of ids. Every result passes through Limitation.Filter before it is
 * returned. The node queries run through SqlHelper. The interface queries open their own
 * connection, which is disposed together with the command and the reader.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using ValteMex.Orion.Common;
using ValteMex.Orion.Web;
using ValteMex.Orion.NPM.Web;

namespace ValteMex.Orion.Voip.Web {
    public class VoipNode
    {
        public static IList<NetObject> GetVoipSimulationNodes()
        {
            return GetNodes("VoipSimulationNodes");
        }

        public static IList<NetObject> GetVoipInfrastructureNodes()
        {
            return GetNodes("VoipInfrastructureNodes");
        }

        /// <summary>
        /// tableName goes straight into the SQL text; only the two methods above call this, each
        /// with a fixed table name.
        /// </summary>
        private static IList<NetObject> GetNodes(string tableName)
        {
            var nodes = new List<NetObject>();
            var sql = "SELECT * FROM Nodes nd INNER JOIN " + tableName + " vsn ON vsn.NodeID = nd.NodeID";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd)) {
                while (reader.Read()) {
                    nodes.Add(new Node(reader));
                }
                // Returns the result of Limitation.Filter, not the full list that was read.
                return Limitation.Filter(nodes);
            }            
        }

        public static IList<Interface> GetInterfaces()
        {
            List<Interface> interfaces = new List<Interface>();
            // Rows come back in InterfaceIndex order; the filter then decides which of them are
            // kept.
            string sql = @"SELECT * FROM Interfaces as inf INNER JOIN VoipInfrastructureInterfaces as vinf ON inf.InterfaceID=vinf.InterfaceID ORDER BY InterfaceIndex";

            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            using (IDataReader reader = cmd.ExecuteReader()) {
                while (reader.Read()) {
                    interfaces.Add(new Interface(reader));
                }
            }
            return Limitation.Filter(interfaces);
        }

        public static IList<Interface> GetInterfacesForNode(Node node)
        {
            List<Interface> interfaces = new List<Interface>();

            string sql = @"SELECT * FROM Interfaces as inf INNER JOIN VoipInfrastructureInterfaces as vinf ON inf.InterfaceID=vinf.InterfaceID WHERE NodeID=@node ORDER BY InterfaceIndex";
            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand(sql, conn)) {
                // Only the node's NodeID is used, so a null node throws before the query runs.
                cmd.Parameters.AddWithValue("node", node.NodeID);

                using (IDataReader reader = cmd.ExecuteReader()) {
                    while (reader.Read()) {
                        interfaces.Add(new Interface(reader));
                    }
                }
            }
            return Limitation.Filter(interfaces);
        }
    }
}
