/*
 * Wraps System.Numerics.BigInteger so that digit strings can be parsed in any radix up to 36. It
 * offers only multiplication, division and decimal printing.
 */
namespace ValteMex.Orion.Web
{
	/// <summary>
	/// Whole number of any size, read from digits in a given radix (System.Numerics does the
	/// arithmetic).
	/// </summary>
	internal struct BigInteger
	{
		/// <summary>
		/// A digit's value is its index in this string, which is why the radix can be at most 36.
		/// </summary>
		private const string Digits = "0123456789abcdefghijklmnopqrstuvwxyz";
		private readonly System.Numerics.BigInteger _value;

		private BigInteger(System.Numerics.BigInteger value)
		{
			_value = value;
		}

		public BigInteger(long value)
			: this(new System.Numerics.BigInteger(value))
		{
		}

		public BigInteger(string digits, int radix)
		{
			_value = System.Numerics.BigInteger.Zero;
			foreach (char c in digits)
			{
				int digit = Digits.IndexOf(char.ToLowerInvariant(c));
				// Case is ignored, and any character outside the first radix digits throws. For
				// example, "1f" in radix 16 gives 0*16+1=1, then 1*16+15=31. An empty string gives
				// zero.
				if (digit < 0 || digit >= radix)
					throw new System.FormatException(string.Format("'{0}' is not a digit in radix {1}.", c, radix));
				_value = _value * radix + digit;
			}
		}

		public static BigInteger operator *(BigInteger a, BigInteger b)
		{
			return new BigInteger(a._value * b._value);
		}

		public static BigInteger operator /(BigInteger a, BigInteger b)
		{
			// Division truncates toward zero and throws on a zero divisor.
			return new BigInteger(a._value / b._value);
		}

		public override string ToString()
		{
			return _value.ToString();
		}
	}
}
