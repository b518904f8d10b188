/*
 * Builds a UDP jitter operation between a source node and a destination node. Its codec, target
 * port, type of service, advantage factor and QoS collection flags are all copied from the global
 * Config, and it is returned as the abstract Operation type.
 */
using ValteMex.Orion.Voip.Data;

namespace ValteMex.Orion.Voip.IpSla
{
    public class DefaultRulesForCollectQoS
    {
        public static Operation CreateDefaultRules(int SourceNodeId, int DestNodeID, int OperationNumber)
        {
            UdpJitter op = new UdpJitter(SourceNodeId, DestNodeID, OperationNumber);
            op.CodecType = Orion.Voip.Data.Config.JitterCodec;
            op.TargetPort = Orion.Voip.Data.Config.UdpJitterPort;
            op.TypeOfService = Orion.Voip.Data.Config.TypeOfService;
            op.AdvantageFactor = Orion.Voip.Data.Config.MOSAdvantageFactor;

            op.IsJitterStoredAsQoS = Orion.Voip.Data.Config.CollectJitter;
            op.IsLatencyStoredAsQoS = Orion.Voip.Data.Config.CollectLatency;
            op.IsPacketLossRatioStoredAsQoS = Orion.Voip.Data.Config.CollectPacketLoss;
            op.IsMosAsQoS = Orion.Voip.Data.Config.CollectMOS;

            return op;
        }

        public static Operation CreateDefaultRules(int SourceNodeId, int DestNodeID)
        {
            // Passing operation number zero makes the Operation constructor pick the next unused
            // number by walking the source device's operation table over SNMP.
            return CreateDefaultRules(SourceNodeId, DestNodeID, 0);
        }
    }
}
