using System;

namespace ValteMex.Orion.Voip.Data
{
    /// <summary>
    /// Represents the various types of Cisco Voip devices that Scout poller supports
    /// </summary>
    public enum CallManagerType
    {
        NONE,
        CCM,
        CCME
    }

    public enum CodecType
    {
        NOT_APPLICABLE,
        G711ULAW,
        G711ALAW, 
        G729A
    }

    /// <summary>
    /// Values are single bits so several metrics can be combined in one value.
    /// </summary>
    [Flags]
    public enum ElementsOfQualityMetrics
    {
        NOT_INIT = 0x00000000, //0
        MOS_OF_QM = 0x00000001, //1
        JITTER_OF_QM = 0x00000002, //2
        LATENCY_OF_QM = 0x00000004, //4
        PACKETLOSSRATIO_OF_QM = 0x00000008, //8
        CALLSETUPTIME_OF_QM = 0x00000010 //0x00000010
    }

}
