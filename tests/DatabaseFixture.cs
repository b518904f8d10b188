using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using ValteMex.Orion.Common;
using Xunit;

// One collection at a time, the database one first: under Mono, the first read of a web
// configuration section outside a web host leaves only machine.config to the config system, so
// the connection string must be read before any test that touches System.Web.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VoipMonitor.Tests
{
	/// <summary>
	/// Starts the SQL Server stand-in on the port of the test config's connection string, loads the
	/// platform's schema script and creates the VoIP tables through the setup plug-in.
	/// </summary>
	public sealed class DatabaseFixture : IDisposable
	{
		public static readonly string Root = FindRoot();
		private readonly Process server;

		public DatabaseFixture()
		{
			string dataSource = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings[DatabaseFunctions.ConnectionStringName].ConnectionString).DataSource;
			string port = dataSource.Substring(dataSource.IndexOf(',') + 1);
			server = Process.Start(new ProcessStartInfo("dotnet", "\"" + Path.Combine(Root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll") + "\" " + port)
			{
				UseShellExecute = false,
				RedirectStandardOutput = true
			});
			try
			{
				string line = server.StandardOutput.ReadLine();
				if (line == null || !line.StartsWith("listening"))
					throw new InvalidOperationException("The SQL Server stand-in did not start: " + line);
				RunScript("ValteMex.Orion.Voip.Data/Database/OrionPlatform.sql");
				Setup.SetupPluginTests.Configure(1);
			}
			catch
			{
				server.Kill();
				throw;
			}
		}

		public static void RunScript(string path)
		{
			Execute(File.ReadAllText(Path.Combine(Root, path)));
		}

		/// <summary>Runs SQL with parameters given as name, value pairs; returns the first value.</summary>
		public static object Execute(string sql, params object[] parameters)
		{
			using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
			using (SqlCommand cmd = new SqlCommand(sql, conn))
			{
				for (int i = 0; i < parameters.Length; i += 2)
					cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1] ?? DBNull.Value);
				return cmd.ExecuteScalar();
			}
		}

		private static int lastNodeId = 1000;

		/// <summary>Adds a Cisco node at the address, with read and read-write communities.</summary>
		public static int AddNode(string ip, string port = "161", string community = "public", string rwCommunity = "private")
		{
			int id = ++lastNodeId;
			Execute(@"INSERT INTO Nodes (NodeID, IP_Address, AgentPort, SNMPVersion, Community, RWCommunity, Caption, Vendor, MachineType, DNS)
VALUES (@id, @ip, @port, 2, @community, @rw, @caption, 'Cisco', 'Router', '')",
				"id", id, "ip", ip, "port", port, "community", community, "rw", rwCommunity, "caption", "router" + id);
			return id;
		}

		public void Dispose()
		{
			server.Kill();
		}

		private static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "VoipMonitor.sln")))
				dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
			return dir;
		}
	}

	[CollectionDefinition("Database")]
	public class DatabaseCollection : ICollectionFixture<DatabaseFixture>, ICollectionFixture<RouterFixture> { }
}
