/*
 * Reads and writes rows of the Views table, opening a new connection for each call and disposing
 * the connection, command and reader before returning. The read methods hand every matching row to
 * a caller-supplied ViewsDALReadDelegate while the reader is open, so the caller decides what to
 * keep. Both InsertNew overloads run IsTitleUnique on their own command before inserting, and they
 * return the new row's identity value. Update rewrites a view's title and layout columns. Delete
 * removes the view's resources through ResourcesDAL before deleting the view row. The only shared
 * state is the static log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Web.DisplayTypes;
using ValteMex.Logging;

namespace ValteMex.Orion.Web.DAL
{
    public class ViewsDAL
    {
        private static Log myLog = new Log();

        /// <summary>
        /// Calls handler once for each row of the whole table. With no ORDER BY, rows come in
        /// whatever order the database returns them, and an empty table means handler is never
        /// called.
        /// </summary>
        public static void GetAllRecords(ViewsDALReadDelegate handler)
        {
            // ExecuteReader below runs without an Open call, so the returned connection must
            // already be open; the using block closes it even when the handler throws.
            using (SqlConnection cn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "SELECT * FROM Views";
                    cmd.Connection = cn;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The handler gets the live reader, not a copy, so it must pull the
                            // values it needs during this call; the next Read moves the reader to
                            // another row.
                            handler(reader);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives handler at most one row, the first one the query returns for viewID. When no row
        /// matches, it logs a warning and returns without calling handler, so callers get no
        /// exception and must notice the missing row themselves.
        /// </summary>
        public static void GetRecordByViewID(int viewID, ViewsDALReadDelegate handler)
        {
            using (SqlConnection cn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "SELECT * FROM Views WHERE ViewID=@ViewID";
                    cmd.Parameters.AddWithValue("@ViewID", viewID);
                    cmd.Connection = cn;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            handler(reader);
                        }
                        else
                        {
                            myLog.WarnFormat("No views found with ViewID={0}", viewID);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// viewType is a LIKE pattern, not an exact value: wildcards such as % and _ pass through,
        /// so "Node%" would match every type starting with Node. RTRIM first drops trailing spaces
        /// from the stored ViewType, so an exact pattern still matches a blank-padded value.
        /// </summary>
        public static void GetRecordsByViewType(string viewType, ViewsDALReadDelegate handler)
        {
            using (SqlConnection cn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.CommandText = "SELECT * FROM Views WHERE RTRIM(ViewType) LIKE @ViewType";
                    cmd.Parameters.AddWithValue("@ViewType", viewType);
                    cmd.Connection = cn;
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            handler(reader);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a view with an explicit column layout and returns its new ViewID. The uniqueness
        /// check compares the trimmed title, while the row stores viewTitle exactly as passed. A
        /// duplicate title throws ArgumentException before any insert runs.
        /// </summary>
        public static int InsertNew(string viewTitle, string viewType, int columns, int column1width, int column2width, int column3width, bool system, bool customizable, int limitationID)
        {
            using (SqlConnection cn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = cn;

                    // enforce unique titles
                    if (false == IsTitleUnique(viewTitle, cmd))
                    {
                        throw new ArgumentException("View title is not unique.", "viewTitle");
                    }

                    // IsTitleUnique shares this command and leaves its @ViewTitle parameter
                    // attached; without the Clear, the insert below would add @ViewTitle a second
                    // time.
                    cmd.Parameters.Clear();
                    cmd.CommandText = @"INSERT INTO Views 
                                       ( ViewTitle,  ViewType,  Columns,  Column1Width,  Column2Width,  Column3Width,  System,  Customizable,  LimitationID) 
                                VALUES (@ViewTitle, @ViewType, @Columns, @Column1Width, @Column2Width, @Column3Width, @System, @Customizable, @LimitationID) ";
                    cmd.Parameters.AddWithValue("@ViewTitle", viewTitle);
                    cmd.Parameters.AddWithValue("@ViewType", viewType);
                    cmd.Parameters.AddWithValue("@Columns", columns);
                    cmd.Parameters.AddWithValue("@Column1Width", column1width);
                    cmd.Parameters.AddWithValue("@Column2Width", column2width);
                    cmd.Parameters.AddWithValue("@Column3Width", column3width);
                    // The two flags are stored as the strings "Y" and "N".
                    cmd.Parameters.AddWithValue("@System", (system ? "Y" : "N"));
                    cmd.Parameters.AddWithValue("@Customizable", (customizable ? "Y" : "N"));
                    cmd.Parameters.AddWithValue("@LimitationID", limitationID);

                    int rowsAffected = cmd.ExecuteNonQuery();
                    // Any row count other than one is logged and turned into
                    // InvalidOperationException, so the caller never receives an ID for a failed
                    // insert.
                    if (1 == rowsAffected)
                    {
                        // Return the ID of the new record
                        cmd.Parameters.Clear();
                        // @@IDENTITY gives the last identity value generated on this connection,
                        // which Convert.ToInt32 turns into the returned ViewID.
                        cmd.CommandText = "SELECT @@IDENTITY";
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                    else
                    {
                        myLog.ErrorFormat("Failure inserting new view.  Rows affected: {0}", rowsAffected);
                        throw new InvalidOperationException("Failure creating new View record.");
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same steps as the overload above, but writes only the title, the type and the
        /// two flags; Columns, the widths and LimitationID are left to the table's handling of
        /// omitted columns.
        /// </summary>
        public static int InsertNew(string viewTitle, string viewType, bool system, bool customizable, int limitationID)
        {
            using (SqlConnection cn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = cn;

                    // enforce unique titles
                    if (false == IsTitleUnique(viewTitle, cmd))
                    {
                        throw new ArgumentException("View title is not unique.", "viewTitle");
                    }

                    cmd.Parameters.Clear();
                    cmd.CommandText = @"INSERT INTO Views 
                                       ( ViewTitle,  ViewType,  System,  Customizable) 
                                VALUES (@ViewTitle, @ViewType, @System, @Customizable) ";
                    cmd.Parameters.AddWithValue("@ViewTitle", viewTitle);
                    cmd.Parameters.AddWithValue("@ViewType", viewType);
                    cmd.Parameters.AddWithValue("@System", (system ? "Y" : "N"));
                    cmd.Parameters.AddWithValue("@Customizable", (customizable ? "Y" : "N"));

                    int rowsAffected = cmd.ExecuteNonQuery();
                    if (1 == rowsAffected)
                    {
                        // Return the ID of the new record
                        cmd.Parameters.Clear();
                        cmd.CommandText = "SELECT @@IDENTITY";
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                    else
                    {
                        myLog.ErrorFormat("Failure inserting new view.  Rows affected: {0}", rowsAffected);
                        throw new InvalidOperationException("Failure creating new View record.");
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites the title, column count, widths and LimitationID of the row whose ViewID
        /// matches vInfo; ViewType, System and Customizable are not changed here. A zero ViewID is
        /// rejected before any connection is opened.
        /// </summary>
        public static void Update(ViewInfo vInfo)
        {
            if (vInfo == null)
                throw new ArgumentNullException("vInfo");
            if (vInfo.ViewID == 0)
                throw new ArgumentException("ViewID must be nonzero.");

            using (SqlConnection cn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = cn;

                    cmd.CommandText = @"UPDATE Views SET ViewTitle=@ViewTitle, Columns=@Columns, Column1Width=@Col1Width,
                                                         Column2Width=@Col2Width, Column3Width=@Col3Width, LimitationID=@LimID
                                                     WHERE ViewID=@ViewID";
                    // The title is trimmed before it is stored; a null ViewTitle makes this line
                    // throw NullReferenceException.
                    cmd.Parameters.AddWithValue("@ViewTitle", vInfo.ViewTitle.Trim());
                    cmd.Parameters.AddWithValue("@Columns", vInfo.ColumnCount);
                    cmd.Parameters.AddWithValue("@Col1Width", vInfo.Column1Width);
                    cmd.Parameters.AddWithValue("@Col2Width", vInfo.Column2Width);
                    cmd.Parameters.AddWithValue("@Col3Width", vInfo.Column3Width);
                    cmd.Parameters.AddWithValue("@LimID", vInfo.LimitationID);
                    cmd.Parameters.AddWithValue("@ViewID", vInfo.ViewID);
                    // The affected-row count is not checked, so an unmatched ViewID updates
                    // nothing and raises no error.
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Removes the view's resources first, with one ResourcesDAL.Delete call each, and then the
        /// view row. These are separate calls with no shared transaction, so a failure partway
        /// through leaves the resources already deleted.
        /// </summary>
        public static void Delete(int viewID)
        {
            // Delete all resources in this view
            List<int> resources = new List<int>();
            ResourcesDALReadDelegate handler = delegate(IDataReader reader)
            {
                resources.Add(Convert.ToInt32(reader["ResourceID"]));
            };
            // The IDs are only collected inside the handler; the deletions run after this read has
            // returned.
            ResourcesDAL.GetRecordsByViewID(viewID, handler);
            foreach (int resourceID in resources)
            {
                ResourcesDAL.Delete(resourceID);
            }
            
            // Now delete this view
            using (SqlConnection cn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = cn;
                    cmd.CommandText = "DELETE FROM Views WHERE ViewID=@ViewID";
                    cmd.Parameters.AddWithValue("@ViewID", viewID);
                    int rowsAffected = cmd.ExecuteNonQuery();
                    // A count other than one, such as zero for an unknown viewID, is only logged
                    // at debug level, and the method still returns normally.
                    if (1 != rowsAffected)
                    {
                        myLog.DebugFormat("Error occurred while attempting to delete view {0}, rows affected = {1}", viewID, rowsAffected);
                    }
                }
            }
        }

        private static bool IsTitleUnique(string viewTitle, SqlCommand cmd)
        {
            cmd.CommandText = "SELECT Count(ViewTitle) FROM Views WHERE ViewTitle = @ViewTitle";
            cmd.Parameters.AddWithValue("@ViewTitle", viewTitle.Trim());
            
            int count = Convert.ToInt32(cmd.ExecuteScalar());
            if (0 == count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
