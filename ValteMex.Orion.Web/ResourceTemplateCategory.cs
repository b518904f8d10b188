using System;
using System.Collections.Generic;
using System.Runtime;
using System.Web;
using System.Web.UI;
using ValteMex.Logging;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// Categories sort by Position and compare equal by Title, ignoring case, so two categories
	/// with one title but different positions are equal yet still sort apart.
	/// </summary>
	public class ResourceTemplateCategory : IComparable<ResourceTemplateCategory>
	{
		private static Log myLog = new Log();

		public readonly string         Title;
		public readonly string         SubTitle;
		public readonly int            Position;
		private List<ResourceTemplateFolder> _folders = new List<ResourceTemplateFolder>();

		/// <summary>
		/// Builds a new list on every read, in folder order, so callers can change the result
		/// without touching the category.
		/// </summary>
		public IEnumerable<ResourceTemplate> ResourceTemplates
		{
			get
			{
				List<ResourceTemplate> results = new List<ResourceTemplate>();

				foreach ( ResourceTemplateFolder folder in _folders )
					results.AddRange( folder.ResourceTemplates );

				return results;
			}
		}

		public ResourceTemplateCategory( string title, string subtitle, int position )
		{
			this.Title = title;
            this.SubTitle = subtitle;
            this.Position = position;
		}

		internal void Add( ResourceTemplateFolder folder )
		{
			// Contains uses the folder's own Equals, so which folders count as duplicates is
			// decided by ResourceTemplateFolder; the first one added wins.
			if ( _folders.Contains( folder ) )
			{
				myLog.WarnFormat( "Ignoring duplicate folder; ResourceTemplateCategory {0} already has a ResourceTemplateFolder with virtual path {1}.", Title, folder.VirtualPath );
			    return;
			}
			_folders.Add( folder );
		}

        /// <summary>
        /// Compare/place this category in order to another category
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public Int32 CompareTo(ResourceTemplateCategory other)
        {
            return this.Position.CompareTo(other.Position);
        }

        /// <summary>
        /// Determine if this category is equal to another
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override Boolean Equals(Object obj)
        {
            // Equality ignores case, and so does the hash code.
            return obj is ResourceTemplateCategory && this.Title.Equals(((ResourceTemplateCategory)obj).Title, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Get a hashcode for this category (specifically the hashcode of this instance's title)
        /// </summary>
        /// <returns></returns>
        public override Int32 GetHashCode()
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.Title);
        }
	}
}
