/*
 * Exposes warning and error threshold settings as static properties for buffer misses, CPU load,
 * disk space, errors and discards, packet loss, memory use, interface utilisation and response
 * time. Each getter calls SettingsDAL.GetSetting with a fixed NetPerfMon key on every read and
 * keeps nothing in this class, so two reads make two lookups and pick up any change made between
 * them.
 */
using ValteMex.Orion.Common;
using ValteMex.Orion.Web.DAL;

namespace ValteMex.Orion.NPM.Web
{
    public static class Thresholds
    {
        
        public static OrionSetting BufferMissError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-BufferMisses-Error"); }
        }
        
        public static OrionSetting BufferMissWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-BufferMisses-Warning"); }
        }
        
        public static OrionSetting CPULoadError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-CPULoad-Error"); }
        }
        
        public static OrionSetting CPULoadWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-CPULoad-Warning"); }
        }
        
        public static OrionSetting DiskSpaceError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-DiskSpace-Error"); }
        }
        
        public static OrionSetting DiskSpaceWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-DiskSpace-Warning"); }
        }
        
        public static OrionSetting ErrorsDiscardsError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-ErrorsDiscards-Error"); }
        }
        
        public static OrionSetting ErrorsDiscardsWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-ErrorsDiscards-Warning"); }
        }
        
        /// <summary>
        /// The PacketLoss pair reads the PercentLoss keys, and the PercentMemory pair below reads
        /// PercentMemoryUsed, so trace a setting by its key rather than by the property name.
        /// </summary>
        public static OrionSetting PacketLossError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-PercentLoss-Error"); }
        }
        
        public static OrionSetting PacketLossWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-PercentLoss-Warning"); }
        }
        
        public static OrionSetting PercentMemoryError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-PercentMemoryUsed-Error"); }
        }
        
        public static OrionSetting PercentMemoryWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-PercentMemoryUsed-Warning"); }
        }
        
        /// <summary>
        /// The interface utilisation pair reads the PercentUtilization keys; the If prefix on the
        /// property names does not appear in the key.
        /// </summary>
        public static OrionSetting IfPercentUtilizationError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-PercentUtilization-Error"); }
        }
        
        public static OrionSetting IfPercentUtilizationWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-PercentUtilization-Warning"); }
        }
        
        public static OrionSetting ResponseTimeError
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-ResponseTime-Error"); }
        }
        
        public static OrionSetting ResponseTimeWarning
        {
            get { return SettingsDAL.GetSetting("NetPerfMon-ResponseTime-Warning"); }
        }
        
    }
}
