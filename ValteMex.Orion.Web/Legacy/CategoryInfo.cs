using System;

namespace ValteMex.Orion.Web.Legacy
{
    /// <summary>
    /// Information about resource categories
    /// </summary>
    public struct CategoryInfo
    {
        /// <summary>
        /// The title of the category.  This string is user facing.
        /// </summary>
        public string Title;
        
        /// <summary>
        /// Since resources are now define by interfaces we maintain the type information on the category in order to move the avialable resources around.
        /// </summary>
        public Type[] RequiredInterfaces;
    }
}
