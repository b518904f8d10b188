using System;

namespace ValteMex.Orion.Web.DisplayTypes
{
    /// <summary>
    /// Utility class for displaying pps ( packets per second ) on a page
    /// </summary>
    public class PacketsPerSecond
    {
        private double _value;
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public PacketsPerSecond(double value)
        {
            this._value = value;
        }

        public override string ToString()
        {
            // A negative value renders as an empty string instead of a rate.
            if (_value < 0)
                return string.Empty;

            // The fraction is dropped, not rounded: 12.9 shows as "12 pps".
            return string.Format("{0} pps", Math.Truncate(_value));
        }
    }
}
