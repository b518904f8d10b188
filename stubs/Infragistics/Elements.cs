// Stands in for the gauge library's fills, strokes, shadows, label appearance and scalar axis
// (Infragistics.UltraGauge.Resources), drawing with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The fill of a shape. Relative bounds move and scale the fill against the shape's bounds,
	/// relative clip bounds limit it, in pixels or percent.
	/// </summary>
	public abstract class BrushElement : GaugeCollectionObject
	{
		public Rectangle RelativeClipBounds { get; set; }

		public Measure RelativeClipBoundsMeasure { get; set; }

		public Rectangle RelativeBounds { get; set; }

		public Measure RelativeBoundsMeasure { get; set; }

		public float Rotation { get; set; }

		public abstract Brush GetBrush(RectangleF bounds);
	}

	public class SolidFillBrushElement : BrushElement
	{
		public SolidFillBrushElement(Color color)
		{
			Color = color;
		}

		public Color Color { get; set; }

		public override Brush GetBrush(RectangleF bounds)
		{
			return new SolidBrush(Color);
		}
	}

	/// <summary>
	/// Fills in layers: the renderer fills the shape with each element in turn.
	/// </summary>
	public class BrushElementGroup : BrushElement
	{
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		public BrushElementCollection BrushElements
		{
			get { return _BrushElements; }
		}

		/// <summary>
		/// A group has no brush of its own; its layers have.
		/// </summary>
		public override Brush GetBrush(RectangleF bounds)
		{
			return null;
		}
	}

	/// <summary>
	/// The outline of a shape; a thickness of 0 or a transparent colour draws none.
	/// </summary>
	public class StrokeElement : GaugeAppearanceObject
	{
		public StrokeElement(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public Color Color { get; set; } = Color.Black;

		public int Thickness { get; set; } = 1;

		public DashStyle DashStyle { get; set; }

		public Pen GetPen(RectangleF bounds = default(RectangleF))
		{
			if (Thickness <= 0 || Color.A == 0)
				return null;
			Pen pen = new Pen(Color, Thickness);
			pen.DashStyle = DashStyle;
			return pen;
		}

		public StrokeElement Clone()
		{
			return (StrokeElement)MemberwiseClone();
		}
	}

	/// <summary>
	/// A translucent copy of a shape drawn Depth pixels down and right of it; a Depth of 0 draws none.
	/// </summary>
	public class Shadow : GaugeAppearanceObject
	{
		private static readonly Color ShadowColor = Color.FromArgb(64, Color.Black);

		public Shadow(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public int Depth { get; set; }

		public Primitive GetShadowPrimitive(Primitive primitive)
		{
			if (Depth <= 0 || primitive == null)
				return null;

			Primitive shadow = (Primitive)primitive.OnClone();
			shadow.Offset(Depth);
			if (shadow.BrushElement != null)
				shadow.BrushElement = new SolidFillBrushElement(ShadowColor);
			if (shadow.StrokeElement != null)
			{
				shadow.StrokeElement = shadow.StrokeElement.Clone();
				shadow.StrokeElement.Color = ShadowColor;
			}
			return shadow;
		}

		public Shadow Clone()
		{
			return (Shadow)MemberwiseClone();
		}

		internal override bool ShouldSerialize()
		{
			return Depth != 0;
		}
	}

	/// <summary>
	/// How labels are written: font, fill, extra rotation and a format in which each &lt;KEY&gt; or
	/// &lt;KEY:format&gt; is replaced by a value (see LabelFormatter). Labels without a fill are not drawn.
	/// </summary>
	public abstract class LabelAppearance : GaugeAppearanceObject
	{
		protected LabelAppearance(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 8.25f);

		public string FormatString { get; set; } = "<DATA_VALUE>";

		public BrushElement BrushElement { get; set; }

		public double RotationAngle { get; set; }

		public bool ShouldSerializeBrushElements()
		{
			return BrushElement != null && BrushElement.ShouldSerialize();
		}

		public abstract LabelAppearance Clone();
	}

	/// <summary>
	/// A linear scale of values from StartValue to EndValue (either may be the larger) with a
	/// tickmark every TickmarkInterval units.
	/// </summary>
	public class Axis : GaugeCollectionObject
	{
		public double StartValue { get; set; }

		public double EndValue { get; set; } = 100;

		public double TickmarkInterval { get; set; } = 10;

		/// <summary>
		/// The position between start and end (an angle, a pixel) that the value takes.
		/// </summary>
		public double Map(object value, double start, double end)
		{
			return start + (MathUtil.GetDouble(value) - StartValue) * (end - start) / (EndValue - StartValue);
		}

		public object MapInverse(double position, double start, double end)
		{
			return StartValue + (position - start) * (EndValue - StartValue) / (end - start);
		}

		public bool InsideRange(object value)
		{
			return MathUtil.BetweenOrEqualTo(MathUtil.GetDouble(value), StartValue, EndValue);
		}

		/// <summary>
		/// The values from StartValue + postInitial to EndValue - preTerminal, every
		/// TickmarkInterval * frequency units.
		/// </summary>
		public double[] GetTickmarkValues(double frequency, double postInitial, double preTerminal)
		{
			double sign = EndValue < StartValue ? -1 : 1;
			double start = StartValue + sign * postInitial;
			double step = sign * Math.Abs(TickmarkInterval * frequency);
			double count = step == 0 ? 0 : Math.Floor((EndValue - sign * preTerminal - start) / step + 1e-9) + 1;

			double[] values = new double[count > 0 ? (int)count : 0];
			for (int i = 0; i < values.Length; i++)
				values[i] = start + i * step;
			return values;
		}
	}
}
