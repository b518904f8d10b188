// Stands in for the gauge library's drawing primitives (Infragistics.Graphics2D): the shapes a gauge puts
// in its scene graph for GraphicsRenderer to draw, with the members the gauge code sets and reads.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraGauge.Resources;

namespace Infragistics.Graphics2D
{
	public abstract class Primitive : GaugeCollectionObject
	{
		/// <summary>
		/// The gauge object the primitive was made for.
		/// </summary>
		public object Element { get; set; }

		public BrushElement BrushElement { get; set; }

		public StrokeElement StrokeElement { get; set; }

		/// <summary>
		/// Moves the primitive the given pixels right and down.
		/// </summary>
		internal virtual void Offset(int distance)
		{
		}

		internal static Rectangle Moved(Rectangle bounds, int distance)
		{
			return new Rectangle(bounds.X + distance, bounds.Y + distance, bounds.Width, bounds.Height);
		}
	}

	public abstract class PrimitiveShape : Primitive
	{
	}

	/// <summary>
	/// The primitives in drawing order; a null one (a shadow that draws nothing) is left out.
	/// </summary>
	public class PrimitiveCollection : Collection<Primitive>
	{
		protected override void InsertItem(int index, Primitive item)
		{
			if (item != null)
				base.InsertItem(index, item);
		}
	}

	public class Box : PrimitiveShape
	{
		public Rectangle Bounds { get; set; }

		internal GraphicsPath GetGraphicsPath()
		{
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(Bounds);
			return path;
		}

		internal override void Offset(int distance)
		{
			Bounds = Moved(Bounds, distance);
		}
	}

	public class Ellipse : PrimitiveShape
	{
		public Rectangle Bounds { get; set; }

		internal override void Offset(int distance)
		{
			Bounds = Moved(Bounds, distance);
		}
	}

	public class Line : Primitive
	{
		public Point P1 { get; set; }

		public Point P2 { get; set; }

		internal override void Offset(int distance)
		{
			P1 = new Point(P1.X + distance, P1.Y + distance);
			P2 = new Point(P2.X + distance, P2.Y + distance);
		}
	}

	public class Polygon : PrimitiveShape
	{
		public PointF[] Points { get; set; }

		internal override void Offset(int distance)
		{
			Points = Array.ConvertAll(Points, point => new PointF(point.X + distance, point.Y + distance));
		}
	}

	/// <summary>
	/// A string centred in Bounds (or on Bounds.Location when it has no size), turned by RotationAngle
	/// degrees about its centre.
	/// </summary>
	public class Text : Primitive
	{
		public string TextString { get; set; }

		public Font Font { get; set; }

		public Rectangle Bounds { get; set; }

		public double RotationAngle { get; set; }

		internal override void Offset(int distance)
		{
			Bounds = Moved(Bounds, distance);
		}
	}

	/// <summary>
	/// A band along the ellipse in Bounds from StartAngle to EndAngle (degrees, clockwise from 3
	/// o'clock). Its inner edge lies at InnerExtentStart percent of the ellipse at the start angle and
	/// narrows or widens evenly to InnerExtentEnd percent at the end angle.
	/// </summary>
	public class Arc : PrimitiveShape
	{
		public Rectangle Bounds { get; set; }

		public double StartAngle { get; set; }

		public double EndAngle { get; set; }

		public double InnerExtentStart { get; set; }

		public double InnerExtentEnd { get; set; }

		internal GraphicsPath GetGraphicsPath()
		{
			if (Bounds.Width <= 0 || Bounds.Height <= 0)
				return null;

			GraphicsPath path = new GraphicsPath();
			double sweep = EndAngle - StartAngle;
			path.AddArc(Bounds, (float)StartAngle, (float)sweep);

			// The inner edge is walked back from the end angle to the start, a point per degree.
			double eccentricity = Geometry.Eccentricity(Bounds);
			PointF center = Geometry.CenterOf((RectangleF)Bounds);
			int steps = Math.Max(2, (int)Math.Abs(sweep));
			PointF[] inner = new PointF[steps + 1];
			for (int i = 0; i <= steps; i++)
			{
				double part = 1 - (double)i / steps;
				inner[i] = Geometry.EllipsePointAlternate(Geometry.DegreeToRadian(StartAngle + sweep * part), eccentricity, center,
					Bounds.Height / 2d, InnerExtentStart + (InnerExtentEnd - InnerExtentStart) * part);
			}
			path.AddLines(inner);
			path.CloseFigure();
			return path;
		}

		internal override void Offset(int distance)
		{
			Bounds = Moved(Bounds, distance);
		}
	}

	public class Path : Primitive
	{
		public GraphicsPath GraphicsPath { get; set; }
	}

	/// <summary>
	/// Not drawn: changes the clip and smoothing of what is drawn after it.
	/// </summary>
	public class GraphicsContext : Primitive
	{
		public bool ResetClip { get; set; }

		public Rectangle ClipBounds { get; set; }

		public CombineMode CombineMode { get; set; }

		public GraphicsPath ClipPath { get; set; }

		public bool ChangeSmoothingMode { get; set; }

		public SmoothingMode SmoothingMode { get; set; }
	}
}
