using System;
using System.Collections.Generic;
using System.Net;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Data.SqlClient;
using ValteMex.Orion.Web;
using ValteMex.Logging;
using ValteMex.Orion.Web.DAL;
using ValteMex.Orion.Web.DisplayTypes;
using ValteMex.Orion.Common;

namespace ValteMex.Orion.NPM.Web
{
    ///<summary>
    /// Node is a base object that contains the basic information about situating a network device on the network
    /// </summary>
    public class Node : NetObject
    {
        /// <summary>
        /// My logger
        /// </summary>
        private static readonly Log myLog = new Log();

        private static Hashtable _customPropertyNames = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
        static DateTime _lastCustomPropertyUpdate = DateTime.MinValue;

        /// <summary>
        /// Node name -- eventually may be overriden
        /// </summary>
        public override string Name
        {
            get { return (string)Properties["Caption"]; }
        }

        /// <summary>
        /// ID of this node in the database
        /// </summary>
        public int NodeID
        {
            get { return (int)Properties["NodeID"]; }
        }

        /// <summary>
        /// Hardware manufacturer name
        /// </summary>
        public string Vendor
        {
            get { return (string)Properties["Vendor"]; }
        }

        /// <summary>
        /// Compiled status with respect to any interfaces on the node
        /// </summary>
        public CompoundStatus Status
        {
            get
            {
                CompoundStatus retTotal = new CompoundStatus();
                retTotal.ParentStatus = (Status)Properties["Status"];

                //If the parent node is not responding (unreachable/down)
                if (retTotal.ParentStatus.Value == OBJECT_STATUS.Down)
                {
                    retTotal.ChildStatus.Value = OBJECT_STATUS.Unknown;
                    return retTotal;//return immediately.
                }

                bool firstChildStatusApplied = false;

                IList<Interface> ifaces = Interface.GetInterfacesForNode(NodeID);

                foreach (Interface i in ifaces)
                {
                    OBJECT_STATUS childStatus = i.Status.Value;
                    if (!firstChildStatusApplied)
                    {
                        retTotal.ChildStatus.Value = childStatus;
                        firstChildStatusApplied = true;
                    }

                    switch (childStatus)
                    {
                        case OBJECT_STATUS.Unmanaged:
                        case OBJECT_STATUS.Unknown:
                        case OBJECT_STATUS.Shutdown:
                            if (retTotal.ChildStatus.Value != OBJECT_STATUS.Down && retTotal.ChildStatus.Value != OBJECT_STATUS.Warning)
                            {
                                retTotal.ChildStatus.Value = OBJECT_STATUS.Unknown;
                            }
                            break;
                        case OBJECT_STATUS.Warning:
                            if (retTotal.ChildStatus.Value != OBJECT_STATUS.Down)
                            {
                                retTotal.ChildStatus.Value = OBJECT_STATUS.Warning;
                            }
                            break;
                        case OBJECT_STATUS.Down:
                            retTotal.ChildStatus.Value = OBJECT_STATUS.Down;
                            break;
                    }
                }
                return retTotal;
            }
        }

        /// <summary>
        /// Time, in milliseconds, that the poller uses to get an SNMP response from the device
        /// </summary>
        public int ResponseTime
        {
            get { return Convert.ToInt32(Properties["ResponseTime"]); }
        }

        /// <summary>
        /// Percentage of poll packets that are NOT returned from the device in the last poll cycle
        /// </summary>
        public float PercentLoss
        {
            get { return (float)Properties["PercentLoss"]; }
        }

        /// <summary>
        /// Show detailed status lines for the node
        /// </summary>
        public string StatusDescription
        {
            get { return (string)Properties["StatusDescription"]; }
        }

        /// <summary>
        /// A short description of the device type
        /// </summary>
        public string MachineType
        {
            get { return (string)Properties["MachineType"]; }
        }

        /// <summary>
        /// Physical IP Address of the node being polled
        /// </summary>
        public IPAddress IPAddress
        {
            get { return IPAddress.Parse((string)Properties["IP_Address"]); }
        }

        /// <summary>
        /// SNMP community string for the device that is used to get information from it
        /// </summary>
        public string CommunityString
        {
            get { return (string)Properties["Community"]; }
        }

        /// <summary>
        /// DNS name of the device if there is one.
        /// </summary>
        public string DNSName
        {
            get { return ((string)Properties["DNS"]).Trim(); }
        }

        /// <summary>
        /// SNMP System name from the device
        /// </summary>
        public string SysName
        {
            get { return (string)Properties["SysName"]; }
        }

        /// <summary>
        /// A string that identifies a useable hostname for the device.
        /// </summary>
        public string Hostname
        {
            get
            {
                if (string.IsNullOrEmpty(DNSName))
                    return SysName;
                return DNSName;
            }
        }

        /// <summary>
        /// A list of all the user defineable properties of the node.
        /// </summary>
        public StringDictionary CustomProperties
        {
            get
            {
                StringDictionary retVal = new StringDictionary();
                foreach (string custPropName in _customProperties)
                {
                    retVal[custPropName] = Properties[custPropName].ToString();
                }
                return retVal;
            }
        }

        private List<string> _customProperties;


        /// <summary>
        /// Check to see if this node passes the given limitation
        /// </summary>
        /// <param name="myLimit">the limitation to check the object against</param>
        /// <returns>true if limitation passes</returns>
        public override bool PassesLimitation(Limitation myLimit)
        {
            if (myLimit == null)
                return true;

            if (myLimit.Type.TableName.Equals("Nodes", StringComparison.InvariantCultureIgnoreCase))
            {
                foreach (string id in myLimit.GetNetObjectIDs())
                {
                    if (NetObjectID.Equals(id, StringComparison.InvariantCultureIgnoreCase))
                        return true;
                }
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// hidding constructor for now
        /// </summary>
        protected Node()
        {
        }

        ///<summary>
        /// initializes the node object with the data requested from a sql datareader
        ///</summary>
        ///<param name="reader">the Sql data reader with the required data</param>
        public Node(IDataReader reader)
        {
            InitByReader(reader);
        }

        /// <summary>
        /// Initializes the node by reading the database
        /// </summary>
        /// <param name="reader"></param>
        protected void InitByReader(IDataReader reader)
        {
            GetFields(reader,
                "NodeID",
                "Caption",
                "Vendor",
                "ResponseTime",
                "PercentLoss",
                "StatusDescription",
                "MachineType",
                "IP_Address",
                "Community",
                "DNS",
                "SysName",
                "Contact",
                "Location",
                "IOSImage",
                "IOSVersion",
                "ObjectSubType",
                "SysObjectID"
            );
            Properties["Status"] = new Status((OBJECT_STATUS)(int.Parse(reader["Status"].ToString())));
            NetObjectID = string.Format("N:{0}", NodeID);

            InitCustomProperties(reader);

            InitDefaults();
        }

        /// <summary>
        /// Make sure that custom properties get set properly.
        /// </summary>
        /// <param name="reader"></param>
        protected void InitCustomProperties(IDataReader reader)
        {
            _customProperties = new List<string>();
            foreach (string custPropName in CustomPropertyNames)
            {
                try
                {
                    Properties[custPropName] = reader[custPropName];
                    _customProperties.Add(custPropName);
                }
                catch (IndexOutOfRangeException)
                {
                    myLog.DebugFormat("Failure retrieving custom property \"{0}\" from data reader.", custPropName);
                }
            }
        }

        protected void InitDefaults()
        {
            Hashtable defaultValues = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
            defaultValues.Add("Vendor", "Unknown");
            defaultValues.Add("IOSImage", "Unknown");
            foreach (DictionaryEntry defaultValue in defaultValues)
            {
                if (string.Format("{0}",Properties[(string)defaultValue.Key]).Trim().Length == 0)
                {
                    Properties[(string)defaultValue.Key] = defaultValue.Value;
                }
            }            
        }

        /// <summary>
        /// initializes the node object with the default required data from the database based
        /// on a uniquenetid
        /// </summary>
        /// <param name="netObjectId"></param>
        public Node(string netObjectId)
        {
            string[] options = netObjectId.Split(':');
            if ((options[0].ToUpperInvariant() != "N") || (options.Length != 2))
            {
                throw new ArgumentException("netObjectId was not in the proper format for Node", "netObjectId");
            }

            int nodeid = int.Parse(options[1]);

            string sSQL = "SELECT * FROM Nodes WHERE NodeID=@node";

            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            {
                using (SqlCommand cmd = new SqlCommand(sSQL, conn))
                {
                    cmd.Parameters.AddWithValue("node", nodeid);

                    using (IDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            InitByReader(reader);
                        }
                        else
                        {
                            throw new IndexOutOfRangeException(string.Format("Node {0} is not in the Nodes table.", nodeid));
                        }
                    }
                }
            }
        }

        public List<Interface> GetInterfaces()
        {
            List<Interface> returnValue = new List<Interface>();
            string sSQL = "SELECT * FROM Interfaces WHERE NodeID=@node ORDER BY InterfaceIndex";

            using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
            using (SqlCommand cmd = new SqlCommand(sSQL, conn))
            {
                cmd.Parameters.AddWithValue("node", NodeID);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        returnValue.Add(new Interface(reader));
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// returns all Nodes in the database
        /// </summary>
        /// <returns>collection with all the nodes as instances of a Node object</returns>
        public static System.Collections.Generic.IEnumerable<NetObject> GetAllObjects()
        {
            List<NetObject> nodes = new List<NetObject>();

            const string sql = "SELECT * FROM Nodes";
            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                while (reader.Read())
                    nodes.Add(new Node(reader));
            }

            return Limitation.Filter(nodes);
        }

        /// <summary>
        /// Returns the nodes matching the given SQL where clause
        /// </summary>
        /// <param name="whereClause">SQL condition applied to the Nodes table</param>
        /// <returns>collection of matching Node objects</returns>
        public static System.Collections.Generic.IEnumerable<NetObject>  GetFilteredNodes(string whereClause)
        {
            List<NetObject> nodes = new List<NetObject>();
            
            string sql = @"SELECT * FROM Nodes WHERE {0}";
            using (SqlCommand cmd = SqlHelper.GetTextCommand(String.Format(sql, whereClause)))
            using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
            {
                while (reader.Read())
                    nodes.Add(new Node(reader));
            }
            return Limitation.Filter(nodes);
        }

        public static int Count
        {
            get
            {
                using (SqlConnection conn = DatabaseFunctions.OpenNewDatabaseConnection())
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = "SELECT COUNT(NodeID) FROM Nodes";
                        return Convert.ToInt32(cmd.ExecuteScalar());
                    }
                }
            }
        }

        public static IList<string> CustomPropertyNames
        {
            get
            {
                return CustomPropertyManager.GetPropNamesForTable("Nodes");
            }
        }

        /// <summary>
        /// Gets the names of all columns in the current nodes table.
        /// </summary>
        /// <returns></returns>
        public static IList<string> GetAllColumnNames()
        {
            return SqlHelper.GetAllColumnNames("Nodes");
        }
    }
}
