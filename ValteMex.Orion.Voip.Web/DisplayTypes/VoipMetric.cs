using System;
using ValteMex.Orion.Web.DisplayTypes;
using ValteMex.Orion.Voip.Data;

namespace ValteMex.Orion.Voip.Web.DisplayTypes
{
    /// <summary>
    /// Used for calculating status values
    /// </summary>
    public abstract class VoipMetric : IFormattable
    {
        protected double _value;

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="value"></param>
        public VoipMetric(double value)
        {
            _value = value;
        }

        /// <summary>
        /// returnes value in the ::warning:: range
        /// </summary>
        public abstract double WarningLevel { get; }
        /// <summary>
        /// return sin the ::critical:: range
        /// </summary>
        public abstract double ErrorLevel { get; }
        /// <summary>
        /// convert to string using "class" on string format that returns one of: "Normal", "Warning", "Error"
        /// string "class" is the actual value defined in css class for customized colors
        /// css property must be named like png-icon-{format}
        /// </summary>
        /// <param name="format">'class' is the only one allowed class</param>
        /// <param name="formatProvider"></param>
        /// <returns></returns>
        public string ToString(string format, System.IFormatProvider formatProvider)
        {
            // Only a null format and "class" are accepted; anything else throws FormatException.
            switch (format)
            {
                case null:
                    return this.ToString();
                // The error check must come first, since a value beyond the error level is
                // normally beyond the warning level too.
                case "class":
                    // worse that warning? .... error
                    if (this.IsError)
                        return "Error";
                    // worse that OK ... warning
                    if (this.IsWarning)
                        return "Warning";
                    // others ... OK
                    return "Normal";
                default:
                    throw new System.FormatException(String.Format("Invalid format string: '{0}'.", format));
            }
        }

		/// <summary>
		/// overload to invert logic
		/// </summary>
		public virtual bool HigherValuesAreBetter
		{
			get { return false; }
		}

        /// <summary>
        /// worse that warning?
        /// </summary>
		public bool IsError
		{
			// Strictly worse: a value equal to ErrorLevel is not an error.
			get { return IsWorseThan(ErrorLevel);  }
		}

        /// <summary>
        /// worse that OK
        /// </summary>
        public bool IsWarning 
        {
			get { return IsWorseThan(WarningLevel); }
        }

        /// <summary>
        /// better that OK
        /// </summary>
        public bool IsGood
        {
            // Also true for values that are errors only if the warning level is looser than the
            // error level; with the usual ordering an error is never good.
            get { return !IsWarning; }
        }

		/// <summary>
		/// Lower-is-better metrics are worse above the threshold, higher-is-better ones below it.
		/// Example: a MOS of 3.2 against a warning level of 3.5 is a warning; a latency of 3.2
		/// against 3.5 is not.
		/// </summary>
		private bool IsWorseThan(double threshhold)
		{
			return HigherValuesAreBetter ? _value < threshhold : _value > threshhold;
		}
    };

    /// <summary>
    /// Latency in miliseconds, use as more complex metric
    /// </summary>
    public class Latency : VoipMetric
    {
        public Latency(double value)
            : base(value)
        {

        }

        public override double WarningLevel
        {
            get { return Config.LatencyWarningLevel; }
        }

        public override double ErrorLevel
        {
            get { return Config.LatencyErrorLevel; }
        }

        public override string ToString()
        {
            // Value is taken as milliseconds.
            return new ResponseTime(System.TimeSpan.FromMilliseconds(_value)).ToString();
        }
    };

    /// <summary>
    /// Packet lost measured in %
    /// </summary>
    public class VoipPacketLoss : VoipMetric
    {
        public VoipPacketLoss(double value)
            : base(value)
        {

        }

        public override double WarningLevel
        {
            get { return Config.PacketLossWarningLevel; }
        }

        public override double ErrorLevel
        {
            get { return Config.PacketLossErrorLevel; }
        }

        public override string ToString()
        {
            // Narrowed to float for the display type.
            return new PacketLoss((float)_value).ToString();
        }
    };

    /// <summary>
    /// VoIP quality score
    /// </summary>
    public class MOS : VoipMetric
    {
        public MOS(double value)
            : base(value)
        {

        }

        public override double WarningLevel
        {
            get { return Config.MOSWarningLevel; }
        }

        public override double ErrorLevel
        {
            get { return Config.MOSErrorLevel; }
        }

        public override string ToString()
        {
            // Two decimals, e.g. 4.1 shows as "4.10".
            return _value.ToString("0.00");
        }

		public override bool HigherValuesAreBetter
		{
			get
			{
				return true;
			}
		}
    }

    /// <summary>
    /// Time measured in miliseconds, use as base metric
    /// </summary>
    public class Jitter : VoipMetric
    {
        public Jitter(double value)
            : base(value)
        {

        }

        public override double WarningLevel
        {
            get { return Config.JitterWarningLevel; }
        }

        public override double ErrorLevel
        {
            get { return Config.JitterErrorLevel; }
        }

        public override string ToString()
        {
            return new ResponseTime(System.TimeSpan.FromMilliseconds(_value)).ToString();
        }
    };
};
