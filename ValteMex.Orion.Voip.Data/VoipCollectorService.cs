/*
 * Copies ServerName and KeepAlive from every VoipEngines row into a new two-column DataTable,
 * which stays empty when there are no rows.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Logging;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
    public class VoipCollectorService
    {
	  public static DataTable GetVoipCollectorServiceStatus()
        {
              const string sql = @"	SELECT ServerName, KeepAlive FROM VoipEngines";

	        DataTable dt = new DataTable();
	        dt.Columns.Add("ServerName", typeof (string));
              dt.Columns.Add("KeepAlive", typeof (DateTime));            

	        using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
	        using (IDataReader rdr = SqlHelper.ExecuteReader(cmd))
	        {

	            while (rdr.Read())
			  {
                  // GetString and GetDateTime throw on NULL, so each row needs both values.
                  dt.Rows.Add(rdr.GetString(0), rdr.GetDateTime(1));
				}
	            
	        }

	        return dt;

        }

    }
}
