/*
 * Reads SQL Server facts for display: space used per table and for the whole database, the server
 * version text and the sorted list of base tables. Each method opens its own command and reader
 * through SqlHelper. Values are returned as text, exactly as the server formats them. NULL or
 * non-string values leave the default outputs in place instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Voip.Data
{
	public class DatabaseStats
	{
		#region Constants for column selects from DB and columns of returned datatable to store table info
		const string columnTableType = "TABLE_TYPE";
		const string columnColumnName = "COLUMN_NAME";
		const string columnIsNullable = "IS_NULLABLE";
		const string columnDataType = "DATA_TYPE";
		const string columnCharacterMaximumLength = "CHARACTER_MAXIMUM_LENGTH";
		const string columnCharacterNumericPrecision = "NUMERIC_PRECISION";
		#endregion Constants for column selects from DB and columns of returned datatable to store table info

		/// <summary>
		/// The fixed schema version that VoipSchemaVersion exposes.
		/// </summary>
		const string voipSchemaVersion = "1.0";

		/// <summary>
		/// Runs sp_spaceused for one table and copies its text columns, such as a row count or a
		/// size like "5 KB". If no row comes back or Data is NULL, all three outputs stay empty. If
		/// several rows qualify, the last one wins.
		/// </summary>
		public static void GetTableSpaceData(string tableName, out string rows, out string usedByData, out string usedByIndexes)
		{
			rows = string.Empty;
			usedByData = string.Empty;
			usedByIndexes = string.Empty;
			using (var cmd = SqlHelper.GetStoredProcCommand("sp_spaceused"))
			{
				cmd.Parameters.AddWithValue("objname", tableName);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						if (reader["Data"] is string)
						{
							rows = (string)reader["Rows"];
							usedByData = (string)reader["Data"];
							usedByIndexes = (string)reader["Index_Size"];
						}
					}
				}
			}
		}

		public static void GetDatabaseSpaceData(out string databaseSize, out string unallocatedSpace)
		{
			databaseSize = "unknown";
			unallocatedSpace = "unknown";
			// Make and add the columns for the data table
			DataTable dataTableSpaceUsed = new DataTable();
			dataTableSpaceUsed.Columns.Add("database_size");
			dataTableSpaceUsed.Columns.Add("unallocated space");


			// Without objname, sp_spaceused reports on the current database. Only the first result
			// row is read, because it holds database_size and unallocated space.
			using (var cmd = SqlHelper.GetStoredProcCommand("sp_spaceused"))
			{
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						// Both outputs stay "unknown" when no row comes back or the size is NULL.
						if (reader["database_size"] is string)
						{
							databaseSize = (string)reader["database_size"];
							unallocatedSpace = (string)reader["unallocated space"];
						}
					}
				}
			}
		}

		public static string GetDatabaseVersion()
		{
			const string columnName = "Version";
			// @@Version yields the full server version text. An empty reader or a non-string value
			// gives an empty string.
			string sql = @"SELECT @@Version as " + columnName;
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						if (reader[columnName] is string)
							return (string)reader[columnName];
					}
					return string.Empty;
				}
			}

		}

		public static List<string> GetAllTables()
		{
			List<string> tables = new List<string>();
			// The TABLE_TYPE filter leaves out views, and the names come back sorted. NULL names
			// are skipped.
			string sql = "Select TABLE_NAME From INFORMATION_SCHEMA.TABLES WHERE TABLE_TYPE='BASE TABLE' Order by TABLE_NAME";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					while (reader.Read())
					{
						if (reader["TABLE_NAME"] is string)
						{
							tables.Add((string)reader["TABLE_NAME"]);
						}
					}
				}
			}
			return tables;
		}

		public static string VoipSchemaVersion
		{
			get { return voipSchemaVersion; }
		}
	}
}
