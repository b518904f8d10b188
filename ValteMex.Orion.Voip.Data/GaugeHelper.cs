/*
 * Reads the most recent stored value of one quality metric for a site link from
 * VoipUdpJitterResultDetails. The metric type chooses a column name, which is written into the
 * query text, while the link id is passed as a parameter.
 */
using System.Data.SqlClient;
using System.Data;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
    public class GaugeHelper
    {
        /// <summary>
        /// Get the latest element of quality metric.
        /// </summary>
        /// <param name="type">The type of element of quality metric</param>
        /// <param name="linkId">The objId of the site link.</param>
        /// <returns>a double value</returns>
        public static double GetLastElementOfQualityMetric(ElementsOfQualityMetrics type, int linkId)
        {
            string elementQMName;
            // Only the four single-flag values map to a column. NOT_INIT, CALLSETUPTIME_OF_QM or a
            // combined value such as MOS_OF_QM | JITTER_OF_QM (3) return 0.0, which differs from
            // the -1.0 returned when nothing is found.
            switch (type)
            {
                case ElementsOfQualityMetrics.JITTER_OF_QM: elementQMName = "Jitter";
                    break;
                case ElementsOfQualityMetrics.LATENCY_OF_QM: elementQMName = "Latency";
                    break;
                case ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM: elementQMName = "PacketLoss";
                    break;
                case ElementsOfQualityMetrics.MOS_OF_QM: elementQMName = "MOS";
                    break;
                default:
                    return 0.0d;
            }

            // The column name fills {0} twice. Rows with a null value or a future record time are
            // skipped, and the newest remaining row is used.
            string queryTemplate =
@"SELECT TOP 1 {0} FROM VoipUdpJitterResultDetails 
WHERE VoipLinkTestResultsID=@linkId 
	AND {0} IS NOT NULL 
	AND VoipUdpJitterResultDetails.RecordTime <= GETDATE()
ORDER BY RecordTime DESC";

            const double defaultRetValue = -1.0d;

            using (SqlCommand cmd = SqlHelper.GetTextCommand(string.Format(queryTemplate, elementQMName)))
            {
                cmd.Parameters.AddWithValue("linkId", linkId);
                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    // No row, or a value that is anything other than a boxed double, yields -1.0.
                    if (reader.Read() && reader[elementQMName] is double)
                        return (double)reader[elementQMName];
                    else
                        return defaultRetValue;
                }
            }
        }
    }
}
