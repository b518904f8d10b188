using System.Configuration;
using System.Data.SqlClient;

namespace ValteMex.Orion.Common
{
	/// <summary>Connections to the platform's database, whose connection string is the
	/// "OrionDatabase" entry of the program's config file.</summary>
	public static class DatabaseFunctions
	{
		public const string ConnectionStringName = "OrionDatabase";

		/// <summary>Opens a new connection; the caller disposes it.</summary>
		public static SqlConnection OpenNewDatabaseConnection()
		{
			SqlConnection conn = new SqlConnection(ConfigurationManager.ConnectionStrings[ConnectionStringName].ConnectionString);
			conn.Open();
			return conn;
		}
	}
}
