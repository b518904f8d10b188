/*
 * Reads a view's resources by passing each row to a caller's delegate while the reader is open,
 * and deletes a resource together with its properties.
 */
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web.DAL
{
	/// <summary>
	/// Resources are the controls placed on a view; each may have rows in ResourceProperties.
	/// </summary>
	public class ResourcesDAL
	{
		public static void GetRecordsByViewID(int viewID, ResourcesDALReadDelegate handler)
		{
			using (SqlCommand cmd = SqlHelper.GetTextCommand("SELECT * FROM Resources WHERE ViewID=@ViewID"))
			{
				cmd.Parameters.AddWithValue("@ViewID", viewID);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					// The handler gets the live reader positioned on the current row. It should
					// read what it needs before returning, because the reader moves on and is then
					// closed.
					while (reader.Read())
						handler(reader);
				}
			}
		}

		public static void Delete(int resourceID)
		{
			// The dependent ResourceProperties rows are deleted before their Resources row. Both
			// statements use the same @ResourceID parameter on the reused command.
			using (SqlCommand cmd = SqlHelper.GetTextCommand("DELETE FROM ResourceProperties WHERE ResourceID=@ResourceID"))
			{
				cmd.Parameters.AddWithValue("@ResourceID", resourceID);
				SqlHelper.ExecuteNonQuery(cmd);
				cmd.CommandText = "DELETE FROM Resources WHERE ResourceID=@ResourceID";
				SqlHelper.ExecuteNonQuery(cmd);
			}
		}
	}
}
