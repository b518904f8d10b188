using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Compilation;
using ValteMex.Orion.Web.Legacy;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// A resource that can be added to a view: a user control (.ascx) implementing IResource, or a
	/// legacy .resource file whose first line is its title.
	/// </summary>
	public class ResourceTemplate
	{
		private ResourceTemplate(string virtualPath, string title, IEnumerable<Type> requiredInterfaces)
		{
			VirtualPath = virtualPath;
			Title = title;
			RequiredInterfaces = new List<Type>(requiredInterfaces).ToArray();
		}

		public string VirtualPath { get; private set; }
		public string Title { get; private set; }
		public Type[] RequiredInterfaces { get; private set; }

		public static ResourceTemplate CreateLegacy(string virtualPath, Type[] requiredInterfaces)
		{
			string title;
			using (StreamReader reader = File.OpenText(HttpContext.Current.Server.MapPath(virtualPath)))
				title = reader.ReadLine().Trim();
			return new ResourceTemplate(virtualPath, title, requiredInterfaces);
		}

		public static ResourceTemplate CreateASCX(string virtualPath)
		{
			IResource resource = (IResource)Activator.CreateInstance(BuildManager.GetCompiledType(virtualPath));
			return new ResourceTemplate(virtualPath, resource.Title, resource.RequiredInterfaces);
		}
	}

	/// <summary>
	/// Reads the resource folders of the site.
	/// </summary>
	public static class ResourceTemplateManager
	{
		/// <summary>
		/// A legacy folder's Group.txt holds the category title on its first line, then one
		/// required interface type name (assembly-qualified) per line.
		/// </summary>
		public static CategoryInfo ParseCategory(string virtualPath)
		{
			string[] lines = File.ReadAllLines(Path.Combine(HttpContext.Current.Server.MapPath(virtualPath), "Group.txt"));
			List<Type> interfaces = new List<Type>();
			for (int i = 1; i < lines.Length; i++)
			{
				if (lines[i].Trim().Length > 0)
					interfaces.Add(Type.GetType(lines[i].Trim(), true));
			}
			return new CategoryInfo { Title = lines[0].Trim(), RequiredInterfaces = interfaces.ToArray() };
		}

		/// <summary>
		/// The resource catalogue: each folder under a module's Resources folder that holds Group.txt
		/// or Resources.config, grouped into categories by title and sorted by position.
		/// </summary>
		public static List<ResourceTemplateCategory> GetCategories()
		{
			List<ResourceTemplateCategory> categories = new List<ResourceTemplateCategory>();
			foreach (string module in Directory.GetDirectories(HttpContext.Current.Server.MapPath("/Orion")))
			{
				string resources = Path.Combine(module, "Resources");
				if (!Directory.Exists(resources))
					continue;
				foreach (string path in Directory.GetDirectories(resources))
				{
					ResourceTemplateFolder folder;
					try
					{
						folder = ResourceTemplateFolder.Create(string.Format("/Orion/{0}/Resources/{1}", Path.GetFileName(module), Path.GetFileName(path)));
					}
					catch (ArgumentException)
					{
						continue;
					}
					ResourceFolderInfo info = ResourceTemplateFolder.ParseResourcesConfig(Path.Combine(path, "Resources.config"));
					ResourceTemplateCategory category = new ResourceTemplateCategory(folder.Title, info.SubTitle, info.Position);
					int index = categories.IndexOf(category);
					if (index < 0)
						categories.Add(category);
					else
						category = categories[index];
					category.Add(folder);
				}
			}
			categories.Sort();
			return categories;
		}
	}
}
