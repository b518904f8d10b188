using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;

using System.Web.UI;

using System.Xml.Serialization;

namespace Infragistics.UltraGauge.Resources
{
	#region LinearGaugeScale

	/// <summary>
	/// An object that is itself an object, created by the ultragauge
	/// </summary>
	public class LinearGaugeScale : GaugeScale
	{
		#region Constructor

		/// <summary>
		/// This is how the LinearGaugeScale is created by the UltraGauge
		/// </summary>
		public LinearGaugeScale() : this( null )
		{
		}

		/// <summary>
		/// Summary for LinearGaugeScale.ctor
		/// </summary>
		/// <param name="gaugeComponent"></param>
		protected internal LinearGaugeScale( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{

			this.StrokeElement		= new StrokeElement( gaugeComponent );
			// Major and minor tickmarks begin as separate instances, so changing one does not
			// change the other.
			this._MajorTickmarks	= new LinearGaugeScaleTickmarkAppearance( gaugeComponent );
			this._MinorTickmarks	= new LinearGaugeScaleTickmarkAppearance( gaugeComponent );
			this._Labels			= new LinearGaugeScaleLabelsAppearance( gaugeComponent );
			this._Markers			= new LinearGaugeMarkerCollection( gaugeComponent );
			// The collections are tied back to this scale as soon as they are created, so that
			// markers and ranges added through them can map their values.
			this.Markers.SetScale( this );
			this._Ranges			= new LinearGaugeRangeCollection( gaugeComponent );
			this.Ranges.SetScale( this );
		}

		#endregion Constructor

		#region Private Variables

		/// <summary>
		/// The extents are percentages of the gauge: Start and End run along the scale axis, Inner
		/// and Outer across it, with default 0 to 100 on both.
		/// </summary>
		private double _InnerExtent;
		private double _OuterExtent = 100;
		private double _StartExtent;
		private double _EndExtent = 100;
		private bool _Visible = true;
		private LinearGaugeScaleTickmarkAppearance _MajorTickmarks;
		private LinearGaugeScaleTickmarkAppearance _MinorTickmarks;
		private LinearGaugeScaleLabelsAppearance _Labels;
		private LinearGaugeMarkerCollection _Markers;
		private LinearGaugeRangeCollection _Ranges;

		#endregion Private Variables

		#region Public Properties
 
		/// <summary>
		/// Gets or sets the position of the inside edge of the scale expressed as a percentage of the gauge's dimension.
		/// </summary>
		[DefaultValue( 0d )]
		[LocalizedDescription("SR_LinearGaugeScale_InnerExtent")]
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
		/// Gets or sets the position of the outside edge of the scale expressed as a percentage of the gauge's dimension.
		/// </summary>
		[LocalizedDescription("SR_LinearGaugeScale_OuterExtent")]
		[DefaultValue( 100d )]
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

		/// <summary>
		/// Gets or sets the position of the end of the scale expressed as a percentage of the gauge's dimension.
		/// </summary>
		[LocalizedDescription("SR_LinearGaugeScale_EndExtent")]
		[DefaultValue( 100d )]
		public virtual double EndExtent
		{
			get
			{
				return this._EndExtent;
			}
			set
			{
				this._EndExtent = value;
				this.Invalidate();
			}
		}
        
		/// <summary>
		/// Gets or sets the position of the start of the scale expressed as a percentage of the gauge's dimension.
		/// </summary>
		[LocalizedDescription("SR_LinearGaugeScale_StartExtent")]
		[DefaultValue( 0d )]
		public virtual double StartExtent
		{
			get
			{
				return this._StartExtent;
			}
			set
			{
				this._StartExtent = value;
				this.Invalidate();
			}
		}

		/// <summary>
		///  Gets or sets the appearance of the major tickmarks
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScale_MajorTickmarks")]
		public virtual LinearGaugeScaleTickmarkAppearance MajorTickmarks
		{
			get
			{
				return this._MajorTickmarks;
			}
			// Unlike most setters, setting a tickmark appearance does not call Invalidate.
			set
			{
				this._MajorTickmarks = value;
			}
		}

		/// <summary>
		/// Returns true if the MajorTickmarks object has been initialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMajorTickmarks()
		{
			return ( null != this._MajorTickmarks && this._MajorTickmarks.ShouldSerialize() );
		}

		/// <summary>
		/// Gets or sets the appearance of the minor tickmarks
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScale_MinorTickmarks")]
		public virtual LinearGaugeScaleTickmarkAppearance MinorTickmarks
		{
			get
			{
				return this._MinorTickmarks;
			}
			set
			{
				this._MinorTickmarks = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the tick marks for this scale are visible.
		/// </summary>
		[DefaultValue( true )]
		[LocalizedDescription("SR_LinearGaugeScale_Visible")]
		public virtual bool Visible 
		{
			get
			{
				return this._Visible;
			}
			set 
			{
				this._Visible = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Returns true if the MinorTickmarks object has been initialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinorTickmarks()
		{
			return ( null != this._MinorTickmarks && this._MinorTickmarks.ShouldSerialize() );
		}

		/// <summary>
		/// Retrieves the LinearGaugeScaleLabels object
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScale_Labels")]
		public virtual LinearGaugeScaleLabelsAppearance Labels
		{
			get
			{
				return this._Labels;
			}
		}

		/// <summary>
		/// Returns true if the Labels object has been initialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLabels()
		{
			return ( null != this._Labels && this._Labels.ShouldSerialize() );
		}

		#endregion Public Properties

		#region Methods

		#region Public

		/// <summary>
		/// Returns the bounds of this scale within the gauge.
		/// </summary>
		/// <param name="gaugeBounds">The bounds of the gauge within which the scale is located.</param>
		public virtual System.Drawing.Rectangle GetScaleBounds( System.Drawing.Rectangle gaugeBounds )
		{
			LinearGauge gauge = this.Gauge as LinearGauge;
			if ( null == gauge )
				return Rectangle.Empty;

			int x1, y1, x2, y2;
			if ( gauge.Orientation == LinearOrientation.Horizontal )
			{
				// Horizontal: the start extent is measured from the left edge, the inner extent
				// upward from the bottom. With Left 10, Width 200 and StartExtent 25, x1 is 10 +
				// 50 = 60.
				x1 = (int)(gaugeBounds.Left + gaugeBounds.Width * this.StartExtent / 100.0);
				y1 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * this.InnerExtent / 100.0);

				x2 = (int)(gaugeBounds.Left + gaugeBounds.Width * this.EndExtent / 100.0);
				y2 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * this.OuterExtent / 100.0);
			}
			else
			{
				x1 = (int)(gaugeBounds.Left + gaugeBounds.Width * this.InnerExtent / 100.0);
				// Vertical: the start extent is measured upward from the bottom, so a larger
				// EndExtent gives a smaller y.
				y1 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * this.StartExtent / 100.0);

				x2 = (int)(gaugeBounds.Left + gaugeBounds.Width * this.OuterExtent / 100.0);
				y2 = (int)(gaugeBounds.Bottom - gaugeBounds.Height * this.EndExtent / 100.0);
			}

			// y2, the outer or end edge, is the top; reversed extents give a negative size.
			return new System.Drawing.Rectangle(x1, y2, x2 - x1, y1 - y2);
		}

		/// <summary>
		/// Gets the array of drawing primitives needed to draw the component.
		/// </summary>
		/// <param name="scene"></param>
		/// <param name="gaugeBounds"></param>
		public override void FillSceneGraph(PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds)
		{
			// If not visible, exit
			if ( ! this.Visible)
				return;

			LinearGauge gauge = this.Gauge as LinearGauge;
			if ( null == gauge )
				return;

			// Drawing order sets the z-order: the scale box first, then the ranges, the tickmarks
			// and labels below the markers, the markers, and last the tickmarks and labels above
			// them.
			Box scaleBox = new Box();

			scaleBox.BrushElement = this.BrushElement;
			scaleBox.StrokeElement = this.StrokeElement;
			scaleBox.Bounds = this.GetScaleBounds( gaugeBounds );
			scaleBox.Element = this;
				
			scene.Add( scaleBox );
	

			// Ranges
			foreach ( LinearGaugeRange range in this.Ranges )
			{
				// The scale is assigned again on every draw because items assigned by index never
				// passed through AddItem.
				range.SetScale( this );
				range.FillSceneGraph( scene, gaugeBounds );
			}
			// Ranges

			// According to the ZPosition of the tickmarks and the labels, render them
			if ( null != this.Axis )
			{
				Array majorTickmarks;
				Array minorTickmarks;
					
				// Tickmarks that are below the markers
                if ( this.MajorTickmarks.ZPosition == LinearTickmarkZPosition.BelowMarkers )
				{
					majorTickmarks = this.Axis.GetTickmarkValues( this.MajorTickmarks.Frequency, this.MajorTickmarks.PostInitial, this.MajorTickmarks.PreTerminal );
					this.RenderTickmarks( scene, this.MajorTickmarks, gaugeBounds, scaleBox.Bounds, majorTickmarks, gauge.Orientation );
				}
				else
					majorTickmarks = null;

                if ( this.MinorTickmarks.ZPosition == LinearTickmarkZPosition.BelowMarkers )
				{
					// Carry exclusion down the chain
					minorTickmarks = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency, this.MinorTickmarks.PostInitial, this.MinorTickmarks.PreTerminal );
					// Minor values that coincide with major values are removed so that two ticks
					// are not drawn at the same position.
					minorTickmarks = ArrayUtil.Exclude( minorTickmarks, majorTickmarks );
					
					this.RenderTickmarks( scene, this.MinorTickmarks, gaugeBounds, scaleBox.Bounds, minorTickmarks, gauge.Orientation );
				}
				

				// Labels that are below the markers
                if ( this.Labels.ZPosition == LinearTickmarkZPosition.BelowMarkers )
				{
					Array labels = this.Axis.GetTickmarkValues( this.Labels.Frequency, this.Labels.PostInitial, this.Labels.PreTerminal );
					this.RenderLabels( scene, gaugeBounds, scaleBox.Bounds, labels, gauge.Orientation );
				}
			}
			// Markers
			foreach ( LinearGaugeMarker mark in this.Markers )
			{
				mark.SetScale( this );
				// Markers are drawn only when visible; ranges have no such check in this loop.
				if ( mark.Visible )
					mark.FillSceneGraph( scene, gaugeBounds );		
			}
			// Markers

			// According to the ZPosition of the tickmarks and the labels, render them
			if ( null != this.Axis )
			{
				Array majorTickmarks;
				Array minorTickmarks;

				// This recomputes the bounds that scaleBox.Bounds already holds; both come from
				// the same inputs.
				System.Drawing.Rectangle scaleBounds = this.GetScaleBounds( gaugeBounds );

				// Tickmarks that are above the markers
                if ( this.MajorTickmarks.ZPosition == LinearTickmarkZPosition.AboveMarkers )
				{
					majorTickmarks = this.Axis.GetTickmarkValues( this.MajorTickmarks.Frequency, this.MajorTickmarks.PostInitial, this.MajorTickmarks.PreTerminal );
					this.RenderTickmarks( scene, this.MajorTickmarks, gaugeBounds, scaleBounds, majorTickmarks, gauge.Orientation );
				}
				else
					majorTickmarks = null;
			
                if ( this.MinorTickmarks.ZPosition == LinearTickmarkZPosition.AboveMarkers )
				{
					// Carry exclusion down the chain
					minorTickmarks = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency, this.MinorTickmarks.PostInitial, this.MinorTickmarks.PreTerminal );
					minorTickmarks = ArrayUtil.Exclude( minorTickmarks, majorTickmarks );

					this.RenderTickmarks( scene, this.MinorTickmarks, gaugeBounds, scaleBounds, minorTickmarks, gauge.Orientation );
				}


				// Labels that are above the markers
                if ( this.Labels.ZPosition == LinearTickmarkZPosition.AboveMarkers )
				{
					Array labels = this.Axis.GetTickmarkValues( this.Labels.Frequency, this.Labels.PostInitial, this.Labels.PreTerminal );
					this.RenderLabels( scene, gaugeBounds, scaleBounds, labels, gauge.Orientation );
				}
			}				
						
		}
		
		/// <summary>
		/// Helper function for creating tickmarks.
		/// </summary>
        public virtual void RenderTickmarks(
            PrimitiveCollection scene,
            LinearGaugeScaleTickmarkAppearance tickmarks,
            System.Drawing.Rectangle gaugeBounds,
            System.Drawing.Rectangle scaleBounds,
            Array tickmarkValues,
            LinearOrientation orientation)
		{
			// Only one-dimensional arrays are drawn; a null or multi-dimensional array draws
			// nothing.
			if ( null != tickmarkValues && tickmarkValues.Rank == 1 )
			{
				for ( int i=0; i < tickmarkValues.Length; i++ )
				{
					object tickmarkValue = tickmarkValues.GetValue( i );
					
					// The start and end coordinate of the tick mark.
					Point start, end;

					if ( orientation == LinearOrientation.Horizontal )
					{
						// Get the X coordinate
						int x = (int)this.Axis.Map( tickmarkValue, scaleBounds.Left, scaleBounds.Right );

						start = new Point( x, (int)(gaugeBounds.Bottom - gaugeBounds.Height * tickmarks.StartExtent / 100.0) );
						end = new Point( x, (int)(gaugeBounds.Bottom - gaugeBounds.Height * tickmarks.EndExtent / 100.0) );
				
					}
					else
					{
						// Get the Y coordinate
						int y = (int)this.Axis.Map( tickmarkValue, scaleBounds.Bottom, scaleBounds.Top );

						start = new Point( (int)(gaugeBounds.Left + gaugeBounds.Width * tickmarks.StartExtent / 100.0), y );
						end = new Point( (int)(gaugeBounds.Left + gaugeBounds.Width * tickmarks.EndExtent / 100.0), y );
					}

					// Draw
					if (tickmarks.StartWidth <= 1 && tickmarks.EndWidth <= 1)
					{
						Line tickmarkLine = new Line();
						tickmarkLine.StrokeElement = tickmarks.StrokeElement;

						tickmarkLine.P1 = start;
						tickmarkLine.P2 = end;

						tickmarkLine.Element = tickmarks;

						scene.Add(tickmarks.Shadow.GetShadowPrimitive( tickmarkLine ));
						scene.Add( tickmarkLine );
					}
					else
					{
						Polygon tickmarkLine = new Polygon();

						if ( orientation == LinearOrientation.Horizontal )
						{
							PointF start1, start2, end1, end2;
							start1 = new PointF((float)(start.X - tickmarks.StartWidth/2.0), (float)start.Y);
							start2 = new PointF((float)(start.X + tickmarks.StartWidth/2.0), (float)start.Y);
							end1 = new PointF((float)(end.X - tickmarks.EndWidth/2.0), (float)end.Y);
							end2 = new PointF((float)(end.X + tickmarks.EndWidth/2.0), (float)end.Y);
							// The corner order start1, end1, end2, start2 traces the outline
							// without crossing itself. With StartWidth 4 and x 100, the start
							// corners are at x 98 and 102.
							tickmarkLine.Points = new PointF[] { start1, end1, end2, start2 }; 
						}
						else
						{
							PointF start1, start2, end1, end2;
							start1 = new PointF((float)start.X, (float)(start.Y + tickmarks.StartWidth/2.0));
							start2 = new PointF((float)start.X, (float)(start.Y - tickmarks.StartWidth/2.0));
							end1 = new PointF((float)end.X, (float)(end.Y + tickmarks.EndWidth/2.0));
							end2 = new PointF((float)end.X, (float)(end.Y - tickmarks.EndWidth/2.0));
							tickmarkLine.Points = new PointF[] { start1, end1, end2, start2 }; 
						}

						tickmarkLine.BrushElement = tickmarks.BrushElement;
						tickmarkLine.StrokeElement = tickmarks.StrokeElement;

						tickmarkLine.Element = tickmarks;

						scene.Add(tickmarks.Shadow.GetShadowPrimitive(tickmarkLine));
						scene.Add( tickmarkLine );
					}
				}
			}
		}

		/// <summary>
		/// Helper function for rendering labels.
		/// </summary>
		public virtual void RenderLabels( PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds, System.Drawing.Rectangle scaleBounds, Array majorLabelValues, LinearOrientation orientation )
		{
			// Prevents a DivideByZero error if the scale's StartExtent equals its EndExtent.
			if (scaleBounds.Width <= 0 || scaleBounds.Height <= 0)
				return;

			if ( null != majorLabelValues && majorLabelValues.Rank == 1 )
			{
                Hashtable hashTable = new Hashtable();

				float space;
				if ( orientation == LinearOrientation.Horizontal )
				{
					// This is integer division before it is stored as a float. With Width 250 and
					// 3 labels, space is 83, not 83.33.
					space = scaleBounds.Width / majorLabelValues.Length;
				}
				else
				{
					space = scaleBounds.Height / majorLabelValues.Length;
				}
				for ( int i=0; i < majorLabelValues.Length; i++ )
				{
					// The value is stored under DATA_VALUE so that ReplaceKeywords can put it into
					// the format string.
					object labelValue = hashTable[ "DATA_VALUE" ] = majorLabelValues.GetValue( i );

					Point point;
					if ( orientation == LinearOrientation.Horizontal )
					{
						int x = (int)this.Axis.Map( labelValue, scaleBounds.Left, scaleBounds.Right );
						point = new Point( x, (int)(gaugeBounds.Bottom - gaugeBounds.Height * this.Labels.Extent / 100.0) );					
					}
					else
					{
						int y = (int)this.Axis.Map( labelValue, scaleBounds.Bottom, scaleBounds.Top );
						point = new Point( (int)(gaugeBounds.Left + gaugeBounds.Width * this.Labels.Extent / 100.0), y );
					}

					// Draw
					Text label = new Text();
					label.RotationAngle = this.Labels.RotationAngle;
					

					label.TextString = LabelFormatter.ReplaceKeywords( this.GaugeComponent, hashTable, this.Labels.FormatString );
					
					System.Drawing.SizeF size = Platform.GetStringSizePixels(label.TextString, this.Labels.Font);
					

					// A label wider than its slot (taller, in vertical orientation) is clamped to
					// the slot, and its font is scaled down to fit.
					if( orientation == LinearOrientation.Horizontal  && size.Width > space)
					{
						size = new System.Drawing.SizeF(space, size.Height);
						label.Font = Platform.ScaleFontDown(label.TextString, this.Labels.Font, size);
					}
					else if( orientation == LinearOrientation.Vertical && size.Height > space)
					{
						size = new System.Drawing.SizeF(size.Width, space);
						label.Font = Platform.ScaleFontDown(label.TextString, this.Labels.Font, size);
					}
					else
					{
						label.Font = this.Labels.Font;
					}
					

					label.BrushElement = this.Labels.BrushElement;
					
					// The label is centred on the mapped point.
					label.Bounds = Rectangle.Round(new RectangleF(point.X - size.Width / 2,  point.Y - size.Height / 2, size.Width, size.Height));

					label.Element = this.Labels;

					scene.Add(this.Labels.Shadow.GetShadowPrimitive( label ));
					scene.Add( label );
				}
			}
		}

        /// <summary>
        /// Returns a duplicate LinearGaugeScale.
        /// </summary>
        public virtual LinearGaugeScale Clone()
        {
            LinearGaugeScale scale = new LinearGaugeScale();

            scale.SetComponent(this.GaugeComponent);

            if (null != this.BrushElement)
                scale.BrushElement = this.BrushElement.OnClone() as BrushElement; 
            if (null != this.StrokeElement)
                scale.StrokeElement = this.StrokeElement.Clone();

            scale.StartExtent = this.StartExtent;
            scale.EndExtent = this.EndExtent;
            scale.InnerExtent = this.InnerExtent;
            scale.OuterExtent = this.OuterExtent;

            scale.Key = this.Key;

            scale._MajorTickmarks = this.MajorTickmarks.Clone();
            scale._MinorTickmarks = this.MinorTickmarks.Clone();

            scale._Labels = this.Labels.Clone() as LinearGaugeScaleLabelsAppearance;

            // The axis is optional; when there is none the clone also has none, and tickmarks and
            // labels are skipped when it is drawn.
            if (null != this.Axis)
                scale.Axis = this.Axis.OnClone() as Axis;

            // The cloned collections are given this clone as their scale.
            scale._Markers = this.Markers.Clone() as LinearGaugeMarkerCollection;
            scale.Markers.SetScale( scale );

            scale._Ranges = this.Ranges.Clone() as LinearGaugeRangeCollection;
            scale.Ranges.SetScale( scale );

            scale.Visible = this.Visible;

            return scale;
        }

        /// <summary>
        /// Calls the clone method.
        /// </summary>
        protected internal override GaugeCollectionObject OnClone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a string representation of the scale.
        /// </summary>
        public override string ToString()
        {
            return "Scale: " + this.StartExtent + "-" + this.EndExtent;
        }

        /// <summary>
        /// Returns a list of property names for this object, sorted by design-time importance (first shown first).
        /// </summary>
		protected override string[] SortedPropertyNames
        {
            get
            {
                return new string[] { "Scale", "StartExtent", "EndExtent", "InnerExtent", "OuterExtent", "BrushElement", "StrokeElement", "Labels", "MajorTickmarks", "MinorTickmarks" };
            }
        }
	
		#endregion Public

		#endregion Methods

		#region Properties

		/// <summary>
		/// Gets the markers in this scale of the ultra gauge
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGauge_Markers")]
		public virtual LinearGaugeMarkerCollection Markers
		{
			get
			{
				return this._Markers;
			}
		}

		/// <summary>
		/// Helper method to check if the Markers propterty should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMarkers()
		{
			return null != this._Markers && this._Markers.ShouldSerialize();
		}

		/// <summary>
		/// Converts a data value to a position on the gauge.
		/// </summary>
		public virtual double Map( object value )
		{
			// NaN is returned when there is no axis, the value is outside the axis range, or there
			// is no gauge.
			if ( null != this.Axis && this.Axis.InsideRange( value ) )
			{
				if ( null != this.Gauge )
				{
					System.Drawing.Rectangle scaleBounds = this.GetScaleBounds( this.Gauge.RenderBounds );

					// This assumes the gauge is a LinearGauge; any other gauge type makes gauge
					// null here and the next line throws.
					LinearGauge gauge = this.Gauge as LinearGauge;

					if (gauge.Orientation == LinearOrientation.Horizontal)
					{
						return this.Axis.Map( value, scaleBounds.Left, scaleBounds.Right );
					}
					else
					{
						return this.Axis.Map( value, scaleBounds.Bottom, scaleBounds.Top );
					}
				}
			}
			return double.NaN;
		}

		/// <summary>
		/// Gets the sub ranges defined by the linear scale
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_LinearGaugeScale_Ranges")]
		public virtual LinearGaugeRangeCollection Ranges
		{
			get
			{
				return this._Ranges;
			}
		}

		/// <summary>
		/// Helper method to check if the Ranges property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeRanges()
		{
			return null != this._Ranges && this._Ranges.ShouldSerialize();
		}

        #endregion Properties

        #region Base Class Overrides

        #region GetRanges

        /// <summary>
		/// Returns the range collection for this scale
		/// </summary>
		/// <returns>LinearGaugeRangeCollection</returns>
		public override GaugeRangeCollection GetRanges()
		{
			return this.Ranges; 
		}

		#endregion GetRanges

		#region GetLabels

		/// <summary>
		/// Returns the Labels property
		/// </summary>
		/// <returns>The Labels</returns>
		public override GaugeScaleLabelsAppearance GetLabels()
		{
			return this.Labels;
		}

		#endregion GetLabels

		#region GetMajorTickmarks

		/// <summary>
		/// Returns the MajorTickmarks
		/// </summary>
		/// <returns>GaugeScaleMajorTickmarks</returns>
		public override GaugeScaleTickmarkAppearance GetMajorTickmarks()
		{
			return this.MajorTickmarks;
		}

		#endregion GetMajorTickmarks

		#region GetMinorTickmarks

		/// <summary>
		/// Returns the MinorTickmarks
		/// </summary>
		/// <returns>GaugeScaleMinorTickmarks</returns>
		public override GaugeScaleTickmarkAppearance GetMinorTickmarks()
		{
			return this.MinorTickmarks;
		}
		#endregion GetMinorTickmarks

		#region SetComponent

		/// <summary>
		/// Assigns the component to any collections and actions that exist within the
		/// scale.
		/// </summary>
		/// <param name="gaugeComponent"></param>
		public override void SetComponent(IGaugeComponent gaugeComponent)
		{
			base.SetComponent (gaugeComponent);

			// also set the component for components that exist in the base
			this.Markers.SetComponent( gaugeComponent );
		}

		#endregion SetComponent
		#endregion Base Class Overrides

	}

	#endregion LinearGaugeScale
}
