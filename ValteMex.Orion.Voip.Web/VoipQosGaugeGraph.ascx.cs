/*
 * Builds the four quality dials of a call-path resource on load. OnLoad calls Show once per
 * metric, passing that metric's range from GaugeConstants and the base class's Link. Show reads
 * the latest value and adds a radial gauge with an axis, black ticks and labels, and a blue
 * marker. It then returns the value. OnLoad wraps each value in its display type and keeps it in a
 * protected field.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.UltraGauge.Resources;
using Infragistics.WebUI.UltraWebGauge;
using ValteMex.Orion.Common;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.Web.DisplayTypes;
using ValteMex.Orion.NPM.Web;


namespace ValteMex.Orion.Voip.Web {
    /// <summary>
    /// The latest MOS, jitter, latency and packet loss of the view's call path, each on a gauge of
    /// the GaugeConstants scale (the markup, VoipQosGaugeGraph.ascx, holds the four gauges).
    /// </summary>
    public class VoipQosGaugeGraph : GaugeResource {
        protected UltraGauge MosGauge;
        protected UltraGauge JitterGauge;
        protected UltraGauge LatencyGauge;
        protected UltraGauge PacketLossGauge;

        protected MOS MosValue;
        protected Jitter JitterValue;
        protected Latency LatencyValue;
        protected VoipPacketLoss PacketLossValue;

        public override string Title {
            get { return "Call Path Quality of Service"; }
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Link is read once and the same value is used for all four metrics.
            int link = Link;
            // The MOS dial runs from 1 to 5 with a tick per point, so ticks fall at 1, 2, 3, 4 and
            // 5.
            MosValue = new MOS(Show(MosGauge, GaugeConstants.MOS_MIN_VALUE, GaugeConstants.MOS_MAX_VALUE, GaugeConstants.MOS_TICK_INTERVAL, ElementsOfQualityMetrics.MOS_OF_QM, link));
            JitterValue = new Jitter(Show(JitterGauge, GaugeConstants.JITTER_MIN_VALUE, GaugeConstants.JITTER_MAX_VALUE, GaugeConstants.JITTER_TICK_INTERVAL, ElementsOfQualityMetrics.JITTER_OF_QM, link));
            LatencyValue = new Latency(Show(LatencyGauge, GaugeConstants.LATENCY_MIN_VALUE, GaugeConstants.LATENCY_MAX_VALUE, GaugeConstants.LATENCY_TICK_INTERVAL, ElementsOfQualityMetrics.LATENCY_OF_QM, link));
            // The packet-loss dial spans 0 to 100 in steps of 10, which gives eleven ticks.
            PacketLossValue = new VoipPacketLoss(Show(PacketLossGauge, GaugeConstants.PACKET_LOSS_MIN_VALUE, GaugeConstants.PACKET_LOSS_MAX_VALUE, GaugeConstants.PACKET_LOSS_TICK_INTERVAL, ElementsOfQualityMetrics.PACKETLOSSRATIO_OF_QM, link));
        }

        /// <summary>
        /// Puts a dial from min to max on the gauge with its needle at the metric's latest value for
        /// the link, and returns that value.
        /// </summary>
        private static double Show(UltraGauge gauge, double min, double max, double tickInterval, ElementsOfQualityMetrics metric, int link) {
            double value = GaugeHelper.GetLastElementOfQualityMetric(metric, link);
            // 135 to 405 degrees is a 270-degree sweep, so a quarter of the circle stays open.
            RadialGaugeScale scale = new RadialGaugeScale { StartAngle = 135, EndAngle = 405 };
            gauge.Gauges.AddRadialGauge().Scales.Add(scale);
            // The latency axis runs from 0 to 250 in steps of 20. Because 250 is not a multiple of
            // 20, the top of that dial falls between two steps.
            scale.Axis = new Axis { StartValue = min, EndValue = max, TickmarkInterval = tickInterval };
            scale.MajorTickmarks.BrushElement = new SolidFillBrushElement(Color.Black);
            scale.Labels.BrushElement = new SolidFillBrushElement(Color.Black);
            // The value is not clamped here, so a reading outside min to max is passed to the
            // marker as it is.
            scale.Markers.Add(new RadialGaugeMarker { Value = value, BrushElement = new SolidFillBrushElement(Color.Blue) });
            return value;
        }
    }

    /// <summary>
    /// Holds the dial bounds and tick steps for each metric, plus the call-setup-time bounds, the
    /// "VCP" prefix and the default period and sample-size strings. For example, jitter runs from 0
    /// to 100 in steps of 20, which gives six ticks.
    /// </summary>
    public class GaugeConstants {
        public const double MOS_MAX_VALUE = 5;
        public const double MOS_MIN_VALUE = 1;
        public const double MOS_TICK_INTERVAL = 1.0;

        public const double JITTER_MAX_VALUE = 100;
        public const double JITTER_MIN_VALUE = 0;
        public const double JITTER_TICK_INTERVAL = 20;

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
