/*
 * Keeps the VoipCCMMonitoring list of nodes that host a call manager, each with its type stored as
 * the enum name, and writes call manager statistics into VoipCCMStats. Adding is idempotent per
 * node, the type read back is parsed from the stored name, and the node list holds only IDs still
 * present in Nodes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
    public class VoipCCMMonitoring
    {
        public static void AddNodeHostofCCM(int nodeID, CallManagerType ccmType)
        {
 
            // Inserts only when the node is not yet listed, so a second call with a different type
            // keeps the first type.
            const string insertsql = @"IF NOT EXISTS (SELECT * FROM VoipCCMMonitoring WHERE NodeID=@id)
                           INSERT INTO VoipCCMMonitoring (NodeID,CCMType) VALUES (@id,@type)";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(insertsql))
            {
                cmd.Parameters.AddWithValue("id", nodeID);
                // Stored as the enum name so GetCCMTypeByNode can turn it back into the value with
                // Enum.Parse.
                cmd.Parameters.AddWithValue("type", ccmType.ToString());
                SqlHelper.ExecuteNonQuery(cmd);
            }
        }

        public static void DeleteNodeHostOfCCM(int nodeID)
        {
              
            const string deletesql = @"DELETE FROM VoipCCMMonitoring WHERE NodeID=@id";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(deletesql))
            {
                cmd.Parameters.AddWithValue("id", nodeID);
                SqlHelper.ExecuteNonQuery(cmd);
            }
                     
        }

        public static CallManagerType GetCCMTypeByNode(int nodeID)
        {
            const string sql = @"SELECT CCMType FROM VoipCCMMonitoring WHERE NodeID = @id";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("id", nodeID);
                using (IDataReader rdr = SqlHelper.ExecuteReader(cmd))
                {
                    if (rdr.Read())
                    {
                        return (CallManagerType)Enum.Parse(typeof(CallManagerType), (string)rdr["CCMType"]);
                    }
                    else
                    {
                        // A node with no row reports NONE instead of throwing.
                        return CallManagerType.NONE;
                    }
                }
            }


        }

       

        public static IList<int> GetAllNodesHostOfCCM()
        {
            // The inner join drops monitored IDs whose node no longer exists in Nodes.
            const string sql = @"SELECT VoipCCMMonitoring.NodeID FROM VoipCCMMonitoring
INNER JOIN Nodes ON Nodes.NodeID=VoipCCMMonitoring.NodeID";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader rdr = SqlHelper.ExecuteReader(cmd))
            {
                IList<int> list = new List<int>();

                while (rdr.Read())
                {
                    list.Add((int) rdr["NodeID"]);
                }

                return list;
            }
        }

        public static void StoreCCMScalarStats<T>(IDictionary<T, int> colection,  int nodeID)
        {
            StringBuilder fields = new StringBuilder("[NodeID],[RecordTime],");
            StringBuilder vars = new StringBuilder("@nodeID,@recordTime,");
            int index = 0;
            foreach (KeyValuePair<T, int> kvp in colection)
            {
                fields.AppendFormat("[{0}],",kvp.Key.ToString().Replace("]", "]]"));
                vars.AppendFormat("@p{0},",index++);
            }

            // Remove drops the trailing comma the loop left on each list.
            string sql = string.Format("INSERT INTO VoipCCMStats({0}) VALUES({1})",
                                       fields.Remove(fields.Length - 1,1),
                                       vars.Remove(vars.Length - 1, 1));

            using (SqlCommand cmd = new SqlCommand(sql))
            {
                cmd.Parameters.AddWithValue("nodeID", nodeID);
                cmd.Parameters.AddWithValue("recordTime", DateTime.Now);
                index = 0;
                // Second pass over the same dictionary with index reset to 0; values match their
                // columns only because both passes see the entries in the same order.
                foreach (KeyValuePair<T, int> kvp in colection)
                {
                    cmd.Parameters.AddWithValue("p" + index++,kvp.Value);
                }

                SqlHelper.ExecuteNonQuery(cmd);
            }
           
        }

        public static DataSet GetPossibleCallManagerNodeTree()
        {
            // Includes machine types, leaves out interfaces, and excludes nodes already listed in
            // VoipCCMMonitoring, so only nodes not yet marked as call manager hosts appear.
            return VoipInfrastructure.GetNodeInterfaceTree(true, false, true);
        }
    }
}
