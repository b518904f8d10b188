namespace ValteMex.Orion.Web
{
    /// <summary>
    /// Describes one admin settings page read from a module's config file; ModuleID holds the
    /// module folder name.
    /// </summary>
    public class ConfigPage
    {
        #region Members
        private string _title;
        private string _path;
        private string _moduleID;
        private string _desc;
        #endregion
        #region Properties
        /// <summary>
        /// Gets the ID of the ConfigPage's module.
        /// </summary>
        public string ModuleID
        {
            get { return _moduleID; }
        }
        /// <summary>
        /// Gets the path of the user control containing the ConfigPage UI.
        /// </summary>
        public string Path
        {
            get { return _path; }
        }
        /// <summary>
        /// Gets the title of the config page.
        /// </summary>
        public string Title
        {
            get { return _title; }
        }
        /// <summary>
        /// Gets/sets the description of the config page.
        /// </summary>
        public string Description
        {
            get { return _desc; }
            set { _desc = value; }
        }
        #endregion

        /// <summary>
        /// Keeps the class from being built without its fields.
        /// </summary>
        private ConfigPage()
        { }

        /// <summary>
        /// Initializes a new instance of the ConfigPage object.
        /// </summary>
        /// <param name="title"></param>
        /// <param name="path"></param>
        /// <param name="moduleID"></param>
        /// <param name="description"></param>
        internal ConfigPage(string title, string path, string moduleID, string description)
        {
            _title = title;
            _path = path;
            _moduleID = moduleID;
            _desc = description;
        }
    }
}
