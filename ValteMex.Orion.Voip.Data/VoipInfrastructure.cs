using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
	/// <summary>
	/// Keeps the lists of nodes and interfaces marked as voice infrastructure, and keeps a VoIP
	/// copy of each marked object's alerts in VoipAlertTypes.
	/// </summary>
	public static class VoipInfrastructure
	{
		/// <summary>
		/// Adds a node to the infrastructure nodes list.
		/// </summary>
		/// <remarks>
		/// <para>If the node is already part of the list, this method has no effect.</para>
		/// </remarks>
		/// <param name="nodeId">ID of the node to be added.</param>
		public static void AddNode(int nodeId)
		{
			// IF NOT EXISTS makes a repeated add leave the table unchanged, so each NodeID appears
			// at most once.
			const string sql =
				@"IF NOT EXISTS (SELECT * FROM VoipInfrastructureNodes WHERE NodeID=@node)
						INSERT VoipInfrastructureNodes (NodeID) VALUES (@node)";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("node", nodeId);
				SqlHelper.ExecuteNonQuery(cmd);
			}

			// Alerts are copied even when the node was already listed. Each copy is guarded in
			// InsertAlertsAsVoip, so repeating the call adds no duplicate alert rows.
			AddAlerts(nodeId,"Node");
		}

		/// <summary>
		/// Removes a node from the infrastructure node list.
		/// </summary>
		/// <param name="nodeId">ID of the node to be removed.</param>
		public static void RemoveNode(int nodeId)
		{
			const string sql = "DELETE FROM VoipInfrastructureNodes WHERE NodeID=@node";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("node", nodeId);
				SqlHelper.ExecuteNonQuery(cmd);
			}

			// Deletes every VoipAlertTypes row for this node under object type "Node", including
			// rows not added through AddNode.
			RemoveAlerts(nodeId,"Node");
		}

		/// <summary>
		/// Returns a list of all defined infrastructure nodes.
		/// </summary>
		public static List<int> GetAllNodes()
		{
			const string sql = "SELECT * FROM VoipInfrastructureNodes";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
			{
				List<int> list = new List<int>();

				while (reader.Read())
				{
					// The cast assumes NodeID is a non-null int column. A NULL or another type
					// throws InvalidCastException.
					list.Add((int) reader["NodeID"]);
				}

				return list;
			}
		}

		/// <summary>
		/// Adds an interface to the infrastructure interface list.
		/// </summary>
		/// <remarks>
		/// <para>If the interface is already part of the list, this method has no effect.</para>
		/// </remarks>
		/// <param name="interfaceId">ID of the interface to be added.</param>

		public static void AddInterface(int interfaceId)
		{
			const string sql =
				@"IF NOT EXISTS (SELECT * FROM VoipInfrastructureInterfaces WHERE InterfaceID=@interface)
						INSERT VoipInfrastructureInterfaces (InterfaceID) VALUES (@interface)";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("interface", interfaceId);
				SqlHelper.ExecuteNonQuery(cmd);
			}

			// Same pattern as AddNode: the row insert is guarded, and the alert copy is guarded
			// per alert definition.
			AddAlerts(interfaceId,"Interface");
		}

		/// <summary>
		/// Removes an interface from the infrastructure interface list.
		/// </summary>
		/// <param name="interfaceId">ID of the interface to be removed.</param>
		public static void RemoveInterface(int interfaceId)
		{
			const string sql = "DELETE FROM VoipInfrastructureInterfaces WHERE InterfaceID=@interface";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("interface", interfaceId);
				SqlHelper.ExecuteNonQuery(cmd);
			}

			// "Interface" must match the object type used by AddInterface, or the copied alerts
			// are left behind.
			RemoveAlerts(interfaceId,"Interface");
		}

		/// <summary>
		/// Returns a list of all defined infrastructure interfaces.
		/// </summary>
		public static List<int> GetAllInterfaces()
		{
			const string sql = @"SELECT * FROM VoipInfrastructureInterfaces";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
			{
				List<int> list = new List<int>();

				while (reader.Read())
				{
					list.Add((int) reader["InterfaceID"]);
				}

				return list;
			}
		}

		/// <summary>
		/// Returns the complete list of nodes and interfaces in Orion, grouped by vendor.
		/// </summary>
		/// <remarks>
		/// <para>Returns a set of three tables, named <c>Vendors</c>, <c>Nodes</c>, and <c>Interfaces</c>.
		/// The Vendor, NodeID and InterfaceID columns relate the tables hierarchically.</para>
		/// </remarks>
		public static DataSet GetVendorNodeInterfaceTree()
		{
			return GetNodeInterfaceTree(false, true, false);
		}

		/// <summary>
		/// Returns the complete list of nodes and interfaces in Orion, grouped by vendor and machine type.
		/// </summary>
		/// <remarks>
		/// <para>Returns a set of four tables, named <c>Vendors</c>, <c>MachineTypes</c>,
		/// <c>Nodes</c>, and <c>Interfaces</c>.
		/// The Vendor, MachineType, NodeID and InterfaceID columns relate the tables hierarchically.</para>
		/// </remarks>
		public static DataSet GetVendorMachineTypeNodeInterfaceTree()
		{
			return GetNodeInterfaceTree(true, true, false);
		}

		/// <summary>
		/// Builds a DataSet of Vendors, optionally MachineTypes, Nodes and optionally Interfaces,
		/// then links them with relations. excludeCallManagers drops nodes listed in
		/// VoipCCMMonitoring from MachineTypes and Nodes only.
		/// </summary>
		internal static DataSet GetNodeInterfaceTree(bool includeMachineType, bool includeInterfaces, bool excludeCallManagers)
		{
			DataSet set = new DataSet();

			using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
			{
				// Vendors is never filtered, so every vendor of a remaining node still has a
				// parent row when the relations are added.
				const string vendorSql = "SELECT DISTINCT Vendor FROM Nodes";

				using (SqlDataAdapter adapter = new SqlDataAdapter(vendorSql, conn))
				{
					adapter.Fill(set, "Vendors");
				}

				if (includeMachineType)
				{
					string typeSql = "SELECT DISTINCT Vendor, MachineType FROM Nodes";
					if (excludeCallManagers)
					{
						// The leading space matters because the clause is appended directly to the
						// SELECT text.
						typeSql += " WHERE NOT EXISTS (SELECT * FROM VoipCCMMonitoring WHERE VoipCCMMonitoring.NodeID=Nodes.NodeID)";
					}

					using (SqlDataAdapter adapter = new SqlDataAdapter(typeSql, conn))
					{
						adapter.Fill(set, "MachineTypes");
					}
				}

				{
					// IsInfrastructure is a count, not a bit. It is 0 or 1 while rows are added
					// only through AddNode.
					string nodeSql = @"
SELECT NodeID, Vendor, MachineType, Caption, 
	IsInfrastructure = (SELECT COUNT(*) FROM VoipInfrastructureNodes WHERE NodeID=Nodes.NodeID) 
FROM Nodes
";
					if (excludeCallManagers)
					{
						// nodeSql ends with a newline, so this clause can be appended without a
						// separating space.
						nodeSql += @"WHERE NOT EXISTS (SELECT * FROM VoipCCMMonitoring WHERE VoipCCMMonitoring.NodeID=Nodes.NodeID)";
					}

					using (SqlDataAdapter adapter = new SqlDataAdapter(nodeSql, conn))
					{
						adapter.Fill(set, "Nodes");
					}

					if (includeInterfaces)
					{
						const string interfaceSql = @"
SELECT NodeID, InterfaceID, InterfaceName, 
	IsInfrastructure = (SELECT COUNT(*) FROM VoipInfrastructureInterfaces WHERE InterfaceID=Interfaces.InterfaceID) 
FROM Interfaces
";

						using (SqlDataAdapter adapter = new SqlDataAdapter(interfaceSql, conn))
						{
							adapter.Fill(set, "Interfaces");
						}
					}
				}
			}

			// Relations are added after the connection is closed because they work only on the
			// filled tables. By default Relations.Add also creates constraints: parent column
			// values must be unique, and each child value must exist in the parent table, or it
			// throws.
			if (includeMachineType)
			{
				set.Relations.Add("VendorMachineType", set.Tables["Vendors"].Columns["Vendor"], set.Tables["MachineTypes"].Columns["Vendor"]);
				// A machine type is keyed by its vendor too: two vendors may name the same type.
				set.Relations.Add("MachineTypeNode", new[] { set.Tables["MachineTypes"].Columns["Vendor"], set.Tables["MachineTypes"].Columns["MachineType"] },
					new[] { set.Tables["Nodes"].Columns["Vendor"], set.Tables["Nodes"].Columns["MachineType"] });
			}
			else
				set.Relations.Add("VendorNode", set.Tables["Vendors"].Columns["Vendor"], set.Tables["Nodes"].Columns["Vendor"]);

			if (includeInterfaces)
			{
				set.Relations.Add("NodeInterface", set.Tables["Nodes"].Columns["NodeID"], set.Tables["Interfaces"].Columns["NodeID"]);
			}

			return set;
		}
		/// <summary>
		/// Copies the alerts of the given object from the AlertStatus table into the VoipAlertTypes table.
		/// </summary>
		private static void AddAlerts(int activeObject, string objectType)
		{
			const string sql = "SELECT * FROM AlertStatus WHERE (ObjectType = @objectType) AND (ActiveObject = @activeObject)";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("activeObject", activeObject);
				cmd.Parameters.AddWithValue("objectType", objectType);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						InsertAlertsAsVoip(reader, activeObject, objectType);
					}
				}
			}
		}
		private static void RemoveAlerts(int activeObject, string objectType)
		{
			const string sql = "DELETE FROM VoipAlertTypes WHERE (ObjectType = @objectType) AND (ActiveObject = @activeObject)";

			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("activeObject", activeObject);
				cmd.Parameters.AddWithValue("objectType", objectType);
				SqlHelper.ExecuteNonQuery(cmd);
			}
		}
		/// <summary>
		/// The IF NOT EXISTS check on the AlertDefID, ActiveObject and ObjectType triple keeps
		/// repeated adds from duplicating rows.
		/// </summary>
		private static void InsertAlertsAsVoip(IDataReader reader, int activeObject, string objectType)
		{
			const string sql = @"IF NOT EXISTS (SELECT * FROM VoipAlertTypes WHERE AlertDefID=@alertDefID AND ActiveObject=@activeObject AND objectType=@ObjectType)
                                            INSERT INTO VoipAlertTypes (AlertDefID,ActiveObject,ObjectType) Values (@alertDefID,@activeObject,@objectType)";


			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				// AlertDefID is passed as a string, so SQL Server converts it to the column type.
				string alertDefID = reader["AlertDefID"].ToString();
				cmd.Parameters.AddWithValue("alertDefID",alertDefID);
				cmd.Parameters.AddWithValue("activeObject", activeObject);
				cmd.Parameters.AddWithValue("objectType", objectType);
				SqlHelper.ExecuteNonQuery(cmd);
			}

		}

	}
}
