/*
 * Maps VoIP test instances, each an IP SLA operation from a source node to a destination node, to
 * VoipTestInstance and its VoipLinkTestResults row. GetAllTestsForLink reads the joined rows for a
 * site link and attaches the link's two sites. Insert creates both rows in one batch. MarkAsRemove
 * and RewriteOperationNumber change only the stored operation number, and MarkAsRemove writes 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
	public class VoipTest
	{
		int id;
		int voipTestID;
		Site sourceSite;
		Site destSite;
		int operationNumber;
		int voipLinkTestResultsID;


		public int InstanceID
		{
			get { return id; }
		}

		public int VoipTestID
		{
			get { return voipTestID; }
		}

		public Site SourceSite
		{
			get { return sourceSite; }
		}

		public Site DestSite
		{
			get { return destSite; }
		}

		public int OperationNumber
		{
			get { return operationNumber; }
			set { operationNumber = value; }
		}

		public int VoipLinkTestResultsID
		{
			get { return voipLinkTestResultsID; }
		}

		/// <summary>
		/// Reads one joined row. VoipTestInstanceID, IpSlaOperationNum and VoipLinkTestResultsID
		/// are cast directly, so a NULL in any of them throws InvalidCastException. A NULL
		/// VoipTestID leaves 0.
		/// </summary>
		private VoipTest(IDataReader reader)
		{
			id = (int)reader["VoipTestInstanceID"];
			
			object test = reader["VoipTestID"];
			if (test is int)
				voipTestID = (int)test;

			operationNumber = (int)reader["IpSlaOperationNum"];
			voipLinkTestResultsID = (int)reader["VoipLinkTestResultsID"];
		}

		/// <summary>
		/// Both sites are resolved once and shared by every returned test. The query matches
		/// direction, so tests running from dest to source are not returned.
		/// </summary>
		public static List<VoipTest> GetAllTestsForLink(SiteLink link)
		{
			Site source = link.GetSourceSite();
			Site dest = link.GetDestSite();

			string sql = @"SELECT * FROM VoipTestInstance
INNER JOIN VoipLinkTestResults 
ON VoipTestInstance.VoipTestInstanceID = VoipLinkTestResults.VoipTestInstanceID
WHERE SourceNodeID=@source AND DestNodeID=@dest";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("@source", source.GetSimulationNodeID());
				cmd.Parameters.AddWithValue("@dest", dest.GetSimulationNodeID());

				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					List<VoipTest> tests = new List<VoipTest>();
					while (reader.Read())
					{
						VoipTest test = new VoipTest(reader);
						test.sourceSite = source;
						test.destSite = dest;
						tests.Add(test);
					}
					return tests;
				}
			}
		}

		public static void Insert(int sourceNodeID, int destNodeID, int operationNumber)
		{
			// SCOPE_IDENTITY() returns the VoipTestInstanceID generated by the first INSERT in
			// this same batch, which links the results row to the new instance. The flags mark the
			// test as UDP jitter only, with no call setup operation.
			string sql = @"
INSERT INTO VoipTestInstance (SourceNodeID, DestNodeID, IpSlaOperationNum) 
	VALUES (@source, @dest, @opnum)
INSERT INTO VoipLinkTestResults (VoipTestInstanceID, HasUdpJitterOperation, HasCallSetupOperation)
	VALUES (SCOPE_IDENTITY(), 1, 0)";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("source", sourceNodeID);
				cmd.Parameters.AddWithValue("dest", destNodeID);
				cmd.Parameters.AddWithValue("opnum", operationNumber);
				SqlHelper.ExecuteNonQuery(cmd);
			}            
		}

		/// <summary>
		/// Sets the operation number to 0 on every test from this source node that uses the given
		/// number, whatever its destination.
		/// </summary>
		public static void MarkAsRemove(int NodeID,int operationNumber)
		{
			string sql = @"
                           UPDATE VoipTestInstance
                           SET IpSlaOperationNum = 0
                           WHERE SourceNodeId = @id AND IpSlaOperationNum = @op";
											 
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("id", NodeID);
				cmd.Parameters.AddWithValue("op", operationNumber);
				SqlHelper.ExecuteNonQuery(cmd);
			}
		}


		/// <summary>
		/// Updates every test for the source and destination pair, so several rows for one pair all
		/// receive the same number.
		/// </summary>
		public static void RewriteOperationNumber(int sourceNodeID, int destNodeID, int operationNumber)
		{
			string sql = @"
                           UPDATE VoipTestInstance
                           SET IpSlaOperationNum = @op
                           WHERE SourceNodeId = @sourceid AND DestNodeID = @destid";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("sourceid", sourceNodeID);
				cmd.Parameters.AddWithValue("destid", destNodeID);
				cmd.Parameters.AddWithValue("op", operationNumber);
				SqlHelper.ExecuteNonQuery(cmd);
			}
		}
		
		public override string ToString()
		{
			return String.Format("VoipTest(opnum={0})", OperationNumber);
		}
	}
}
