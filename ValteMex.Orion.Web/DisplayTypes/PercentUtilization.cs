namespace ValteMex.Orion.Web.DisplayTypes
{
	/// <summary>
	/// Percent of an interface's bandwidth in use.
	/// </summary>
	public class PercentUtilization : Percentage
	{
		public PercentUtilization(float value)
			: base(value)
		{
		}
	}
}
