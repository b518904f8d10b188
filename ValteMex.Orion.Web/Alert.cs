/*
 * Copies one reader row into read-only properties at construction, so the reader can move on
 * afterwards.
 */
using System;
using System.Data;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// An active alert, read from a row whose columns carry the names below.
	/// </summary>
	public class Alert
	{
		public Alert(IDataReader reader)
		{
			// A NULL value, or any value that is not a DateTime, becomes DateTime.MinValue instead
			// of throwing.
			AlertTime = reader["AlertTime"] as DateTime? ?? DateTime.MinValue;
			// Convert.ToString turns DBNull into an empty string, so these properties are not null
			// for NULL columns.
			ObjectType = Convert.ToString(reader["ObjectType"]);
			ObjectID = Convert.ToString(reader["ObjectID"]);
			ObjectName = Convert.ToString(reader["ObjectName"]);
			MonitoredProperty = Convert.ToString(reader["MonitoredProperty"]);
			CurrentValue = Convert.ToString(reader["CurrentValue"]);
			EventMessage = Convert.ToString(reader["EventMessage"]);
		}

		public DateTime AlertTime { get; private set; }
		public string ObjectType { get; private set; }
		public string ObjectID { get; private set; }
		public string ObjectName { get; private set; }
		public string MonitoredProperty { get; private set; }
		public string CurrentValue { get; private set; }
		public string EventMessage { get; private set; }
	}
}
