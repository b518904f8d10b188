/*
 * Returns the custom property column names recorded for one table, sorted by name. The
 * parameterized query goes through SqlHelper, which opens and closes its own connection here.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// User-defined columns added to platform tables such as Nodes, listed in CustomProperties.
	/// </summary>
	public static class CustomPropertyManager
	{
		public static IList<string> GetPropNamesForTable(string tableName)
		{
			List<string> names = new List<string>();
			using (SqlCommand cmd = SqlHelper.GetTextCommand("SELECT FieldName FROM CustomProperties WHERE TableName=@TableName ORDER BY FieldName"))
			{
				cmd.Parameters.AddWithValue("@TableName", tableName);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					while (reader.Read())
						names.Add((string)reader["FieldName"]);
				}
			}
			return names;
		}
	}
}
