/*
 * Records that an engine host is alive by stamping its KeepAlive time in VoipEngines, and inserts
 * a row the first time a host name appears.
 */
using System;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
	public class VoipEngine
	{
		public static void UpdateKeepAlive(string hostname)
		{
			string sql = @"
IF EXISTS(SELECT * FROM VoipEngines WHERE ServerName=@name)
	UPDATE VoipEngines SET KeepAlive=GETDATE() WHERE ServerName=@name
ELSE
	INSERT INTO VoipEngines (ServerName, KeepAlive) VALUES (@name, @date)
";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("name", hostname);
				cmd.Parameters.AddWithValue("date", DateTime.Now);

				// An existing row gets the server's GETDATE(), while a new row gets the caller's
				// local time. Any count other than one affected row throws, for example 2 when a
				// server name has duplicate rows.
				int rowsAffected = SqlHelper.ExecuteNonQuery(cmd);
				if (rowsAffected != 1)
					throw new ApplicationException("Failed to update VoipEngines KeepAlive");
			}
		}

	}
}
