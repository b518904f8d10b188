using System.Text.RegularExpressions;

namespace ValteMex.Orion.Web.DisplayTypes
{
	/// <summary>
	/// A physical address; twelve hex digits are shown in pairs, "00-1A-2B-3C-4D-5E".
	/// </summary>
	public class MACAddress
	{
		private string _value;

		public MACAddress(string value)
		{
			_value = value;
		}

		public override string ToString()
		{
			if (_value == null || !Regex.IsMatch(_value, "^[0-9A-Fa-f]{12}$"))
				return _value ?? string.Empty;
			return Regex.Replace(_value.ToUpperInvariant(), "(..)(?!$)", "$1-");
		}
	}
}
