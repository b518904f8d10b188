using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ValteMex.Orion.Common;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.NPM.Web;


namespace ValteMex.Orion.Voip.Web {
    /// <summary>
    /// Scale settings for call-quality gauges; each minimum, maximum and tick interval defines one
    /// gauge's range.
    /// </summary>
    public class GaugeConstants {
        /// <summary>
        /// MOS runs 1 to 5 with a tick every 1.0, giving five labels.
        /// </summary>
        public const double MOS_MAX_VALUE = 5;
        public const double MOS_MIN_VALUE = 1;
        public const double MOS_TICK_INTERVAL = 1.0;

        public const double JITTER_MAX_VALUE = 100;
        public const double JITTER_MIN_VALUE = 0;
        public const double JITTER_TICK_INTERVAL = 20;

        /// <summary>
        /// Latency runs 0 to 250 with a tick every 20, so 250 does not fall on a tick.
        /// </summary>
        public const double LATENCY_MAX_VALUE = 250;
        public const double LATENCY_MIN_VALUE = 0;
        public const double LATENCY_TICK_INTERVAL = 20;

        public const double PACKET_LOSS_MAX_VALUE = 100;
        public const double PACKET_LOSS_MIN_VALUE = 0;
        public const double PACKET_LOSS_TICK_INTERVAL = 10;

        public const double CALL_SETUP_TIME_MAX_VALUE = 1000;
        public const double CALL_SETUP_TIME_MIN_VALUE = 0;
        public const double CALL_SETUP_TIME_TICK_INTERVAL = 100;

        public const string PREFIX = "VCP";

        public const string DEFAULT_PERIOD_VALUE = "TODAY";
        public const string DEFAULT_SAMPLE_SIZE = "60M";
    }
}
