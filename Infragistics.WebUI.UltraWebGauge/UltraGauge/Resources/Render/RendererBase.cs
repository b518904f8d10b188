/*
 * Declares the Draw and Apply members a renderer must supply for each primitive kind and for
 * graphics-state changes. It also provides static range checks that the Draw overloads run before
 * they touch a surface. Coordinates must lie strictly between MIN_UNIT and MAX_UNIT, and sizes
 * must be positive and below MAX_UNIT.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.UltraGauge.Resources.Render
{
	/// <summary>
	/// Abstract base class for gauge renderers. 
	/// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Internal component, not a priority")]
    internal abstract class RendererBase
	{
        #region Constants

		/// <summary>
		/// Both limits are exclusive, so a value equal to either one fails validation.
		/// </summary>
		private const int MAX_UNIT =  1073741951;
		private const int MIN_UNIT = -1073741951;

		#endregion //Constants

        #region Methods

        #region Non-Public

		#region Abstract
		protected abstract void Draw(Box box);
		protected abstract void Draw(Ellipse ellipse);
		protected abstract void Draw(Wedge wedge);
		protected abstract void Draw(Line line);
		protected abstract void Draw(Polygon polygon);
		protected abstract void Draw(Text text);
		protected abstract void Draw(Arc arc);
		protected abstract void Draw(Path path);
		protected abstract void Apply(GraphicsContext graphicsContext);
		#endregion // Abstract

		#region Validate Point
		internal static bool Validate(Point point)
		{
			return point.X > MIN_UNIT && point.X < MAX_UNIT && point.Y > MIN_UNIT && point.Y < MAX_UNIT;
		}
		#endregion // Validate Point

		#region Validate PointF
		internal static bool Validate(PointF point)
		{
			return point.X > MIN_UNIT && point.X < MAX_UNIT && point.Y > MIN_UNIT && point.Y < MAX_UNIT;
		}
		#endregion // Validate PointF

		#region Validate Size
		internal static bool Validate(Size size)
		{
			return Validate(new SizeF(size.Width, size.Height));
		}
		#endregion // Validate Size

		#region Validate SizeF
		/// <summary>
		/// A zero or negative width or height fails, so an empty size, and any rectangle with an
		/// empty size, is never valid.
		/// </summary>
		internal static bool Validate(SizeF size)
		{
			return size.Height > 0 && size.Height < MAX_UNIT && size.Width > 0 && size.Width < MAX_UNIT;
		}
		#endregion // Validate SizeF

		#region Validate Points
		/// <summary>
		/// Null fails. Every point is checked with no early exit, and an empty array passes.
		/// </summary>
		internal static bool Validate(Point[] points)
		{
			if (points == null) return false;

			bool isValid = true;
			foreach (Point point in points)
			{
				isValid &= Validate(point);
			}
			return isValid;
		}
		#endregion // Validate Points

		#region Validate PointFs
		internal static bool Validate(PointF[] points)
		{
			if (points == null) return false;

			bool isValid = true;
			foreach (PointF point in points)
			{
				isValid &= Validate(point);
			}
			return isValid;
		}
		#endregion // Validate PointFs

		#region Validate Rectangle
		/// <summary>
		/// Converted to RectangleF so that integer and float rectangles follow one rule: a valid
		/// location and a positive size within range.
		/// </summary>
		internal static bool Validate(Rectangle bounds)
		{
			return Validate(new RectangleF(bounds.Left, bounds.Top, bounds.Width, bounds.Height));
		}
		#endregion // Validate Rectangle

		#region Validate RectangleF
		internal static bool Validate(RectangleF bounds)
		{
			return Validate(bounds.Location) && Validate(bounds.Size);
		}
		#endregion // Validate RectangleF
		#endregion // Non-Public

        #endregion // Methods
	}
}
