/*
 * Wraps a float percentage and renders it as a whole-number string such as "13 %", or as an empty
 * string when the value is negative.
 */
namespace ValteMex.Orion.Web.DisplayTypes
{
    /// <summary>
    /// Percentage utility class for simplified web percentage display
    /// </summary>
    public class Percentage
    {
        protected float _value;

        public Percentage(float value)
        {
            Value = value;
        }

        public float Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public override string ToString()
        {
            // The negated test also catches NaN, since every comparison with NaN is false.
            if (!(_value >= 0))
                return string.Empty;

            return string.Format("{0:##0} %", _value);
        }
    }
}
