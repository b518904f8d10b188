using System.Xml;
using System.Configuration;


namespace ValteMex.Orion.Web
{
    /// <summary>
	/// Implement this interface in order to ensure that your ProfilePlugin 
	/// conforms to the expectations of the profile framework.
    /// </summary>
    public interface IProfilePlugin
    {
    	/// <summary>
		/// Called by the framework on each plugin defined in the configuration file to enable them to 
		/// initialize their internal properties.
		/// </summary>
		/// <param name="propertiesSection">The profileProperties section from the configuration file.</param>
    	void Initialize(XmlNode propertiesSection);

    	/// <summary>The unique id of the plugin to refer to it from the 'type' attribute from the configuration file.</summary>
    	string ModuleID { get; }

    	/// <summary>
    	/// Provides the framework with the set of properties that this plugin knows how it manages.
    	/// </summary>
    	SettingsPropertyCollection ProfileProperties { get; }

		/// <summary>
		/// Given a set of name/value pairs of all of the properties that this plugin manages, load all of their values.
		/// </summary>
		/// <param name="username">The username to retrive properties for.</param>
		/// <param name="props">The set of properties that this plugin knows how to manage.</param>
		/// <returns>SettingsPropertyValueCollection with all properties mapped to the given user for the current Orion site.</returns>
    	SettingsPropertyValueCollection GetProperties(string username, SettingsPropertyCollection props);

		/// <summary>
		/// Sets all of the values given for the given user.
		/// </summary>
		/// <param name="username"></param>
		/// <param name="values">A name/value pair of all of the properties that need values updated for the given user.  The name must match one of the ProfileProperties defined by this plugin.</param>
    	void SetProperties(string username, SettingsPropertyValueCollection values);
    }
}
