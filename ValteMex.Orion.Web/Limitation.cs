/*
 * Represents a stored limitation (a type, an ID, a list of items and a SQL where clause) and
 * applies the limitations in force to the current request. The static checks collect up to three
 * account limitations from the ASP.NET profile plus one from the current view, and keep an object
 * only if it passes all four. Loading, creating, updating and deleting go through LimitationDAL.
 * The class copies items in and out, and for the Status field it resolves names from the
 * OBJECT_STATUS enum. Equality and hashing use only the limitation ID.
 */
using System;
using System.Collections.Generic;
using System.Web;
using ValteMex.Orion.Web.DAL;
using ValteMex.Orion.Web.DisplayTypes;
using ValteMex.Logging;

namespace ValteMex.Orion.Web
{
	public class Limitation
	{
		private static readonly Log myLog = new Log();

		private LimitationType _type;
		private int _limitationID;
		private string[] _items;
		private string _whereClause;

		#region Static Methods

        /// <summary>
        /// Returns true if the passed object passes all limitations for the current account 
        /// and view (if any limitations exist for them). Does not bother comparing against 
        /// limitations that are set to zero.
        /// </summary>
        /// <param name="myObj"></param>
        /// <returns></returns>
        public static bool CheckCurrentLimitations( NetObject myObj )
        {
            // Applies the same four-way test as Filter to a single object. The view limitation is
            // read before the account ones, and a null from either source is passed to
            // PassesLimitation as it is.
            Limitation limit1, limit2, limit3;
            Limitation viewLimit = GetCurrentViewLimitation();

            GetCurrentAccountLimitations(out limit1, out limit2, out limit3);

            if ( myObj.PassesLimitation( limit1 ) && myObj.PassesLimitation( limit2 ) && 
                     myObj.PassesLimitation( limit3 ) && myObj.PassesLimitation( viewLimit ) )
                return true;

            return false;
        }


		public static void GetCurrentAccountLimitations(out Limitation lim1, out Limitation lim2, out Limitation lim3)
		{
			// Outputs start null, and an ID of zero or less leaves its slot null. An exception
			// stops assignment where it occurs, so any slots loaded before it keep their values.
			lim1 = null;
			lim2 = null;
			lim3 = null;

			System.Web.Profile.ProfileBase profile = null;
			try
			{
				profile = CurrentProfile;
				// The profile values are cast straight to int. With no HTTP context,
				// CurrentProfile is null, so this read throws and lands in the catch below with
				// all three outputs still null.
				int id1 = (int) CurrentProfile.GetPropertyValue( "LimitationID1" );
                int id2 = (int)CurrentProfile.GetPropertyValue("LimitationID2");
                int id3 = (int)CurrentProfile.GetPropertyValue("LimitationID3");

				if ( id1 > 0 )
					lim1 = GetLimitationByID( id1 );

                if (id2 > 0)
					lim2 = GetLimitationByID( id2 );

                if (id3 > 0)
					lim3 = GetLimitationByID( id3 );
			}
			catch ( Exception ex )
			{
				// Failures are logged as warnings and not rethrown, so the caller carries on with
				// whatever slots were filled. The account shows as "none" when there was no
				// profile.
				myLog.WarnFormat( "Failure instantiating Limitation objects for account {0}.\n{1}", 
                    profile == null ? "none" : profile.UserName, ex );
			}
		}
		#endregion Static Methods

		public static IList<T> Filter<T>(IList<T> objects) where T : NetObject
		{
			Limitation limit1, limit2, limit3;
			Limitation viewLimit = GetCurrentViewLimitation();

			GetCurrentAccountLimitations(out limit1, out limit2, out limit3);

            List<T> filtered = new List<T>(objects.Count);
			foreach (T o in objects)
			{
				if (o.PassesLimitation( limit1 ) && o.PassesLimitation( limit2 ) && o.PassesLimitation( limit3 ) && o.PassesLimitation( viewLimit ) )
					filtered.Add(o);
			}

			return filtered;
		}

		private static Limitation GetCurrentViewLimitation()
		{
			if ( HttpContext.Current == null )
				return null;

			// The current view is looked up in the per-request Items bag under the ViewInfo type's
			// name. A missing entry or a LimitationID of zero or less means there is no view
			// limitation.
			ViewInfo currentView = HttpContext.Current.Items[ typeof( ViewInfo ).Name ] as ViewInfo;
			if ( currentView != null && currentView.LimitationID > 0 )
				return GetLimitationByID( currentView.LimitationID );

			return null;
		}

        private static System.Web.Profile.ProfileBase CurrentProfile
		{
			get
			{
				if ( HttpContext.Current == null )
                    return null;

				return HttpContext.Current.Profile;
			}
		}

		#region Static Members

		public static Limitation CreateNewLimitation( LimitationType type, string[] items )
		{
			return LimitationDAL.CreateNewLimitation( type, items );
		}

		public static Limitation GetLimitationByID( int id )
		{
			return LimitationDAL.GetLimitationByID( id );
		}

		public static void DeleteLimitation( Limitation limit )
		{
			LimitationDAL.DeleteLimitation( limit.LimitationID );
		}

		public static void DeleteLimitation( int limitationID )
		{
			LimitationDAL.DeleteLimitation( limitationID );
		}

		#endregion Static Members

		#region Properties

		private Limitation()
		{
		}

		/// <summary>
		/// The items are copied into a new array, so later changes to the caller's array don't
		/// reach this limitation.
		/// </summary>
		internal Limitation( LimitationType type, int limitID, string[] items, string sqlWhereClause)
		{
			this._type = type;
			this._limitationID = limitID;
            //Note: "Deep" copy _items
            this._items = new string[items.Length];
            items.CopyTo(this._items, 0);
			_whereClause = sqlWhereClause;
		}

		public int LimitationID
		{
			get { return _limitationID; }
		}

		public LimitationType Type
		{
			get { return _type; }
		}

		public string[] Items
		{
			get
			{
				// Each read returns a fresh copy, so callers can modify the result without
				// touching the stored items.
				if( _items == null  )
					return null;

                //Note: "Deep" copy _items
                string[] ret = new string[_items.Length];
                _items.CopyTo(ret, 0);
				return ret;
			}
		}

		internal string WhereClause
		{
			get { return _whereClause; }
		}

		#endregion Properties

		#region Methods
		/// <summary>
		/// Get an array containing the net object IDs of the net objects which have been limited with the current limitation.
		/// </summary>
		/// <returns></returns>
		public string[] GetNetObjectIDs()
		{
			return LimitationDAL.GetNetObjectIDs( this );
		}
		/// <summary>
		/// Gets an array containing the display names of the net objects which have been limited with the current limitation.  If these net objects are not derived from NetObject or if the items are not referenced by name, the string representation of the items will be returned.
		/// </summary>
		/// <returns></returns>
		public string[] GetDisplayNames()
		{
            // Pattern limitations show their raw items. The Status field maps each stored item
            // through OBJECT_STATUS, and any other field asks LimitationDAL for the names.
            if (Type.Method == LimitationMethod.Pattern)
                return Items;

			if ( Type.FieldName.Equals( "Status", StringComparison.InvariantCultureIgnoreCase ) )
			{
			    string[] retItems = new string[ _items.Length ];
                _items.CopyTo(retItems, 0);
				for ( int i = 0; i < retItems.Length; i++ )
				{
					// Enum.Parse accepts a member name or a numeric string. ToString gives the
					// member name when one is defined and the number otherwise, and a result that
					// reads as Int32.MinValue is blanked. For example, the item "-2147483648"
					// becomes an empty string when no member has that value.
					retItems[i] = (Enum.Parse( typeof ( OBJECT_STATUS ), retItems[i] ) ).ToString();
					if ( retItems[i] == Int32.MinValue.ToString() )
						retItems[i] = String.Empty;
				}
				return retItems;
			}
			else
				return LimitationDAL.GetDisplayNames( this );
		}

		public Dictionary<string, string> GetNameValuePairs()
		{
			if ( Type.FieldName.Equals( "Status", StringComparison.InvariantCultureIgnoreCase ) )
			{
				Dictionary<string, string> pairs = new Dictionary<string, string>();
				// For Status, the pairs list every OBJECT_STATUS member, whatever this
				// limitation's own items are. Each pair maps the member name to its numeric value
				// as text, so a member with value 1 maps to "1".
				foreach ( OBJECT_STATUS status in Enum.GetValues( typeof ( OBJECT_STATUS ) ) )
					pairs.Add( status.ToString(), ( (int)status ).ToString() );
				return pairs;
			}
			else
				return LimitationDAL.GetNameValuePairs( this );
		}

		public void Update( string[] items )
		{
			LimitationDAL.Update( this, items );
		}

		public override bool Equals( object obj )
		{
			// Two limitations are equal when their IDs match, regardless of type or items.
			// GetHashCode uses the same ID, so equal limitations also match as keys in hash-based
			// collections.
			if ( !( obj is Limitation ) )
				return false;
			return ( (Limitation)obj ).LimitationID == LimitationID;
		}

		public override int GetHashCode()
		{
			return LimitationID.GetHashCode();
		}

		#endregion Methods

	}

	[Serializable]
	public class AccountLimitationException : Exception
	{
		private const string DEFAULT_MESSAGE = "The current user's account limitations prevent this operation.";

		public AccountLimitationException() :
		base( DEFAULT_MESSAGE )
		{
		}
		public AccountLimitationException( string message ) :
		base( message )
		{
		}

	}
}
