/*
 * Deletes rows older than the configured IP SLA retention period from the UDP jitter result
 * details table and logs how many rows went. The object argument of GroomTables is ignored.
 */
using System;

using ValteMex.Orion.Common;
using ValteMex.Logging;

namespace ValteMex.Orion.Voip.Data
{
	public static class DatabaseGrooming
	{
		static readonly Log log = new Log();

		public static void GroomTables(object state)
		{
			GroomTable("VoipUdpJitterResultDetails", "RecordTime",
			                          Config.IpSlaDataRetention);
		}

		static int GroomTable(string table, string dateColumn, TimeSpan maxAge)
		{
			// Table and column names are formatted into the SQL text, so they must be fixed
			// identifiers. Only the cutoff time is bound as a parameter.
			string sql = String.Format("DELETE FROM {0} WHERE {1} < @oldest", table, dateColumn);
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				// The cutoff is local now minus maxAge. With 7 days of retention, rows whose
				// RecordTime is more than 168 hours before this call are removed.
				cmd.Parameters.AddWithValue("oldest", DateTime.Now.Subtract(maxAge));
				int retval = SqlHelper.ExecuteNonQuery(cmd);
				log.InfoFormat("Deleted {0} rows from {1} older than {2}", retval, table, maxAge);
				return retval;
			}
		}
	}
}
