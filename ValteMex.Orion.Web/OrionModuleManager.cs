/*
 * Discovers the modules under the /Orion web folder and keeps static registries built from their
 * config files. Initialize must run inside an HTTP request, because each step maps the folder
 * through HttpContext.Current. Each step rescans the subfolders, and a subfolder counts only when
 * it holds a file named after itself with a .config extension. The steps fill, in order, the
 * module table, the profile plugins and user property descriptions, the view types, the NetObject
 * types and the config pages, and then initialize the resource hosts. Most public getters call the
 * license check before reading these shared static collections.
 */
using System;
using System.Collections.Generic;
using SWIO = System.IO;
using System.Web;
using System.Diagnostics;
using System.Reflection;
using System.Xml;
using ValteMex.Logging;

namespace ValteMex.Orion.Web
{
	public class OrionModuleManager
	{
		private static bool                          _initialized;
		private static Log                           myLog = new Log();
		private static ProfilePluginCollection       _profilePlugins;
		/// <summary>
		/// Keyed by folder name, using the default case-sensitive comparer.
		/// </summary>
		private static Dictionary<string, OrionModule> _modules = new Dictionary<string, OrionModule>();
		private static PropertyInfoCollection        _allUserPropertyInfo;
		private static List<ConfigPage>              _configPages = new List<ConfigPage>();

		public static ProfilePluginCollection ProfilePlugins
		{
			get
			{
				Licensing.Instance.CheckLicense();
				return _profilePlugins;
			}
		}
		public static bool IsInitialized
		{
			get
			{
				Licensing.Instance.CheckLicense();
				return _initialized;
			}
		}

		public static void Initialize()
		{
			InitModules();
			InitProfilePlugins();
			InitViewTypes();
			InitNetObjectTypeFactory();
			InitConfigPages();
			ResourceHostManager.Initialize();

			// This flag is set last, so it stays false if any step above throws. A second call
			// rebuilds the plugins, property info and config pages, while module entries are
			// overwritten by folder name.
			_initialized = true;
		}

		public static string GetTitle( string moduleID )
		{
			Licensing.Instance.CheckLicense();

			// The lookup is case-sensitive and throws KeyNotFoundException for an unknown module
			// ID, unlike the case-insensitive matching in the other per-module filters.
			return _modules[moduleID].Title;
		}

		public static IEnumerable<OrionModule> GetModules()
		{
			Licensing.Instance.CheckLicense();

			return _modules.Values;
		}

		public static PropertyInfoCollection GetUserPropertyInfo()
		{
			Licensing.Instance.CheckLicense();

			return _allUserPropertyInfo;
		}

		public static PropertyInfoCollection GetModuleUserPropertyInfo( string moduleID )
		{
			Licensing.Instance.CheckLicense();

			// Builds a new collection on each call, holding only the properties whose ModuleID
			// matches while ignoring case. The result is empty when none match.
			List<PropertyInfo> props = new List<PropertyInfo>();
			foreach ( PropertyInfo prop in _allUserPropertyInfo )
			{
				if ( prop.ModuleID.Equals( moduleID, StringComparison.InvariantCultureIgnoreCase ) )
					props.Add( prop );
			}

			return new PropertyInfoCollection( props );
		}

		public static PropertyInfo GetPropertyInfo( string propertyName )
		{
			foreach ( PropertyInfo propInfo in _allUserPropertyInfo )
			{
				// Matches a qualified name of the form ModuleID.Name exactly, case included. For
				// example, ModuleID "Orion" with Name "Foo" matches only "Orion.Foo". Returns null
				// when nothing matches.
				if ( propertyName == string.Format( "{0}.{1}", propInfo.ModuleID, propInfo.Name ) )
					return propInfo;
			}

			return null;
		}

		public static IEnumerable<ConfigPage> GetConfigPages()
		{
			Licensing.Instance.CheckLicense();

			// Returns a copy, so callers can't change the shared list.
			return new List<ConfigPage>( _configPages );
		}

		public static IEnumerable<ConfigPage> GetConfigPagesByModule( string moduleID )
		{
			Licensing.Instance.CheckLicense();

			List<ConfigPage> pages = new List<ConfigPage>();
			
			foreach ( ConfigPage page in _configPages )
			{
				if ( page.ModuleID.Equals( moduleID, StringComparison.InvariantCultureIgnoreCase ) )
					pages.Add( page );
			}

			return pages;
		}

		private static void InitModules()
		{
			string path = HttpContext.Current.Server.MapPath( "/Orion" );

			foreach ( string modulePath in SWIO.Directory.GetDirectories( path ) )
			{
				SWIO.DirectoryInfo moduleRoot = new System.IO.DirectoryInfo( modulePath );
				XmlDocument moduleConfig = new XmlDocument();
				// For example, a folder /Orion/Foo is used only if it contains Foo.config.
				string moduleConfigPath = modulePath + "\\" + moduleRoot.Name + ".config";

				// We only care about folders with .config files.
				if ( !System.IO.File.Exists( moduleConfigPath ) )
					continue;

				moduleConfig.Load( moduleConfigPath );
				OrionModule module = new OrionModule();
				module.Name = moduleRoot.Name;

				// The moduleTitle and homePage elements are required. Without either one, the
				// access that follows throws, nothing here catches it, and Initialize stops before
				// the later steps. The version and shortTitle elements are optional, but a version
				// string that Version can't parse also throws.
				XmlNode node = moduleConfig.SelectSingleNode( "configuration/moduleTitle" );
				module.Title = node.InnerText;

				XmlNode versionNode = moduleConfig.SelectSingleNode( "configuration/version" );
				if ( versionNode != null )
					module.Version = new Version( versionNode.InnerText );

				XmlNode shortTitleNode = moduleConfig.SelectSingleNode("configuration/shortTitle");
				if ( shortTitleNode != null )
                    module.ShortTitle = shortTitleNode.InnerText;

				XmlNode homepageNode = moduleConfig.SelectSingleNode("configuration/homePage");
				// The pagePath attribute of homePage becomes HomePage. XmlElement.GetAttribute
				// returns an empty string when that attribute is absent.
				module.HomePage = ((XmlElement)homepageNode).GetAttribute("pagePath");

				_modules[module.Name] = module;
			}
		}

		private static void InitProfilePlugins()
		{
			List<IProfilePlugin> profilePlugins = new List<IProfilePlugin>();
			List<PropertyInfo> propertyInfos = new List<PropertyInfo>();

			string path = HttpContext.Current.Server.MapPath( "/Orion" );

			foreach(string modulePath in System.IO.Directory.GetDirectories(path))
			{
				System.IO.DirectoryInfo moduleRoot = new System.IO.DirectoryInfo( modulePath );
				XmlDocument moduleConfig = new XmlDocument();
				string moduleConfigPath = modulePath + "\\" + moduleRoot.Name + ".config";

				// We only care about folders with .config files.
				if ( !System.IO.File.Exists( moduleConfigPath ) )
					continue;

				moduleConfig.Load( moduleConfigPath );
				InitProfilePlugin( moduleRoot.Name, moduleConfig, profilePlugins, propertyInfos );
			}

			// Both collections are built from lists gathered across all modules, and they replace
			// the previous collections whole.
			_profilePlugins = new ProfilePluginCollection( profilePlugins );
            _allUserPropertyInfo = new PropertyInfoCollection(propertyInfos);
		}

		/// <summary>
		/// Adds at most one plugin per module to list, and one PropertyInfo per valid property
		/// node. The following failures are caught below and logged at debug level: a missing
		/// orionUserProperties node or type attribute, a type name that Type.GetType can't resolve,
		/// and a plugin whose Initialize throws. In each case that module contributes nothing more
		/// and startup continues.
		/// </summary>
		private static void InitProfilePlugin( string name, XmlDocument doc, IList<IProfilePlugin> list, IList<PropertyInfo> propertyInfos )
		{
			myLog.InfoFormat( "Initializing profile properties for {0}.", name );
			try
			{
				// Initialize the plugin
				XmlNode profilePropertiesNode = doc.SelectSingleNode("configuration/orionUserProperties");
				myLog.Debug("Obtained properties node.");
				string profilePluginTypeName = profilePropertiesNode.Attributes["type"].Value;
				myLog.DebugFormat("Obtained type name: {0}.", profilePluginTypeName);
				Type profilePluginType = Type.GetType(profilePluginTypeName, true);
				myLog.DebugFormat("Obtained type: {0}.", profilePluginType);
				IProfilePlugin plugin = (IProfilePlugin)Activator.CreateInstance(profilePluginType);
				myLog.Debug("Instantiated plug-in instance.");
				plugin.Initialize(profilePropertiesNode);
				myLog.Debug("Initialized plug-in.");
				list.Add(plugin);

				// Initialize the module's configurable profile properties.
				foreach(XmlNode node in profilePropertiesNode.SelectNodes("property") )
				{
					try
					{
						// The name, friendlyName, controlPath and desc attributes must all be
						// present; if one is missing, the indexer yields null and this property is
						// skipped with a debug message. The default attribute is optional and
						// falls back to an empty string. Each property carries the plugin's
						// ModuleID, not the folder name.
						string propName = node.Attributes["name"].Value;
						string friendlyPropName = node.Attributes["friendlyName"].Value;
						string controlPath = node.Attributes["controlPath"].Value;
						string desc = node.Attributes["desc"].Value;
						string defaultValue = GetAttribute(node, "default", string.Empty);
						propertyInfos.Add( new PropertyInfo(propName, plugin.ModuleID, friendlyPropName, controlPath, desc, defaultValue));
					}
					catch ( Exception ex )
					{
						myLog.DebugFormat( "Failure parsing PropertyInfo for module {0}: {1}", plugin.ModuleID, ex.Message );
					}
				}
			}
			catch ( Exception ex )
			{
				myLog.DebugFormat( "Caught exception during initialization of profile properties for module {0}: {1}", name, ex.Message );
			}
		}

		private static string GetAttribute( System.Xml.XmlNode node, string attributeName, string defaultValue )
		{
			// Returns defaultValue when the attribute is absent, and otherwise the attribute's
			// text, which may be empty.
			System.Xml.XmlAttribute attr = node.Attributes[attributeName];
			if ( attr == null )
				return defaultValue;
			return attr.Value;		
		}

		private static void InitViewTypes()
		{
			string path = HttpContext.Current.Server.MapPath( "/Orion" );

			// First, we initialize the orion module because the types declared therein
			// may be overridden by other modules.
			XmlDocument doc = new XmlDocument();
			// orion.config is read from the /Orion folder itself, not from a subfolder, and it
			// must exist or the load throws.
			doc.Load( path + "\\orion.config" );
			ViewManager.InitializeModule( "orion", doc );

			foreach ( string modulePath in SWIO.Directory.GetDirectories( path ) )
			{
				SWIO.DirectoryInfo moduleRoot = new System.IO.DirectoryInfo( modulePath );
				XmlDocument moduleConfig = new XmlDocument();
				string moduleConfigPath = modulePath + "\\" + moduleRoot.Name + ".config";

				// We only care about folders with .config files.
				if ( !System.IO.File.Exists( moduleConfigPath ) )
					continue;

				moduleConfig.Load( moduleConfigPath );
				ViewManager.InitializeModule( moduleRoot.Name, moduleConfig );
			}
		}

		private static void InitNetObjectTypeFactory()
		{
			string path = HttpContext.Current.Server.MapPath( "/Orion" );

			foreach ( string modulePath in SWIO.Directory.GetDirectories( path ) )
			{
				SWIO.DirectoryInfo moduleRoot = new System.IO.DirectoryInfo( modulePath );
				XmlDocument moduleConfig = new XmlDocument();
				string moduleConfigPath = modulePath + "\\" + moduleRoot.Name + ".config";

				// We only care about folders with .config files.
				if ( !System.IO.File.Exists( moduleConfigPath ) )
					continue;

				moduleConfig.Load( moduleConfigPath );
				// Each module config is handed to NetObjectFactory under its folder name, in the
				// order Directory.GetDirectories returns the folders.
				NetObjectFactory.InitializeModule( moduleRoot.Name, moduleConfig );
			}
		}

		private static void InitConfigPages()
		{
			// The list is cleared first, so a repeated Initialize doesn't duplicate pages.
			_configPages.Clear();

			string path = HttpContext.Current.Server.MapPath("/Orion");

			foreach (string modulePath in SWIO.Directory.GetDirectories(path))
			{
				SWIO.DirectoryInfo moduleRoot = new System.IO.DirectoryInfo(modulePath);
				XmlDocument moduleConfig = new XmlDocument();
				string moduleConfigPath = modulePath + "\\" + moduleRoot.Name + ".config";

				// We only care about folders with .config files.
				if (!System.IO.File.Exists(moduleConfigPath))
					continue;

				moduleConfig.Load(moduleConfigPath);
				
				XmlNode topNode = moduleConfig.SelectSingleNode("configuration/configPages");
				// A module config without configPages has no pages to add.
				if (topNode == null)
					continue;
				foreach (XmlNode pageNode in topNode.SelectNodes("page"))
				{
					try
					{
						string description = string.Empty;
						// The description attribute is optional and defaults to an empty string.
						// The title and path attributes are required, and a missing one skips only
						// that page, with a debug log entry.
						if (pageNode.Attributes["description"] != null)
							description = pageNode.Attributes["description"].Value;

						// ModuleID is set to the folder name, which is the value
						// GetConfigPagesByModule compares against, ignoring case.
						_configPages.Add(new ConfigPage(pageNode.Attributes["title"].Value, pageNode.Attributes["path"].Value, moduleRoot.Name, description));
					}
					catch ( Exception ex )
					{
						myLog.DebugFormat( "Failed to parse config page from XmlNode \"{0}\": {1}", pageNode.OuterXml, ex.Message );
					}
					
				}
			}
		}

	}
}
