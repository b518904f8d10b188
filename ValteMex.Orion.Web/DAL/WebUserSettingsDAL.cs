/*
 * Stores and reads per-account string settings in the WebUserSettings table, keyed by account ID
 * and setting name. Set writes one value and Get reads it back; each builds a parameterized text
 * command through SqlHelper and runs it.
 */
using System;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web.DAL
{
    public class WebUserSettingsDAL
    {
        public static void Set(string accountId, string settingName, string settingValue)
        {
            // One batch does an upsert: an existing row for the account and setting is updated,
            // otherwise a new row is inserted, so repeated calls overwrite the value instead of
            // adding rows.
            string sql=
@"
IF EXISTS(SELECT * FROM WebUserSettings WHERE AccountID=@account AND SettingName=@setting)
	UPDATE WebUserSettings SET SettingValue=@value WHERE AccountID=@account AND SettingName=@setting
ELSE
	INSERT INTO WebUserSettings (AccountID, SettingName, SettingValue) VALUES (@account, @setting, @value)";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("@account", accountId);
                cmd.Parameters.AddWithValue("@setting", settingName);
                cmd.Parameters.AddWithValue("@value", settingValue);

                SqlHelper.ExecuteNonQuery(cmd);
            }
        }
        public static string Get(string accountId, string settingName)
        {
            string sql = "SELECT SettingValue FROM WebUserSettings WHERE AccountID=@account AND SettingName=@setting";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("@account", accountId);
                cmd.Parameters.AddWithValue("@setting", settingName);

                object result= SqlHelper.ExecuteScalar(cmd);

                //A NULL setting value comes back as System.DBNull.Value; treat it as null
                if (System.DBNull.Value == result)
                    result = null;

                // A null scalar and a stored NULL both come back as null, so callers can't tell a
                // missing setting from one set to NULL; any other value is turned into text with
                // ToString.
                return result == null ? null : result.ToString();
            }
        }

    }
}
