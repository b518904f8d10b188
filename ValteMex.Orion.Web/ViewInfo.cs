namespace ValteMex.Orion.Web
{
	/// <summary>
	/// One row of the Views table; a page showing a view keeps it in HttpContext.Items["ViewInfo"].
	/// </summary>
	public class ViewInfo
	{
		public int ViewID { get; set; }
		public string ViewTitle { get; set; }
		public int ColumnCount { get; set; }
		public int Column1Width { get; set; }
		public int Column2Width { get; set; }
		public int Column3Width { get; set; }
		public int LimitationID { get; set; }
	}
}
