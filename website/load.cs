// Runs each SQL file named after "--" as one batch against the OrionDatabase connection string of
// web.config (run with Mono's csharp from the site folder: csharp load.cs -- FILE...).
LoadAssembly("System.Data");
using System.Data.SqlClient;
using System.IO;
using System.Xml;

XmlDocument config = new XmlDocument();
config.Load("web.config");
using (SqlConnection connection = new SqlConnection(config.SelectSingleNode("/configuration/connectionStrings/add[@name='OrionDatabase']/@connectionString").Value))
{
	connection.Open();
	foreach (string file in Args)
	{
		using (SqlCommand command = new SqlCommand(File.ReadAllText(file), connection))
			command.ExecuteNonQuery();
	}
}
