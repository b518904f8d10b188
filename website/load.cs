// Runs each SQL file as one batch against the OrionDatabase connection string of the config file
// named first (run with Mono's csharp: csharp load.cs -- CONFIG FILE...).
LoadAssembly("System.Data");
using System.Data.SqlClient;
using System.IO;
using System.Xml;

XmlDocument config = new XmlDocument();
config.Load(Args[0]);
using (SqlConnection connection = new SqlConnection(config.SelectSingleNode("/configuration/connectionStrings/add[@name='OrionDatabase']/@connectionString").Value))
{
	connection.Open();
	foreach (string file in Args.Skip(1))
	{
		using (SqlCommand command = new SqlCommand(File.ReadAllText(file), connection))
			command.ExecuteNonQuery();
	}
}
