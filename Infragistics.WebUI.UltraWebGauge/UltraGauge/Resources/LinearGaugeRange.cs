using System;
using System.ComponentModel;


using System.Drawing;



using System.Web.UI;



using System.Xml.Serialization;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An object that is itself an object, created by the ultragauge
	/// </summary>
	public class LinearGaugeRange : GaugeRange
	{

		#region Constructor

		/// <summary>
		/// This is how the LinearGaugeRange is created by the UltraGauge
		/// </summary>
		public LinearGaugeRange() : this( null )
		{
		}

		/// <summary>
		/// Summary for LinearGaugeRange.ctor
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal LinearGaugeRange( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
			_Shadow = new Shadow( gaugeComponent );
		}

		#endregion Constructor

		#region Private Variables

		/// <summary>
		/// InnerExtent and OuterExtent are percentages of the gauge height (horizontal) or width
		/// (vertical), measured from the bottom or left edge; with the defaults the range fills the
		/// outer quarter, 75 to 100.
		/// </summary>
		private double _InnerExtent = 75;
		private double _OuterExtent = 100;
		private Shadow _Shadow;

		#endregion Private Variables

		#region Public Properties

		/// <summary>
		/// Gets or sets the position (as a percentage of the Gauge dimension) of the inside edge of the range.
		/// </summary>
		[LocalizedDescription("SR_LinearGaugeRange_InnerExtent")]
		[DefaultValue( 75d )]
		public virtual double InnerExtent
		{
			get
			{
				return this._InnerExtent;
			}
			set
			{
				this._InnerExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the position (as a percentage of the Gauge dimension) of the outside edge of the range.
		/// </summary>
		[DefaultValue( 100d )]
		[LocalizedDescription("SR_LinearGaugeRange_OuterExtent")]
		public virtual double OuterExtent
		{
			get
			{
				return this._OuterExtent;
			}
			set
			{
				this._OuterExtent = value;
				this.Invalidate();
			}
		}

		#endregion //Public Properties

		#region Methods

		#region Public

		/// <summary>
		/// Gets the array of drawing primitives needed to draw the component.
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="gaugeBounds"></param>
		public override void FillSceneGraph(PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds)
		{
			// A range draws nothing until a collection or a scale has given it a LinearGaugeScale.
			LinearGaugeScale scale = this.Scale as LinearGaugeScale;
			if(scale == null)
				return;

			Box rangeBox = new Box();

			rangeBox.BrushElement = this.BrushElement;
			rangeBox.StrokeElement = this.StrokeElement;
			rangeBox.Bounds = this.GetRangeBounds(gaugeBounds);
			rangeBox.Element = this;

			// Put the shadow before the range box.
			scene.Add( this.Shadow.GetShadowPrimitive( rangeBox ));
			
			scene.Add( rangeBox );
		}

        /// <summary>
        /// Returns the bounds of this range box within the gauge.
        /// </summary>
        /// <param name="gaugeBounds">The bounds of the gauge within which the range box is located.</param>
        public virtual System.Drawing.Rectangle GetRangeBounds(System.Drawing.Rectangle gaugeBounds)
        {
            // Returns Rectangle.Empty when there is no linear scale or gauge, so callers get a
            // zero-size box instead of an exception.
            LinearGaugeScale scale = this.Scale as LinearGaugeScale;
            if (scale == null)
                return Rectangle.Empty;

            LinearGauge gauge = scale.Gauge as LinearGauge;
            if (gauge == null)
                return Rectangle.Empty;

            int x1, y1, x2, y2;
            if (gauge.Orientation == LinearOrientation.Horizontal)
            {
                // Along the scale axis the edges come from the scale's own mapping; Map returns
                // NaN for values outside the axis range, and the int cast of NaN gives an
                // undefined coordinate.
                x1 = (int)scale.Map(this.StartValue);
                x2 = (int)scale.Map(this.EndValue);

                // Y grows downward, so a larger extent sits higher. With Bottom 200, Height 100
                // and InnerExtent 75, y1 is 200 - 75 = 125.
                y1 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * this.InnerExtent / 100.0);
                y2 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * this.OuterExtent / 100.0);
            }
            else
            {
                // In vertical orientation the extents run from the left edge to the right. With
                // Left 0, Width 200 and OuterExtent 100, x2 is 200.
                x1 = (int)(gaugeBounds.Left + gaugeBounds.Width * this.InnerExtent / 100.0);
                x2 = (int)(gaugeBounds.Left + gaugeBounds.Width * this.OuterExtent / 100.0);

                y1 = (int)scale.Map(this.StartValue);
                y2 = (int)scale.Map(this.EndValue);
            }

            // y2 is used as the top, which assumes the outer or end edge lies above the inner or
            // start edge; when it does not, the width or height comes out negative.
            return new System.Drawing.Rectangle(x1, y2, x2 - x1, y1 - y2);            
        }

		#endregion Public

		#endregion Methods

		#region Properties

		/// <summary>
		/// Gets or sets the Shadow object used for drawing shadows behind the Range
		/// </summary>
		[LocalizedDescription("SR_LinearGaugeRange_Shadow")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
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


        #endregion Properties

        #region Clone

        /// <summary>
        /// Returns a duplicate (cloned) LinearGaugeRange
        /// </summary>
        public virtual LinearGaugeRange Clone()
        {
            // Clone copies the owner, the brush, stroke and shadow, the values, extents, key and
            // visibility; the scale is not copied and is assigned again when the clone is added to
            // a collection.
            LinearGaugeRange range = new LinearGaugeRange();

            range.SetComponent(this.GaugeComponent);

            if (null != this.BrushElement)
                range.BrushElement = this.BrushElement.OnClone() as BrushElement;
            if (null != this.StrokeElement)
                range.StrokeElement = this.StrokeElement.Clone();

            // The shadow is always created by the constructor, so it can be cloned here without a
            // null check.
            range._Shadow = this.Shadow.Clone();

            range.StartValue = this.StartValue;
            range.EndValue = this.EndValue;

            range.InnerExtent = this.InnerExtent;
            range.OuterExtent = this.OuterExtent;

            range.OuterExtent = this.OuterExtent;

            range.Key = this.Key;
            range.Visible = this.Visible;

            return range;
        }

        /// <summary>
        /// Clones the LinearGaugeRange object
        /// </summary>
        protected internal override GaugeCollectionObject OnClone()
        {
            return this.Clone();
        }

		#endregion Clone

        /// <summary>
        /// Returned the name of the Range.  If the Key is not set, returns a generated name that includes the StartValue and the EndValue of the Range.
        /// </summary>
        public override string ToString()
        {
            if (null != this.Key && this.Key.Length > 0)
                return this.Key;

            string name = SR.GetString("SR_Linear_Gauge_Range");
            // StartValue and EndValue are objects; the generated name includes them only when both
            // are set.
            if (null != this.StartValue && null != this.EndValue)
                name = name + ": " + this.StartValue.ToString() + " - " + this.EndValue.ToString();

            return name;
        }


    }
}
