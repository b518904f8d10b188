/*
 * Configures the VoIP Monitor module in steps the host runs one component at a time: the component
 * id passed to DoConfigure selects database setup, website setup, or installation of the monitor
 * service. Website setup first registers a COM interop DLL with regasm when that DLL is present.
 * All file locations are built from the host's application path, and most of the work is handed to
 * ModuleHelper and ServiceProcessor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using ValteMex.ConfigurationWizard.Common;
using ValteMex.ConfigurationWizard.Plugin.Common;

namespace ValteMex.ConfigurationWizard.Plugin.VoIP
{
    class VoIPPlugin : OrionConfigPlugin
    {
		/// <summary>
		/// Relative to the host application path, which is joined to it by plain string
		/// concatenation.
		/// </summary>
		private const string ServiceExecutable = @"VoIP Monitor\ValteMex.Orion.Voip.Service.exe";
        private const string VoIPCOMInterop = @"VoIP Monitor\VoipCOMInterop.dll";
        private const int MODULE_ID = 3;
        private IPluginInfo info;
        /// <summary>
        /// Used two ways: prefixed with the application path as the database backup file, and
        /// passed as a bare file name as the website's IIS backup.
        /// </summary>
        private string npmWebBackupFile = "VoIP Monitor Initial Configuration.NPMWebBackup";

        public VoIPPlugin()
        {
            info = new VoIPPluginInfo(MODULE_ID, "VoIP Monitor", "This module configures VoIP Monitor application.");
        }

        protected override void DoConfigure(IOrionConfigHost host, IComponentInfo component, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log)
        {
            // These ids must match those registered in VoIPPluginInfo (1 database, 2 website, 3
            // service); any other id throws.
            switch (component.ComponentId)
            {
                case 1:
                    ConfigureDatabase(host, progress, log);
                    break;
                case 2:
                    ConfigureWebsite(host, progress, log); ;
                    break;
                case 3:
                    ConfigureVoIP(host, progress, log);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("component.ComponentId");
            }
        }

        protected override IPluginInfo GetPluginInfo()
        {
            return info;
        }

        #region Database
        private void ConfigureDatabase(IOrionConfigHost host, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log)
        {
            string connectionString = "";

            // Plain concatenation, so ApplicationPath needs a trailing separator: "C:\App\" gives
            // "C:\App\VoIPDatabaseScheme.dbConfig", but "C:\App" would give
            // "C:\AppVoIPDatabaseScheme.dbConfig".
            string nodeDatabaseScheme = host.Info.ApplicationPath + @"VoIPDatabaseScheme.dbConfig";
            string npmWebBackup = host.Info.ApplicationPath + npmWebBackupFile;

            ModuleHelper.ConfigureDatabase(host, progress, log, connectionString, nodeDatabaseScheme, npmWebBackup);
        }
        #endregion

        #region Website
        private void ConfigureWebsite(IOrionConfigHost host, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log)
        {
            progress("Installing the .NET component for VoIP website, if it exists ...", 1, 5);
            // The bool result is ignored, so a registration failure shows up only in the log and
            // website setup still continues.
            InstallCOMInterop(host.Info.ApplicationPath, log);

            const string applicationName = "VoIP";
            const string webArchive = "VoIPMonitor-WebSite.zip";
            string iisBackup = npmWebBackupFile;
			
            ModuleHelper.ConfigureWebsite(host, progress, log, applicationName, webArchive, iisBackup);
        }

        /// <summary>
        /// Returns true both when the DLL is absent (nothing to register) and after regasm exits,
        /// whatever its exit code; returns false only when starting or waiting on regasm throws.
        /// </summary>
        private bool InstallCOMInterop(string path, ConfigurationLogDelegate log)
        {
            string dllPath = path + VoIPCOMInterop;
            if (File.Exists(dllPath))
            {
                // Takes regasm.exe from the directory of the CLR running the wizard, so the DLL is
                // registered against that runtime.
                string runtimeDirectory = RuntimeEnvironment.GetRuntimeDirectory();
                string regasmLocation = Path.Combine(runtimeDirectory, "regasm.exe");

                Process process = new Process();

                process.StartInfo.FileName = regasmLocation;
                // The path is quoted because "VoIP Monitor" contains a space; /codebase records
                // the DLL's file location so COM can load it from there.
                process.StartInfo.Arguments = string.Format("\"{0}\" /codebase", dllPath);

                try
                {
                    process.Start();
                    process.WaitForExit();
                    return true;
                }
                catch (Exception e)
                {
                    log.Invoke("The wizard was unable to install VoIPComInterop.dll " + e.Message, LogType.Log);
                    return false;
                }
                finally
                {
                    process.Dispose();
                }
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region VoIP
        private void ConfigureVoIP(IOrionConfigHost host, ConfigurationProgressDelegate progress, ConfigurationLogDelegate log)
        {
            // The install outcome is logged rather than thrown, so progress always reaches 100
            // even when the service install fails.
            progress("Installing ValteMex VoIP Monitor", 0, 100);
            if (InstallVoIPService(log, host.Info.ApplicationPath))
                log.Invoke("VoIP Monitor service has been installed.", LogType.Info);
            else
                log.Invoke("Could not install VoIP Monitor service.", LogType.Log);

            progress("Finished installing ValteMex VoIP Monitor", 100, 100);
        }

        private bool InstallVoIPService(ConfigurationLogDelegate log, string path)
        {
            // Passes the two service names along with an executable path that is relative to path.
            return ServiceProcessor.InstallDotNetService(log, path, "ValteMex VoIP Monitor Service", "VoipMonitorService", ServiceExecutable);
        }
        #endregion
    }
}
