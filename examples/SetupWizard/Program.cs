// Does the setup wizard's part for the VoIP plug-in: creates it and configures each of its
// components in turn, printing the progress and log lines.
using System;
using System.IO;
using ValteMex.ConfigurationWizard.Common;
using ValteMex.ConfigurationWizard.Plugin.VoIP;

class Program : IOrionConfigHost, IHostInfo
{
	public IHostInfo Info { get { return this; } }
	public string ApplicationPath { get { return Path.GetDirectoryName(typeof(Program).Assembly.Location) + Path.DirectorySeparatorChar; } }

	static void Main()
	{
		IOrionConfigPlugin plugin = VoIPPluginFactory.CreatePlugin();
		foreach (IComponentInfo component in plugin.Info.GetComponents())
		{
			Console.WriteLine("== {0} ({1})", component.Name, component.Type);
			plugin.Configure(new Program(), component,
				(message, step, steps) => Console.WriteLine("[{0}/{1}] {2}", step, steps, message),
				(message, type) => Console.WriteLine("{0}: {1}", type, message));
		}
	}
}
