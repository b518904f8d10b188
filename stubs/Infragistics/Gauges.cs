// Stands in for the gauge library's gauges, radial markers and ranges, linear tickmarks and markers, and
// the collections holding them (Infragistics.UltraGauge.Resources): the members the gauge code calls,
// with the radial gauge drawn for real.
using System;
using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	public abstract class Gauge : GaugeCollectionObject
	{
		/// <summary>
		/// Where the gauge is drawn; the control sets it before drawing.
		/// </summary>
		public Rectangle RenderBounds { get; internal set; }

		/// <summary>
		/// Adds the gauge's primitives to the scene. A digital gauge's text reaches the page through
		/// the client records of WebGaugeRenderer only, so the base draws nothing.
		/// </summary>
		internal virtual void FillSceneGraph(PrimitiveCollection scene)
		{
		}
	}

	/// <summary>
	/// The face of a radial gauge, an ellipse filling the gauge; drawn when it has a fill or outline.
	/// </summary>
	public class RadialGaugeDial : GaugeAppearanceObject
	{
		public RadialGaugeDial() : base(null)
		{
		}

		public BrushElement BrushElement { get; set; }

		public StrokeElement StrokeElement { get; set; }
	}

	public class RadialGauge : Gauge
	{
		private RadialGaugeScaleCollection _Scales = new RadialGaugeScaleCollection();
		private RadialGaugeDial _Dial = new RadialGaugeDial();

		public RadialGauge()
		{
			_Scales.SetGauge(this);
		}

		public RadialGaugeScaleCollection Scales
		{
			get { return _Scales; }
		}

		public RadialGaugeDial Dial
		{
			get { return _Dial; }
		}

		public Rectangle GetDialBounds(RadialGaugeDial dial)
		{
			return RenderBounds;
		}

		public override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			_Scales.SetComponent(gaugeComponent);
			_Dial.SetComponent(gaugeComponent);
		}

		internal override void FillSceneGraph(PrimitiveCollection scene)
		{
			Rectangle dialBounds = GetDialBounds(Dial);
			Ellipse face = new Ellipse();
			face.Bounds = dialBounds;
			face.BrushElement = Dial.BrushElement;
			face.StrokeElement = Dial.StrokeElement;
			face.Element = Dial;
			scene.Add(face);

			foreach (RadialGaugeScale scale in Scales)
				scale.FillSceneGraph(scene, dialBounds);
		}
	}

	public class LinearGauge : Gauge
	{
		private LinearGaugeScaleCollection _Scales = new LinearGaugeScaleCollection();

		public LinearGauge()
		{
			_Scales.SetGauge(this);
		}

		public LinearOrientation Orientation { get; set; }

		public LinearGaugeScaleCollection Scales
		{
			get { return _Scales; }
		}

		public override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);
			_Scales.SetComponent(gaugeComponent);
		}

		internal override void FillSceneGraph(PrimitiveCollection scene)
		{
			foreach (LinearGaugeScale scale in Scales)
				scale.FillSceneGraph(scene, RenderBounds);
		}
	}

	public class DigitalGauge : Gauge
	{
		public string Text { get; set; }
	}

	public class SegmentedDigitalGauge : DigitalGauge
	{
	}

	/// <summary>
	/// A needle from the dial centre to 80 percent of the dial, at the angle its value takes on the scale.
	/// </summary>
	public class RadialGaugeMarker : GaugeMarker
	{
		private RadialGaugeScale _Scale;

		public RadialGaugeMarker() : this(null)
		{
		}

		protected internal RadialGaugeMarker(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		internal void SetScale(RadialGaugeScale scale)
		{
			_Scale = scale;
		}

		public override GaugeScale GetScale()
		{
			return _Scale;
		}

		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			double angle = _Scale == null ? double.NaN : _Scale.Map(Value);
			if (double.IsNaN(angle))
				return;

			double radian = Geometry.DegreeToRadian(angle);
			double eccentricity = Geometry.Eccentricity(gaugeBounds);
			double semiMinorAxis = gaugeBounds.Height / 2d;
			PointF center = Geometry.CenterOf((RectangleF)gaugeBounds);
			// The base is a fortieth of the dial's height either side of the centre, square to the needle.
			float halfWidth = Math.Max(1, gaugeBounds.Height / 40f);
			SizeF side = new SizeF((float)-Math.Sin(radian) * halfWidth, (float)Math.Cos(radian) * halfWidth);

			Polygon needle = new Polygon();
			needle.Points = new PointF[]
			{
				Geometry.EllipsePointAlternate(radian, eccentricity, center, semiMinorAxis, 80),
				center + side,
				Geometry.EllipsePointAlternate(radian + Math.PI, eccentricity, center, semiMinorAxis, 10),
				center - side
			};
			needle.BrushElement = BrushElement;
			needle.StrokeElement = StrokeElement;
			needle.Element = this;
			scene.Add(needle);
		}
	}

	/// <summary>
	/// A stretch of the scale's band, from the angle of StartValue to that of EndValue.
	/// </summary>
	public class RadialGaugeRange : GaugeRange
	{
		public RadialGaugeRange() : this(null)
		{
		}

		protected internal RadialGaugeRange(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
		{
			RadialGaugeScale scale = Scale as RadialGaugeScale;
			if (scale == null || !Visible)
				return;

			Arc arc = new Arc();
			arc.Bounds = Rectangle.Round(Geometry.PercentOfBounds(gaugeBounds, scale.OuterExtent));
			arc.StartAngle = scale.Map(StartValue);
			arc.EndAngle = scale.Map(EndValue);
			arc.InnerExtentStart = scale.InnerExtentStart / scale.OuterExtent * 100;
			arc.InnerExtentEnd = scale.InnerExtentEnd / scale.OuterExtent * 100;
			arc.BrushElement = BrushElement;
			arc.StrokeElement = StrokeElement;
			arc.Element = this;
			scene.Add(arc);
		}
	}

	public class RadialGaugeMarkerCollection : GaugeMarkerCollection
	{
		private RadialGaugeScale _Scale;

		protected internal RadialGaugeMarkerCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public RadialGaugeMarker this[int index]
		{
			get { return GetItem(index) as RadialGaugeMarker; }
		}

		public int Add(RadialGaugeMarker marker)
		{
			if (marker != null)
				marker.SetScale(_Scale);
			return AddItem(marker);
		}

		internal void SetScale(RadialGaugeScale scale)
		{
			_Scale = scale;
		}
	}

	public class RadialGaugeRangeCollection : GaugeRangeCollection
	{
		private RadialGaugeScale _Scale;

		protected internal RadialGaugeRangeCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public int Add(RadialGaugeRange range)
		{
			if (range != null)
				range.SetScale(_Scale);
			return AddItem(range);
		}

		internal void SetScale(RadialGaugeScale scale)
		{
			_Scale = scale;
		}
	}

	public abstract class LinearGaugeMarker : GaugeMarker
	{
		private LinearGaugeScale _Scale;

		protected LinearGaugeMarker(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		internal void SetScale(LinearGaugeScale scale)
		{
			_Scale = scale;
		}

		public override GaugeScale GetScale()
		{
			return _Scale;
		}
	}

	public class LinearGaugeMarkerCollection : GaugeMarkerCollection
	{
		protected internal LinearGaugeMarkerCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public LinearGaugeMarker this[int index]
		{
			get { return GetItem(index) as LinearGaugeMarker; }
		}

		internal void SetScale(LinearGaugeScale scale)
		{
			foreach (LinearGaugeMarker marker in this)
				marker.SetScale(scale);
		}
	}

	/// <summary>
	/// Tickmarks of a linear scale: the radial ones' widths, extents and shadow, drawn below or above
	/// the markers.
	/// </summary>
	public class LinearGaugeScaleTickmarkAppearance : RadialGaugeScaleTickmarkAppearance
	{
		protected internal LinearGaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public LinearTickmarkZPosition ZPosition { get; set; } = LinearTickmarkZPosition.BelowMarkers;

		public new LinearGaugeScaleTickmarkAppearance Clone()
		{
			return (LinearGaugeScaleTickmarkAppearance)MemberwiseClone();
		}
	}
}
