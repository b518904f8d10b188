namespace ValteMex.Orion.Web.DisplayTypes
{
	/// <summary>
	/// A size in bytes, shown in bytes, KB, MB, GB or TB (steps of 1024).
	/// </summary>
	public class Bytes
	{
		private static readonly string[] Units = { "bytes", "KB", "MB", "GB", "TB" };
		private long _value;

		public Bytes(long value)
		{
			_value = value;
		}

		public override string ToString()
		{
			if (_value < 0)
				return string.Empty;

			double value = _value;
			int unit = 0;
			for (; value >= 1024 && unit < Units.Length - 1; unit++)
				value /= 1024;
			return unit == 0 ? string.Format("{0} {1}", _value, Units[0]) : string.Format("{0:0.0} {1}", value, Units[unit]);
		}
	}
}
