/*
 * Holds one set of voice quality measurements and stores it as a row of
 * VoipUdpJitterResultDetails. QualityMetrics keeps MOS, jitter, latency and packet loss ratio,
 * readable by property or by ElementsOfQualityMetrics key, and maps each key to its column name.
 * VoipUdpJitter finds the result ID for a source node and IP SLA operation number, then inserts a
 * row where only the metrics flagged in a mask get values and the others are NULL.
 */
using System;
using ValteMex.Logging;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
	public class QualityMetrics
	{

		private double m_MOS;
		public double MOS
		{
			get { return m_MOS; }
			set { m_MOS = value; }
		}

		private double m_Jitter;

		public double Jitter
		{
			get { return m_Jitter; }
			set { m_Jitter = value; }
		}

		private double m_Latency;

		public double Latency
		{
			get { return m_Latency; }
			set { m_Latency = value; }
		}

		private double m_PacketLossRatio;

		public double PacketLossRatio
		{
			get { return m_PacketLossRatio; }
			set { m_PacketLossRatio = value; }
		}

		/// <summary>
		/// Each single-metric key once, in the same order as the columns, so callers can loop over
		/// it with the indexer or GetColumnName.
		/// </summary>
		public static readonly ElementsOfQualityMetrics[] AllMetrics = 
            new ElementsOfQualityMetrics[]
            {
                ElementsOfQualityMetrics.MOS_OF_QM, 
                ElementsOfQualityMetrics.JITTER_OF_QM, 
                ElementsOfQualityMetrics.LATENCY_OF_QM, 
                ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM
            };

		/// <summary>
		/// All four values start at 0, so a metric that was never set but is flagged for storage is
		/// written as 0.
		/// </summary>
		public QualityMetrics()
		{

			m_PacketLossRatio = 0;
			m_Latency = 0;
			m_Jitter = 0;
			m_MOS = 0;

		}

		/// <summary>
		/// Accepts only the four single-metric keys. Combined flags or NOT_INIT throw
		/// ArgumentOutOfRangeException.
		/// </summary>
		public double this[ElementsOfQualityMetrics metric]
		{
			get
			{
				switch (metric)
				{
					case ElementsOfQualityMetrics.MOS_OF_QM:
						return MOS;

					case ElementsOfQualityMetrics.JITTER_OF_QM:
						return Jitter;

					case ElementsOfQualityMetrics.LATENCY_OF_QM:
						return Latency;

					case ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM:
						return PacketLossRatio;

					default:
						throw new ArgumentOutOfRangeException("metric");
				}
			}
			set
			{

				switch (metric)
				{
					case ElementsOfQualityMetrics.MOS_OF_QM:
						MOS = value;
						break;

					case ElementsOfQualityMetrics.JITTER_OF_QM:
						Jitter = value;
						break;

					case ElementsOfQualityMetrics.LATENCY_OF_QM:
						Latency = value;
						break;

					case ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM:
						PacketLossRatio = value;
						break;

					default:
						throw new ArgumentOutOfRangeException("metric");
				}
			}
		}

		/// <summary>
		/// Returns the column names from the VoipUdpJitterResultDetails Table to the given 
		/// ElementsOfQualityMetrics name.
		/// </summary>
		public static string GetColumnName(ElementsOfQualityMetrics metric)
		{
			// PACKETLOSSRATIO_OF_QM maps to PacketLoss, the column name the INSERT in
			// StoreOperationResult uses.
			switch (metric)
			{
				case ElementsOfQualityMetrics.MOS_OF_QM:
					return "MOS";
				case ElementsOfQualityMetrics.JITTER_OF_QM:
					return "Jitter";
				case ElementsOfQualityMetrics.LATENCY_OF_QM:
					return "Latency";
				case ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM:
					return "PacketLoss";
				default:
					throw new ArgumentOutOfRangeException("metric");
			}
		}
	}

	public class VoipUdpJitter
	{
		/// <summary>
		/// Returns the VoipLinkTestResultsID for the test instance with this source node and
		/// operation number, or 0 when none exists; if several match, ExecuteScalar returns the
		/// first.
		/// </summary>
		public static int GetVoipLinkTestResultsID(int SourceNodeID, int OperationNumber)
		{
			const string sql = @"SELECT VoipLinkTestResults.VoipLinkTestResultsID FROM VoipLinkTestResults
INNER JOIN VoipTestInstance ON VoipTestInstance.VoipTestInstanceID = VoipLinkTestResults.VoipTestInstanceID
WHERE VoipTestInstance.SourceNodeID=@source AND VoipTestInstance.IpSlaOperationNum=@opnum";
			using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("source", SourceNodeID);
				cmd.Parameters.AddWithValue("opnum", OperationNumber);
				object id = SqlHelper.ExecuteScalar(cmd);
				return id is int ? (int)id : 0;
			}
		}

		public static void StoreOperationResult(ElementsOfQualityMetrics elemOfQualityMETRICS, int VoipLinkTestResultsID, QualityMetrics qualities)
		{

			// A NOT_INIT mask stores nothing, not even a row of NULLs.
			if (elemOfQualityMETRICS == ElementsOfQualityMetrics.NOT_INIT)
			{
				return;
			}

			const string sql = @"
            INSERT INTO VoipUdpJitterResultDetails(VoipLinkTestResultsID, RecordTime,MOS,Jitter,Latency,PacketLoss)
            VALUES (@VoipLinkTestResultsID, @date, @mos, @jitter,@latency,@plr)";

			using (SqlCommand cmd =SqlHelper.GetTextCommand(sql))
			{

				cmd.Parameters.AddWithValue("VoipLinkTestResultsID", VoipLinkTestResultsID);
				// RecordTime is the local time of the machine running this code.
				cmd.Parameters.AddWithValue("date", DateTime.Now);

				// Each metric is tested as a bit of the mask: for MOS_OF_QM combined with
				// JITTER_OF_QM, only mos and jitter get values and latency and plr are stored as
				// NULL.
				if ((elemOfQualityMETRICS & ElementsOfQualityMetrics.MOS_OF_QM) > 0)
				{
					cmd.Parameters.AddWithValue("mos", qualities.MOS);
				}
				else
				{
					cmd.Parameters.AddWithValue("mos", DBNull.Value);
				}

				if ((elemOfQualityMETRICS & ElementsOfQualityMetrics.JITTER_OF_QM) > 0)
				{
					cmd.Parameters.AddWithValue("jitter", qualities.Jitter);
				}
				else
				{
					cmd.Parameters.AddWithValue("jitter", DBNull.Value);
				}

                if ((elemOfQualityMETRICS & ElementsOfQualityMetrics.LATENCY_OF_QM) > 0)
				{
					cmd.Parameters.AddWithValue("latency", qualities.Latency);
				}
				else
				{
					cmd.Parameters.AddWithValue("latency", DBNull.Value);
				}

				if ((elemOfQualityMETRICS & ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM) > 0)
				{
					cmd.Parameters.AddWithValue("plr", qualities.PacketLossRatio);
				}
				else
				{
					cmd.Parameters.AddWithValue("plr", DBNull.Value);
				}
					SqlHelper.ExecuteNonQuery(cmd);
				
			}
		}
	}
}
