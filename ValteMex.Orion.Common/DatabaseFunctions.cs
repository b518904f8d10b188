using System.Configuration;
using System.Data.SqlClient;

namespace ValteMex.Orion.Common
{
	/// <summary>Connections to the platform's database, whose connection string is the
	/// "OrionDatabase" entry of the program's config file, read once.</summary>
	public static class DatabaseFunctions
	{
		public const string ConnectionStringName = "OrionDatabase";

		private static readonly string connectionString = ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString;

		/// <summary>Opens a new connection; the caller disposes it.</summary>
		public static SqlConnection OpenNewDatabaseConnection()
		{
			SqlConnection conn = new SqlConnection(connectionString);
			conn.Open();
			return conn;
		}
	}
}
