namespace ValteMex.Orion.Web.DisplayTypes
{
	/// <summary>
	/// A rate in bits per second, shown in bps, Kbps, Mbps or Gbps (steps of 1000).
	/// </summary>
	public class BitsPerSecond
	{
		private static readonly string[] Units = { "bps", "Kbps", "Mbps", "Gbps" };
		private double _value;

		public BitsPerSecond(double value)
		{
			_value = value;
		}

		public override string ToString()
		{
			if (_value < 0)
				return string.Empty;

			double value = _value;
			int unit = 0;
			for (; value >= 1000 && unit < Units.Length - 1; unit++)
				value /= 1000;
			return string.Format("{0:0.0} {1}", value, Units[unit]);
		}
	}
}
