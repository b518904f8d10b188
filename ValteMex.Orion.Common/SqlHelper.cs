/*
 * Builds commands and runs them, choosing on each call between the connection the caller attached
 * and a fresh one from DatabaseFunctions. A fresh connection is closed when the call ends, except
 * for readers. For a reader, CommandBehavior.CloseConnection ties the connection to the reader, so
 * the caller must dispose the reader.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ValteMex.Orion.Common
{
	/// <summary>Runs commands on the platform's database. A command without an open connection
	/// gets a new one for the call: a reader keeps it until the reader is disposed.</summary>
	public static class SqlHelper
	{
		public static SqlCommand GetTextCommand(string sql)
		{
			return new SqlCommand(sql) { CommandType = CommandType.Text };
		}

		public static SqlCommand GetStoredProcCommand(string name)
		{
			return new SqlCommand(name) { CommandType = CommandType.StoredProcedure };
		}

		public static IDataReader ExecuteReader(SqlCommand cmd)
		{
			if (HasOpenConnection(cmd))
				return cmd.ExecuteReader();
			cmd.Connection = DatabaseFunctions.OpenNewDatabaseConnection();
			// Closing the reader closes this connection; without CloseConnection, each reader
			// would leave its connection open.
			return cmd.ExecuteReader(CommandBehavior.CloseConnection);
		}

		public static int ExecuteNonQuery(SqlCommand cmd)
		{
			if (HasOpenConnection(cmd))
				return cmd.ExecuteNonQuery();
			// The using disposes the connection assigned to cmd. cmd still points at it, now
			// closed, so a later call with the same command opens another one.
			using (cmd.Connection = DatabaseFunctions.OpenNewDatabaseConnection())
				return cmd.ExecuteNonQuery();
		}

		public static object ExecuteScalar(SqlCommand cmd)
		{
			if (HasOpenConnection(cmd))
				return cmd.ExecuteScalar();
			using (cmd.Connection = DatabaseFunctions.OpenNewDatabaseConnection())
				return cmd.ExecuteScalar();
		}

		public static IList<string> GetAllColumnNames(string table)
		{
			List<string> names = new List<string>();
			// Looks the table up in the system catalog by name and returns its columns in column
			// order. A table that does not exist gives an empty list.
			using (SqlCommand cmd = GetTextCommand("SELECT c.name FROM syscolumns c INNER JOIN sysobjects o ON c.id = o.id WHERE o.name = @table ORDER BY c.colid"))
			{
				cmd.Parameters.AddWithValue("@table", table);
				using (IDataReader reader = ExecuteReader(cmd))
					while (reader.Read())
						names.Add(reader.GetString(0));
			}
			return names;
		}

		private static bool HasOpenConnection(SqlCommand cmd)
		{
			// A connection that is attached but not open counts as absent and is replaced rather
			// than opened.
			return cmd.Connection != null && cmd.Connection.State == ConnectionState.Open;
		}
	}
}
