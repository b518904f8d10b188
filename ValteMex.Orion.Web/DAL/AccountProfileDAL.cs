using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web.DAL
{
	/// <summary>
	/// Profile properties kept as columns of the account's row in Accounts (a property named
	/// LimitationID1 is the column LimitationID1).
	/// </summary>
	public class AccountProfileDAL
	{
		public static SettingsPropertyValueCollection GetProperties(string username, SettingsPropertyCollection props)
		{
			SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
			using (SqlCommand cmd = SqlHelper.GetTextCommand("SELECT * FROM Accounts WHERE AccountID=@AccountID"))
			{
				cmd.Parameters.AddWithValue("@AccountID", username);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					bool found = reader.Read();
					foreach (SettingsProperty property in props)
					{
						SettingsPropertyValue value = new SettingsPropertyValue(property);
						if (found && reader[property.Name] != DBNull.Value)
						{
							value.PropertyValue = reader[property.Name];
							value.IsDirty = false;
						}
						values.Add(value);
					}
				}
			}
			return values;
		}

		public static void SetProperties(string username, SettingsPropertyValueCollection props)
		{
			foreach (SettingsPropertyValue value in props)
			{
				if (!value.IsDirty)
					continue;
				// The column name comes from the module config, not from the user.
				using (SqlCommand cmd = SqlHelper.GetTextCommand(string.Format("UPDATE Accounts SET [{0}]=@Value WHERE AccountID=@AccountID", value.Name)))
				{
					cmd.Parameters.AddWithValue("@Value", value.PropertyValue ?? DBNull.Value);
					cmd.Parameters.AddWithValue("@AccountID", username);
					SqlHelper.ExecuteNonQuery(cmd);
				}
			}
		}
	}
}
