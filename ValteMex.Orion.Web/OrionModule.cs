/*
 * Plain data holders for the site's modules, the profile properties they declare and the plug-ins
 * that serve them. OrionModule's properties can all be set, while PropertyInfo is fixed at
 * construction. The two collection classes copy the given sequence into a new list when
 * constructed. Later changes to the source therefore do not show, and callers cannot add or remove
 * items.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// A module of the site: a folder under /Orion holding "folder.config".
	/// </summary>
	public class OrionModule
	{
		public string Name { get; set; }
		public string Title { get; set; }
		public string ShortTitle { get; set; }
		public string HomePage { get; set; }
		public Version Version { get; set; }
	}

	/// <summary>
	/// A user profile property that a module declares in its config file.
	/// </summary>
	public class PropertyInfo
	{
		public PropertyInfo(string name, string moduleID, string friendlyName, string controlPath, string description, string defaultValue)
		{
			Name = name;
			ModuleID = moduleID;
			FriendlyName = friendlyName;
			ControlPath = controlPath;
			Description = description;
			DefaultValue = defaultValue;
		}

		public string Name { get; private set; }
		public string ModuleID { get; private set; }
		public string FriendlyName { get; private set; }
		public string ControlPath { get; private set; }
		public string Description { get; private set; }
		public string DefaultValue { get; private set; }
	}

	public class PropertyInfoCollection : ReadOnlyCollection<PropertyInfo>
	{
		/// <summary>
		/// A null sequence throws ArgumentNullException from the List constructor.
		/// </summary>
		public PropertyInfoCollection(IEnumerable<PropertyInfo> properties)
			: base(new List<PropertyInfo>(properties))
		{
		}
	}

	public class ProfilePluginCollection : ReadOnlyCollection<IProfilePlugin>
	{
		public ProfilePluginCollection(IEnumerable<IProfilePlugin> plugins)
			: base(new List<IProfilePlugin>(plugins))
		{
		}
	}
}
