/*
 * Builds and sends SNMP requests against the RTTMON MIB tables to create, inspect, list and delete
 * IP SLA operations on a source device. OIDOperation holds the column and scalar OIDs. Most
 * OperationHelper setters append one varbind, keyed by the operation number, to a Request owned by
 * the caller, so several columns can go out in one set. Operation is the abstract base for a
 * concrete operation type: its constructor resolves both nodes and, when given operation number
 * zero, walks the device's control table to choose the next free number. Its static helpers check
 * a device for IP SLA support and write access, and keep the VoipTest rows in step with the
 * device.
 */
using System;
using System.Collections.Generic;
using ValteMex.Common.Snmp;
using ValteMex.Orion.Voip.Data;
using ValteMex.Logging;
using ValteMex.Orion.Common;
using ValueType = ValteMex.Common.Snmp.ValueType;

namespace ValteMex.Orion.Voip.IpSla
{
    /// <summary>
    /// Column OIDs here name a table column without its row index; callers append "." plus the
    /// operation number to address one operation's cell. OIDs ending in .0 are scalars and are used
    /// as written.
    /// </summary>
    class OIDOperation
    {
        /// <summary>
        /// Status column holding a RowStatus. ExistsOnSourceNode reads it, SetRttMonAdminStatus
        /// writes it, and DeleteOperation writes destroy to it.
        /// </summary>
        public const string OID_RTTMON_PARAMETER_STATUS = "1.3.6.1.4.1.9.9.42.1.2.1.1.9";

        // RttMonCtrlOperTable
        public const string OID_RTTMON_PARAMETER_TYPE = "1.3.6.1.4.1.9.9.42.1.2.1.1.4";//'1.3.6.1.4.1.9.9.42.1.2.1.1.4.18000   RttMonCtrlAdminRttType
        public const string OID_RTTMON_PARAMETER_FREQUENCY = "1.3.6.1.4.1.9.9.42.1.2.1.1.6";//'1.3.6.1.4.1.9.9.42.1.2.1.1.6.0     RttMonCtrlAdminFrequency

        // RttMonEchoAdminTable
        public const string OID_RTTMON_PARAMETER_PROTOCOL = "1.3.6.1.4.1.9.9.42.1.2.2.1.1";//'1.3.6.1.4.1.9.9.42.1.2.2.1.1.18000     RttMonEchoAdminProtocol
        public const string OID_RTTMON_PARAMETER_DESTIPADDRESS = "1.3.6.1.4.1.9.9.42.1.2.2.1.2";//'1.3.6.1.4.1.9.9.42.1.2.2.1.2.18000  RttMonEchoAdminTargetAddress - OCTET STRING (SIZE (4))
        public const string OID_RTTMON_PARAMETER_SOURCEIPADDRESS = "1.3.6.1.4.1.9.9.42.1.2.2.1.6";//'1.3.6.1.4.1.9.9.42.1.2.2.1.6.18000     RttMonEchoAdminSourceAddress - OCTET STRING (SIZE (4))
        public const string OID_RTTMON_PARAMETER_TYPEOFSERVICE = "1.3.6.1.4.1.9.9.42.1.2.2.1.9";//'1.3.6.1.4.1.9.9.42.1.2.2.1.9.18000  RttMonEchoAdminTOS
        public const string OID_RTTMON_PARAMETER_REQUESTDATASIZE = "1.3.6.1.4.1.9.9.42.1.2.2.1.3";//'1.3.6.1.4.1.9.9.42.1.2.2.1.3.18000 RttMonEchoAdminPktDataRequestSize
        public const string OID_RTTMON_PARAMETER_DESTPORT = "1.3.6.1.4.1.9.9.42.1.2.2.1.5";//'1.3.6.1.4.1.9.9.42.1.2.2.1.5.18000 RttMonEchoAdminTargetPort
        public const string OID_RTTMON_PARAMETER_INTERVAL = "1.3.6.1.4.1.9.9.42.1.2.2.1.17";//'1.3.6.1.4.1.9.9.42.1.2.2.1.17.18000    RttMonEchoAdminInterval
        /// <summary>
        /// Generic packet count; SetRttMonEchoAdminNumPackets writes this column only when isCodec
        /// is false.
        /// </summary>
        public const string OID_RTTMON_PARAMETER_NUMBEROFPACKETS = "1.3.6.1.4.1.9.9.42.1.2.2.1.18";//'1.3.6.1.4.1.9.9.42.1.2.2.1.18.18000    RttMonEchoAdminNumPackets
        public const string OID_RTTMON_PARAMETER_CODECTYPE = "1.3.6.1.4.1.9.9.42.1.2.2.1.27";//1.3.6.1.4.1.9.9.42.1.2.2.1.27.18000    RttMonEchoAdminCodecType
        public const string OID_RTTMON_PARAMETER_CODECINTERVAL = "1.3.6.1.4.1.9.9.42.1.2.2.1.28";//. 1.3.6.1.4.1.9.9.42.1.2.2.1.28.18000 RttMonEchoAdminCodecInterval  
        public const string OID_RTTMON_PARAMETER_CODECPAYLOAD = "1.3.6.1.4.1.9.9.42.1.2.2.1.29";//1.3.6.1.4.1.9.9.42.1.2.2.1.29.18000   RttMonEchoAdminCodecPayload
        /// <summary>
        /// Codec packet count; SetRttMonEchoAdminNumPackets writes this column instead of the
        /// generic one when isCodec is true.
        /// </summary>
        public const string OID_RTTMON_PARAMETER_CODECNUMPACKETS = "1.3.6.1.4.1.9.9.42.1.2.2.1.30";//'1.3.6.1.4.1.9.9.42.1.2.2.1.30.18000    RttMonEchoAdminCodecNumPackets
        public const string OID_RTTMON_PARAMETER_ADVANTAGEFACTOR = "1.3.6.1.4.1.9.9.42.1.2.2.1.31";//'1.3.6.1.4.1.9.9.42.1.2.2.1.31.18000    RttMonEchoAdminICPIFAdvFactor
        public const string OID_RTTMON_PARAMETER_CALLEDNUMBER = "1.3.6.1.4.1.9.9.42.1.2.2.1.42";//'1.3.6.1.4.1.9.9.42.1.2.2.1.42.18000     RttMonEchoAdminCalledNumber
        public const string OID_RTTMON_PARAMETER_DETECTPOINT = "1.3.6.1.4.1.9.9.42.1.2.2.1.43";//'1.3.6.1.4.1.9.9.42.1.2.2.1.43.18000     RttMonEchoAdminDetectPointNumber
        
        
        // RttMonScheduleAdminTable
        public const string OID_RTTMON_PARAMETER_LIFETIME = "1.3.6.1.4.1.9.9.42.1.2.5.1.1";//'1.3.6.1.4.1.9.9.42.1.2.5.1.1.18004    RttMonScheduleAdminRttLife
        /// <summary>
        /// Written typed as TimeTicks by SetRttMonScheduleAdminRttStartTime, unlike the Integer
        /// columns around it.
        /// </summary>
        public const string OID_RTTMON_PARAMETER_STARTTIME = "1.3.6.1.4.1.9.9.42.1.2.5.1.2";//'1.3.6.1.4.1.9.9.42.1.2.5.1.2.18004    RttMonScheduleAdminRttStartTime

        // Control
        public const string OID_RTTMON_CTRL_ADMIN = "1.3.6.1.4.1.9.9.42.1.2.1";//'RttMonCtrlAdminEntry
        /// <summary>
        /// Currently unused; jitter statistics are indexed below this root per operation.
        /// </summary>
        public const string OID_RTTMON_UDP_JITTER_STATS = "1.3.6.1.4.1.9.9.42.1.3.5";// RttMonOperJitterStatsEntry
        // Latest Operation
        public const string OID_RTTMON_LATEST_JITTER_OPERATION = "1.3.6.1.4.1.9.9.42.1.5.2.1";// RttMonLatestOperJitterEntry
        
        
        // To read ip sla responder
        public const string OID_RTTMON_APPL_RESPONDER = "1.3.6.1.4.1.9.9.42.1.1.13.0";
        // System OIDS
        public const string OID_SYSCONTACT = "1.3.6.1.2.1.1.4.0";
        /// <summary>
        /// Read by VerifyIpSlaSupport, which accepts any single Integer value other than
        /// TruthValue.FALSE as support.
        /// </summary>
        public const string OID_SUPPORT_IPSLA = "1.3.6.1.4.1.9.9.42.1.1.7.1.2.13"; //http://www.cisco.com/en/US/prod/collateral/iosswrel/ps6537/ps6554/ps6591/tech_note_support_new_10_2006.html
    }

    /// <summary>
    /// Most setters append one varbind to a Request owned by the caller and send nothing, so the
    /// caller controls batching and sending. SetRttMonEchoAdminCalledNumber,
    /// SetRttMonEchoAdminDetectPoint and the responder pair instead send their own request at once.
    /// The responder pair addresses a scalar rather than a per-operation cell.
    /// </summary>
    public class OperationHelper
    {
        // Set Operation OIDs
        /// <summary>
        /// Nms->Target: Status of the operation.
        /// 1.3.6.1.4.1.9.9.42.1.2.1.1.9 - RttMonCtrlAdminStatus
        /// </summary>
        public static void SetRttMonAdminStatus(Request snmpRequest, RowStatus value, int operationNumber)
        {
            // For operation 5 the varbind OID is the status column followed by ".5". The enum goes
            // on the wire as its integer value.
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_STATUS + "." + operationNumber);
            newOID.Value = (int)value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        public static void SetRttMonCtrlAdminRttType(Request snmpRequest, RttMonRttType value, int operationNumber)
        {
            // Same pattern as the status setter: the enum's integer value is written to this row's
            // type column.
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_TYPE + "." + operationNumber);
            newOID.Value = (int)value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Protocol to use to send the sample packet.
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.1 - RttMonEchoAdminProtocol
        /// </summary>
        public static void SetRttMonEchoAdminProtocol(Request snmpRequest, RttMonProtocol value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_PROTOCOL + "." + operationNumber);
            newOID.Value = (int)value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: IP address of the device receiving the sample packets.
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.2 - RttMonEchoAdminTargetAddress
        /// </summary>
        public static void SetRttMonEchoAdminTargetAddress(Request snmpRequest, byte[] value, int operationNumber)
        {
            // Takes raw bytes rather than dotted text; IpAddressToOctetString below produces the
            // 4-byte form.
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_DESTIPADDRESS + "." + operationNumber);
            newOID.Value = value;
            newOID.ValueType = ValueType.OctetString;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Local IP Source Address for the transmitted packets.
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.6 - RttMonEchoAdminSourceAddress
        /// </summary>
        public static void SetRttMonEchoAdminSourceAddress(Request snmpRequest, byte[] value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_SOURCEIPADDRESS + "." + operationNumber);
            newOID.Value = value;
            newOID.ValueType = ValueType.OctetString;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the codec type
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.27 - RttMonEchoAdminCodecType
        /// </summary>
        public static void SetRttMonEchoAdminCodecType(Request snmpRequest, CodecType value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_CODECTYPE + "." + operationNumber);
            newOID.Value = (int)value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: IP Port number of the target, where the sample packet will be sent.
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.5 - RttMonEchoAdminTargetPort
        /// </summary>
        public static void SetRttMonEchoAdminTargetPort(Request snmpRequest, int value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_DESTPORT + "." + operationNumber);
            newOID.Value = value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Type of Service IP header
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.9 - RttMonEchoAdminTOS
        /// </summary>
        public static void SetRttMonEchoAdminTypeOfService(Request snmpRequest, int typeOfService, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_TYPEOFSERVICE + "." + operationNumber);
            newOID.Value = typeOfService;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Set the no of pacets to be sent
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.18 - RttMonEchoAdminNumPackets
        /// </summary>
        public static void SetRttMonEchoAdminNumPackets(Request snmpRequest, int value, bool isCodec, int operationNumber)
        {
            string oid;
            // isCodec picks the codec packet-count column instead of the generic one, so each call
            // writes only one of the two.
            if (isCodec)
            {
                oid = OIDOperation.OID_RTTMON_PARAMETER_CODECNUMPACKETS + "." + operationNumber;
            }
            else
            {
                oid = OIDOperation.OID_RTTMON_PARAMETER_NUMBEROFPACKETS + "." + operationNumber;
            }
            Instance newOID = new Instance(oid);
            newOID.Value = value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the length of the payload of the packets to be sent
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.3 - RttMonEchoAdminPktDataRequestSize
        /// </summary>
        public static void SetRttMonEchoAdminPktDataRequestSize(Request snmpRequest, bool isCodec, int value, int operationNumber)
        {
            string oid;
            // isCodec picks the codec payload column over the request data size column. The
            // argument order here puts isCodec before value, unlike SetRttMonEchoAdminNumPackets
            // and SetRttMonEchoAdminInterval.
            if (isCodec)
            {
                oid = OIDOperation.OID_RTTMON_PARAMETER_CODECPAYLOAD + "." + operationNumber;
            }
            else
            {
                oid = OIDOperation.OID_RTTMON_PARAMETER_REQUESTDATASIZE + "." + operationNumber;
            }
            Instance newOID = new Instance(oid);
            newOID.Value = value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the interval between the packets to be sent in ms
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.17 - RttMonEchoAdminInterval
        /// </summary>
        public static void SetRttMonEchoAdminInterval(Request snmpRequest, int value, bool isCodec, int operationNumber)
        {
            string oid;
            // isCodec picks the codec interval column over the generic interval column.
            if (isCodec)
            {
                oid = OIDOperation.OID_RTTMON_PARAMETER_CODECINTERVAL + "." + operationNumber;
            }
            else
            {
                oid = OIDOperation.OID_RTTMON_PARAMETER_INTERVAL + "." + operationNumber;
            }
            Instance newOID = new Instance(oid);
            newOID.Value = value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the frequency between starts of operations
        /// 1.3.6.1.4.1.9.9.42.1.2.1.1.6 - RttMonCtrlAdminFrequency
        /// </summary>
        public static void SetRttMonCtrlAdminFrequency(Request snmpRequest, int value, int operationNumber)
        {
            // Frequency sits in the control table, not the echo table, but uses the same row
            // index.
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_FREQUENCY + "." + operationNumber);
            newOID.Value = value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the life time of the operation in secs
        /// 1.3.6.1.4.1.9.9.42.1.2.5.1.1 - RttMonScheduleAdminRttLife
        /// </summary>
        public static void SetRttMonScheduleAdminRttLife(Request snmpRequest, int value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_LIFETIME + "." + operationNumber);
            newOID.Value = value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the operation start time
        /// 1.3.6.1.4.1.9.9.42.1.2.5.1.2 - RttMonScheduleAdminRttStartTime
        /// </summary>
        public static void SetRttMonScheduleAdminRttStartTime(Request snmpRequest, int value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_STARTTIME + "." + operationNumber);
            newOID.Value = value;
            // The start time goes out typed as TimeTicks, while the other setters in this class
            // use Integer.
            newOID.ValueType = ValueType.TimeTicks;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the value of codec advantage factor
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.31 - RttMonEchoAdminICPIFAdvFactor
        /// </summary>
        public static void SetRttMonEchoAdminICPIFAdvFactor(Request snmpRequest, bool isCodec, int value, int operationNumber)
        {
            // For non-codec operations nothing is appended, so the request carries no advantage
            // factor at all.
            if (!isCodec)
            {
                return;
            }
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_ADVANTAGEFACTOR + "." + operationNumber);
            newOID.Value = value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
        }

        /// <summary>
        /// Nms->Target: Sets the value of the called number
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.42 - RttMonEchoAdminCalledNumber
        /// </summary>
        public static void SetRttMonEchoAdminCalledNumber(Agent snmpAgent, string value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_CALLEDNUMBER + "." + operationNumber);
            // Unlike the appending setters, this builds and sends its own SetRequest immediately,
            // so it cannot be batched with them.
            Request snmpRequest = new Request(RequestType.SetRequest);
            newOID.Value = value;
            newOID.ValueType = ValueType.OctetString;
            snmpRequest.OIDs.Add(newOID);
            snmpAgent.Send(snmpRequest);
        }

        /// <summary>
        /// Nms->Target: Sets the value detection - Source/Destination
        /// 1.3.6.1.4.1.9.9.42.1.2.2.1.43 - RttMonEchoAdminDetectPointNumber
        /// </summary>
        public static void SetRttMonEchoAdminDetectPoint(Agent snmpAgent, RttMonOperation value, int operationNumber)
        {
            Instance newOID = new Instance(OIDOperation.OID_RTTMON_PARAMETER_DETECTPOINT + "." + operationNumber);
            // Also sent on its own, with the RttMonOperation enum written as its integer value.
            Request snmpRequest = new Request(RequestType.SetRequest);
            newOID.Value = (int)value;
            newOID.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(newOID);
            snmpAgent.Send(snmpRequest);
        }

        /// <summary>
        /// To get ip sla responder enabled or not on destination
        /// </summary>
        /// <param name="snmpAgent"></param>
        public static bool GetRttMonApplResponder(Agent snmpAgent)
        {
            Instance instance = new Instance(OIDOperation.OID_RTTMON_APPL_RESPONDER);
            Request snmpRequest = new Request(RequestType.GetRequest);
            snmpRequest.OIDs.Add(instance);
            Response response = snmpAgent.Send(snmpRequest);
            // Returns true only when exactly one varbind comes back, it is typed Integer, and its
            // value, read as a string, parses as 1. Any other count, type or value returns false.
            if (response.OIDs.Count == 1 &&
                response.OIDs[0].ValueType == ValteMex.Common.Snmp.ValueType.Integer &&
                int.Parse(((string)response.OIDs[0].Value)) == 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Enable ip sla on destination
        /// </summary>
        /// <param name="value"></param>
        public static void SetRttMonApplResponder(Agent snmpAgent, TruthValue value)
        {
            Instance instance = new Instance(OIDOperation.OID_RTTMON_APPL_RESPONDER);
            Request snmpRequest = new Request(RequestType.SetRequest);
            // The TruthValue enum's integer value is written to the responder scalar in a
            // SetRequest of its own.
            instance.Value = (int)value;
            instance.ValueType = ValueType.Integer;
            snmpRequest.OIDs.Add(instance);
            snmpAgent.Send(snmpRequest);
        }
    }

    /// <summary>
    /// Subclasses supply the create, read and store steps, the responder setup and a test type id.
    /// This base owns the node pair, the operation number and the schedule values (start time,
    /// frequency, lifetime), which subclasses read through the properties.
    /// </summary>
    public abstract class Operation
    {
        /// <summary>
        /// Shared by every instance and by the static helpers.
        /// </summary>
        private static readonly Log log = new Log();

        #region Protected & Private Member variables

        // Node data variables
        private int m_nodeId;
        /// <summary>
        /// Row index of this operation in the device's RTTMON tables. It is set only in the
        /// constructor and has no setter.
        /// </summary>
        private int m_operationNumber;
        private int m_operationStartTime;
        /// <summary>
        /// Resolved once in the constructor. ExistsOnSourceNode sends through this node's
        /// CreateSnmpAgent.
        /// </summary>
        private Node m_NodeDetails;
        /// <summary>
        /// Protected so subclasses can reach the destination. RecordTestInstance and UnMarkAsRemove
        /// read its ID.
        /// </summary>
        protected Node m_DestNode;

        // Operation variables
        private int m_frequency;
        private int m_lifetime;

        /// <summary>
        /// Stays 0 unless a subclass assigns it; exposed read-only through VoipTestId.
        /// </summary>
        protected int m_VoipTestID = 0;
        /// <summary>
        /// Stays -1 until a subclass or a caller through VoipLinkTestResultsID sets it.
        /// </summary>
        protected int m_VoipLinkTestResultsID = -1;

        #endregion

        #region Public Abstract methods

        /// <summary>
        /// This method reads the current values of operation operation from ip sla source device
        /// </summary>
        public abstract void ReadCurrentValues();

        /// <summary>
        /// This method created the ip sla operation on the ip sla source device
        /// </summary>
        public abstract void CreateOnSourceNode();

        /// <summary>
        /// This method stores the operation result in voip voip tables in orion database
        /// </summary>
        public abstract void StoreOperationResult();

        /// <summary>
        /// This method set the destination as a ip sla responder
        /// </summary>
        protected abstract void SetDeviceAsResponder(int nodeid);

        /// <summary>
        /// The type id for the class
        /// </summary>
        protected abstract int TestTypeID { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor to initialise ip sla operation
        /// </summary>
        /// <param name="nodeId">node id on which ip sla operation is to be created</param>
        /// <param name="destNodeID">IPSLA Responder</param>
        /// <param name="operationNumber">ip sla operation number. If it is zero, generate a unique operation number</param>
        public Operation(int nodeId, int destNodeId, int operationNumber)
        {
            m_nodeId = nodeId;

            // Generate a unique operation Number
            if (operationNumber == 0)
            {
                // Zero means pick a number: GenerateUnusedNumber bulk-walks the source device's
                // control table, so constructing with zero performs SNMP I/O before the object
                // exists.
                m_operationNumber = GenerateUnusedNumber(nodeId);
            }
            else
            {
                m_operationNumber = operationNumber;
            }

            // Default start time of 1; callers can change it through OperationStartTime.
            m_operationStartTime = 1;

            // Looked up after the number is chosen; GenerateUnusedNumber does its own lookup of
            // the same id.
            m_NodeDetails = Node.LookupById(nodeId);

            m_DestNode = Node.LookupById(destNodeId);

            // The polling interval TimeSpan is truncated to whole seconds, e.g. 5 minutes gives
            // 300 and 90.7 seconds gives 90.
            m_frequency = (int)Config.IpSlaPollingInterval.TotalSeconds;
            // Default lifetime of one hour, 3600 seconds.
            m_lifetime = 3600;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the id of source node.
        /// </summary>
        public int SourceNodeID
        {
            get { return m_nodeId; }
        }

        /// <summary>
        /// Gets the operation number of ip sla operation.
        /// </summary>
        public int OperationNumber
        {
            get { return m_operationNumber; }
        }

        /// <summary>
        /// Gets the information about the node on ehich ip sla operation is created.
        /// </summary>
        public Node SourceNodeInfo
        {
            get { return m_NodeDetails; }
        }

        /// <summary>
        /// Gets or sets the operation start time. Specifies the number of seconds until the operation will run.
        /// </summary>
        public int OperationStartTime
        {
            get { return m_operationStartTime; }
            set { m_operationStartTime = value; }
        }

        /// <summary>
        /// Gets or sets the frequency of the operation in seconds
        /// </summary>
        public int Frequency
        {
            get { return m_frequency; }
            set { m_frequency = value; }
        }

        /// <summary>
        /// Gets or sets operational life time of operation in seconds
        /// </summary>
        public int LifeTime
        {
            get { return m_lifetime; }
            set { m_lifetime = value; }
        }

        /// <summary>
        /// The ID of the entry in VoipTest
        /// </summary>
        public int VoipTestId
        {
            get { return m_VoipTestID; }
        }

        /// <summary>
        /// The ID of the entry in VoipLinkTestResults
        /// </summary>
        public int VoipLinkTestResultsID
        {
            get { return m_VoipLinkTestResultsID; }
            set { m_VoipLinkTestResultsID = value; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Checks if ip sla operation exists on the device
        /// </summary>
        /// <returns>true,if ip sla operation present</returns>
        public bool ExistsOnSourceNode()
        {
            using (log.Block(string.Format("ExistsOnSourceNode({0})", SourceNodeInfo)))
            {
                bool exists = false;
                Request request = new Request(RequestType.GetRequest);
                // GETs this operation's status cell, e.g. the status column plus ".7" for
                // operation 7.
                request.OIDs.Add(new Instance(string.Format("{0}.{1}", OIDOperation.OID_RTTMON_PARAMETER_STATUS, this.OperationNumber)));
                Response response = SourceNodeInfo.CreateSnmpAgent().Send(request);

                // Only a single Integer varbind is examined; any other count or type leaves exists
                // false.
                if (response.OIDs.Count == 1 && response.OIDs[0].ValueType == ValteMex.Common.Snmp.ValueType.Integer)
                {
                    // The value arrives as a string and is parsed before being cast to RowStatus.
                    RowStatus status = (RowStatus)int.Parse((string)response.OIDs[0].Value);
                    // Only active counts as existing; a row in any other RowStatus state is
                    // reported as absent.
                    exists = (status == RowStatus.active);
                }
                log.DebugFormat("ExistsOnSourceNode={0}", exists);
                return exists;
            }
        }

        /// <summary>
        /// Gets all operations numbers available on a particular node.
        /// </summary>
        /// <param name="nodeID">The nodeID.</param>
        /// <returns>array of operation numbers</returns>
        public static List<int> GetOperationNumbers(int nodeID)
        {
            // Bulk-walks the control admin entry. Each response's last OID seeds the next request,
            // until the walk leaves the subtree or an index repeats.
            Node node = Node.LookupById(nodeID);
            Agent agent = node.CreateSnmpAgent();
            // 1000 is only the initial capacity, not a limit on how many numbers are collected.
            List<int> OpNumbers = new List<int>(1000);
            // Asks for up to 50 varbinds per GetBulk response.
            agent.MaxReps = 50;
            Instance anInstance = new Instance(OIDOperation.OID_RTTMON_CTRL_ADMIN);
            anInstance.Value = null;
            // A GetBulk varbind carries a null value; only its OID steers the walk.
            anInstance.ValueType = ValteMex.Common.Snmp.ValueType.Null;
            Request request = new Request(RequestType.GetBulkRequest);
            request.OIDs.Add(anInstance);
            Response response = null;
            while (true)
            {
                response = agent.Send(request);
                // An empty response ends the walk.
                if (response.OIDs.Count == 0) break;
                foreach (Instance instance in response.OIDs)
                {
                    // A varbind outside the control entry prefix means the table has ended, and
                    // the else branch returns.
                    if (instance.OID.StartsWith(OIDOperation.OID_RTTMON_CTRL_ADMIN))
                    {
                        int[] vals = GetNumbersFromOid(instance.OID);
                        // The row index is the last arc; for the type column of row 18000 it is
                        // 18000.
                        int index = vals[vals.Length - 1];
                        // SNMP walks a table column by column, each column listing the rows in the
                        // same order. The first repeated index therefore means the walk has moved
                        // on to the next column and the list is complete. For example, indexes 5,
                        // 7 and then 5 again return [5, 7].
                        int pos = OpNumbers.LastIndexOf(index);
                        if (pos == -1)
                        {
                            OpNumbers.Add(index);
                        }
                        else return OpNumbers;
                    }
                    else return OpNumbers;
                }
                // Continue from the last OID returned, since GetBulk answers with the entries that
                // follow the OIDs it is given.
                string LastOID = response.OIDs[response.OIDs.Count - 1].OID;
                request.OIDs.Clear();
                Instance AnInstance = new Instance(LastOID);
                AnInstance.Value = null;
                AnInstance.ValueType = ValteMex.Common.Snmp.ValueType.Null;
                request.OIDs.Add(AnInstance);
            }
            // Reached only through the empty-response break.
            return OpNumbers;
        }

        /// <summary>
        /// Deletes the operation.
        /// </summary>
        public static void DeleteOperation(int nodeID, int operationNumber)
        {
            Node node = Node.LookupById(nodeID);
            // The agent is created with true, as IsSNMPWriteAccess does for its write test.
            Agent agent = node.CreateSnmpAgent(true);
            Request request = new Request(RequestType.SetRequest);
            // Writing destroy to the status cell removes the row on the device.
            OperationHelper.SetRttMonAdminStatus(request, RowStatus.destroy, operationNumber);
            Response response = agent.Send(request);
            // Runs only if Send returns without throwing, so a delete that throws leaves the
            // VoipTest row unmarked.
            Data.VoipTest.MarkAsRemove(nodeID, operationNumber);
        }

        /// <summary>
        /// Returns normally only when the device reports IP SLA support. Every failure becomes an
        /// Exception with a user-facing message, and the cause is kept as InnerException.
        /// </summary>
        public static void VerifyIpSlaSupport(int nodeid)
        {
            Node sourceNode = Node.LookupById(nodeid);
            try
            {
                Agent agent = sourceNode.CreateSnmpAgent();
                Request request = new Request(RequestType.GetRequest);
                // Starts at FALSE, so a missing or non-Integer answer counts as unsupported.
                TruthValue value = TruthValue.FALSE;
                request.OIDs.Add(new Instance(OIDOperation.OID_SUPPORT_IPSLA));
                Response response = agent.Send(request);
                if (response.OIDs.Count == 1 && response.OIDs[0].ValueType == ValteMex.Common.Snmp.ValueType.Integer)
                {
                    // Value is converted with ToString before parsing, then cast to TruthValue.
                    value = (TruthValue)int.Parse(response.OIDs[0].Value.ToString());
                }
                // This bare throw is caught by the general catch below, so an unsupported device
                // gets the same message as any unexpected error.
                if (value == TruthValue.FALSE) throw new Exception();
            }
            catch (TimeoutException ex)
            {
                // Timeouts are reported as the device being down.
                log.ErrorFormat("Caught timeout exception checking IP SLA support for node {0}: {1}",
                    sourceNode.Name, ex);

                string message = string.Format("Site can not be added because device {0} is down",
                                                                          sourceNode.Name);
                // An exception thrown from a catch clause is not caught by its sibling catches, so
                // this message reaches the caller unchanged.
                throw new Exception(message, ex);
            }
            catch (SWSmtpException ex)
            {
                // SWSmtpException is reported as wrong SNMP credentials.
                log.ErrorFormat("Caught SNMP exception checking IP SLA support for node {0}: {1}",
                    sourceNode.Name, ex);

                string message = string.Format("Site can not be added because SMNP credentials " +
                    "for device {0} are incorrect", sourceNode.Name);
                throw new Exception(message, ex);
            }
            catch (Exception ex)
            {
                // C# requires this general catch to follow the specific ones. It also receives the
                // deliberate throw above and logs SNMP version, IP and hostname for diagnosis.
                log.ErrorFormat("Caught exception checking IP SLA support for node [ID: {0} SNMP version: {1} IP: {2} Hostname: {3}]: {4}",
                    nodeid, sourceNode.SnmpVersion, sourceNode.IPAddress, sourceNode.Name, ex);

                // The message embeds HTML anchors, so it is meant for a page that renders HTML.
                string message = string.Format(
                    "IP SLA is not supported for {0}. {1}. {2}.",
                    sourceNode.Name,
                    "More information on Cisco IOS Software IP SLA’s is available at <a href=\"http://www.cisco.com/go/ipsla\" title=\"http://www.cisco.com/go/ipsla\">www.cisco.com/go/ipsla</a>",
                    "For hardware and software requirements, visit <a href=\"http://www.cisco.com/go/fn\" title=\"http://www.cisco.com/go/fn\"> www.cisco.com/go/fn</a> and select \"IP SLAs - UDP Based VoIP Operation\" as the feature"
                );

                throw new Exception(message, ex);
            }
        }

        /// <summary>
        /// Tests write access by reading the sysContact scalar and writing the same value back, so
        /// a successful run leaves the device unchanged. Any failure in either step surfaces as a
        /// single read/write community message.
        /// </summary>
        public static void IsSNMPWriteAccess(int nodeid)
        {
            Node sourceNode = Node.LookupById(nodeid);
            try
            {
                Agent agent = sourceNode.CreateSnmpAgent(true);
                Request request = new Request(RequestType.GetRequest);
                request.OIDs.Add(new Instance(OIDOperation.OID_SYSCONTACT));
                Response response = agent.Send(request);
                string lastValue;
                if (response.OIDs.Count == 1 && response.OIDs[0].ValueType == ValteMex.Common.Snmp.ValueType.OctetString)
                {
                    lastValue = response.OIDs[0].Value.ToString();
                }
                else
                {
                    // A reply other than one OctetString varbind aborts before any write is
                    // attempted.
                    throw new Exception();
                }
                // The same Request is reused: its type is switched to Set and its varbinds are
                // replaced by the value just read.
                request.RequestType = RequestType.SetRequest;
                request.OIDs.Clear();
                request.OIDs.Add(new Instance(OIDOperation.OID_SYSCONTACT, lastValue, ValteMex.Common.Snmp.ValueType.OctetString));
                agent.Send(request);
            }
            catch
            {
                // The bare catch drops the original exception, so callers see only this message
                // with no inner exception.
                throw new Exception(string.Format("You must provide a read/write community string for {0}", sourceNode.Name));
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Gets all numbers as array from OID passed as string
        /// </summary>
        /// <param name="oid"></param>
        /// <returns>An array of numbers in the OID</returns>
        protected static int[] GetNumbersFromOid(string oid)
        {
            // Splits on dots and parses each arc, so "1.3.6" gives {1, 3, 6}. int.Parse throws on
            // an empty or non-numeric arc, or on an arc above int.MaxValue.
            if (oid != null)
            {
                string[] arrayOID = oid.Split('.');
                int nLen = arrayOID.Length;
                int[] retVal = new int[nLen];
                for (int i = 0; i < nLen; i++)
                {
                    retVal[i] = int.Parse(arrayOID[i]);
                }
                return retVal;
            }
            // A null OID yields null rather than an empty array.
            return null;
        }

        protected static byte[] IpAddressToOctetString(string ipAddress)
        {
            byte[] ipAddressInOctetString = new byte[4];
            string[] split = ipAddress.Split('.');
            ipAddressInOctetString[0] = byte.Parse(split[0]);
            ipAddressInOctetString[1] = byte.Parse(split[1]);
            ipAddressInOctetString[2] = byte.Parse(split[2]);
            ipAddressInOctetString[3] = byte.Parse(split[3]);
            return ipAddressInOctetString;
        }

        protected static int GenerateUnusedNumber(int nodeId)
        {
            List<int> list = new List<int>();
            // The list comes from a live bulk walk of the node's control table, so the result
            // reflects the device, not the database.
            list = GetOperationNumbers(nodeId);
            if ((list != null) && (list.Count != 0))
            {
                // Sorting puts the largest number last, and the result is one above it: [3, 10, 7]
                // gives 11. Gaps below the maximum are never reused.
                list.Sort();
                int greatest = list[list.Count - 1];
                return greatest + 1;
            }
            // With no existing operations, numbering starts at 1.
            return 1;
        }

        public void RecordTestInstance()
        {
            // Inserts the VoipTest row for this source, destination and operation number;
            // m_DestNode must have resolved for its ID to be read.
            Data.VoipTest.Insert(SourceNodeID, m_DestNode.ID, OperationNumber);
        }

        public void UnMarkAsRemove()
        {
            // Writes this instance's operation number to the VoipTest entry for this source and
            // destination pair through RewriteOperationNumber.
            Data.VoipTest.RewriteOperationNumber(SourceNodeID, m_DestNode.ID, OperationNumber);
        }

        #endregion
    }
}
