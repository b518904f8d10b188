using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using ValteMex.Orion.Web.DAL;
using ValteMex.Orion.Web.UI;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// View types declared by the modules: configuration/viewTypes/viewType name="..."
	/// resourceHost="assembly-qualified type of its ResourceHostControl". A later module's
	/// declaration replaces an earlier one of the same name.
	/// </summary>
	public static class ViewManager
	{
		internal static readonly Dictionary<string, string> HostTypeNames = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

		public static void InitializeModule(string moduleName, XmlDocument doc)
		{
			foreach (XmlElement viewType in doc.SelectNodes("configuration/viewTypes/viewType"))
				HostTypeNames[viewType.GetAttribute("name")] = viewType.GetAttribute("resourceHost");
		}

		/// <summary>
		/// The view with the id, or null.
		/// </summary>
		public static ViewInfo GetViewByID(int viewID)
		{
			ViewInfo view = null;
			ViewsDAL.GetRecordByViewID(viewID, delegate(IDataReader reader) { view = ReadView(reader); });
			return view;
		}

		public static List<ViewInfo> GetViewsByType(string viewType)
		{
			List<ViewInfo> views = new List<ViewInfo>();
			ViewsDAL.GetRecordsByViewType(viewType, delegate(IDataReader reader) { views.Add(ReadView(reader)); });
			return views;
		}

		private static ViewInfo ReadView(IDataReader reader)
		{
			ViewInfo view = new ViewInfo();
			view.ViewID = Convert.ToInt32(reader["ViewID"]);
			view.ViewTitle = ((string)reader["ViewTitle"]).Trim();
			view.ColumnCount = Convert.ToInt32(reader["Columns"]);
			view.Column1Width = Convert.ToInt32(reader["Column1Width"]);
			view.Column2Width = Convert.ToInt32(reader["Column2Width"]);
			view.Column3Width = Convert.ToInt32(reader["Column3Width"]);
			view.LimitationID = Convert.ToInt32(reader["LimitationID"]);
			return view;
		}
	}

	/// <summary>
	/// The resource host control of each view type.
	/// </summary>
	public static class ResourceHostManager
	{
		private static readonly Dictionary<string, Type> _hostTypes = new Dictionary<string, Type>(StringComparer.InvariantCultureIgnoreCase);

		/// <summary>
		/// Resolves the host types the modules declared; an unknown type or one that is not a
		/// ResourceHostControl throws.
		/// </summary>
		public static void Initialize()
		{
			_hostTypes.Clear();
			foreach (KeyValuePair<string, string> viewType in ViewManager.HostTypeNames)
			{
				Type type = Type.GetType(viewType.Value, true);
				if (!typeof(ResourceHostControl).IsAssignableFrom(type))
					throw new InvalidOperationException(string.Format("{0}, the resource host of view type {1}, is not a ResourceHostControl.", type, viewType.Key));
				_hostTypes[viewType.Key] = type;
			}
		}

		/// <summary>
		/// A new resource host for the view type's page.
		/// </summary>
		public static ResourceHostControl CreateHost(string viewType)
		{
			return (ResourceHostControl)Activator.CreateInstance(_hostTypes[viewType]);
		}
	}
}
