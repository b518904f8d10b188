// Stand-in for the setup wizard's plug-in SDK (ValteMex.ConfigurationWizard.*) that the VoIP setup
// plug-in derives from and calls; only the members it uses, plus what a host needs to drive it.
// ModuleHelper.ConfigureDatabase really runs the schema file against the database; the website and
// service steps only say through the log what they would do (no IIS or service manager here).
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using ValteMex.Orion.Common;

namespace ValteMex.ConfigurationWizard.Common
{
	public enum LogType { Log, Info }

	public enum ComponentType { Database, Web, Service }

	public delegate void ConfigurationProgressDelegate(string message, int step, int steps);

	public delegate void ConfigurationLogDelegate(string message, LogType type);

	public interface IHostInfo
	{
		/// <summary>The wizard's folder, ending with a path separator.</summary>
		string ApplicationPath { get; }
	}

	public interface IOrionConfigHost
	{
		IHostInfo Info { get; }
	}

	public interface IComponentInfo
	{
		int ComponentId { get; }
		string Name { get; }
		string Description { get; }
		ComponentType Type { get; }
	}

	public interface IPluginInfo
	{
		int ModuleId { get; }
		string Name { get; }
		string Description { get; }
		IList<IComponentInfo> GetComponents();
	}

	/// <summary>What the wizard calls on a plug-in.</summary>
	public interface IOrionConfigPlugin
	{
		IPluginInfo Info { get; }
		void Configure(IOrionConfigHost host, IComponentInfo component, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log);
	}
}

namespace ValteMex.ConfigurationWizard.Plugin.Common
{
	using ValteMex.ConfigurationWizard.Common;

	public class ComponentInfo : IComponentInfo
	{
		public ComponentInfo(int componentId, string name, string description, ComponentType type)
		{
			ComponentId = componentId;
			Name = name;
			Description = description;
			Type = type;
		}

		public int ComponentId { get; }
		public string Name { get; }
		public string Description { get; }
		public ComponentType Type { get; }
	}

	public class PluginInfo : IPluginInfo
	{
		private readonly List<IComponentInfo> components = new List<IComponentInfo>();

		public PluginInfo(int moduleId, string name, string description)
		{
			ModuleId = moduleId;
			Name = name;
			Description = description;
		}

		public int ModuleId { get; }
		public string Name { get; }
		public string Description { get; }

		public IList<IComponentInfo> GetComponents()
		{
			return components;
		}
	}

	public abstract class OrionConfigPlugin : IOrionConfigPlugin
	{
		public IPluginInfo Info
		{
			get { return GetPluginInfo(); }
		}

		public void Configure(IOrionConfigHost host, IComponentInfo component, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log)
		{
			DoConfigure(host, component, progress, log);
		}

		protected abstract void DoConfigure(IOrionConfigHost host, IComponentInfo component, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log);

		protected abstract IPluginInfo GetPluginInfo();
	}

	public static class ModuleHelper
	{
		/// <summary>
		/// Runs the schema file as one batch; an empty connection string means the platform's own
		/// database.
		/// </summary>
		public static void ConfigureDatabase(IOrionConfigHost host, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log, string connectionString, string schemeFile, string webBackupFile)
		{
			progress("Creating the database tables from " + Path.GetFileName(schemeFile), 1, 2);
			using (SqlConnection conn = connectionString == "" ? DatabaseFunctions.OpenNewDatabaseConnection() : new SqlConnection(connectionString))
			using (SqlCommand cmd = new SqlCommand(File.ReadAllText(schemeFile), conn))
			{
				if (conn.State != System.Data.ConnectionState.Open)
					conn.Open();
				cmd.ExecuteNonQuery();
			}
			log("Database configured from " + schemeFile, LogType.Info);
			log("Would restore the website settings from " + webBackupFile, LogType.Log);
			progress("Database configured", 2, 2);
		}

		public static void ConfigureWebsite(IOrionConfigHost host, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log, string applicationName, string webArchive, string iisBackup)
		{
			log(string.Format("Would unpack {0} into the IIS application {1} and restore {2}", webArchive, applicationName, iisBackup), LogType.Log);
			progress("Website configured", 5, 5);
		}
	}

	public static class ServiceProcessor
	{
		public static bool InstallDotNetService(ConfigurationLogDelegate log, string path, string displayName, string serviceName, string executable)
		{
			log(string.Format("Would install the Windows service {0} ({1}) running {2}", serviceName, displayName, path + executable), LogType.Log);
			return true;
		}
	}
}
