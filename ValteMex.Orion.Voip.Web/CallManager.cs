/*
 * Loads call-manager nodes with their newest phone and gateway counts from the database and
 * exposes them as net objects. The public id constructor and GetAllCallManagers both run the one
 * query in GetSomeCallManagers, which hands each row to a callback. That callback fills an
 * instance through InitByReader. NetObjectID keeps the form "VCCM:<node id>", except while
 * PassesLimitation runs: it swaps in the plain node form for the base check and then puts the VCCM
 * form back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ValteMex.Orion.Web;
using ValteMex.Orion.Common;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Voip.Data;

namespace ValteMex.Orion.Voip.Web {
    public class CallManager : ValteMex.Orion.NPM.Web.Node {
        /// <summary>
        /// First part of NetObjectID; the id constructor rejects any other first part.
        /// </summary>
        public const string Prefix = "VCCM";

        private DateTime _lastPoll;
        private CallManagerType _ccmType;
        /// <summary>
        /// Stays false when the node has no stats row; the counters then stay 0 and _lastPoll keeps
        /// its default.
        /// </summary>
        private bool _hasData;
        private int _activePhones;
        private int _inactivePhones;
        private int _activeGateways;
        private int _inactiveGateways;

        public CallManager(string netObjectId) {
            // "VCCM:42" splits into two parts and loads node 42. Any other number of parts, or
            // another prefix, throws ArgumentException; a non-numeric second part makes int.Parse
            // throw.
            string[] bits = netObjectId.Split(':');
            if (bits.Length != 2 || bits[0] != Prefix)
                throw new ArgumentException("netObjectId was not in the proper format for CallManager", "netObjectId");
            int nodeID = int.Parse(bits[1]);
            InitByNodeID(nodeID);
        }

        private CallManager(IDataReader reader)
            : base(reader) {
            InitByReader(reader);
        }

        private void InitByReader(IDataReader reader) {
            base.InitByReader(reader);
            base.NetObjectID = String.Format("{0}:{1}", Prefix, NodeID);
            // The CCMType column must hold a name from CallManagerType or Enum.Parse throws; a
            // NULL there fails the string cast.
            _ccmType = (CallManagerType)Enum.Parse(typeof(CallManagerType), (string)reader["CCMType"]);
            object date = reader["RecordTime"];
            // RecordTime comes back as DBNull when the outer join found no stats row, so the
            // counters keep 0 and HasData stays false.
            if (date is DateTime) {
                _hasData = true;
                _lastPoll = (DateTime)date;

                _activePhones = Get(reader, "ActivePhones");
                _inactivePhones = Get(reader, "InActivePhones");
                _activeGateways = Get(reader, "ActiveGateways");
                _inactiveGateways = Get(reader, "InActiveGateways");
            }
        }

        /// <summary>
        /// Gives 0 for DBNull and for any value that is not a boxed int, such as a long count.
        /// </summary>
        private static int Get(IDataReader reader, string column) {
            object value = reader[column];
            if (value is int)
                return (int)value;
            return 0;
        }

        private void InitByNodeID(int nodeId) {
            bool done = false;
            // Each row the query returns for the node is applied in turn, so when stats rows tie
            // for the newest time the last one read wins; with no rows, done stays false and the
            // exception below is thrown.
            GetSomeCallManagers(false, nodeId, delegate(IDataReader reader) {
                InitByReader(reader);
                done = true;
            });
            if (!done)
                throw new IndexOutOfRangeException(String.Format("Node {0} is not in the VoipCCMMonitoring table.", nodeId));
        }

        public static IEnumerable<NetObject> GetAllObjects() {
            return ConvertList(GetAllCallManagers());
        }

        public static IList<CallManager> GetAllCallManagers() {
            List<CallManager> callManagers = new List<CallManager>();
            GetSomeCallManagers(true, 0, delegate(IDataReader reader) {
                callManagers.Add(new CallManager(reader));
            });
            // The full list goes to Limitation.Filter and that result is returned, so it can hold
            // fewer objects than rows read.
            return Limitation.Filter(callManagers);
        }

        private static void GetSomeCallManagers(bool getAll, int nodeId, ReaderUser readerUser) {
            // Keeps, per monitored node, the stats row with the newest RecordTime not after the
            // database clock, or one row with NULL stats when the node has none; the NOT EXISTS
            // test is true for a NULL time because comparing with NULL matches no row.
            string sql = 
                "\r\nSELECT * FROM VoipCCMMonitoring" +
                "\r\nINNER JOIN Nodes ON Nodes.NodeID=VoipCCMMonitoring.NodeID" +
                "\r\nLEFT OUTER JOIN VoipCCMStats ON VoipCCMStats.NodeID=VoipCCMMonitoring.NodeID" +
                "\r\nWHERE (VoipCCMStats.RecordTime IS NULL OR VoipCCMStats.RecordTime<=GETDATE())" +
                "\r\nAND NOT EXISTS (" +
                "\r\n\tSELECT * FROM VoipCCMStats newer" +
                "\r\n\tWHERE newer.RecordTime > VoipCCMStats.RecordTime" +
                "\r\n\t\tAND newer.NodeID=VoipCCMStats.NodeID" +
                "\r\n\t\tAND newer.RecordTime<=GETDATE()" +
                "\r\n)";
            // The node test joins the end of the WHERE clause with AND, after the NOT EXISTS
            // parenthesis closes.
            if (!getAll)
                sql += " AND VoipCCMMonitoring.NodeID=@node";
            using (SqlCommand cmd = SqlHelper.GetTextCommand(sql)) {
                if (!getAll)
                    cmd.Parameters.AddWithValue("node", nodeId);
                // The reader closes after the loop, so a callback must copy what it needs while it
                // runs.
                using (IDataReader reader = SqlHelper.ExecuteReader(cmd)) {
                    while (reader.Read())
                        readerUser(reader);
                }
            }
        }

        public override bool PassesLimitation(Limitation myLimit) {
            // For node 42, NetObjectID is "N:42" while the base check runs; finally restores
            // "VCCM:42" even if the check throws.
            base.NetObjectID = String.Format("N:{1}", Prefix, NodeID);
            try {
                return base.PassesLimitation(myLimit);
            } finally {
                base.NetObjectID = String.Format("{0}:{1}", Prefix, NodeID);
            }
        }

        public override string Name {
            // A node named "core1" is shown as "core1 [CallManager]".
            get { return String.Format("{0} [CallManager]", NodeName); }
        }

        public string NodeName {
            // Reads the base Name directly, without the suffix the Name override adds.
            get { return base.Name; }
        }

        public DateTime LastPoll {
            get { return _lastPoll; }
            set { _lastPoll = value; }
        }

        public CallManagerType CCMType {
            get { return _ccmType; }
            set { _ccmType = value; }
        }

        public bool HasData {
            get { return _hasData; }
            set { _hasData = value; }
        }

        public int ActivePhones {
            get { return _activePhones; }
            set { _activePhones = value; }
        }

        public int InactivePhones {
            get { return _inactivePhones; }
            set { _inactivePhones = value; }
        }

        public int ActiveGateways {
            get { return _activeGateways; }
            set { _activeGateways = value; }
        }

        public int InactiveGateways {
            get { return _inactiveGateways; }
            set { _inactiveGateways = value; }
        }

        /// <summary>
        /// Called once per row while the reader is open.
        /// </summary>
        private delegate void ReaderUser(IDataReader reader);
    }
}
