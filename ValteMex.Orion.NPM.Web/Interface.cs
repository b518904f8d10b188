/*
 * Wraps one row of the Interfaces table as a NetObject whose ID has the form "I:<InterfaceID>" and
 * exposes its columns through typed read-only properties over the Properties bag. A row comes in
 * through the reader constructor, which copies a fixed column list from the reader's current row.
 * The string constructor queries one row by ID and then takes the same path. The owning node is
 * loaded lazily through NetObjectFactory and also serves as Parent, and PassesLimitation checks
 * either this interface's ID or its node's ID against a limitation. Static helpers load all
 * interfaces, the interfaces of one node, or the row count, each on its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Logging;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DisplayTypes;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.NPM.Web
{
	public class Interface : NetObject
	{
        #region members
        // a Log instance against the calling assembly
        private static readonly Log myLog = new Log();

        private Node _node;
        private List<string> _customProperties;

        protected Node Node
        {
            get
            {
                // The node is fetched through NetObjectFactory once, with an ID such as "N:12" for
                // NodeID 12, and then reused; reading Name or Parent is enough to trigger that
                // load.
                if (_node == null)
                    _node = (Node)NetObjectFactory.Create(string.Format("N:{0}", this.NodeID));
                return _node;
            }
        }
	    #endregion

		#region standard calls

        public override string Name
        {
            get
            {
                // Joins the node name and the interface name, e.g. node "Router1" and interface
                // "Eth0" give "Router1 - Eth0", so the first call also loads the node.
                return string.Format("{0} - {1}", this.Node.Name, this.InterfaceName);
            }
        }
		
		/// <summary>
		/// interfaceName between slot and port omitted
		/// </summary>
        public string InterfaceName
        {
            // Getters in this region unbox the stored objects directly, so each column must come
            // back as exactly the CLR type named in the cast; a DBNull or a differently typed
            // value raises InvalidCastException.
            get { return (string)Properties["InterfaceName"]; }
        }

        public string Caption
        {
            get { return (string)Properties["Caption"]; }
        }

		/// <summary>
        /// InterfaceID is a unique key
		/// </summary>
        public int InterfaceID
        {
            get { return ((int)Properties["InterfaceID"]); }
        }
		/// <summary>
        /// NodeID
		/// </summary>
        public int NodeID
        {
            get { return ((int)Properties["NodeID"]); }
        }

        public string InterfaceAlias
        {
            get { return ((string)Properties["InterfaceAlias"]); }
        }

        public int InterfaceIndex
        {
            get { return ((int)Properties["InterfaceIndex"]); }
        }
		
		/// <summary>
		/// UP - Down, etc
		/// </summary>
        public Status Status
        {
            // The three status getters go through Convert.ToInt32, so any integer column type is
            // accepted before the value is cast to OBJECT_STATUS and wrapped.
            get { return new ValteMex.Orion.Web.DisplayTypes.Status((OBJECT_STATUS)Convert.ToInt32(this.Properties["Status"])); }
        }
		
		/// <summary>
		/// UP - Down, etc
		/// </summary>
        public Status AdministrativeStatus
        {
            get { return new ValteMex.Orion.Web.DisplayTypes.Status((OBJECT_STATUS)Convert.ToInt32(this.Properties["AdminStatus"])); }
        }
		
		/// <summary>
		/// UP - Down, etc
		/// </summary>
        public Status OperationalStatus
        {
            get { return new ValteMex.Orion.Web.DisplayTypes.Status((OBJECT_STATUS)Convert.ToInt32(this.Properties["OperStatus"])); }
        }
		
		/// <summary>
		/// based on .1.3.6.1.2.1.2.2.1.3 IETF RFC 1213
		/// </summary>
        public int InterfaceType
        {
            get { return (int)Properties["InterfaceType"]; }
        }

        public string InterfaceTypeDescription
        {
            get { return (string)Properties["InterfaceTypeDescription"]; }
        }

        /// <summary>
        /// Get the MAC address
        /// </summary>
        public MACAddress MACAddress
        {
            get { return new MACAddress((String) Properties["PhysicalAddress"]); }
        }

        public PercentUtilization InPercentUtil
        {
            // The utilisation columns must be stored as single-precision float for this unbox to
            // succeed.
            get { return new PercentUtilization((float)Properties["InPercentUtil"]); }
        }

        public PercentUtilization OutPercentUtil
        {
            get { return new PercentUtilization((float)Properties["OutPercentUtil"]); }
        }

        /// <summary>
        /// the last change in the states
        /// </summary>
        public DateTime LastStatusChange
        {
            get { return (DateTime)Properties["InterfaceLastChange"]; }
        }

        public BitsPerSecond InBandwidth
        {
            get { return new BitsPerSecond((Double)Properties["InBandwidth"]); }
        }

        public BitsPerSecond OutBandwidth
        {
            get { return new BitsPerSecond((Double)Properties["OutBandwidth"]); }
        }

        /// <summary>
        /// current inbound throughput in bits per second
        /// </summary>
        public BitsPerSecond InBps
        {
            // The rate columns are unboxed as float first, because an unbox must match the boxed
            // type exactly, and only then widened to double; the bandwidth columns above are
            // unboxed straight as double.
            get { return new BitsPerSecond((Double)(float)Properties["InBps"]); }
        }

        /// <summary>
        /// current outbound throughput in bits per second
        /// </summary>
        public BitsPerSecond OutBps
        {
            get { return new BitsPerSecond((Double)(float)Properties["OutBps"]); }
        }

        public PacketsPerSecond InPps
        {
            get { return new PacketsPerSecond((Double)(float)Properties["InPps"]); }
        }

        public PacketsPerSecond OutPps
        {
            get { return new PacketsPerSecond((Double)(float)Properties["OutPps"]); }
        }

        /// <summary>
        /// average inbound packet size in bytes
        /// </summary>
        public Bytes InPktSize
        {
            // Packet sizes must arrive as Int16 and are widened to Int64, so the largest average
            // size that can be read is 32767 bytes.
            get { return new Bytes((Int64)(Int16)Properties["InPktSize"]); }
        }


        /// <summary>
        /// average outbound packet size in bytes
        /// </summary>
        public Bytes OutPktSize
        {
            get { return new Bytes((Int64)(Int16)Properties["OutPktSize"]); }
        }

        public Bytes InterfaceMTU
        {
            // The MTU is unboxed as Int32, unlike the Int16 packet sizes, before being widened to
            // Int64.
            get { return new Bytes((Int64)(Int32)Properties["InterfaceMTU"]); }
        }


        public BitsPerSecond InterfaceSpeed
        {
            get { return new BitsPerSecond((Double)Properties["InterfaceSpeed"]); }
        }

        public Boolean Counter64
        {
            // Any value other than exactly "N" counts as true, so both "Y" and a lowercase "n"
            // report 64-bit counters.
            get { return (((String)Properties["Counter64"]) != "N"); }
        }

		#endregion

		/// <summary>
		/// A null limitation, or one on a table other than Interfaces or Nodes, lets the interface
		/// through; otherwise a case-insensitive match against an ID from GetNetObjectIDs is
		/// required.
		/// </summary>
		public override bool PassesLimitation(Limitation myLimit)
		{
            // No limitation
            if (myLimit == null) return true;

			if (myLimit.Type.TableName.Equals("Interfaces", StringComparison.InvariantCultureIgnoreCase))
			{
                // Interface limitation: matches this object's own ID, e.g. "I:42" passes a list
                // that contains "i:42".
                foreach (String netID in myLimit.GetNetObjectIDs())
                {
                    if (this.NetObjectID.Equals(netID, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                }
                return false;
			}
            else if (myLimit.Type.TableName.Equals("Nodes", StringComparison.InvariantCultureIgnoreCase))
            {
                // Node limitation: the interface passes when its owning node is listed, e.g.
                // NodeID 12 builds "N:12"; no node object is loaded for this check.
                string nID = string.Format("N:{0}", this.NodeID);
                foreach (String netID in myLimit.GetNetObjectIDs())
                {
                    if (nID.Equals(netID, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                }
                return false;
            }
            return true;
        }

        #region NetObject Wrappers

        public override NetObject Parent
        {
            // Parent is the owning node, so code that climbs Parent links, such as the resource
            // hosts, moves from an interface to its node.
            get { return this.Node; }
        }

        #endregion


        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="reader">assumed that it has a row of all the Interfaces.*s columns </param>
        public Interface (IDataReader reader)
		{			
			// Reads the reader's current row as is, so the caller must already have called Read
			// and positioned it on an Interfaces row.
			InitByReader (reader);
		}


        /// <summary>
        /// init all the members from the dataReader
        /// </summary>
        /// <param name="reader">assumed that it has a row of all the Interfaces.*s columns </param>
		private void InitByReader (IDataReader reader)
		{
			// Each getter above reads a Properties key named after a column in this list, so a
			// getter for a new column needs that column name added here as well.
			GetFields (reader,
                "InterfaceID",
                "NodeID",
                "Caption",
                "Status",
                "InterfaceType",
                "InPercentUtil",
                "OutPercentUtil",
                "InterfaceIndex",
                "InterfaceTypeDescription",
                "PhysicalAddress",
                "InterfaceAlias",
				"InterfaceName",
                "AdminStatus",
                "OperStatus",
                "InterfaceLastChange",
                "InBandwidth",
                "OutBandwidth",
                "InBps",
                "OutBps",
                "InPps",
                "OutPps",
                "InPktSize",
                "OutPktSize",
                "InterfaceMTU",
                "InterfaceSpeed",
                "Counter64");
            // Built from InterfaceID, which reads Properties["InterfaceID"], so it has to follow
            // the field load; InterfaceID 42 gives "I:42".
            this.NetObjectID = "I:" + InterfaceID;
		}

        private void InitCustomProperties(IDataReader reader)
        {
            _customProperties = new List<string>();
            foreach (string propName in CustomPropertyNames)
            {
                try
                {
                    Properties[propName] = reader[propName];
                    _customProperties.Add(propName);
                }
                catch (IndexOutOfRangeException)
                {
                    myLog.DebugFormat("Failure retrieving custom property \"{0}\" from data reader.", propName);
                    continue;
                }
            }
        }

        /// <summary>
		/// Constructor, for programatically objects. note: this may be a statistically significant
		/// performance hit, since this is NOT a bulk database query
		/// </summary>
		/// <param name="netObjectId">something of the form "I:n" where n is the InterfaceID (primary key in DB)</param>
		public Interface (string netObjectId)
		{
			// Accepts "I:42" or "i:42"; a missing colon, another prefix such as "N:42", or extra
			// segments like "I:4:2" throw ArgumentException, while a non-numeric ID makes
			// int.Parse throw FormatException.
			string[] split = netObjectId.Split(':');
            if(split[0].ToUpperInvariant() != "I" || split.Length != 2)
			{
				throw new ArgumentException("netObjectId was not in the proper format for Interface", "netObjectId");
			}
			int interfaceID = int.Parse(split[1]);
            // Selects every column so InitByReader finds each field it copies; the ID is passed as
            // a parameter rather than joined into the text.
            string sql = "SELECT * FROM Interfaces WHERE InterfaceID=@interface";


			using (SqlConnection myConnection = DatabaseFunctions.OpenNewDatabaseConnection())
			using (SqlCommand myCommand = new SqlCommand(sql, myConnection))
			
			{
			    myCommand.Parameters.AddWithValue("interface", interfaceID);
			    using (IDataReader reader = myCommand.ExecuteReader())
				{
				    // we only expect one row!
				    if (reader.Read())
				    {
				        // Read has advanced onto the single matching row, which is the position
				        // InitByReader expects.
				        InitByReader(reader);
				    }
				    else
				    {
				        // An ID with no row, e.g. "I:999", ends in IndexOutOfRangeException
				        // instead of a half-built object.
				        throw new IndexOutOfRangeException(
				            string.Format("Interface {0} is not in the Interfaces table.", interfaceID));
				    }
				}
			}
		}


        /// <summary>
        /// Maps a raw status number to display text; any value outside the listed OBJECT_STATUS
        /// cases falls to default and reads "Unknown", the same as OBJECT_STATUS.Unknown.
        /// </summary>
        protected string GetStatusText(int statusNum)
        {
            OBJECT_STATUS status = (OBJECT_STATUS)statusNum;
            switch (status)
            {
                case OBJECT_STATUS.Unknown:
                    return "Unknown";
                case OBJECT_STATUS.Up:
                    return "Up";
                case OBJECT_STATUS.Down:
                    return "Down";
                case OBJECT_STATUS.Warning:
                    return "Warning";
                case OBJECT_STATUS.Shutdown:
                    return "Shutdown";
                case OBJECT_STATUS.Testing:
                    return "Testing";
                case OBJECT_STATUS.Dormant:
                    return "Dormant";
                case OBJECT_STATUS.NotPresent:
                    return "Not Present";
                case OBJECT_STATUS.LowerLayerDown:
                    return "Lower Layer Down";
                case OBJECT_STATUS.Unmanaged:
                    return "Unmanaged";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Builds an Interface from every row in one query, then hands the full list to
        /// Limitation.Filter, so callers receive only what that filter lets through.
        /// </summary>
        public static IEnumerable<NetObject> GetAllObjects()
        {
            using (SqlConnection connection = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand())
            {
                cmd.Connection = connection;
                cmd.CommandText = "SELECT * FROM Interfaces";
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    List<NetObject> list = new List<NetObject>();
                    while (reader.Read())
                    {
                        list.Add(new Interface(reader));
                    }
                    return Limitation.Filter(list);
                }
            }
        }

	    /// <summary>
	    /// Reads only the matching InterfaceIDs and creates each interface through NetObjectFactory
	    /// from an ID such as "I:42", not from this reader's row.
	    /// </summary>
	    public static IList<Interface> GetInterfacesForNode(int nodeID)
	    {
            List<Interface> interfaces = new List<Interface>();
	        using (SqlConnection connection = DatabaseFunctions.OpenNewDatabaseConnection())
	        using (SqlCommand cmd = new SqlCommand())
	        {
	            cmd.Connection = connection;
	            cmd.CommandText = "SELECT InterfaceID FROM Interfaces WHERE NodeID=@NodeID";
                cmd.Parameters.AddWithValue("@NodeID", nodeID);
	            using (SqlDataReader reader = cmd.ExecuteReader())
	            {
	                while (reader.Read())
	                {
	                    int ifid = Convert.ToInt32(reader["InterfaceID"]);
	                    Interface iface = null;
	                    // An AccountLimitationException drops just that interface and the loop
	                    // moves on, so the list can be shorter than the node's row count; a null
	                    // result is skipped as well.
	                    try
	                    {
                            iface = (Interface)NetObjectFactory.Create( string.Format("I:{0}", ifid) );
	                    }
	                    catch (AccountLimitationException)
	                    {
                            // this is OK in this case - we just won't show it
                            continue;
	                    }
	                    if (iface != null)
	                        interfaces.Add(iface);
	                }

	            }
	        }
	        // A node with no interfaces yields an empty list, not null.
	        return interfaces;
	    }

        /// <summary>
        /// Counts non-null InterfaceID values across the whole table on a new connection at each
        /// read, with no limitation filtering, so it can exceed the number GetAllObjects returns.
        /// </summary>
        public static int Count
        {
            get
            {
                using (SqlConnection connection = DatabaseFunctions.OpenNewDatabaseConnection())
                using (SqlCommand myCommand = new SqlCommand())
                {
                    myCommand.Connection = connection;
                    myCommand.CommandText = "SELECT COUNT(InterfaceID) FROM Interfaces";
                    return Convert.ToInt32(myCommand.ExecuteScalar());
                }

            }
        }

        /// <summary>
        /// Asked of CustomPropertyManager on every read; nothing is cached here.
        /// </summary>
        public static IList<string> CustomPropertyNames
        {
            get { return CustomPropertyManager.GetPropNamesForTable("Interfaces"); }
        }

        public static IList<string> GetAllColumnNames()
        {
            return SqlHelper.GetAllColumnNames("Interfaces");
            
        }
	} // end of class

} // end of namespace
