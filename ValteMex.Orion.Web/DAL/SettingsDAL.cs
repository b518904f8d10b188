using System;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web.DAL
{
	/// <summary>
	/// A platform setting, such as a threshold, from the Settings table.
	/// </summary>
	public class OrionSetting
	{
		public string SettingID { get; set; }
		public double CurrentValue { get; set; }
	}

	public class SettingsDAL
	{
		/// <summary>
		/// Returns null when there is no setting of that name.
		/// </summary>
		public static OrionSetting GetSetting(string settingID)
		{
			using (SqlCommand cmd = SqlHelper.GetTextCommand("SELECT SettingID, CurrentValue FROM Settings WHERE SettingID=@SettingID"))
			{
				cmd.Parameters.AddWithValue("@SettingID", settingID);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					if (!reader.Read())
						return null;
					return new OrionSetting { SettingID = (string)reader["SettingID"], CurrentValue = Convert.ToDouble(reader["CurrentValue"]) };
				}
			}
		}
	}
}
