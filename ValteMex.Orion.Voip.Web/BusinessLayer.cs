using ValteMex.Orion.Voip.BusinessLayer;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Common;
using System.Data.SqlClient;

namespace ValteMex.Orion.Voip.Web
{
    /// <summary>
    /// gets BL instances
    /// </summary>
    public static class BusinessLayer
    {  
		public static IVoipBusinessLayer GetBusinessLayerForNode(int nodeId)
		{
			string server = GetServerNameForNode(nodeId);
			// A new proxy is built on every call, aimed at the server found for the node.
			return new VoipBusinessLayerProxy(server, Config.BusinessLayerPort);
		}

		/// <summary>
		/// find voip engine server name for node
		/// </summary>
		/// <param name="nodeId"></param>
		/// <returns></returns>
		private static string GetServerNameForNode(int nodeId)
		{
			// Two result sets: the first finds the VoIP engine polling the node's engine, the
			// second picks any VoIP engine with the latest KeepAlive as a fallback.
			const string sql = @"SELECT Engines.ServerName FROM Engines 
INNER JOIN Nodes ON Engines.EngineID=Nodes.EngineID
INNER JOIN VoipEngines ON Engines.ServerName=VoipEngines.ServerName
WHERE Nodes.NodeID=@node

SELECT TOP 1 ServerName FROM VoipEngines
ORDER BY KeepAlive DESC";
			using (var comm = SqlHelper.GetTextCommand(sql))
			{
				comm.Parameters.AddWithValue("node",nodeId);
				using (var reader = SqlHelper.ExecuteReader(comm))
				{
					// ok, no VoIP Engine for my node
					// let's try to fall back to any server
					if (!reader.Read())
					{
                        // Reached only when the first set is empty; if VoipEngines is also empty,
                        // the read below finds no row and reader[0] throws.
                        reader.NextResult();
                        reader.Read();
					}
					return (string)reader[0];
				}
			}
		}


    }
}
