using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines the appearance of the tickmarks drawn on a <see cref="GaugeScale"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This is an abstract class. It is used internally by the library, and you should not need to instantiate it or use it.</p>
	/// </remarks>
	public abstract class GaugeScaleTickmarkAppearance : GaugeAppearanceObject
	{
		/// <summary>
		/// Constructs a new GaugeScaleTickmarkAppearance.
		/// </summary>
		/// <param name="gaugeComponent">The gauge component that the GaugeScaleTickmarkAppearance is attached to.</param>
		protected GaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent) : base(gaugeComponent) {
			// Tickmarks always start with a stroke bound to the owning component.
			this.StrokeElement = new StrokeElement( gaugeComponent );
		}

		/// <summary>
		/// Determines the interval in values upon which to draw tickmarks.
		/// </summary>
		[DefaultValue(1.0d)]
		public virtual double Frequency 
		{
			set 
			{
				this._Frequency = value;

				Invalidate();
			}
			get 
			{
				return this._Frequency;
			}
		}

		/// <summary>
		/// Specifies the amount in scale units that should be skipped before drawing tickmarks.
		/// </summary>
		[DefaultValue(0.0d)]
		public virtual double PostInitial 
		{
			set 
			{
				_PostInitial = value;

				Invalidate();
			}
			get 
			{
				return _PostInitial;
			}
		}

		/// <summary>
		/// Specifies the amount in scale units that should be skipped at the end of the scale before resuming the drawing of tickmarks.
		/// </summary>
		[DefaultValue(0.0d)]
		public virtual double PreTerminal 
		{
			set 
			{
				_PreTerminal = value;

				Invalidate();
			}
			get 
			{
				return _PreTerminal;
			}
		}


		/// <summary>
		/// Sets or returns whether the GaugeScaleTickmarkAppearance is visible at runtime.
		/// </summary>
		[DefaultValue(true)]
		public virtual bool Visible {
			set {
				this._Visible = value;

				Invalidate();
			}
			get {
				return this._Visible;
			}
		}

		/// <summary>
		/// Specifies the start point in scale percentage at which to begin drawing major tick marks. The percentage is a pointer position progress, such that 0 represents the minimum and 100 represents the maximum. The percentages between translate to intermediate points.
		/// </summary>
		[DefaultValue(90.0d)]
		public virtual double StartExtent {
			set {
				this._StartExtent = value;

				Invalidate();
			}
			get {
				return this._StartExtent;
			}
		}

		/// <summary>
		/// Specifies the start point in scale percentage at which to stop drawing major tick marks. The percentage is a pointer position progress, such that 0 represents the minimum and 100 represents the maximum. The percentages between translate to intermediate points.
		/// </summary>
		[DefaultValue(100.0d)]
		public virtual double EndExtent {
			set {
				this._EndExtent = value;

				Invalidate();
			}
			get {
				return this._EndExtent;
			}
		}

		/// <summary>
		/// Specifies the stroke element to outline with.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual StrokeElement StrokeElement {
			set {
				this._StrokeElement = value;

				if (value != null) {
					value.SetComponent( this.GaugeComponent );
				}

				this.Invalidate();
			}
			get {
				return this._StrokeElement;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="StrokeElement"/> property should be serialized at design time.
		/// </summary>
		///<returns>True if <see cref="StrokeElement"/> should be persisted. False otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement( ) {
			return ( this._StrokeElement != null && this._StrokeElement.ShouldSerialize( ) );
		}

		/// <summary>
		/// Returns a displayable string. For debugging use only.
		/// </summary>
		/// <returns>A displayable string</returns>
		public override string ToString() {
			return "Tickmark Appearance";
		}

		#region BrushElement, BrushElements

		/// <summary>
		/// Specifies the brush element to draw the gauge section with.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement 
		{
			get 
			{
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];

				return null;
			}
			set 
			{
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if (value != null)
					value.SetComponent( this.GaugeComponent );

				Invalidate();
			}
		}

		/// <summary>
		/// Sets the brush elements used by this object. This way, one can apply gradients, textures, and other special effects.
		/// </summary>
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
		public bool ShouldSerializeBrushElements( ) 
		{
			return ( this._BrushElements != null && this._BrushElements.ShouldSerialize( ) );
		}


		#endregion //BrushElement, BrushElements

		/// <summary>
		/// These literals must agree with the field initializers and the DefaultValue attributes:
		/// Frequency 1, StartExtent 90, EndExtent 100 and Visible true.
		/// </summary>
		internal override bool ShouldSerialize( ) 
		{
			return base.ShouldSerialize( ) || 
				this._Frequency != 1 ||
				this._PreTerminal != 0 ||
				this._StartExtent != 90 ||
				this._EndExtent != 100 ||
				this._PostInitial != 0 ||
				this._Visible != true;
		}

		public override void SetComponent(IGaugeComponent gaugeComponent) {
			base.SetComponent(gaugeComponent);

			this.BrushElements.SetComponent( gaugeComponent );

			if (this.StrokeElement != null) {
				this.StrokeElement.SetComponent( gaugeComponent );
			}
		}

		private StrokeElement _StrokeElement;

		private double _Frequency = 1;
		private double _PostInitial;
		private double _PreTerminal;
		private bool _Visible = true;
		/// <summary>
		/// The extents are percentages of scale progress. By default, major ticks run from 90 to
		/// 100, so they fill the outer tenth.
		/// </summary>
		private double _StartExtent = 90;
		private double _EndExtent = 100;
		private BrushElementCollection _BrushElements = new BrushElementCollection();

	}
}
