using ValteMex.Logging;
using ValteMex.Orion.Voip.Data;
using ValteMex.Common.Snmp;
using System;
using System.Collections.Generic;

namespace ValteMex.Orion.Voip.IpSla
{
#pragma warning disable 1591
    public enum TruthValue
    {
        TRUE = 1,
        FALSE = 2
    } 
    
    public enum RttMonOperation
    {
        notApplicable,
        httpGet,
        httpRaw,
        ftpGet,
        ftpPassive,
        ftpActive,
        voipDTAlertRinging,
        voipDTConnectOK,
    }

    public enum RttMonRttType
    {
        echo = 1,
        pathEcho,
        fileIO,
        script,
        udpEcho,
        tcpConnect,
        http,
        dns,
        jitter,
        dlsw,
        dhcp,
        ftp,
        voip,
        rtp,
        lspGroup,
        icmpjitter,
        lspPing,
        lspTrace,
    }

    public enum RttMonProtocol
    {
        notApplicable = 1,
        ipIcmpEcho,
        ipUdpEchoAppl,
        snaRUEcho,
        snaLU0EchoAppl,
        snaLU2EchoAppl,
        snaLU62Echo,
        snaLU62EchoAppl,
        appleTalkEcho,
        appleTalkEchoAppl,
        decNetEcho,
        decNetEchoAppl,
        ipxEcho,
        ipxEchoAppl,
        isoClnsEcho,
        isoClnsEchoAppl,
        vinesEcho,
        vinesEchoAppl,
        xnsEcho,
        xnsEchoAppl,
        apolloEcho,
        apolloEchoAppl,
        netbiosEchoAppl,
        ipTcpConn,
        httpAppl,
        dnsAppl,
        jitterAppl,
        dlswAppl,
        dhcpAppl,
        ftpAppl,
        mplsLspPingAppl,
        voipAppl,
        rtpAppl,
        icmpJitterAppl,
    }

    public enum RowStatus
    {
        active          = 1,
        notInService    = 2,
        notReady        = 3,
        createAndGo     = 4,
        createAndWait   = 5,
        destroy         = 6,
    };
#pragma warning restore 1591

    

    /// <summary>
    /// Defines the Ip Sla udp jitter operation. 
    /// Results are stored in VoipLinkTestResults and VoipUdpJitter tables.
    /// </summary>
    public class UdpJitter : Operation
    {
        private int m_interval;
        private int m_numberOfPackets;
        private int m_targetPort;
        private string m_targetIpAddress;
        private int m_requestDataSize;
        private CodecType m_CodecType;
        private bool m_IsJitterStoredAsQoS;
        private bool m_IsLatencyStoredAsQoS;
        private bool m_IsPacketLossRatioStoredAsQoS;
        private bool m_IsMosAsQos;
        private OperationResults operationresults;
        private int m_advantFactor;
        private int m_typeOfService;
        
        /// <summary>
        /// Initializes a new IP SLA UDP Jitter operation.
        /// </summary>
        /// <param name="sourceNodeId">Identifies the source node where the Jitter operation will be created</param>
        /// <param name="destNodeId">Identifies the destination node where the Jitter operation will be created</param>
        public UdpJitter(int sourceNodeId, int destNodeId)
            : this(sourceNodeId, destNodeId, 0)
        {
        }

        /// <summary>
        /// Initializes a new IP SLA UDP Jitter operation.
        /// </summary>
        /// <param name="SourceNodeId">The source node where the IPSLA operation will be created.</param>
        /// <param name="destNodeId">The destination of the upd jiter operation</param>
        /// <param name="operationNumber"> UDP Jitter operation on the source node where the operation is created. </param>
        public UdpJitter(int SourceNodeId, int destNodeId, int operationNumber)
            :base(SourceNodeId, destNodeId, operationNumber)
        {
            // Defaults: 20 for the interval, 100 packets, a 32 byte request size and target port
            // 17000; the codec and the QoS collection flags come from Config.
            m_interval = 20;
            m_numberOfPackets = 100;
            m_requestDataSize = 32;
            m_targetPort = 17000;
            m_CodecType = Config.JitterCodec;
            m_advantFactor = 0;
            operationresults = new OperationResults();
            m_targetIpAddress = m_DestNode.IPAddress.ToString();
            // The results row id is looked up once by source node and operation number when the object is built,
            // not when results are stored.
            m_VoipLinkTestResultsID = VoipUdpJitter.GetVoipLinkTestResultsID(SourceNodeId, OperationNumber);
            m_IsJitterStoredAsQoS = Config.CollectJitter;
            m_IsLatencyStoredAsQoS = Config.CollectLatency;
            m_IsPacketLossRatioStoredAsQoS = Config.CollectPacketLoss;
            m_IsMosAsQos = Config.CollectMOS;
        }

        /// <summary>
        /// Gets or sets the interval that packets is sent from the source to the target.
        /// </summary>
        public int Interval 
        { 
            get 
            { 
                return m_interval; 
            }
            set 
            { 
                m_interval = value; 
            } 
        }


        /// <summary>
        /// Gets or sets the number of packets to be sent.
        /// </summary>
        public int NumberOfPackets 
        { 
            get 
            { 
                return m_numberOfPackets;
            }
            set
            { 
                m_numberOfPackets = value;
            } 
        }

        /// <summary>
        /// Gets or sets the targeted node's Udp Jitter port.
        /// </summary>
        public int TargetPort
        {
            get 
            { 
                return m_targetPort;
            }
            set
            {
                m_targetPort = value;
            }
        }

        /// <summary>
        /// Gets the IpAddress of the destination node.
        /// </summary>
        public string TargetIpAddress
        {
            get
            {
                return m_targetIpAddress;
            }
        }

        /// <summary>
        /// Gets or sets the Udp Jitter type of service
        /// </summary>
        public int TypeOfService
        {
            get { return m_typeOfService; }
            set { m_typeOfService = value; }
        }

        /// <summary>
        /// Gets the Id of the destination node of the operation.
        /// </summary>
        public int DestNodeId
        {
            get
            {
                return m_DestNode.ID;
            }
        }

        /// <summary>
        /// Gets the node object holding all Node informaton.
        /// </summary>
        public Node DestNodeInfo
        {
            get
            {
                return m_DestNode;
            }
        }


        /// <summary>
        /// Gets or sets the size, in bytes, of the request being sent.
        /// </summary>
        public int RequestDataSize
        {
            get
            { 
                return m_requestDataSize;
            }
            set
            {
                m_requestDataSize = value;
            }
        }

        /// <summary>
        /// Gets the operation results of the operation.
        /// </summary>
        public OperationResults OperationResult
        {
            get { return operationresults; } 
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the jitter should be stored into QoSes.
        /// </summary>
        public bool IsJitterStoredAsQoS
        {
            get
            {
                return m_IsJitterStoredAsQoS;
            }
            set
            {
                m_IsJitterStoredAsQoS = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a boolean value indicating whether the latency should be stored into a QoS.
        /// </summary>
        public bool IsLatencyStoredAsQoS
        {
            get
            {
                return m_IsLatencyStoredAsQoS;
            }
            set
            {
                m_IsLatencyStoredAsQoS = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the packet loss ratio should be stored into a QoS.
        /// </summary>
        public bool IsPacketLossRatioStoredAsQoS
        {
            get
            {
                return m_IsPacketLossRatioStoredAsQoS;
            }
            set
            {
                m_IsPacketLossRatioStoredAsQoS = value;
            }
        }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the MOS will be stored as a QoS.
        /// </summary>
        public bool IsMosAsQoS
        {
            get
            {
                return m_IsMosAsQos;
            }
            set
            {
                m_IsMosAsQos = value;
            }
        }

        /// <summary>
        /// Gets or sets the codec voip call type that should be simulated.
        /// </summary>
        public CodecType CodecType
        {
            get { return m_CodecType; }
            set { m_CodecType = value; }
        }

        /// <summary>
        /// Gets or sets the targeted nodes advantage factor.
        /// </summary>
        public int AdvantageFactor
        {
            get { return m_advantFactor; }
            set
            {
                // Values outside 0 to 20 are silently replaced with 0 rather than rejected.
                if (value >= 0 && value <= 20)
                    m_advantFactor = value;
                else
                    m_advantFactor = 0;
            }
        }


#region private methods

        #region snmp

        /// <summary>
        /// Builds the OID for one column of the operation's row as "&lt;table
        /// prefix&gt;.&lt;column&gt;.&lt;operation number&gt;".
        /// </summary>
        private Instance MakeOID(UDPJitterLastEntry value)
        {
            return new Instance(
                String.Format(
                    "{0}.{1}.{2}",
                    OIDOperation.OID_RTTMON_LATEST_JITTER_OPERATION, (int)value, OperationNumber
                )
            );
        }

        /// <summary>
        /// Reads current operation results, and stores them.
        /// It must be called to refresh the measured values.
        /// </summary>
        public override void ReadCurrentValues()
        {
            Request snmpRequest = new Request(RequestType.Get);
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.SUM_OF_POSITIVES_DS));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.SUM_OF_NEGATIVES_DS));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.SUM_OF_POSITIVES_SD));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.SUM_OF_NEGATIVES_SD));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.NUM_OF_POSITIVES_DS));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.NUM_OF_NEGATIVES_DS));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.NUM_OF_POSITIVES_SD));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.NUM_OF_NEGATIVES_SD));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.PACKET_LOSS_DS));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.PACKET_LOSS_SD));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.PACKET_MIA));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.PACKET_LATE_ARRIVAL));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.PACKET_OUT_OF_SEQUENCE));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.NUM_OF_RTT));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.RTT_SUM));
            snmpRequest.OIDs.Add(MakeOID(UDPJitterLastEntry.MOS));

            // Results are cleared before the request is sent, so when the request fails or throws,
            // the old values are gone while the derived averages keep their previous numbers until
            // the next full read.
            OperationResult.Clear();
            Response response = SourceNodeInfo.CreateSnmpAgent().Send(snmpRequest);

            // An empty response is treated as the operation not being configured on the source
            // router.
            if (response.OIDs.Count == 0)
            {
                throw new ApplicationException("Specified operation does not exist on the router.");
            }    
        
            foreach (Instance oid in response.OIDs)
            {
                if (!ProcessLatestOperationOID(oid))
                {
                    throw new ApplicationException("Specified operation does not exist on the router.");
                }
            }
        
            // The calculations read only the dictionary filled above, so they must run after every
            // OID has been processed; any key missing from the response counts as zero.
            operationresults.CalculateAverageJitter();
            operationresults.CalculateAverageLatency();
            operationresults.CalculatePacketLossRatio();
            operationresults.CalculateMOS();
        }

        

        private bool ProcessLatestOperationOID(Instance oid)
        {
            // OIDs outside this table prefix are not parsed and count as failures.
            if (oid.OID.StartsWith(OIDOperation.OID_RTTMON_LATEST_JITTER_OPERATION))
            {
                int[] numbers =  Operation.GetNumbersFromOid(oid.OID);
                int statsIndex = 0;
                int operationIndex = 0;

                // The last two OID arcs are the table column and the operation index, so
                // "<prefix>.<column>.<operation>" yields statsIndex = column and operationIndex =
                // operation; for example, a response ending in ".42.1.5.2.1.31.7" gives column 31
                // for operation 7.
                operationIndex = numbers[numbers.Length-1];
                statsIndex = numbers[numbers.Length-2];

                if (operationIndex == OperationNumber 
                    && oid.ValueType != ValteMex.Common.Snmp.ValueType.Null)
                {
                    // The value goes through its string form, so any agent value whose text is not
                    // a whole number throws FormatException and aborts the whole read.
                    long value = long.Parse(oid.Value.ToString());
                    // The column number is cast straight to UDPJitterLastEntry, so the enum values
                    // must keep matching the table's column numbers for results to land under the
                    // right key.
                    operationresults.Add((UDPJitterLastEntry)statsIndex, value);

                    return true;
                }
            }
            // A false return makes ReadCurrentValues throw, so a null value or a row for another
            // operation number counts the same as a missing operation.
            return false;
        }
        #endregion

        #region operation creation
        /// <summary>
        /// Creates the IP SLA operation on the source node.
        /// </summary>
        public override void CreateOnSourceNode()
        {
            using (log.Block())
            {
                log.InfoFormat("Creating UdpJitter operation number {0} on {1} targetting {2}",
                    OperationNumber, SourceNodeInfo, DestNodeInfo);
                
                // The destination is switched into responder mode first, in its own SNMP exchange,
                // before the Set request for the source router is built.
                SetDeviceAsResponder(DestNodeId);

                Request snmpRequest = new Request(RequestType.Set);

                // Init, configure and schedule all add varbinds to one shared request, which is
                // sent in a single Send call below.
                InitUdpJitterOperation(snmpRequest);
                ConfigureUdpJitterOperation(snmpRequest);
                ScheduleUdpJitterOperation(snmpRequest);

                SourceNodeInfo.CreateSnmpAgent(true).Send(snmpRequest);
            }
        }

        /// <summary>
        /// Reads the result and stores it in VoipLinkTestResults and VoipUdpJitter tables.
        /// </summary>
        public override void StoreOperationResult() 
        {
            ElementsOfQualityMetrics elements = ElementsOfQualityMetrics.NOT_INIT;
            QualityMetrics qoses = new QualityMetrics();

            // This refreshes the values from the router first, so storing needs SNMP access and
            // throws if the operation is missing.
            ReadCurrentValues();
            
            qoses.Jitter = OperationResult.AverageJitter;
            qoses.Latency = OperationResult.AverageLatency;
            qoses.MOS = OperationResult.MOS;
            qoses.PacketLossRatio = OperationResult.PacketLossRatio;

            // This uses plain assignment rather than |=; it comes first and elements starts as
            // NOT_INIT, so the result is the same.
            if (IsJitterStoredAsQoS) 
            {
                elements = ElementsOfQualityMetrics.JITTER_OF_QM;            
            }
            if (IsLatencyStoredAsQoS)
            {
                elements |= ElementsOfQualityMetrics.LATENCY_OF_QM;
            }
            if (IsPacketLossRatioStoredAsQoS)
            {
                elements |= ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM;
            }
            if (IsMosAsQoS)
            {
                elements |= ElementsOfQualityMetrics.MOS_OF_QM;
            }                        

            // All four metrics are always passed on; elements only marks which of them to store as
            // QoS values.
            VoipUdpJitter.StoreOperationResult(elements, VoipLinkTestResultsID, qoses);
            
        }

        #endregion

        #region init operation

        private void InitUdpJitterOperation(Request snmpRequest)
        {
            OperationHelper.SetRttMonCtrlAdminRttType(
                snmpRequest, RttMonRttType.jitter, OperationNumber);
            OperationHelper.SetRttMonEchoAdminProtocol(
                snmpRequest, RttMonProtocol.jitterAppl, OperationNumber);
            OperationHelper.SetRttMonEchoAdminTargetAddress(
                snmpRequest, IpAddressToOctetString(TargetIpAddress), OperationNumber);


            // Set source IP address
            OperationHelper.SetRttMonEchoAdminSourceAddress(
                snmpRequest, IpAddressToOctetString( SourceNodeInfo.IPAddress.ToString() ), OperationNumber);

        }


        /// <summary>
        /// Configures the operation as a UDP Jitter operation.
        /// </summary>
        private void ConfigureUdpJitterOperation(Request snmpRequest)
        {
            bool jitterCodecSet = false;
            if (CodecType != CodecType.NOT_APPLICABLE)
            {
                jitterCodecSet = true;
                // With a codec set, the port must fall within 16384 to 32766 or 49152 to 65534;
                // any other port is rejected before anything is sent to the device.
                if ((this.TargetPort < 16384 || this.TargetPort > 32766) && 
                    (this.TargetPort < 49152 || this.TargetPort > 65534))
                {
                    throw new ArgumentOutOfRangeException("Target port is not corrected for Jitter(codec) operation");
                }
            }

            OperationHelper.SetRttMonEchoAdminTargetPort(
                snmpRequest, TargetPort, OperationNumber);
            OperationHelper.SetRttMonEchoAdminTypeOfService(
                snmpRequest, TypeOfService, OperationNumber);
            OperationHelper.SetRttMonCtrlAdminFrequency(
                snmpRequest, this.Frequency, OperationNumber);
            OperationHelper.SetRttMonEchoAdminCodecType(
                snmpRequest, this.CodecType, OperationNumber);
            // The codec flag is passed on with the size, packet count, interval and advantage
            // factor, so the helpers can treat these values differently when a codec drives the
            // operation.
            OperationHelper.SetRttMonEchoAdminPktDataRequestSize(
                snmpRequest, jitterCodecSet, RequestDataSize, OperationNumber);
            OperationHelper.SetRttMonEchoAdminNumPackets(
                snmpRequest, NumberOfPackets, jitterCodecSet, OperationNumber);
            OperationHelper.SetRttMonEchoAdminInterval(
                snmpRequest, Interval, jitterCodecSet, OperationNumber);
            OperationHelper.SetRttMonEchoAdminICPIFAdvFactor(
                snmpRequest, jitterCodecSet, AdvantageFactor, OperationNumber);


            // createAndGo goes into the same Set request as the settings above, so the row is
            // created and activated in a single request together with its configuration.
            OperationHelper.SetRttMonAdminStatus(
                snmpRequest, RowStatus.createAndGo, OperationNumber);
        }

        private void ScheduleUdpJitterOperation(Request snmpRequest)
        {
            OperationHelper.SetRttMonScheduleAdminRttLife(
                snmpRequest, LifeTime, OperationNumber);
            OperationHelper.SetRttMonScheduleAdminRttStartTime(
                snmpRequest, OperationStartTime, OperationNumber);
        }

        /// <summary>
        /// Sets the specified node as an IP SLA responder
        /// </summary>
        /// <param name="nodeid">Identifies the node that should act as a responder.</param>
        protected override void SetDeviceAsResponder(int nodeid)
        {            
            // The responder flag is read with a non-write agent and written only when it is not
            // already set, so a device that is already a responder gets no Set.
            Node n = Node.LookupById(nodeid);
            if (!OperationHelper.GetRttMonApplResponder(
                n.CreateSnmpAgent(false)))
            {
                OperationHelper.SetRttMonApplResponder(
                    n.CreateSnmpAgent(true), TruthValue.TRUE);
            }
        }

#endregion
#endregion

        /// <summary>
        /// Gets the database id of the UDP Jitter type of IP SLA operation.
        /// </summary>
        protected override int TestTypeID
        {
            // This is the test type id recorded for UDP jitter results.
            get { return 5; }
        }

        private static readonly Log log = new Log();

        /// <summary>
        /// Maintains the operation results of the operation.
        /// </summary>
        public class OperationResults
        {            
            private IDictionary<UDPJitterLastEntry, long> m_operationresults;

            private double m_packetLossRatio;
            private double m_averageJitter;
            private double m_averageLatency;
            private double m_MOS;

            /// <summary>
            /// Creates an empty OperationResults object.
            /// </summary>
            public OperationResults()
            {
                m_operationresults = new Dictionary<UDPJitterLastEntry, long>();
                m_packetLossRatio = 0;
                m_averageJitter = 0;
                m_averageLatency = 0;
                m_MOS = 0;
            }

            /// <summary>
            /// A key that already exists is overwritten, so repeated keys keep the latest value.
            /// </summary>
            internal void Add(UDPJitterLastEntry key, long value)
            {
                if (m_operationresults.ContainsKey(key))
                {
                    m_operationresults[key] = value;
                }
                else
                {
                    m_operationresults.Add(key, value);
                }
            }

            internal void Clear()
            {
                m_operationresults.Clear();
            }

            /// <summary>
            /// Gets one value of the operation results.
            /// </summary>
            /// <param name="key">Identifies one element of the results.</param>
            public long this[UDPJitterLastEntry key]
            {
                get
                {
                    // A missing key reads as 0, which is why the calculations treat absent
                    // statistics as zero.
                    if (m_operationresults.ContainsKey(key))
                    {
                        return m_operationresults[key];
                    }
                    else
                    {
                        return 0;
                    }
                }
            }

            /// <summary>
            /// Gets the measured packetloss ratio.
            /// </summary>
            public double PacketLossRatio
            {
                get { return m_packetLossRatio; }
            }

            /// <summary>
            /// Gets the measured average jitter.
            /// </summary>
            public double AverageJitter
            {
                get { return m_averageJitter; }
            }

            /// <summary>
            /// Gets the measured average latency.
            /// </summary>
            public double AverageLatency
            {
                get { return m_averageLatency; }
            }

            /// <summary>
            /// Gets the Mean Oppinion Score.
            /// </summary>
            public double MOS
            {
                get { return m_MOS; }
            }

            internal void CalculatePacketLossRatio()
            {
                double packetLossRatio = 0;
                double numberOfFailures =
                    this[UDPJitterLastEntry.PACKET_LOSS_DS]
                    + this[UDPJitterLastEntry.PACKET_LOSS_SD]
                    + this[UDPJitterLastEntry.PACKET_MIA];

                // Sends are failures plus late, out-of-sequence and successful round trips; for
                // example 2 lost, 1 missing, 97 round trips gives 2+1 over 100, a ratio of 3
                // percent.
                double numberOfSends = numberOfFailures
                    + this[UDPJitterLastEntry.PACKET_LATE_ARRIVAL]
                    + this[UDPJitterLastEntry.PACKET_OUT_OF_SEQUENCE]
                    + this[UDPJitterLastEntry.NUM_OF_RTT];

                // With nothing recorded the ratio stays 0 instead of dividing by zero.
                if (numberOfSends != 0)
                    packetLossRatio = (numberOfFailures * 100) / numberOfSends;

                m_packetLossRatio = packetLossRatio;
            }

            internal void CalculateAverageJitter()
            {
                double dividend;
                double divisor;
                double jitter = 0;

                // Positive and negative jitter sums in both directions are pooled and divided by
                // the pooled sample count; for example sums 40+30+20+10 over counts 10+10+5+5 give
                // 100/30, about 3.33.
                dividend = this[UDPJitterLastEntry.SUM_OF_POSITIVES_DS]
                    + this[UDPJitterLastEntry.SUM_OF_NEGATIVES_DS]
                    + this[UDPJitterLastEntry.SUM_OF_POSITIVES_SD]
                    + this[UDPJitterLastEntry.SUM_OF_NEGATIVES_SD];

                divisor = this[UDPJitterLastEntry.NUM_OF_POSITIVES_DS]
                    + this[UDPJitterLastEntry.NUM_OF_NEGATIVES_DS]
                    + this[UDPJitterLastEntry.NUM_OF_POSITIVES_SD]
                    + this[UDPJitterLastEntry.NUM_OF_NEGATIVES_SD];

                if (divisor!=0)
                    jitter = dividend/divisor;
                
                m_averageJitter = jitter;
            }

            internal void CalculateAverageLatency()
            {
                double latency = 0;

                // The mean round trip keeps its fraction: an RTT sum of 1005 over 10 samples gives
                // 100.5.
                if (this[UDPJitterLastEntry.NUM_OF_RTT] != 0)
                    latency = (double)this[UDPJitterLastEntry.RTT_SUM] 
                        / this[UDPJitterLastEntry.NUM_OF_RTT];

                m_averageLatency = latency;
            }

            internal void CalculateMOS()
            {
                // The raw value is scaled down by 100, so a reading of 435 becomes a MOS of 4.35.
                m_MOS = (double)this[UDPJitterLastEntry.MOS]/100;
            }
        }
    }

#pragma warning disable 1591
    /// <summary>
    /// The numeric values are used as SNMP column indexes when OIDs are built and parsed, so
    /// reordering or inserting members changes which column each name maps to.
    /// </summary>
    public enum UDPJitterLastEntry
    {
        NUM_OF_RTT = 1,
        RTT_SUM,
        RTT_SUM2,
        RTT_MIN,
        RTT_MAX,
        MIN_OF_POSITIVES_SD,
        MAX_OF_POSITIVES_SD,
        NUM_OF_POSITIVES_SD,
        SUM_OF_POSITIVES_SD,
        SUM2_OF_POSITIVES_SD,
        MIN_OF_NEGATIVES_SD,
        MAX_OF_NEGATIVES_SD,
        NUM_OF_NEGATIVES_SD,
        SUM_OF_NEGATIVES_SD,
        SUM2_OF_NEGATIVES_SD,
        MIN_OF_POSITIVES_DS,
        MAX_OF_POSITIVES_DS,
        NUM_OF_POSITIVES_DS,
        SUM_OF_POSITIVES_DS,
        SUM2_OF_POSITIVES_DS,
        MIN_OF_NEGATIVES_DS,
        MAX_OF_NEGATIVES_DS,
        NUM_OF_NEGATIVES_DS,
        SUM_OF_NEGATIVES_DS,
        SUM2_OF_NEGATIVES_DS,
        PACKET_LOSS_SD,
        PACKET_LOSS_DS,
        PACKET_OUT_OF_SEQUENCE,
        PACKET_MIA,
        PACKET_LATE_ARRIVAL,
        SENSE,
        ERROR_SENSE_DESCRIPTION,
        OW_SUM_SD,
        OW_SUM_2SD,
        OW_MIN_SD,
        OW_MAX_SD,
        OW_SUM_DS,
        OW_SUM_2DS,
        OW_MIN_DS,
        OW_MAX_DS,
        NUM_OF_OW,
        MOS,
        ICPIF,
        AJOUT,
        AJIN,
        AVG_JITTER,
        AVG_SDJ,
        AVG_DSJ,
        OW_AVG_SD,
        OW_AVG_DS,
        NTP_STATE,
        UN_SYNC_RTS
    }
    #pragma warning restore 1591
}
