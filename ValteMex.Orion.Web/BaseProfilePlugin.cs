/*
 * Builds a module's profile properties from its config section, then reads and writes their values
 * per user through WebUserSettingsDAL. Initialize has to run first, because it fills the
 * collection that ProfileProperties returns. GetProperties and SetProperties are fixed entry
 * points that forward to the overridable Do methods, so a subclass can keep the values elsewhere.
 */
using System.Configuration;
using System.Xml;
using ValteMex.Orion.Web.DAL;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// Profile plug-in of a module. Its properties are the "property" elements of the module's
	/// orionUserProperties section; by default each value is a web user setting named
	/// "ModuleID.PropertyName".
	/// </summary>
	public abstract class BaseProfilePlugin : IProfilePlugin
	{
		private SettingsPropertyCollection _properties = new SettingsPropertyCollection();

		public abstract string ModuleID { get; }

		public SettingsPropertyCollection ProfileProperties
		{
			get { return _properties; }
		}

		public void Initialize(XmlNode propertiesSection)
		{
			foreach (XmlNode node in propertiesSection.SelectNodes("property"))
			{
				// Every property element needs a name attribute; without one, Attributes["name"]
				// is null and this line throws.
				SettingsProperty property = new SettingsProperty(node.Attributes["name"].Value);
				property.PropertyType = typeof(string);
				property.SerializeAs = SettingsSerializeAs.String;
				XmlAttribute defaultValue = node.Attributes["default"];
				// A missing default attribute gives an empty string, not null.
				property.DefaultValue = defaultValue == null ? string.Empty : defaultValue.Value;
				_properties.Add(property);
			}
		}

		public SettingsPropertyValueCollection GetProperties(string username, SettingsPropertyCollection props)
		{
			return DoGetProperties(username, props);
		}

		public void SetProperties(string username, SettingsPropertyValueCollection values)
		{
			DoSetProperties(username, values);
		}

		public virtual SettingsPropertyValueCollection DoGetProperties(string username, SettingsPropertyCollection props)
		{
			SettingsPropertyValueCollection values = new SettingsPropertyValueCollection();
			foreach (SettingsProperty property in props)
			{
				SettingsPropertyValue value = new SettingsPropertyValue(property);
				// The setting key is the module ID and the property name joined by a dot, so
				// module "Mod" with property "Theme" reads "Mod.Theme".
				string stored = WebUserSettingsDAL.Get(username, ModuleID + "." + property.Name);
				// When nothing is stored, SerializedValue stays unset and the property's
				// DefaultValue applies.
				if (stored != null)
					value.SerializedValue = stored;
				values.Add(value);
			}
			return values;
		}

		protected virtual void DoSetProperties(string username, SettingsPropertyValueCollection props)
		{
			foreach (SettingsPropertyValue value in props)
			{
				// Only values changed since loading are written. The cast expects the serialized
				// form to be a string, which is what SerializeAs.String in Initialize produces.
				if (value.IsDirty)
					WebUserSettingsDAL.Set(username, ModuleID + "." + value.Name, (string)value.SerializedValue);
			}
		}
	}
}
