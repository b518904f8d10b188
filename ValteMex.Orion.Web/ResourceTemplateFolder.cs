using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Web;
using ValteMex.Orion.Web.Legacy;
using ValteMex.Logging;

namespace ValteMex.Orion.Web
{
    /// <summary>
    /// Represents a directory tree containing resource templstes.
    /// </summary>
    internal class ResourceTemplateFolder
    {
        private static readonly Log myLog = new Log();

        /// <summary>
        /// Cache of ResourceTemplateFolders, which provide faster access to resource templates
        /// </summary>
        static Dictionary<string,ResourceTemplateFolder> folderCache = new Dictionary<string,ResourceTemplateFolder>();

        /// <summary>
        /// Title of this folder
        /// </summary>
        public readonly string Title;

        /// <summary>
        /// True if this is a legacy folder, false otherwise
        /// </summary>
        public readonly bool IsLegacy;

        /// <summary>
        /// This folder's virtual path.
        /// </summary>
        /// <remarks>
        /// Note that the virtual path always represents a location in the Reource Templates directory, never in
        /// the Operational Resources directory.</remarks>
        public readonly string VirtualPath;

        /// <summary>
        /// Interfaces required by legacy resources in this folder.
        /// </summary>
        private Type[] requiredInterfaces;

        /// <summary>
        /// Enumerates the resource templates in this folder.
        /// </summary>
        /// <remarks>
        /// This method returns either ASCX or legacy resources, depending upon the type of folder being used.
        /// </remarks>
        public IEnumerable<ResourceTemplate> ResourceTemplates
        {
            get
            {
                List<ResourceTemplate> result = new List<ResourceTemplate>();
                string path = HttpContext.Current.Server.MapPath(VirtualPath);
                string filenameMask = (IsLegacy ? "*.resource" : "*.ascx");
                DirectoryInfo folder = new DirectoryInfo(path);
                foreach (FileInfo file in folder.GetFiles(filenameMask))
                {
                    // It is important not to use Path.Combine here, because it will return a path
                    // with the backslash character rather than forward slash.
                    string virtualPath = string.Format("{0}/{1}", VirtualPath, file.Name);
                    virtualPath = virtualPath.Replace("//", "/");
                    try
                    {
                        if (IsLegacy)
                        {
                            result.Add(ResourceTemplate.CreateLegacy(virtualPath,requiredInterfaces));
                        }
                        else
                        {
                            result.Add(ResourceTemplate.CreateASCX(virtualPath));
                        }
                    }
                    catch (Exception ex)
                    {
                        myLog.WarnFormat("Failure parsing resource template at \"{0}\": {1}",virtualPath,ex.Message);
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Factory method for ResourceTemplateFolders.
        /// </summary>
        /// <param name="virtualPath"></param>
        /// <returns></returns>
        public static ResourceTemplateFolder Create(string virtualPath)
        {
            // Return a cached ResourceTemplateFolder under high traffic conditions
            lock (folderCache)
            {
                if (folderCache.ContainsKey(virtualPath.Trim().ToLower()) == false)
                {
                    folderCache.Add(virtualPath.Trim().ToLower(), new ResourceTemplateFolder(virtualPath));
                }
                return folderCache[virtualPath.Trim().ToLower()];
            }
        }

        /// <summary>
        /// Private constructor.  Uses the provided virtual path to read in the ResourceFolderInfo structure
        /// from both directory-based and legacy resource templates.
        /// </summary>
        /// <param name="virtualPath"></param>
        private ResourceTemplateFolder(string virtualPath)
        {
            this.VirtualPath = virtualPath;
            if (File.Exists(Path.Combine(MapPath(this.VirtualPath), "Group.txt")))
            {
                CategoryInfo info = ResourceTemplateManager.ParseCategory(virtualPath);
                this.Title = info.Title;
                this.IsLegacy = true;
                this.requiredInterfaces = new Type[info.RequiredInterfaces.Length];
                info.RequiredInterfaces.CopyTo(this.requiredInterfaces, 0);
                return;
            }
            else if (File.Exists(Path.Combine(MapPath(this.VirtualPath), "Resources.config")))
            {
                this.IsLegacy = false;
                ResourceFolderInfo info = ParseResourcesConfig(Path.Combine(ResourceTemplateFolder.MapPath(virtualPath), "Resources.config"));
                this.Title = info.Title;
                this.requiredInterfaces = null;
                return;
            }
            throw new ArgumentException(string.Format("Folder at \"{0}\" is not a resource folder.", virtualPath));
            
        }

        private static string MapPath(string virtualPath)
        {
            return HttpContext.Current.Server.MapPath(virtualPath);
        }

        /// <summary>
        /// Reads in and parses a Resources.config file at the specified physical location on disk.
        /// </summary>
        /// <param name="physicalConfigPath"></param>
        /// <returns></returns>
        public static ResourceFolderInfo ParseResourcesConfig(string physicalConfigPath)
        {
            if (File.Exists(physicalConfigPath))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(physicalConfigPath);
                XmlNode root = doc.SelectSingleNode("/configuration/resourceCategory");
                if (root != null)
                {
                    return new ResourceFolderInfo()
                    {
                        Title = root.SelectSingleNode("title").InnerText,
                        SubTitle = root.SelectSingleNode("subtitle").InnerText,
                        Position = Convert.ToInt32(root.SelectSingleNode("position").InnerText)
                    };
                }
            }
            return new ResourceFolderInfo();
        }

        /// <summary>
        /// Standard Equals implementation
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is ResourceTemplateFolder == false)
                return false;

            return this.VirtualPath.Equals(((ResourceTemplateFolder)obj).VirtualPath, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Standard GetHashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return Title.GetHashCode();
        }

    }
}
