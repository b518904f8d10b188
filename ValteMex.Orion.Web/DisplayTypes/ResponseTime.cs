using System;

namespace ValteMex.Orion.Web.DisplayTypes
{
	/// <summary>
	/// A round-trip or delay time, shown in whole milliseconds.
	/// </summary>
	public class ResponseTime
	{
		private TimeSpan _value;

		public ResponseTime(TimeSpan value)
		{
			_value = value;
		}

		public override string ToString()
		{
			if (_value < TimeSpan.Zero)
				return string.Empty;
			return string.Format("{0:0} ms", _value.TotalMilliseconds);
		}
	}
}
