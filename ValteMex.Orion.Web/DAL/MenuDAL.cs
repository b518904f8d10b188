/*
 * Reads and edits menu bars stored as MenuItems rows, keyed by MenuName and ordered by an integer
 * Position. Each call goes through SqlHelper on its own connection. Inserting shifts the later
 * positions before it adds the row, while removing leaves a gap that only ReorderItems closes.
 * Callers that need dense positions after a removal must call ReorderItems afterwards.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.Web.DAL
{
	/// <summary>
	/// Menu bars are the MenuItems rows sharing a MenuName, shown in Position order.
	/// </summary>
	public class MenuDAL
	{
		public static IEnumerable<MenuBar> GetAllMenuBars()
		{
			List<string> names = new List<string>();
			// All names are read and the reader is closed before any MenuBar is constructed.
			using (SqlCommand cmd = SqlHelper.GetTextCommand("SELECT DISTINCT MenuName FROM MenuItems ORDER BY MenuName"))
			using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
			{
				while (reader.Read())
					names.Add((string)reader["MenuName"]);
			}

			List<MenuBar> bars = new List<MenuBar>();
			foreach (string name in names)
				bars.Add(new MenuBar(name));
			return bars;
		}

		public static IEnumerable<MenuItem> GetItemsByMenuName(string menuName)
		{
			List<MenuItem> items = new List<MenuItem>();
			using (SqlCommand cmd = SqlHelper.GetTextCommand("SELECT * FROM MenuItems WHERE MenuName=@MenuName ORDER BY Position"))
			{
				cmd.Parameters.AddWithValue("@MenuName", menuName);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					while (reader.Read())
						items.Add(new MenuItem(reader));
				}
			}
			return items;
		}

		/// <summary>
		/// Stores the item at the given position, moving the items from there on down by one.
		/// </summary>
		public static void InsertIntoMenu(string menuName, MenuItem item, int index)
		{
			// The shift runs first so the new row takes a free slot. With items at 0, 1 and 2 and
			// index 1, the old 1 and 2 move to 2 and 3, and the new item goes in at 1.
			using (SqlCommand cmd = SqlHelper.GetTextCommand("UPDATE MenuItems SET Position=Position+1 WHERE MenuName=@MenuName AND Position>=@Position"))
			{
				cmd.Parameters.AddWithValue("@MenuName", menuName);
				cmd.Parameters.AddWithValue("@Position", index);
				SqlHelper.ExecuteNonQuery(cmd);

				// The same command is reused: @MenuName and @Position carry over from the update,
				// and only Title and Link are added. The new row's MenuItemID is not read back
				// into item.
				cmd.CommandText = "INSERT INTO MenuItems (MenuName, Title, Link, Position) VALUES (@MenuName, @Title, @Link, @Position)";
				cmd.Parameters.AddWithValue("@Title", item.Title);
				cmd.Parameters.AddWithValue("@Link", item.Link);
				SqlHelper.ExecuteNonQuery(cmd);
			}
		}

		public static void RemoveItemFromMenu(string menuName, MenuItem item)
		{
			// Matching on MenuName as well means an item ID from another menu deletes nothing
			// here.
			using (SqlCommand cmd = SqlHelper.GetTextCommand("DELETE FROM MenuItems WHERE MenuName=@MenuName AND MenuItemID=@MenuItemID"))
			{
				cmd.Parameters.AddWithValue("@MenuName", menuName);
				cmd.Parameters.AddWithValue("@MenuItemID", item.MenuItemID);
				SqlHelper.ExecuteNonQuery(cmd);
			}
		}

		/// <summary>
		/// Numbers the items of the menu 0, 1, 2... in their current order.
		/// </summary>
		public static void ReorderItems(string menuName)
		{
			// The items are fetched in full before the loop, so each update runs on its own
			// connection with no reader open. For example, positions 0, 2 and 3 become 0, 1 and 2.
			int position = 0;
			foreach (MenuItem item in GetItemsByMenuName(menuName))
			{
				using (SqlCommand cmd = SqlHelper.GetTextCommand("UPDATE MenuItems SET Position=@Position WHERE MenuItemID=@MenuItemID"))
				{
					cmd.Parameters.AddWithValue("@Position", position++);
					cmd.Parameters.AddWithValue("@MenuItemID", item.MenuItemID);
					SqlHelper.ExecuteNonQuery(cmd);
				}
			}
		}
	}
}
