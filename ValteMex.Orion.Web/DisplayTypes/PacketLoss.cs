using System;

namespace ValteMex.Orion.Web.DisplayTypes
{
    /// <summary>
    /// Utility class for simplified formatting of percent packetloss
    /// </summary>
    /// <remarks>
    /// NOTE:
    /// Also implements a special format type ( i.e. PacketLoss.ToString("class") )
    /// which returns a css class for the packetloss value.  The css class
    /// is either "PacketLoss_Normal", "PacketLoss_Warning", or "PacketLoss_Error"
    /// depending upon packetloss value.
    ///
    /// NOTE:
    /// Implements IFormattable, so ToString("class") and numerous other built in string formatters
    /// can be used with PacketLoss types.
    /// </remarks>
    public class PacketLoss : Percentage, IFormattable
    {
        public const float ErrorLevel = 40.0F;
        public const float WarningLevel = 30.0F;

        public PacketLoss(float value)
            : base(value)
        {
        }

        #region IFormattable Members

        public string ToString(string format, IFormatProvider formatProvider)
        {
            switch (format)
            {
                case null:
                    return this.ToString();
                case "class":
                    if (_value > ErrorLevel)
                        return "PacketLoss_Error";
                    if (_value > WarningLevel)
                        return "PacketLoss_Warning";
                    return "PacketLoss_Normal";
                default:
                    return _value.ToString(format, formatProvider);
            }
        }

        #endregion
    }
}
