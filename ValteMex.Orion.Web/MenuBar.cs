using System;
using System.Collections.Generic;
using ValteMex.Orion.Web.DAL;
using ValteMex.Logging;
using System.Collections;

namespace ValteMex.Orion.Web
{
    /// <summary>
    /// A collection of <see cref="MenuItem"/> instances organized by a MenuBar's name.
    /// </summary>
    public class MenuBar : IEnumerable<MenuItem>
    {
        private static Log myLog = new Log();
        /// <summary>
        /// Holds the menu entries of one named bar, copied from storage and refreshed after every
        /// change made through this class.
        /// </summary>
        private List<MenuItem> _items;
        private string _name;

        /// <summary>
        /// Returns a collection of all menu bars that are defined in the system.
        /// </summary>
        /// <returns>An <see cref="IEnumerable{MenuBar}"/> containing all known menu bars.</returns>
        public static IEnumerable<MenuBar> GetAllMenuBars()
        {
            return MenuDAL.GetAllMenuBars();
        }

        /// <summary>
        /// Private constructor for MenuBar.
        /// </summary>
        private MenuBar() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="MenuBar"/> class for 
        /// the given menu name.
        /// </summary>
        /// <param name="name">The target menu name.</param>
        public MenuBar(string name)
        {
            // An empty name is rejected the same way as null, so every bar has a usable name for
            // storage lookups.
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");

            _name = name;
            _items = new List<MenuItem>(MenuDAL.GetItemsByMenuName(Name));
        }

        /// <summary>
        /// The name of this menu bar.
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// An index equal to Count appends at the end; negative values are not checked here and are
        /// passed on to storage.
        /// </summary>
        public void Insert(MenuItem item, int index)
        {
            if (index > _items.Count)
                throw new ArgumentException("Index must be less than or equal to the number of MenuItems.", "index");
            
            // Storage is written first and the local list is then replaced wholesale, so it always
            // mirrors what storage returns.
            MenuDAL.InsertIntoMenu(this.Name, item, index);
            //need to load the items in the database again to prevent from inserting duplicates
            _items = new List<MenuItem>(MenuDAL.GetItemsByMenuName(Name));
        }

        public void Remove(MenuItem item)
        {
            // Removal is followed by renumbering the remaining entries in storage before
            // reloading, so their positions have no gap.
            MenuDAL.RemoveItemFromMenu(this.Name, item);
            MenuDAL.ReorderItems(this.Name);
            _items = new List<MenuItem>(MenuDAL.GetItemsByMenuName(Name));
        }

        #region IEnumerable<MenuItem> Members

        public IEnumerator<MenuItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        #endregion
    }
}
