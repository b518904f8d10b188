using System;
using System.Collections.Generic;
using System.Data;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// Base of every object a view can show, named by a NetObjectID such as "N:12"; subclasses keep
	/// their database columns in Properties.
	/// </summary>
	public abstract class NetObject
	{
		private readonly Dictionary<string, object> _properties = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

		public abstract string Name { get; }

		public string NetObjectID { get; set; }

		/// <summary>
		/// The object this one belongs to, or null at the top (a node).
		/// </summary>
		public virtual NetObject Parent
		{
			get { return null; }
		}

		public virtual string IconPath
		{
			get { return null; }
		}

		protected Dictionary<string, object> Properties
		{
			get { return _properties; }
		}

		public abstract bool PassesLimitation(Limitation myLimit);

		/// <summary>
		/// Copies the named columns of the current row into Properties, as the reader gives them
		/// (a NULL stays DBNull).
		/// </summary>
		protected void GetFields(IDataReader reader, params string[] fields)
		{
			foreach (string field in fields)
				_properties[field] = reader[field];
		}

		public static IEnumerable<NetObject> ConvertList<T>(IEnumerable<T> list) where T : NetObject
		{
			return new List<NetObject>(list);
		}
	}
}
