namespace ValteMex.Orion.Web
{
    /// <summary>
    /// A struct to hold information about resource folders.
    /// </summary>
    public struct ResourceFolderInfo
    {
        /// <summary>
        /// The title of the resource folder.  This string is user facing.
        /// </summary>
        public string Title;

        /// <summary>
        /// The sub-title of the resource folder.  This string is user facing.
        /// </summary>
        public string SubTitle;

        /// <summary>
        /// The position of the folder in the add resources menu.
        /// </summary>
        public int Position;
    }
}
