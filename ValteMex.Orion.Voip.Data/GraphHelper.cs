using System;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;
using System.Globalization;

namespace ValteMex.Orion.Voip.Data
{
    public class GraphHelper
    {
        /// <summary>
        /// Sets/stores the period or sampleSize properties for web resource.
        /// Condition : The property values cannot be empty, combination of values must make sense.
        /// </summary>
        /// <param name="resourceID">Id of web resource</param>
        /// <param name="isCustom">if true, custom date is stored.</param>
        /// <param name="startPeriod">Start Date. Ignored if isCustom is false.</param>
        /// <param name="endPeriod">End Date. Ignored if isCustom is false.</param>
        /// <param name="period">actual last duration string. Ignored if isCustom is true.</param>
        /// <param name="sampleSize">Interval for points to be plotted</param>
        public static void SetGraphIntervalProperties(int resourceID, bool isCustom, DateTime startPeriod, DateTime endPeriod, string period, string sampleSize)
        {
            // Upsert keyed on resource and property name, so each resource holds at most one value
            // per property name.
            const string query = @"IF EXISTS(SELECT * FROM ResourceProperties WHERE PropertyName=@PropertyName AND ResourceID=@ResourceID)
	                    UPDATE ResourceProperties SET PropertyValue=@PropertyValue WHERE PropertyName=@PropertyName AND ResourceID=@ResourceID
                        ELSE
	                    INSERT INTO ResourceProperties(ResourceID, PropertyName,PropertyValue) VALUES (@ResourceID,@PropertyName,@PropertyValue)";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            {
                cmd.Parameters.AddWithValue("ResourceID", resourceID);
                cmd.Parameters.AddWithValue("PropertyName", "SampleSize");
                cmd.Parameters.AddWithValue("PropertyValue", sampleSize);
                // Sample size is always written, whether or not the period is custom.
                SqlHelper.ExecuteScalar(cmd);
            }

            // Period is stored either as the given string or, for custom ranges, as "start~end".
            string periodValue = period;
            if (isCustom)
            {
                // Invariant culture keeps the stored dates readable regardless of the server
                // culture, e.g. "01/31/2020 13:05:00~02/01/2020 13:05:00".
                periodValue = String.Format("{0}~{1}", startPeriod.ToString(CultureInfo.InvariantCulture), endPeriod.ToString(CultureInfo.InvariantCulture));
            }
            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            {
                cmd.Parameters.AddWithValue("ResourceID", resourceID);
                cmd.Parameters.AddWithValue("PropertyName", "Period");
                cmd.Parameters.AddWithValue("PropertyValue", periodValue);
                SqlHelper.ExecuteScalar(cmd);
            }
        }
        /// <summary>
        /// Gets current properties stored for that web resource. If nothing found, return empty.
        /// Condition : The property values cannot be empty, combination of values must make sense.
        /// </summary>
        /// <param name="resourceID">web resource id</param>
        /// <param name="period">ref variable to return period property, could be empty</param>
        /// <param name="sampleSize">ref variable to return sample size, could be empty</param>
        public static void GetCurrentGraphProperties(int resourceID, ref string period, ref string sampleSize)
        {
            // Reads all properties of the resource and keeps only the two it knows; other names
            // are skipped.
            const string query = "SELECT * FROM ResourceProperties as rsp WHERE rsp.ResourceID = @ResourceID";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(query))
            {
                cmd.Parameters.AddWithValue("ResourceID", resourceID);
                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    while (reader.Read())
                    {
                        // Skips rows whose name is DBNull.
                        if (reader["PropertyName"] is string)
                        {
                            // The ref arguments are left as passed in when a property is missing,
                            // so callers set the defaults.
                            switch (reader["PropertyName"].ToString())
                            {
                                case "Period":
                                    period = reader["PropertyValue"].ToString();
                                    break;
                                case "SampleSize":
                                    sampleSize = reader["PropertyValue"].ToString();
                                    break;
                            }
                        }
                    }
                }
            }
        }
    }
}
