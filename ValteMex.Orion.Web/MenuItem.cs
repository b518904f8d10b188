using System.Data;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// One link of a menu bar (a row of MenuItems).
	/// </summary>
	public class MenuItem
	{
		public MenuItem(string title, string link)
		{
			Title = title;
			Link = link;
		}

		internal MenuItem(IDataReader reader)
			: this((string)reader["Title"], (string)reader["Link"])
		{
			MenuItemID = (int)reader["MenuItemID"];
		}

		/// <summary>
		/// Zero until the item is stored in a menu.
		/// </summary>
		public int MenuItemID { get; private set; }
		public string Title { get; private set; }
		public string Link { get; private set; }
	}
}
