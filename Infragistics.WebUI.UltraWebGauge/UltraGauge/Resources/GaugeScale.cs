using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines a scale of values.
	/// </summary>
	/// <remarks>
	/// <p class="body">This is an abstract class. It is used internally by the library, and you should not need to instantiate it or use it.</p>
	/// </remarks>
	public abstract class GaugeScale : GaugeCollectionObject
	{
		/// <summary>
		/// Constructs a new GaugeScale.
		/// </summary>
		/// <param name="gaugeComponent">The gauge component that the GaugeScale is attached to.</param>
		protected GaugeScale(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		/// <summary>
		/// Gets a reference to the GaugeRangeCollection that is logically provided by this scale object.
		/// </summary>
		/// <returns>A reference to a GaugeRangeCollection</returns>
		public abstract GaugeRangeCollection GetRanges();

		/// <summary>
		/// Gets a reference to the GaugeScaleLabelsAppearance attached to this scale.
		/// </summary>
		/// <returns>A reference to a GaugeScaleLabelsAppearance</returns>
		public abstract GaugeScaleLabelsAppearance GetLabels();

		/// <summary>
		/// Gets a reference to the GaugeScaleTickmarkAppearance for the major tickmarks of this scale.
		/// </summary>
		/// <returns>A reference to the GaugeScaleTickmarkAppearance for the major tickmarks of this scale.</returns>
		public abstract GaugeScaleTickmarkAppearance GetMajorTickmarks();

		/// <summary>
		/// Gets a reference to the GaugeScaleTickmarkAppearance for the minor tickmarks of this scale.
		/// </summary>
		/// <returns>A reference to the GaugeScaleTickmarkAppearance for the minor tickmarks of this scale.</returns>
		public abstract GaugeScaleTickmarkAppearance GetMinorTickmarks();

		/// <summary>
		/// Sets the visual attributes of the area inside the GaugeSection.
		/// </summary>
		/// <seealso cref="BrushElements"/>
		[LocalizedDescription("SR_GaugeSection_BrushElement"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement
		{
			get
			{
				if (this.BrushElements != null && this.BrushElements.Count > 0)
				{
					return this.BrushElements[0];
				}

				return null;
			}
			set
			{
				// Setting BrushElement clears all layers before adding the new brush.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if (value != null)
				{
					value.SetComponent(GaugeComponent);
				}

				Invalidate();
			}
		}

		/// <summary>
		/// Sets the visual attributes of the areas inside the GaugeSection.
		/// </summary>
		/// <example>
		/// One design of GaugeSection would use multiple <see cref="BrushElement"/>s. For example, one for a border, 
		/// another for a 3d effect surface, another for a texture. Use this 
		/// collection to set all the attributes for a complex design.
		/// </example>
		/// <seealso cref="BrushElement"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), EditorBrowsable(EditorBrowsableState.Never)]
		public BrushElementCollection BrushElements
		{
			get
			{
				return this._BrushElements;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="BrushElements"/> property should be serialized at design time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements()
		{
			return (this._BrushElements != null && this._BrushElements.ShouldSerialize());
		}

		/// <summary>
		/// Specifies the <see cref="StrokeElement"/> to outline with.
		/// </summary>
		[LocalizedDescription("SR_GaugeSection_StrokeElement"), PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual StrokeElement StrokeElement
		{
			set
			{
				this._StrokeElement = value;

				if (value != null)
				{
					value.SetComponent(GaugeComponent);
				}

				Invalidate();
			}
			get
			{
				return this._StrokeElement;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="StrokeElement"/> property should be serialized at design time.
		/// </summary>
		/// <returns>True if <see cref="StrokeElement"/> should be persisted. False otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement()
		{
			return (this._StrokeElement != null && this._StrokeElement.ShouldSerialize());
		}

		/// <summary>
		/// Specifies the <see cref="Axis"/> (which defines a scalar axis) for the scale's labels and tickmarks.
		/// </summary>
		[LocalizedDescription("SR_GaugeSection_Scale"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Axis Axis
		{
			set
			{
				// Axis is a single-item view of Axes. Assigning it drops every other axis, and a
				// null value is stored as an entry.
				this.Axes.Clear();
				this.Axes.Add(value);
			}
			get
			{
				// The first axis is the one the ranges use through GaugeRange's IHaveAxis.
				if (this.Axes != null && this.Axes.Count > 0)
				{
					return this.Axes[0];
				}

				return null;
			}
		}

		/// <summary>
		/// The Labels and Tickmarks in this scale may rely upon multiple axis for rendering purposes.
		/// </summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual AxisCollection Axes 
		{
			get 
			{
				return this._Axes;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Axes"/> property should be serialized at design time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAxes( ) 
		{
			return ( this._Axes != null && this._Axes.ShouldSerialize( ) );
		}

		/// <summary>
		/// Returns the gauge to which this object belongs.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual Gauge Gauge 
		{
			get 
			{
				return this._Gauge;
			}
		}

		/// <summary>
		/// The owning gauge is set by the library, and Gauge stays null until then.
		/// </summary>
		internal void SetGauge(Gauge gauge)
		{
			this._Gauge = gauge;
		}

		/// <summary>
		/// The scale is written out when any child part differs from its default, even if the base
		/// reports nothing to save.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			// Axes is included because the Axis property itself is hidden from serialization and
			// is saved only through this collection.
			return base.ShouldSerialize() || this.ShouldSerializeAxes() || this.ShouldSerializeBrushElements() || this.ShouldSerializeStrokeElement();
		}

		/// <summary>
		/// Every brush, every axis and the stroke are rebound.
		/// </summary>
		public override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent(gaugeComponent);

			this.BrushElements.SetComponent(gaugeComponent);
			this.Axes.SetComponent(gaugeComponent);

			if (this.StrokeElement != null)
			{
				this.StrokeElement.SetComponent(gaugeComponent);
			}
		}

		/// <summary>
		/// Fills the drawing scene graph with primitives for this GaugeScale.
		/// </summary>
		/// <param name="sceneGraph">The PrimitiveCollection to be imbued with primitives.</param>
		/// <param name="gaugeBounds">The area in which the gauge is drawn.</param>
		public abstract void FillSceneGraph(PrimitiveCollection sceneGraph, System.Drawing.Rectangle gaugeBounds);

		private StrokeElement _StrokeElement;

		private Gauge _Gauge;
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		private AxisCollection _Axes = new AxisCollection();

	}
}
