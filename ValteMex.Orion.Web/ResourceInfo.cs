namespace ValteMex.Orion.Web
{
	/// <summary>
	/// A resource placed on a view (a row of Resources).
	/// </summary>
	public class ResourceInfo
	{
		public int ID { get; set; }
	}
}
