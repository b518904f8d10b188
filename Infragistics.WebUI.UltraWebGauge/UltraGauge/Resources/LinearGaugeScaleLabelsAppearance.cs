using System.ComponentModel;











using System.Web.UI;




using System.Xml.Serialization;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An object that is itself an object, created by the ultragauge
	/// </summary>
	public class LinearGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance
	{
		#region Constructor

		/// <summary>
		/// This is how the LinearGaugeScaleLabelsAppearance is created by the UltraGauge
		/// </summary>
		public LinearGaugeScaleLabelsAppearance() : this( null )
		{
		}

		/// <summary>
		/// Summary for LinearGaugeScaleLabelsAppearance.ctor
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal LinearGaugeScaleLabelsAppearance( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			// The shadow is always created here, so Clone and SetComponent can use it without a
			// null check.
			_Shadow = new Shadow( gaugeComponent );
		}

		#endregion Constructor

		#region Private Variables

		/// <summary>
		/// The default has to match the DefaultValue attribute and the comparison in
		/// ShouldSerialize, or the ZPosition will not be persisted correctly.
		/// </summary>
		private LinearTickmarkZPosition _ZPosition = LinearTickmarkZPosition.BelowMarkers;
		private Shadow _Shadow;

		#endregion Private Variables

		#region Public Properties

		/// <summary>
		/// Gets the Shadow properties that define the opacity, color, offset and blur of the shadow, if any.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScaleLabelsAppearance_Shadow")]
		public virtual Shadow Shadow
		{
			get
			{
				return this._Shadow;
			}
		}

		/// <summary>
		/// Returns true if the Shadow object has been initialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeShadow()
		{
			return ( null != this._Shadow && this._Shadow.ShouldSerialize() );
		}

		/// <summary>
		/// Gets or sets whether the Labels are above or below the Markers.
		/// </summary>
		[DefaultValue( LinearTickmarkZPosition.BelowMarkers )]
		[LocalizedDescription("SR_LinearGaugeScaleLabelsAppearance_ZPosition")]
		public virtual LinearTickmarkZPosition ZPosition
		{
			get
			{
				return _ZPosition;
			}
			set
			{
				_ZPosition = value;
				this.Invalidate();
			}
		}

		#endregion Public Properties

		#region Methods

		#region Public

        /// <summary>
        /// Returns a duplicate LinearGaugeScaleLabelsAppearance.
        /// </summary>
        public override LabelAppearance Clone()
        {
            LinearGaugeScaleLabelsAppearance labels = new LinearGaugeScaleLabelsAppearance();

            labels.Extent = this.Extent;
            if (null != this.BrushElement)
                labels.BrushElement = this.BrushElement.OnClone() as BrushElement;
            labels.RotationAngle = this.RotationAngle;
            // The font is cloned so that the copy does not share its Font instance with the
            // original.
            labels.Font = this.Font.Clone() as System.Drawing.Font;
            labels.FormatString = this.FormatString;
            labels.Frequency = this.Frequency;
            // SetComponent is called before the shadow is replaced, so the cloned shadow does not
            // get the component through this call.
            labels.SetComponent( this.GaugeComponent );

            labels._Shadow = this.Shadow.Clone();

            labels.ZPosition = this.ZPosition;

            return labels;
        }

        /// <summary>
        /// Sets the owning gauge component. 
        /// </summary>
        public override void SetComponent(IGaugeComponent gaugeComponent)
        {
            base.SetComponent(gaugeComponent);
            this.Shadow.SetComponent(gaugeComponent);
        }

        /// <summary>
        /// Used to determine whether to serialize the LinearGaugeScaleLabelsAppearance.
        /// </summary>
        internal override bool ShouldSerialize()
        {
            // A non-default ZPosition alone is enough to force serialization.
            return base.ShouldSerialize() || ShouldSerializeBrushElements() || this._ZPosition != LinearTickmarkZPosition.BelowMarkers;
        }

		#endregion Public

		#endregion Methods
	}
}
