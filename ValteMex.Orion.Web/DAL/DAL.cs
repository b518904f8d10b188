/*
 * Reads, creates, updates and deletes limitation records and their types in SQL Server. It also
 * turns a limitation's stored where clause into net object IDs, display names and selectable
 * name/value pairs. A limitation's selected items are stored twice: as a definition string joined
 * by ":;" (items quoted for text columns), which ParseLimitationDefinition splits back, and as a
 * where clause of OR-joined comparisons on the type's table and field. IsText and IsBitField look
 * up the limited column's SQL type in the system catalog, and BuildWhereClause uses them to choose
 * LIKE for text and 1, 0 or NULL for bit columns. Reading a limitation loads its type with a
 * second query.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using ValteMex.Logging;
using System.Text;

using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web.DAL
{
	/// <summary>
	/// Defines a Data Access Layer method to read data for resources.
	/// </summary>
	/// <param name="reader"></param>
	public delegate void ResourcesDALReadDelegate(IDataReader reader );

	/// <summary>
	/// Defines a Data Access Layer method to read data for views.
	/// </summary>
	/// <param name="reader"></param>
	public delegate void ViewsDALReadDelegate(IDataReader reader);

	/// <summary>
	/// Defines a Data Access Layer method to read data for resource properties.
	/// </summary>
	/// <param name="reader"></param>
	public delegate void ResourcePropertiesDALReadDelegate(IDataReader reader);
}

namespace ValteMex.Orion.Web.DAL
{
    internal class LimitationDAL
    {
        /// <summary>
        /// Shared by every method for lookups that find nothing, for failed type or table matches,
        /// and for delete and update outcomes.
        /// </summary>
        private static Log myLog = new Log();

        /// <summary>
        /// Returns the limitation with this ID, or null when no row matches; IDs of zero or below
        /// throw before any query runs. The limitation's type is loaded as well, through
        /// GetLimitationFromReader.
        /// </summary>
        public static Limitation GetLimitationByID(int limitationID)
        {
            if (0 >= limitationID)
            {
                throw new ArgumentException("Limitation ID must be greater than zero.", "limitationID");
            }

            string sql = @"SELECT * FROM Limitations WHERE LimitationID=@LimitationID";
            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("@LimitationID", limitationID);
                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        // Only the first matching row is used.
                        return GetLimitationFromReader(reader);
                    }
                    else
                    {
                        myLog.DebugFormat("Could not find limitation with id {0}.", limitationID);
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as GetLimitationByID, but for LimitationTypes: IDs of zero or below throw,
        /// and an unmatched ID returns null.
        /// </summary>
        public static LimitationType GetLimitationTypeByID(int typeID)
        {
            if (0 >= typeID)
            {
                throw new ArgumentException("Limitation Type ID must be greater than zero.", "typeID");
            }

            string sql = @"SELECT * FROM LimitationTypes WHERE LimitationTypeID=@TypeID";
            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("@TypeID", typeID);
                using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
                {
                    if (reader.Read())
                    {
                        return GetLimitationTypeFromReader(reader);
                    }
                    else
                    {
                        myLog.DebugFormat("Could not find LimitationType for id {0}", typeID);
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns every LimitationTypes row, or an empty list when the table has none. The list is
        /// filled completely before the reader is disposed, so callers can enumerate it afterwards.
        /// </summary>
        public static IEnumerable<LimitationType> GetAllLimitationTypes()
        {
            string sql = "SELECT * FROM LimitationTypes";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                List<LimitationType> types = new List<LimitationType>();
                while (reader.Read())
                {
                    types.Add(GetLimitationTypeFromReader(reader));
                }
                return types;
            }
        }

        /// <summary>
        /// Inserts a limitation for the given type and items, then returns it read back from the
        /// table, so the caller gets the parsed definition and the loaded type. Empty items produce
        /// an empty definition and the where clause "1=1".
        /// </summary>
        public static Limitation CreateNewLimitation(LimitationType type, string[] items)
        {
            if (type == null)
                throw new ArgumentNullException("type");
            if (items == null)
                throw new ArgumentNullException("items");

            bool isText = IsText(type);
            string sql = @"INSERT INTO Limitations (LimitationTypeID, Definition, WhereClause) VALUES
                                                                (@LimitationTypeID, @Definition, @WhereClause)
                           SELECT SCOPE_IDENTITY()";

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            {
                cmd.Parameters.AddWithValue("@LimitationTypeID", type.LimitationTypeID);
                // This parameter is evaluated before the where clause on the next line, because
                // BuildWhereClause rewrites bit items in place. For example, "True" becomes "1",
                // and the definition keeps the value as it was passed.
                cmd.Parameters.AddWithValue("@Definition", BuildDefinitionString(items, isText));
                cmd.Parameters.AddWithValue("@WhereClause", BuildWhereClause(type, items));

                // SCOPE_IDENTITY in the insert's own batch gives this insert's ID, whatever other
                // sessions insert meanwhile.
                int newLimitationID = Convert.ToInt32(SqlHelper.ExecuteScalar(cmd));

                // Costs two more queries, one for the row and one for its type; null comes back
                // only if the new row cannot be read.
                return GetLimitationByID(newLimitationID);
            }
        }

        /// <summary>
        /// Uses its own connection and does not check the ID. An unknown ID is not an error: it is
        /// logged at debug level with the affected row count.
        /// </summary>
        public static void DeleteLimitation(int limitationID)
        {

            using(SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = conn;
                cmd.CommandText = @"DELETE FROM Limitations WHERE LimitationID=@LimitationID";
                cmd.Parameters.AddWithValue("@LimitationID", limitationID);

                myLog.InfoFormat("Deleting Limitation {0}...", limitationID);
                int rowsAffected = cmd.ExecuteNonQuery();
                // Any count other than one, including zero for an unknown ID, is logged without
                // throwing.
                if (1 == rowsAffected)
                {
                    myLog.InfoFormat("Successfully deleted Limitation {0}.", limitationID);
                }
                else
                {
                    myLog.DebugFormat("Failed to delete Limitation {0}; rows affected - {1}.", limitationID, rowsAffected);
                }
            }
        }

        /// <summary>
        /// Joins the type's table and field names to the sysobjects, syscolumns and systypes
        /// catalog views. SQL Server gives a collation only for character types, so a non-null
        /// collation means the column is text. Status fields skip the lookup and count as non-text,
        /// so they are compared with "=".
        /// </summary>
        public static bool IsText(LimitationType type)
        {
            int typeID = type.LimitationTypeID;

            //this is a bit hackish, since the status is only an int.  This was the easiest way to get it to work with the UI
            //since we don't want to show a bunch of numbers for status.
            if (type.FieldName.Equals("Status", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = conn;
                cmd.CommandText = @"SELECT systypes.collation FROM LimitationTypes
                                        INNER JOIN sysobjects ON LimitationTypes.LimitationTypeTable=sysobjects.name AND 
	                                        LimitationTypes.LimitationTypeID=@TypeID
                                        INNER JOIN syscolumns ON sysobjects.id=syscolumns.id AND 
	                                        LimitationTypes.LimitationTypeField=syscolumns.name
                                        INNER JOIN systypes ON syscolumns.xtype=systypes.xtype";
                cmd.Parameters.AddWithValue("@TypeID", typeID);

                return !cmd.ExecuteScalar().Equals(DBNull.Value);
            }
        }

        /// <summary>
        /// Uses the same catalog join as IsText but compares the type name with "bit". If no row
        /// matches, ExecuteScalar yields null, which is not "bit", so the result is false. Status
        /// fields return false without a query.
        /// </summary>
        public static bool IsBitField(LimitationType type)
        {
            int typeID = type.LimitationTypeID;
            if (type.FieldName.Equals("Status", StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = conn;
                cmd.CommandText = @"SELECT systypes.name FROM LimitationTypes
                                        INNER JOIN sysobjects ON LimitationTypes.LimitationTypeTable=sysobjects.name AND 
	                                        LimitationTypes.LimitationTypeID=@TypeID
                                        INNER JOIN syscolumns ON sysobjects.id=syscolumns.id AND 
	                                        LimitationTypes.LimitationTypeField=syscolumns.name
                                        INNER JOIN systypes ON syscolumns.xtype=systypes.xtype";
                cmd.Parameters.AddWithValue("@TypeID", typeID);

                return "bit".Equals(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Rewrites the definition and where clause of an existing limitation using limit.Type as
        /// given, without reloading it. Two catalog lookups run for IsText, and two more run inside
        /// BuildWhereClause. A row count other than one is logged at info level without throwing.
        /// </summary>
        public static void Update(Limitation limit, string[] items)
        {
            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = conn;
                cmd.CommandText = @"UPDATE Limitations SET WhereClause=@WhereClause, Definition=@Definition WHERE LimitationID=@LimitationID";
                // The definition is built first, as on create: BuildWhereClause rewrites bit items.
                cmd.Parameters.AddWithValue("@Definition", BuildDefinitionString(items, IsText(limit.Type)));
                cmd.Parameters.AddWithValue("@WhereClause", BuildWhereClause(limit.Type, items));
                cmd.Parameters.AddWithValue("@LimitationID", limit.LimitationID);

                int rowsAffected = cmd.ExecuteNonQuery();
                if (1 == rowsAffected)
                {
                    myLog.InfoFormat("Successfully updated Limitation {0}.", limit.LimitationID);
                }
                else
                {
                    myLog.InfoFormat("Failed updating Limitation {0}; rows affected = {1}.", limit.LimitationID, rowsAffected);
                }
            }
        }

        /// <summary>
        /// Return a list of Net Object ids for the given limitation.  
        /// The strings returned will have the format <prefix>:<Primary Key ID>, eg. "N:291"
        /// </summary>
        /// <param name="limit"></param>
        /// <returns></returns> 
        public static string[] GetNetObjectIDs(Limitation limit)
        {
            // Maps the limitation's table to its ID column and prefix letter, then applies the
            // stored where clause as SQL text. For example, Nodes rows matching the clause give
            // strings such as "N:12". Only Nodes, Interfaces and Volumes are handled; any other
            // table name is logged and throws ArgumentException.
            string sql;
            if (limit.Type.TableName.Equals("Nodes", StringComparison.InvariantCultureIgnoreCase))
            {
                // varchar(10) holds the up to ten digits of a positive int ID.
                sql = string.Format(@"SELECT 'N:' + CAST(NodeID AS varchar(10)) FROM Nodes WHERE {0}", limit.WhereClause);
            }
            else if (limit.Type.TableName.Equals("Interfaces", StringComparison.InvariantCultureIgnoreCase))
            {
                sql = string.Format(@"SELECT 'I:' + CAST(InterfaceID AS varchar(10)) FROM Interfaces WHERE {0}", limit.WhereClause);
            }
            else if (limit.Type.TableName.Equals("Volumes", StringComparison.InvariantCultureIgnoreCase))
            {
                sql = string.Format(@"SELECT 'V:' + CAST(VolumeID AS varchar(10)) FROM Volumes WHERE {0}", limit.WhereClause);
            }
            else
            {
                myLog.ErrorFormat("Unrecognized table name for limitation: {0}.", limit.Type.TableName);
                throw new ArgumentException(string.Format("Unrecognized table name for limitation: {0}.", limit.Type.TableName));
            }
            
            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                List<string> results = new List<string>();
                while (reader.Read())
                {
                    // Values are returned in the order the database returns them; this query sets
                    // no ORDER BY.
                    results.Add(reader[0].ToString());
                }
                return results.ToArray();
            }
        }

        /// <summary>
        /// Returns the display names from the DB for the specified Limitation.
        /// </summary>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static string[] GetDisplayNames(Limitation limit)
        {
            // The branch is chosen by FieldName here, not by TableName as in GetNetObjectIDs. ID
            // fields return the caption or full name of each matching object. Any other field
            // returns the field's own distinct values.
            if (limit == null)
                throw new ArgumentNullException("limit");

            string sql = string.Empty;

            if (limit.Type.FieldName.Equals("NodeID", StringComparison.InvariantCultureIgnoreCase))
            {
                sql = "SELECT Caption FROM Nodes WHERE " + limit.WhereClause + "ORDER BY Caption";
            }
            else if (limit.Type.FieldName.Equals("InterfaceID", StringComparison.InvariantCultureIgnoreCase))
            {
                sql = "SELECT FullName FROM Interfaces WHERE " + limit.WhereClause + "ORDER BY FullName";
            }
            else if (limit.Type.FieldName.Equals("VolumeID", StringComparison.InvariantCultureIgnoreCase))
            {
                sql = "SELECT Caption FROM Volumes WHERE " + limit.WhereClause + "ORDER BY Caption";
            }
            else
            {
                // For example, field Vendor on table Nodes gives "SELECT Vendor FROM Nodes WHERE
                // ... GROUP BY Vendor ORDER BY Vendor", which returns one row per distinct vendor.
                sql = string.Format("SELECT {0} FROM {1} WHERE {2} GROUP BY {0} ORDER BY {0}", 
                    limit.Type.FieldName, limit.Type.TableName, limit.WhereClause);
            }

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                List<string> results = new List<string>();
                while (reader.Read())
                {
                    results.Add(reader[0].ToString());
                }
                return results.ToArray();
            }
        }

        /// <summary>
        /// Returns a list of Name/Value pairs for all of the available choices in the screen.
        /// </summary>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetNameValuePairs(Limitation limit)
        {
            // Lists every choice for the limitation's field and ignores its where clause, so a
            // selection control can offer all options. Node, interface and volume ID fields pair
            // each caption with its ID. The special cases need both table and field to match.
            string sql;
            if(limit.Type.TableName.Equals("Nodes", StringComparison.InvariantCultureIgnoreCase) && 
               limit.Type.FieldName.Equals("NodeID", StringComparison.InvariantCultureIgnoreCase))
            {
                //we need a special query for the nodes since the name field is named differently than the actual field name
                sql = @"SELECT Caption AS Name, NodeID AS Value FROM Nodes ORDER BY Caption";
            }
            else if (limit.Type.TableName.Equals("Interfaces", StringComparison.InvariantCultureIgnoreCase) &&
               limit.Type.FieldName.Equals("InterfaceID", StringComparison.InvariantCultureIgnoreCase))
            {
                //we need a special query for the interfaces since the name field is named differently than the actual field name
                sql = @"SELECT FullName AS Name, InterfaceID AS Value FROM Interfaces ORDER BY FullName";
            }
            else if (limit.Type.TableName.Equals("Volumes", StringComparison.InvariantCultureIgnoreCase) &&
               limit.Type.FieldName.Equals("VolumeID", StringComparison.InvariantCultureIgnoreCase))
            {
                //we need a special query for the Volumes since the name field is named differently than the actual field name
                sql = @"SELECT Caption AS Name, VolumeID AS Value FROM Volumes ORDER BY Caption";
            }
            else
            {
                // Name and Value are the same column here, so each distinct value maps to itself.
                // For example, Vendor "Cisco" gives "Cisco" → "Cisco".
                sql = string.Format("SELECT {0} AS Name, {0} AS Value FROM {1} GROUP BY {0} ORDER BY {0}", limit.Type.FieldName, limit.Type.TableName);
            }

            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                Dictionary<string, string> results = new Dictionary<string, string>();
                while (reader.Read())
                {
                    // Two nodes, interfaces or volumes with the same caption keep one entry, the
                    // last read.
                    results[reader["Name"].ToString()] = reader["Value"].ToString();
                }
                return results;
            }
        }

        #region Private Methods
        /// <summary>
        /// Builds a LimitationType from the current row. Method is trimmed and parsed ignoring
        /// case, so "checkbox " gives Checkbox; an unknown name throws from Enum.Parse. System is
        /// true only for exactly "Y".
        /// </summary>
        private static LimitationType GetLimitationTypeFromReader(IDataReader reader)
        {
            int typeID = Convert.ToInt32(reader["LimitationTypeID"]);
            string typeName = reader["LimitationTypeName"].ToString();
            string typeTable = reader["LimitationTypeTable"].ToString();
            string typeField = reader["LimitationTypeField"].ToString();
            LimitationMethod method = (LimitationMethod)Enum.Parse(typeof(LimitationMethod), reader["Method"].ToString().Trim(), true);
            bool system = reader["System"].ToString().Equals("Y") ? true : false;
            string description = reader["Description"].ToString();

            return new LimitationType(typeID, typeName, typeTable, typeField, method, system, description);
        }

        /// <summary>
        /// The type is fetched with a separate query for each limitation read.
        /// </summary>
        private static Limitation GetLimitationFromReader(IDataReader reader)
        {
            int limitID = Convert.ToInt32(reader["LimitationID"]);
            string[] definition = ParseLimitationDefinition(reader["Definition"].ToString());
            LimitationType type = GetLimitationTypeByID(Convert.ToInt32(reader["LimitationTypeID"]));
            string whereClause = reader["WhereClause"].ToString();

            return new Limitation(type, limitID, definition, whereClause);
        }

        /// <summary>
        /// Reverses BuildDefinitionString. It splits on ":;" and drops empty entries, trims each
        /// item, and removes one pair of surrounding single quotes. For example, "'Cisco':;'HP'"
        /// gives ["Cisco", "HP"], "1:;0" gives ["1", "0"], and an empty string gives an empty
        /// array.
        /// </summary>
        private static string[] ParseLimitationDefinition(string definition)
        {
            string[] items = definition.Split(new string[] { ":;" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < items.Length; i++)
            {
                items[i] = items[i].Trim();
                if (items[i].StartsWith("'") && items[i].EndsWith("'"))
                {
                    //text columns have 's around their values, so remove those
                    items[i] = items[i].Substring(1, items[i].Length - 2).Trim();
                }
            }

            return items;
        }

        /// <summary>
        /// Joins trimmed items with ":;" and wraps each item in single quotes when isText is set.
        /// For example, [" Cisco", "HP "] as text gives "'Cisco':;'HP'", and ["1", "0"] otherwise
        /// gives "1:;0". No items gives an empty string.
        /// </summary>
        private static string BuildDefinitionString(string[] items, bool isText)
        {
            string sep = string.Empty;
            StringBuilder sb = new StringBuilder();
            foreach (string item in items)
            {
                if (isText)
                {
                    sb.Append(sep).AppendFormat("'{0}'", item.Trim());
                }
                else
                {
                    sb.Append(sep).Append(item.Trim());
                }
                sep = ":;";
            }

            return sb.ToString();
        }

        /// <summary>
        /// Given the information for a Limitation builds the "where clause" for that limitation.  
        /// Handles the case where the items are bits by check for them being a boolean and setting them to one or zero;
        /// this is necessary because of the way that we create the select lists. 
        /// </summary>
        /// <param name="type"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        private static string BuildWhereClause(LimitationType type, string[] items)
        {
            // "1=1" matches every row, so a limitation with no items places no restriction.
            if (items.Length == 0)
            {
                return "1=1";
            }

            StringBuilder sb = new StringBuilder();
            string sep = string.Empty;
            // Each of these two flags costs one catalog query.
            bool isText = IsText(type);
            bool isBit = IsBitField(type);
            string formatString = "({0}.{1} {2} {3})";

            // Rewrites the caller's array in place: an empty item becomes "NULL", and text that
            // bool.TryParse accepts, whatever its case, becomes "1" or "0". Other items are left
            // as they are.
            if (isBit)
            {
                bool temp;
                for (int i = 0; i < items.Length; i++)
                {
                    if (string.IsNullOrEmpty(items[i]))
                    {
                        items[i] = "NULL";
                    }
                    else if (bool.TryParse(items[i], out temp))
                    {
                        items[i] = temp ? "1" : "0";
                    }
                }
            }

            // The outer parentheses keep the OR chain as one condition when the clause sits inside
            // a larger WHERE.
            sb.Append("(");
            foreach (string item in items)
            {
                // Text columns use LIKE so that % patterns work. A bit NULL needs IS, because "=
                // NULL" matches no row. Everything else uses "=".
                string op = isText ? "LIKE" : (isBit ? (item.Equals("NULL") ? "IS" : "=") : "=");
                // Values are quoted with embedded quotes doubled. For example, table Nodes, field
                // Vendor, text items ["Cisco%", "O'Neil"] give "((Nodes.Vendor LIKE 'Cisco%') OR
                // (Nodes.Vendor LIKE 'O''Neil'))". A bit NULL is the one value left unquoted, as
                // in "(Nodes.Flag IS NULL)".
                string value = (isBit && item.Equals("NULL")) ? item : "'" + item.Replace("'", "''") + "'";

                sb.Append(sep);
                sb.AppendFormat(formatString, type.TableName, type.FieldName, op, value);
                sep = " OR ";
            }
            sb.Append(")");

            return sb.ToString();
        }
        #endregion
    }
}
