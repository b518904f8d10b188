/*
 * Polls call-manager nodes over SNMP and hands the counts to VoipCCMMonitoring for storage.
 * CallManager looks up the node record once from its id, and each subclass builds an SNMP agent
 * from that record. CollectData sends one Get request for a fixed OID list and maps each returned
 * instance onto an enum key by the OID's position in that list. StoreData then passes the
 * resulting dictionary and the node id, so it depends on an earlier CollectData call; until one
 * runs, the dictionary field is null.
 */
using System;
using System.Collections.Generic;
using ValteMex.Common.Snmp;

using ValteMex.Orion.Voip.Data;

namespace ValteMex.Orion.Voip.CCM
{
    // CallManager base object. provides NodeDetails & NodeId
    public abstract class CallManager 
    {
        private int nodeID;

        private Node nodeDetailes;
        
        public CallManager(int node)
        {
            nodeID = node;
            // The lookup happens only here, so NodeDetails keeps the record as it was when the
            // object was built.
            nodeDetailes = Node.LookupById(nodeID);
        }

        public Node NodeDetails
        {
            get { return nodeDetailes; }
        }

        public int NodeID
        {
            get { return nodeID; }
        }

        /// <summary>
        /// Subclasses fill their result dictionary here, and StoreData later reads that same
        /// dictionary.
        /// </summary>
        public abstract void CollectData();
            
        public abstract void StoreData();
    }

    // Cisco Call Manager generic object - includes read and store methods 
    public class CiscoCCM : CallManager 
    {
        private Agent snmpAgent;
        private IDictionary<CCMGlobInfo, int> GlobInfoRes;
        
        public CiscoCCM(int node) : base(node)
        {
            // NodeDetails is already set because the base constructor runs before this body.
            snmpAgent = NodeDetails.CreateSnmpAgent();
        } 

        public override void CollectData()
        {
            ReadCcmGlobalInfo();
        }

        public override void StoreData()
        {
            StoreCcmGlobalInfo();
        }

        private void ReadCcmGlobalInfo()
        {
            Request Globrequest = new Request(RequestType.Get);
            // A fresh dictionary on every read, so a second poll cannot hit the keys of the first.
            GlobInfoRes = new Dictionary<CCMGlobInfo, int>();

            // All four OIDs go into one request, so a single round trip returns them together.
            foreach (String s_GlobInfo in oidCCM.oidCCMGlobInfo)
            {
                Globrequest.OIDs.Add(new Instance(s_GlobInfo));      
            }
            
            Response Globresponse = snmpAgent.Send(Globrequest);

            foreach(Instance ins in Globresponse.OIDs)
            {
                // Any instance that is not Counter32 aborts the whole read, leaving the dictionary
                // with only the keys added before it.
                if (ins.ValueType != ValteMex.Common.Snmp.ValueType.Counter32)
                    throw new ApplicationException(String.Format("Target does not support CISCO-CCM-MIB"));
                    
                // The position of an OID in oidCCMGlobInfo decides its key: index 0 maps to
                // ActivePhones, 1 to InActivePhones, and so on. Instances that match no entry are
                // ignored, and a repeated OID makes Add throw. Int32.Parse throws when a counter
                // exceeds Int32.MaxValue.
                if(ins.OID.Equals(oidCCM.oidCCMGlobInfo[0]))
                    GlobInfoRes.Add(CCMGlobInfo.ActivePhones, Int32.Parse(ins.Value.ToString()));
                else if (ins.OID.Equals(oidCCM.oidCCMGlobInfo[1]))
                    GlobInfoRes.Add(CCMGlobInfo.InActivePhones, Int32.Parse(ins.Value.ToString()));
                else if (ins.OID.Equals(oidCCM.oidCCMGlobInfo[2]))
                    GlobInfoRes.Add(CCMGlobInfo.ActiveGateways, Int32.Parse(ins.Value.ToString()));
                else if (ins.OID.Equals(oidCCM.oidCCMGlobInfo[3]))
                    GlobInfoRes.Add(CCMGlobInfo.InActiveGateways, Int32.Parse(ins.Value.ToString()));
            }   
        }
        
        private void StoreCcmGlobalInfo()
        {
            // Passes whatever the last read collected, which holds fewer than four keys if the
            // response lacked some OIDs.
            VoipCCMMonitoring.StoreCCMScalarStats(GlobInfoRes, NodeID);
        }

        public override string ToString()
        {
            return String.Format("Device {0}(ipadd:{1}) hosted by Cisco Call Manager",
                NodeDetails.Name, NodeDetails.IPAddress);
        }
    }
    
    // Cisco Call Manager Express generic object - includes read and store methods
    public class CiscoCCME : CallManager
    {
        private Agent snmpAgent;
        private IDictionary<CCMEActiveStats, int> ActiveStatsRes;

        public CiscoCCME(int node) : base(node)
        {
            snmpAgent = NodeDetails.CreateSnmpAgent();            
        }

        public override void CollectData()
        {
            ReadActiveStats();
        }

        public override void StoreData()
        {
            StoreActiveStats();    
        }

        private void ReadActiveStats()
        {
            Request GlobAGrequest = new Request(RequestType.Get);

            // The five OIDs are requested together in one Get.
            foreach (String s_ActiveStats in oidCCME.oidCCMEActiveStats)
            {
                GlobAGrequest.OIDs.Add(new Instance(s_ActiveStats));
                // The dictionary is replaced on each pass of the loop, so the read starts with an
                // empty one whenever the OID list is non-empty.
                ActiveStatsRes = new Dictionary<CCMEActiveStats, int>();
            }

            Response GlobAGresponse = snmpAgent.Send(GlobAGrequest);

            foreach (Instance ins in GlobAGresponse.OIDs)
            {
                // Uses the same positional mapping as the CCM read: the OID at index i of
                // oidCCMEActiveStats goes to the CCMEActiveStats member whose value is i.
                if (ins.OID.Equals(oidCCME.oidCCMEActiveStats[0]))
                    ActiveStatsRes.Add(CCMEActiveStats.EphoneCallLegs, Int32.Parse(ins.Value.ToString()));
                else if (ins.OID.Equals(oidCCME.oidCCMEActiveStats[1]))
                    ActiveStatsRes.Add(CCMEActiveStats.EphoneTot, Int32.Parse(ins.Value.ToString()));
                else if (ins.OID.Equals(oidCCME.oidCCMEActiveStats[2]))
                    ActiveStatsRes.Add(CCMEActiveStats.EphoneTotRegistered, Int32.Parse(ins.Value.ToString()));
                else if (ins.OID.Equals(oidCCME.oidCCMEActiveStats[3]))
                    ActiveStatsRes.Add(CCMEActiveStats.EphoneTotKeyPhConfigured, Int32.Parse(ins.Value.ToString()));
                else if (ins.OID.Equals(oidCCME.oidCCMEActiveStats[4]))
                    ActiveStatsRes.Add(CCMEActiveStats.EphoneTotKeyPhRegistered, Int32.Parse(ins.Value.ToString()));
            }
            
            // The two derived keys are set through the indexer, so they overwrite earlier values
            // instead of throwing. Reading EphoneTot or EphoneTotRegistered throws
            // KeyNotFoundException if the response lacked that OID. For example, EphoneTot 10 and
            // EphoneTotRegistered 7 give ActivePhones 7 and InActivePhones 3.
            ActiveStatsRes[CCMEActiveStats.ActivePhones] = ActiveStatsRes[CCMEActiveStats.EphoneTotRegistered];
            ActiveStatsRes[CCMEActiveStats.InActivePhones] = ActiveStatsRes[CCMEActiveStats.EphoneTot] - ActiveStatsRes[CCMEActiveStats.EphoneTotRegistered];
               
        }
        
        private void StoreActiveStats()
        {
            VoipCCMMonitoring.StoreCCMScalarStats(ActiveStatsRes, NodeID);
        }

        public override string ToString()
        {
            return String.Format("Device {0}(ipadd:{1}) hosted by Cisco Call Manager Express",
                NodeDetails.Name, NodeDetails.IPAddress);
        }
    }
    
    // enumerator for use in global info, lobinfo read/store
    public enum CCMGlobInfo
    {
        /// <summary>
        /// The numbering follows the order of oidCCM.oidCCMGlobInfo, but the read selects keys by
        /// explicit index, not by these values.
        /// </summary>
        ActivePhones = 0,
        InActivePhones = 1,
        ActiveGateways =2,
        InActiveGateways =3,
    }

    // enumerator for use in call manager express active stats read/store
    public enum CCMEActiveStats
    {
        EphoneCallLegs = 0,
        EphoneTot = 1,
        EphoneTotRegistered = 2,
        EphoneTotKeyPhConfigured = 3,
        EphoneTotKeyPhRegistered = 4,
        /// <summary>
        /// ActivePhones and InActivePhones have no OID of their own; ReadActiveStats computes them
        /// from the fetched values.
        /// </summary>
        ActivePhones = 5,
        InActivePhones = 6,
    }

    // class for use in CCM global info read 
    public class oidCCM
    {
        /// <summary>
        /// ReadCcmGlobalInfo reads indexes 0 to 3 by position, so the order and count here must
        /// stay in step with its branches.
        /// </summary>
        public static String[] oidCCMGlobInfo = 
        { 
          "1.3.6.1.4.1.9.9.156.1.5.5.0",
          "1.3.6.1.4.1.9.9.156.1.5.6.0",
          "1.3.6.1.4.1.9.9.156.1.5.8.0",
          "1.3.6.1.4.1.9.9.156.1.5.9.0"
        };
    }

    // class for use in CCME active status read
    public class oidCCME
    {
        /// <summary>
        /// ReadActiveStats reads indexes 0 to 4 by position, so reordering this array changes which
        /// enum key each value lands under.
        /// </summary>
        public static String[] oidCCMEActiveStats =
        {
            "1.3.6.1.4.1.9.9.439.1.2.1.0",
            "1.3.6.1.4.1.9.9.439.1.2.2.0",
            "1.3.6.1.4.1.9.9.439.1.2.3.0",
            "1.3.6.1.4.1.9.9.439.1.2.4.0",
            "1.3.6.1.4.1.9.9.439.1.2.5.0"
        };
    }
}
