// Stands in for the gauge library's helpers (Infragistics.UltraGauge.Resources): ellipse geometry, number
// and array helpers, text measuring and label formatting.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Angles are in degrees or radians as named, clockwise from 3 o'clock (screen Y grows down).
	/// </summary>
	internal static class Geometry
	{
		public static double DegreeToRadian(double degree)
		{
			return degree * Math.PI / 180;
		}

		public static double RadianToDegree(double radian)
		{
			return radian * 180 / Math.PI;
		}

		/// <summary>
		/// The same angle from 0 up to 360.
		/// </summary>
		public static double SimplifyAngle(double angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}

		public static double Slope(Point p1, Point p2)
		{
			return (double)(p2.Y - p1.Y) / (p2.X - p1.X);
		}

		public static double AngleFromSlope(double slope)
		{
			return Math.Atan(slope);
		}

		public static Point CenterOf(Rectangle bounds)
		{
			return new Point(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
		}

		public static PointF CenterOf(RectangleF bounds)
		{
			return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
		}

		/// <summary>
		/// Bounds scaled to the percentage about the same centre.
		/// </summary>
		public static RectangleF PercentOfBounds(RectangleF bounds, double percent)
		{
			float width = (float)(bounds.Width * percent / 100), height = (float)(bounds.Height * percent / 100);
			PointF center = CenterOf(bounds);
			return new RectangleF(center.X - width / 2, center.Y - height / 2, width, height);
		}

		/// <summary>
		/// 1 - (h/2)² / (w/2)², the form EllipsePointAlternate takes (0 for a circle).
		/// </summary>
		public static double Eccentricity(RectangleF bounds)
		{
			return 1 - Math.Pow(bounds.Height / bounds.Width, 2);
		}

		/// <summary>
		/// The point at the angle on the ellipse about the centre with half-height semiMinorAxis and
		/// the given eccentricity, brought in to extent percent of the way from the centre.
		/// </summary>
		public static PointF EllipsePointAlternate(double radian, double eccentricity, PointF center, double semiMinorAxis, double extent)
		{
			double cos = Math.Cos(radian);
			double radius = semiMinorAxis / Math.Sqrt(1 - eccentricity * cos * cos) * extent / 100;
			return new PointF((float)(center.X + radius * cos), (float)(center.Y + radius * Math.Sin(radian)));
		}
	}

	internal static class MathUtil
	{
		/// <summary>
		/// The value as a number; NaN for null.
		/// </summary>
		public static double GetDouble(object value)
		{
			return value == null ? double.NaN : Convert.ToDouble(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Whether the value lies between the bounds, given in either order.
		/// </summary>
		public static bool BetweenOrEqualTo(double value, double bound1, double bound2)
		{
			return (value >= bound1 && value <= bound2) || (value >= bound2 && value <= bound1);
		}
	}

	internal static class ArrayUtil
	{
		/// <summary>
		/// The values that equal none of the excluded ones.
		/// </summary>
		public static Array Exclude(Array values, Array excluded)
		{
			if (values == null || excluded == null)
				return values;

			ArrayList kept = new ArrayList();
			foreach (object value in values)
			{
				double number = MathUtil.GetDouble(value);
				bool found = false;
				foreach (object other in excluded)
					found |= Math.Abs(number - MathUtil.GetDouble(other)) <= 1e-9 * Math.Max(1, Math.Abs(number));
				if (!found)
					kept.Add(value);
			}
			return kept.ToArray();
		}
	}

	internal static class Platform
	{
		public static SizeF GetStringSizePixels(string text, Font font)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
				return graphics.MeasureString(text ?? string.Empty, font);
		}

		/// <summary>
		/// The font made smaller so the text fits the size; the font itself when it fits.
		/// </summary>
		public static Font ScaleFontDown(string text, Font font, SizeF size)
		{
			SizeF measured = GetStringSizePixels(text, font);
			float scale = Math.Min(size.Width / measured.Width, size.Height / measured.Height);
			if (!(scale < 1))
				return font;
			return new Font(font.FontFamily, Math.Max(1, font.Size * scale), font.Style, font.Unit);
		}
	}

	internal static class LabelFormatter
	{
		/// <summary>
		/// Replaces each &lt;KEY&gt; in the format by the context's value under KEY, and each
		/// &lt;KEY:format&gt; by that value formatted (as "&lt;DATA_VALUE:0.0&gt;"). Unknown keys stay.
		/// </summary>
		public static string ReplaceKeywords(IGaugeComponent gaugeComponent, Hashtable context, string format)
		{
			return Regex.Replace(format ?? string.Empty, @"<(\w+)(?::([^>]*))?>", match =>
			{
				object value = context[match.Groups[1].Value];
				if (value == null)
					return match.Value;
				IFormattable formattable = value as IFormattable;
				return formattable != null && match.Groups[2].Success ? formattable.ToString(match.Groups[2].Value, null) : value.ToString();
			});
		}
	}
}
