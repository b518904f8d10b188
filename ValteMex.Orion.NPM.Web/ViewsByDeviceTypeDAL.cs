using System;
using System.Data.SqlClient;
using ValteMex.Orion.Web.DAL;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.NPM.Web
{
    /// <summary>
    /// Maps a device type to its view for each object kind, "N" for nodes and "I" for interfaces; a
    /// view id of 0 means no mapping.
    /// </summary>
    public class ViewsByDeviceTypeDAL
    {
        /// <summary>
        /// Retrieves the viewID for a given nodeType
        /// </summary>
        public static int GetViewIDForNodeType(string nodeType)
        {
            return GetViewID(nodeType, "N");
        }

        public static int GetViewIDForInterfaceType(string interfaceType)
        {
            return GetViewID(interfaceType, "I");
        }


        public static void SetViewIDForNodeType(string nodeType, int viewID)
        {
            SetViewID(nodeType, "N", viewID);
        }
		public static void SetViewIDForInterfaceType(string interfaceType, int viewID)
		{
			SetViewID(interfaceType, "I", viewID);
		}


        private static int GetViewID (string deviceType, string objectType)
		{
			using (SqlConnection myConnection = DatabaseFunctions.OpenNewDatabaseConnection())
			using(SqlCommand myCommand = new SqlCommand())
            {
                myCommand.Connection = myConnection;
                // Compared with '=', which ignores trailing blanks, so padded stored values match.
                myCommand.CommandText = "SELECT ViewID FROM ViewsByDeviceType WHERE ObjectType = @ObjectType AND DeviceType = @DeviceType";
                myCommand.Parameters.AddWithValue("@DeviceType", deviceType.Trim());
                myCommand.Parameters.AddWithValue("@ObjectType", objectType.Trim());

                object result = myCommand.ExecuteScalar();
                // ExecuteScalar returns null when no row matches, which is not DBNull and makes
                // Convert.ToInt32 return 0; either way the result is 0.
                if (DBNull.Value == result)
                    return 0;
            	
            	return Convert.ToInt32(result);
            }
		}


        private static void SetViewID (string deviceType, string objectType, int viewID)
		{
            using (SqlConnection myConnection = DatabaseFunctions.OpenNewDatabaseConnection())
            using(SqlCommand myCommand = new SqlCommand())
            {
                myCommand.Connection = myConnection;
                // Deletes only the row of this object type, so a node view and an interface view
                // of the same device type stand apart.
                myCommand.CommandText = "DELETE FROM ViewsByDeviceType WHERE ObjectType = @ObjectType AND DeviceType = @DeviceType";
                myCommand.Parameters.AddWithValue("@DeviceType", deviceType.Trim());
                myCommand.Parameters.AddWithValue("@ObjectType", objectType.Trim());
                myCommand.ExecuteNonQuery();

                // A viewID of 0 only removes the mapping; the insert reuses the parameters
                // already added above.
                if (viewID != 0)
                {
                    myCommand.CommandText = @"INSERT INTO ViewsByDeviceType ( DeviceType,  ObjectType,  ViewID) VALUES 
                                                                      (@DeviceType, @ObjectType, @ViewID)";
                    myCommand.Parameters.AddWithValue("@ViewID", viewID);
                    myCommand.ExecuteNonQuery();
                }
            }
        }


    }
}
