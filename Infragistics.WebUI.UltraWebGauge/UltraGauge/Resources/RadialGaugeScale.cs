/*
 * Builds the drawing for one elliptical dial scale, together with the collection that holds such
 * scales and the label and tickmark appearances each scale owns. A scale keeps its sweep (start
 * and end angles), its radial extents and its child objects, which all share the gauge component
 * given at construction or through SetComponent. FillSceneGraph adds primitives to a shared
 * collection in a fixed order: shadow, arc, ranges, minor ticks, major ticks, labels and markers.
 * Data values become angles through the Axis, and points on the ellipse are then derived from
 * those angles. Each type has a Clone that rebuilds a copy field by field, and a ShouldSerialize
 * that reports state differing from the field defaults.
 */
namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// A scale drawn as an arc between StartAngle and EndAngle. Its Axis turns data values into
    /// angles and back; the angles feed the tickmark, label, range and marker drawing.
    /// </summary>
    public class RadialGaugeScale : GaugeScale
    {
        public RadialGaugeScale()
            : this(null)
        {
        }
        /// <summary>
        /// Every child is built with the same component as the scale. Markers and Ranges also get a
        /// reference back to this scale through SetScale, so they can map their values through it.
        /// The public constructor passes a null component.
        /// </summary>
        protected internal RadialGaugeScale(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
            // Only the stroke is created here; the brush is left to whatever the base class
            // provides, so FillSceneGraph may pass a null brush on to the arc.
            this.StrokeElement = new StrokeElement(gaugeComponent);

            _MajorTickmarks = new RadialGaugeScaleTickmarkAppearance(gaugeComponent);
            _MinorTickmarks = new RadialGaugeScaleTickmarkAppearance(gaugeComponent);
            _Labels = new RadialGaugeScaleLabelsAppearance(gaugeComponent);
            _Shadow = new Shadow(gaugeComponent);
            _Markers = new RadialGaugeMarkerCollection(gaugeComponent);
            _Markers.SetScale(this);
            _Ranges = new RadialGaugeRangeCollection(gaugeComponent);
            _Ranges.SetScale(this);
        }

        #region Properties

        #region SortedPropertyNames

        /// <summary>
        /// Gives the display order of the scale's properties. A new array is built on every read.
        /// </summary>
        protected override string[] SortedPropertyNames
        {
            get
            {
                return new string[]
                {
                    "Axis",
                    "StartAngle",
                    "EndAngle",
                    "InnerExtentStart",
                    "InnerExtentEnd",
                    "OuterExtent",
                    "Labels",
                    "MajorTickmarks",
                    "MinorTickmarks",
                    "Markers",
                    "Ranges",
                    "BrushElement",
                    "StrokeElement",
                    "Shadow",
                    "Key",
                    "Visible"
                };
            }
        }

        #endregion // SortedPropertyNames

        #region Core Properties

        /// <summary>
        /// True as soon as the base or any child object reports state, or any own field differs
        /// from its initializer. For example, an EndAngle of 270 or an OuterExtent of 90 makes the
        /// scale serialize. The checks short-circuit left to right.
        /// </summary>
        internal override bool ShouldSerialize()
        {
            return base.ShouldSerialize()
                || ShouldSerializeLabels()
                || ShouldSerializeMajorTickmarks()
                || ShouldSerializeMinorTickmarks()
                || ShouldSerializeMarkers()
                || ShouldSerializeRanges()
                || ShouldSerializeShadow()
                || ShouldSerializeRanges()
                || _StartAngle != 0
                || _EndAngle != 180
                || _InnerExtentStart != 75
                || _InnerExtentEnd != 75
                || _OuterExtent != 100
                || _Visible != true
                ;
        }

        /// <summary>
        /// Sweep start in degrees. Any double is accepted and used as given by Map and the arc.
        /// Only MapInverse normalizes it through SimplifyAngle.
        /// </summary>
        private double _StartAngle = 0;

        [LocalizedDescription( "SR_RadialGaugeScale_StartAngle" )]
        [System.ComponentModel.DefaultValue( 0d )]
        public virtual double StartAngle
        { 
            get
            {
                return _StartAngle;
            }
            set
            {
                _StartAngle = value; 
                Invalidate(); 
            }
        }

        /// <summary>
        /// Sweep end in degrees. With the start default of 0, the default sweep covers 0 to 180.
        /// </summary>
        private double _EndAngle = 180;

        [System.ComponentModel.DefaultValue( 180d )]
        [LocalizedDescription( "SR_RadialGaugeScale_EndAngle" )]
        public virtual double EndAngle
        { 
            get
            {
                return _EndAngle;
            }
            set
            {
                _EndAngle = value; 
                Invalidate(); 
            }
        }

        /// <summary>
        /// Created in the constructor and never set through the property. Only Clone replaces it,
        /// by writing the field of the new copy directly.
        /// </summary>
        private RadialGaugeScaleTickmarkAppearance _MajorTickmarks;

        [LocalizedDescription( "SR_RadialGaugeScale_MajorTickmarks" )]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public virtual RadialGaugeScaleTickmarkAppearance MajorTickmarks
        {
            get { return _MajorTickmarks; }
        }
		
		/// <summary>
		/// Follows the ShouldSerialize&lt;Property&gt; naming pattern that component model
		/// serialization looks for. A null appearance counts as nothing to persist.
		/// </summary>
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerializeMajorTickmarks()
        {
            return (_MajorTickmarks != null && _MajorTickmarks.ShouldSerialize());
        }

        private RadialGaugeScaleTickmarkAppearance _MinorTickmarks;

        [LocalizedDescription( "SR_RadialGaugeScale_MinorTickmarks" )]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public virtual RadialGaugeScaleTickmarkAppearance MinorTickmarks
        {
            get { return _MinorTickmarks; }
        }

        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerializeMinorTickmarks()
        {
            return (_MinorTickmarks != null && _MinorTickmarks.ShouldSerialize());
        }

        #endregion // Core Properties

        #region Base Member Overrides

        #region FillSceneGraph

        /// <summary>
        /// Fills the scale scene graph with items.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="gaugeBounds"></param>
        public override void FillSceneGraph(Infragistics.Graphics2D.PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds)
        {
            // A hidden scale adds nothing at all, including its ranges, ticks, labels and markers.
            if (!this.Visible)
                return;

            // draw arc
            Infragistics.Graphics2D.Arc arc = new Infragistics.Graphics2D.Arc();
            // The arc's bounds are OuterExtent percent of the gauge bounds, rounded to whole
            // pixels.
            arc.Bounds = System.Drawing.Rectangle.Round(Geometry.PercentOfBounds(gaugeBounds, this.OuterExtent));
            arc.StartAngle = this.StartAngle;
            arc.EndAngle = this.EndAngle;
            // Inner extents are percentages of the gauge bounds, but the arc measures them against
            // its own, smaller bounds, so they are rescaled by OuterExtent. For example, inner 75
            // with outer 100 stays 75, while inner 75 with outer 80 becomes 93.75. An OuterExtent
            // of 0 makes this floating division yield infinity or NaN.
            arc.InnerExtentStart = this.InnerExtentStart / this.OuterExtent * 100;
            arc.InnerExtentEnd = this.InnerExtentEnd / this.OuterExtent * 100;
            arc.BrushElement = this.BrushElement;
            arc.StrokeElement = this.StrokeElement;
            arc.Element = this;

            // add shadow to scene
            scene.Add(this.Shadow.GetShadowPrimitive(arc));

            // add the polygon to the scene
            scene.Add(arc);

			//render child range colletion
            foreach (RadialGaugeRange range in this.Ranges)
            {
                // The range's scale is reset on every render, so ranges in a cloned collection,
                // which never had SetScale called here, still map through this scale.
                range.SetScale(this);
                range.FillSceneGraph(scene, gaugeBounds);
            }

            // acquire tickmarks
            if ( null != this.Axis )
            {
                // Each appearance asks the axis for its own values, using its frequency and its
                // PostInitial and PreTerminal settings. When Axis is null this whole block is
                // skipped: no ticks or labels are drawn, but markers still are.
                System.Array majorTickmarkValues = this.Axis.GetTickmarkValues( this.MajorTickmarks.Frequency, this.MajorTickmarks.PostInitial, this.MajorTickmarks.PreTerminal );
                System.Array minorTickmarkValues = this.Axis.GetTickmarkValues( this.MinorTickmarks.Frequency, this.MinorTickmarks.PostInitial, this.MinorTickmarks.PreTerminal );
                System.Array majorLabelValues = this.Axis.GetTickmarkValues( this.Labels.Frequency, this.Labels.PostInitial, this.Labels.PreTerminal );

                // ensure that minor tickmarks do not override a major label
                // as this causes overlapping
                if ( null != this.Labels.BrushElement &&
                        MathUtil.BetweenOrEqualTo(
                        this.Labels.Extent,
                        this.MajorTickmarks.StartExtent,
                        this.MajorTickmarks.EndExtent ) )
                {
                    // When labels are painted and their radius falls inside the major tick band,
                    // major ticks at label values are dropped. For example, a label extent of 60
                    // inside a band of 55 to 65 removes the ticks sitting under the text.
                    majorTickmarkValues = ArrayUtil.Exclude( majorTickmarkValues, majorLabelValues );
                }

                if ( null != this.Labels.BrushElement &&
                    MathUtil.BetweenOrEqualTo(
                    this.Labels.Extent,
                    this.MinorTickmarks.StartExtent,
                    this.MinorTickmarks.EndExtent ) )
                {
                    // The same rule applies to minor ticks against the label radius. This check is
                    // separate because the major check below compares against the already-thinned
                    // major values, which no longer include label positions.
                    minorTickmarkValues = ArrayUtil.Exclude( minorTickmarkValues, majorLabelValues );
                }

                //Specifying the same extents for major and minor tickmarks, with
                //the visibility of the major tickmarks on, will cause the minor tickmarks
                //to not be rendered.
                if ( this.MajorTickmarks.Visible )
                {
                    // Overlap is detected only when the minor band's start or end falls inside the
                    // major band. A minor band of 40 to 90 around a major band of 50 to 60 is not
                    // caught, and its minor ticks stay at every value.
                    if ( MathUtil.BetweenOrEqualTo( this.MinorTickmarks.StartExtent, this.MajorTickmarks.StartExtent, this.MajorTickmarks.EndExtent ) ||
                        MathUtil.BetweenOrEqualTo( this.MinorTickmarks.EndExtent, this.MajorTickmarks.StartExtent, this.MajorTickmarks.EndExtent ) )
                    { 
                        minorTickmarkValues = ArrayUtil.Exclude(minorTickmarkValues, majorTickmarkValues);
                    }
                }

                // tickmarks
                if ( this.MinorTickmarks.Visible )
                    this.MinorTickmarks.FillSceneGraph( scene, this, gaugeBounds, minorTickmarkValues );

                // Minor ticks are added first, so major ticks follow them in the scene where both
                // fall on the same angle.
                if ( this.MajorTickmarks.Visible )
                    this.MajorTickmarks.FillSceneGraph( scene, this, gaugeBounds, majorTickmarkValues );

                //Render labels
                this.RenderLabels( scene, gaugeBounds, majorLabelValues );
            }

            // Markers come last and do not depend on the Axis check above. Each visible marker is
            // pointed at this scale just before it is drawn.
            for ( int i = 0; i < this.Markers.Count; i++ )
            {
                if ( this.Markers[i].Visible )
                {
                    this.Markers[i].SetScale( this );
                    this.Markers[i].FillSceneGraph( scene, gaugeBounds );
                }
            }
        }
        #endregion // FillSceneGraph

        #region RenderLabels

        /// <summary>
        /// For each label value: map it to an angle, find the point at Labels.Extent on the dial
        /// ellipse, then build a text primitive. Its rotation and size limits depend on
        /// Orientation; the font may be scaled down, and the text is centred on the point. A shadow
        /// primitive is added before the text. A null or multi-dimensional value array draws
        /// nothing.
        /// </summary>
        private void RenderLabels(
            Infragistics.Graphics2D.PrimitiveCollection scene,
            System.Drawing.Rectangle dialBounds,
            System.Array majorLabelValues )
        {
            if ( null != majorLabelValues && 1 == majorLabelValues.Rank )
            {
                System.Drawing.PointF dialCenter = Geometry.CenterOf( dialBounds );

                // A single context table is reused for every label. DATA_VALUE is overwritten on
                // each pass, so ReplaceKeywords always sees the current value.
                System.Collections.Hashtable contextTable = new System.Collections.Hashtable();

                // Both half-sizes describe the dial as an ellipse. The eccentricity is 1 minus (h/2)^2 /
                // (w/2)^2, so it is 0 for a square dial; for example w=200 and h=100 gives 1 -
                // 2500/10000 = 0.75. A zero-width dial makes this division produce an infinity.
                double halfHeight = dialBounds.Height / 2d;
                // The same half-sizes and eccentricity feed every EllipsePointAlternate call
                // below, so all label points lie on one ellipse scaled by Labels.Extent.
                double halfWidth = dialBounds.Width / 2d;
                double halfHeightSquared = System.Math.Pow(halfHeight, 2);

                double eccentricity = 1 - (halfHeightSquared / System.Math.Pow(
                                            halfWidth
                                            , 2));

                // render labels
                for ( int i = 0; i < majorLabelValues.Length; i++ )
                {
                    // prepare context hashtable
                    object value = contextTable[ "DATA_VALUE" ] = majorLabelValues.GetValue( i );

                    // convert the value to angle
                    double angle = this.Axis.Map(
                        value,
                        this.StartAngle, this.EndAngle );

                    // convert to radian
                    double radian = Geometry.DegreeToRadian( angle );

                    // compute cos/sin    
                    float radianCos = (float)System.Math.Cos(radian);
                    // The cosine and sine are used only for the span calculation below. Label
                    // positions come from the ellipse helper instead.
                    float radianSin = (float)System.Math.Sin(radian);

                    // find the label point using the angle
                    System.Drawing.Point labelPoint = 
                        System.Drawing.Point.Round(Geometry.EllipsePointAlternate(radian, eccentricity, dialCenter, halfHeight, this.Labels.Extent));

                    // Infragistics.Graphics2D.Text
                    Infragistics.Graphics2D.Text text = new Infragistics.Graphics2D.Text();
                    text.Font = this.Labels.Font;
                    // The format string's keywords are resolved against the component and the
                    // context table, which holds the current label value.
                    text.TextString = LabelFormatter.ReplaceKeywords( this.GaugeComponent, contextTable, this.Labels.FormatString );
                    text.BrushElement = this.Labels.BrushElement;
                    
                    //Calculate the span based on the angle of the current radian with respect to
                    //the x and y width.
                    double unboundedSpan =
                        System.Math.Sqrt(
                        System.Math.Pow((dialBounds.Width / 2d) * radianCos, 2) +
                        System.Math.Pow((dialBounds.Height / 2d) * radianSin, 2));


                    //Scale the span down based on the spanMaximum value.
                    double spanMax = unboundedSpan * (this.Labels.SpanMaximum / 100);

                    // spanMax is the dial's radius along this angle, cut down to SpanMaximum
                    // percent. For a 200x100 dial at 0 degrees the radius is
                    // sqrt((100·1)²+(50·0)²)=100, and SpanMaximum 40 gives 40. At 90 degrees the
                    // same settings give 20. Each orientation below limits one axis to spanMax and
                    // leaves the other unbounded with double.MaxValue.
                    double spanX, spanY;

                    //Set the orientation
                    switch (this.Labels.Orientation)
                    {
                        // Angular labels are turned to the mapped angle itself, and only their
                        // height is limited.
                        case RadialLabelOrientation.Angular:
                            spanY = spanMax;
                            spanX = double.MaxValue;
                            text.RotationAngle = angle;
                            break;

                        // Outward labels are limited in width and turned to follow the ellipse's
                        // tangent at the label point.
                        case RadialLabelOrientation.Outward:
                            spanX = spanMax;
                            spanY = double.MaxValue;

                            // Two points half a degree on either side of the label angle form a
                            // short chord, and its slope approximates the tangent there.
                            System.Drawing.PointF pt1 = Geometry.EllipsePointAlternate(
                                Geometry.DegreeToRadian(angle - 0.5f),
                                eccentricity, dialCenter, halfHeight, this.Labels.Extent);

                            System.Drawing.PointF pt2 = Geometry.EllipsePointAlternate(
                                Geometry.DegreeToRadian(angle + 0.5f),
                                eccentricity, dialCenter, halfHeight, this.Labels.Extent);

                            double slope = (pt2.Y - pt1.Y) / (pt2.X - pt1.X);

                            // for angles 90 and 270, the slope reports to be infinite, causing the rotation
                            // angle computation to throw when divide by zero encountered by the arc tangent.
                            // For 90 and 270 angles we'll use a slope value of 0 which causes the rotation
                            // to be simply the computed angle.
                            if (pt2.X - pt1.X == 0)
                                slope = 0;

                            // The tangent's angle comes from the chord slope, and both it and the
                            // label angle are normalized so the range test below compares like
                            // with like.
                            double tangentAngle = Geometry.SimplifyAngle(Geometry.RadianToDegree( Geometry.AngleFromSlope( slope ) ));
                            double simpleAngle = Geometry.SimplifyAngle(angle);

                            // For simplified angles strictly between 0 and 180, the text is turned
                            // a further half turn. Exactly 0 and 180 fall to the else branch. For
                            // example, a label at 45 degrees gets the tangent angle plus 180.
                            if (simpleAngle > 0 &&
                                simpleAngle < 180)
                            {
                                text.RotationAngle = tangentAngle + 180.0;                                
                            }
                            else
                            {
                                text.RotationAngle = tangentAngle;
                            }

                            break;

                        
                        // Any other orientation leaves the rotation at zero and limits both
                        // dimensions to spanMax.
                        default:
                            spanX = spanY = spanMax;
                            break;
                    }

                    //Slap on any additional rotation specified
                    text.RotationAngle += this.Labels.RotationAngle;

                    // scale font to fit in the span.
                    if ( this.Labels.SpanMaximum > 0 )
                        text.Font = Platform.ScaleFontDown(
                            text.TextString,
                            text.Font,
                            new System.Drawing.SizeF( ( float )spanY, ( float )spanX ) );

                    // find centered location
                    System.Drawing.SizeF sizeInPixels = Platform.GetStringSizePixels( text.TextString, text.Font );
                    // The label is centred on its ellipse point using the size measured after font
                    // scaling. For example, a point at (100,50) with text 30x12 gives the
                    // rectangle (85,44,30,12) after rounding.
                    text.Bounds = System.Drawing.Rectangle.Round( new System.Drawing.RectangleF(
                        labelPoint.X - sizeInPixels.Width / 2f,
                        labelPoint.Y - sizeInPixels.Height / 2f,
                        sizeInPixels.Width,
                        sizeInPixels.Height ) );

                    // The primitive is tied to the labels appearance, not to the scale.
                    text.Element = this.Labels;

                    // add shadow
                    scene.Add( this.Labels.Shadow.GetShadowPrimitive( text ) );

                    // add to scene
                    scene.Add( text );
                }
            }
        }

        #endregion // RenderLabels
		
		#region labels as RadialGaugeScaleLabelsAppearance

        /// <summary>
        /// Created in the constructor. It has no public setter and is replaced only inside Clone.
        /// </summary>
        private RadialGaugeScaleLabelsAppearance _Labels;

        [LocalizedDescription( "SR_RadialGaugeScale_Labels" )]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public virtual RadialGaugeScaleLabelsAppearance Labels
        {
            get { return _Labels; }
        }

        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerializeLabels()
        {
            return (_Labels != null && _Labels.ShouldSerialize());
        }

		#endregion // labels as RadialGaugeScaleLabelsAppearance
        #endregion // Base Member Overrides

        #region Extents

        /// <summary>
        /// Inner edge of the arc at the start and at the end of the sweep, as a percent of the
        /// gauge bounds. Different values produce a tapering band. No range is enforced.
        /// </summary>
        private double _InnerExtentStart = 75;

        [LocalizedDescription( "SR_RadialGaugeScale_InnerExtentStart" )]
        [System.ComponentModel.DefaultValue( 75d )]
        public virtual double InnerExtentStart
        {
            get
            {
                return _InnerExtentStart;
            }
            set
            {
                _InnerExtentStart = value; Invalidate();
            }
        }

        private double _InnerExtentEnd = 75;

        [System.ComponentModel.DefaultValue( 75d )]
        [LocalizedDescription( "SR_RadialGaugeScale_InnerExtentEnd" )]
        public virtual double InnerExtentEnd
        {
            get
            {
                return _InnerExtentEnd;
            }
            set
            {
                _InnerExtentEnd = value; Invalidate();
            }
        }

        /// <summary>
        /// Outer edge as a percent of the gauge bounds. It sizes the arc and also divides both
        /// inner extents in FillSceneGraph.
        /// </summary>
        private double _OuterExtent = 100;

        [LocalizedDescription( "SR_RadialGaugeScale_OuterExtent" )]
        [System.ComponentModel.DefaultValue( 100d )]
        public virtual double OuterExtent
        {
            get
            {
                return _OuterExtent;
            }
            set
            {
                _OuterExtent = value; Invalidate();
            }
        }

		#endregion // Extents

        #region Shadow

        private Shadow _Shadow;

        [LocalizedDescription( "SR_RadialGaugeScale_Shadow" )]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public virtual Shadow Shadow
        {
            get { return _Shadow; }
        }
		
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerializeShadow()
        {
            return (_Shadow != null && _Shadow.ShouldSerialize());
        }

        #endregion // Shadow
        #endregion // Properties

        #region Clone

        /// <summary>
        /// Returns a copy of the RadialGaugeScale
        /// </summary>
        /// <returns></returns>
        protected internal override GaugeCollectionObject OnClone()
        {
            // Lets collection-level cloning reach the typed Clone below.
            return this.Clone();
        }

        /// <summary>
        /// Returns a copy of the RadialGaugeScale.
        /// </summary>
        /// <returns></returns>
        public virtual RadialGaugeScale Clone()
        {
            // The copy starts from the public constructor, so it has a null component and fresh
            // children until its fields are overwritten below. Each property setter used here also
            // calls Invalidate on the copy.
            RadialGaugeScale rgs = new RadialGaugeScale();

			if ( null != this.BrushElement )
				rgs.BrushElement = this.BrushElement.OnClone() as BrushElement;

			// If this scale's stroke is null, the copy keeps the new stroke its own constructor
			// made.
			if ( null != this.StrokeElement )
				rgs.StrokeElement = this.StrokeElement.Clone();

            rgs.StartAngle = this.StartAngle;
            rgs.EndAngle = this.EndAngle;
            rgs.InnerExtentEnd = this.InnerExtentEnd;
            rgs.InnerExtentStart = this.InnerExtentStart;
            rgs.OuterExtent = this.OuterExtent;
            // The component is set before the children are replaced below. Only the
            // constructor-made children receive it here; the cloned tickmarks and labels set their
            // own component inside their Clone.
            rgs.SetComponent( this.GaugeComponent );
            rgs.Key = this.Key;
            // With no Axis here, the copy keeps whatever axis the base gives a new scale.
            if ( null != this.Axis )
                rgs.Axis = this.Axis.OnClone() as Axis;
            // Clone returns the base tickmark type, so the result is cast back. The field is
            // written directly because the property has no setter.
            rgs._MajorTickmarks = this.MajorTickmarks.Clone() as RadialGaugeScaleTickmarkAppearance;
            rgs._MinorTickmarks = this.MinorTickmarks.Clone() as RadialGaugeScaleTickmarkAppearance;
            rgs._Labels = this.Labels.Clone() as RadialGaugeScaleLabelsAppearance;
            rgs.Visible = this.Visible;
            rgs._Shadow = this.Shadow.Clone();
            // Cloned markers and ranges are not given SetScale here. FillSceneGraph points them at
            // their scale before drawing.
            rgs._Markers = this.Markers.Clone() as RadialGaugeMarkerCollection;
            rgs._Ranges = this.Ranges.Clone() as RadialGaugeRangeCollection;

            return rgs;
        }

        #endregion // Clone

        #region Visible

        /// <summary>
        /// When false, FillSceneGraph returns before drawing anything.
        /// </summary>
        private bool _Visible = true;

        [System.ComponentModel.DefaultValue( true )]
        [LocalizedDescription( "SR_RadialGaugeScale_Vsibile" )]
        public virtual bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                _Visible = value; Invalidate();
            }
        }

        #endregion // Visible

        #region Markers

        /// <summary>
        /// Created in the constructor with SetScale(this). It is replaced only in Clone.
        /// </summary>
        private RadialGaugeMarkerCollection _Markers;

        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        [LocalizedDescription( "SR_RadialGaugeScale_Markers" )]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public virtual RadialGaugeMarkerCollection Markers
        {
            get { return _Markers; }
        }

        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerializeMarkers()
        {
			return (_Markers != null && _Markers.ShouldSerialize());
        }

        #endregion // Markers

        #region ToString

        /// <summary>
        /// Returns a description of this scale. (Inherited from System.Object)
        /// </summary>
        /// <returns></returns> 
        public override string ToString()
        {
            // For example, a StartAngle of 0 and an EndAngle of 180 give "Scale: 0-180 degrees".
            return "Scale: " + this.StartAngle + "-" + this.EndAngle + " degrees";
        }
		#endregion // ToString

        #region SetComponent
        
        /// <summary>
        /// Pushes the component down to every child. Brush, stroke and axis are null-checked; the
        /// other children are expected to exist because the constructor or Clone sets them.
        /// </summary>
        public override void SetComponent(IGaugeComponent gaugeComponent)
        {
            base.SetComponent(gaugeComponent);
            if ( null != this.BrushElement ) this.BrushElement.SetComponent( gaugeComponent );
            if ( null != this.StrokeElement ) this.StrokeElement.SetComponent( gaugeComponent );
            this.Labels.SetComponent( gaugeComponent );
            this.MajorTickmarks.SetComponent( gaugeComponent );
            this.MinorTickmarks.SetComponent( gaugeComponent );
			if ( null != this.Axis )
            	this.Axis.SetComponent( gaugeComponent );
            this.Shadow.SetComponent( gaugeComponent );
            this.Markers.SetComponent( gaugeComponent );
            this.Ranges.SetComponent( gaugeComponent );
        }
		#endregion SetComponent

        #region Map

        /// <summary>
        /// Returns the scale position that corresponds with the specified angle.
        /// </summary>
        /// <returns></returns>
        public virtual object MapInverse(double angle)
        {
			// simplify the angle first.
			angle = Geometry.SimplifyAngle( angle );
            // Both ends are normalized. If the start is not below the end, the end moves up a full
            // turn so the sweep reads as one rising range. For example, a start of 300 and an end
            // of 60 become 300 to 420, and equal ends give a full circle.
            double startAngle = Geometry.SimplifyAngle( this.StartAngle );
            double endAngle = Geometry.SimplifyAngle( this.EndAngle );
            if ( startAngle >= endAngle )
                endAngle += 360;
            // The input angle is unwrapped into that window. With a window of 300 to 420, an angle
            // of 30 becomes 390. An angle outside the sweep comes out below the start; with a
            // window of 0 to 180, an angle of 270 becomes -90.
            while ( angle < startAngle )
				angle += 360;
            while ( angle > endAngle )
                angle -= 360;
            // Unlike Map, this overload does not check Axis, so Axis must be set before calling
            // it.
            return this.Axis.MapInverse( angle, startAngle, endAngle );
        }

        /// <summary>
        /// Returns the scale position that corresponds with the specified point.
        /// </summary>
        /// <returns></returns>
        public virtual object MapInverse(System.Drawing.Point point)
        {
			// Returns null when the owning gauge is not a RadialGauge or the scale has no axis.
			RadialGauge rg = this.Gauge as RadialGauge;
			if ( null == rg || null == this.Axis )
				return null;
            System.Drawing.Point center = Geometry.CenterOf( rg.GetDialBounds( rg.Dial ) );
            // The angle comes from the slope of the line from the dial centre to the point. A
            // slope alone cannot tell opposite directions apart, so the quadrant test below fixes
            // the half turn.
            double angle = Geometry.RadianToDegree( Geometry.AngleFromSlope( Geometry.Slope( center, point ) ) );

            // In screen coordinates, where y grows downward, quadrant 2 is below-left of the
            // centre and quadrant 3 is above-left. Any point lying exactly on a horizontal or
            // vertical line through the centre falls into 4.
            int quadrant = point.Y > center.Y && point.X > center.X ? 1 :
                point.Y > center.Y && point.X < center.X ? 2 :
                point.Y < center.Y && point.X < center.X ? 3 : 
                4;
            switch ( quadrant )
            {
                // Points left of the centre get 180 added, which moves the slope angle to the
                // opposite half of the circle.
                case 2:
                case 3:
                    angle += 180;
                    break;
            }

			return this.MapInverse( angle );
        }

        /// <summary>
        /// Returns the angle in degrees that corresponds with the specified scale position.
        /// </summary>
        /// <returns></returns>
        public virtual double Map(object value)
        {
			// Returns NaN rather than throwing when no axis is set.
			if ( null != this.Axis )
            	return this.Axis.Map(value, this.StartAngle, this.EndAngle);
			else
				return double.NaN;
        }

        #endregion //Map

        #region Ranges
        /// <summary>
        /// Created in the constructor with SetScale(this). It is replaced only in Clone.
        /// </summary>
        RadialGaugeRangeCollection _Ranges;

        [LocalizedDescription( "SR_RadialGaugeScale_Ranges" )]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public virtual RadialGaugeRangeCollection Ranges
        {
            get { return _Ranges; }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool ShouldSerializeRanges()
        {
            return (_Ranges != null && _Ranges.ShouldSerialize());
        }
        #endregion
        #region GetRanges
        /// <summary>
        /// Returns the collection of ranges for this scale.
        /// </summary>
        /// <returns></returns>
        public override GaugeRangeCollection GetRanges() { return this.Ranges; }
        #endregion

        #region GetLabels
        /// <summary>
        /// Returns the labels appearance for this scale.
        /// </summary>
        /// <returns></returns>
        public override GaugeScaleLabelsAppearance GetLabels() { return this.Labels; }
        #endregion

        #region GetMajorTickmarks
        /// <summary>
        /// Returns the tickmarks appearance for this scale.
        /// </summary>
        /// <returns></returns>
        public override GaugeScaleTickmarkAppearance GetMajorTickmarks() { return this.MajorTickmarks; }
        #endregion

        #region GetMinorTickmarks
        /// <summary>
        /// Returns the tickmarks appearance for this scale.
        /// </summary>
        /// <returns></returns>
        public override GaugeScaleTickmarkAppearance GetMinorTickmarks() { return this.MinorTickmarks; }
        #endregion
    }
}
namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents a collection of RadialGaugeScale objects.
    /// </summary>
    [System.ComponentModel.Editor( "Infragistics.UltraGauge.Resources.Editor.RadialGaugeScaleCollectionEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
    public class RadialGaugeScaleCollection : GaugeCollectionBase
    {
        #region Constructors

        /// <summary>
        /// A typed collection of radial scales that carries the owning radial gauge down to each
        /// scale.
        /// </summary>
        public RadialGaugeScaleCollection()
            : this(null)
        {
        }

        protected internal RadialGaugeScaleCollection(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
        }

        #endregion // Constructors

        #region Indexer

        public RadialGaugeScale this[int index]
        {
            get { return this.GetItem(index) as RadialGaugeScale; }
            // The setter goes to SetItem and does not pass through AddItem here, so it does not
            // set the gauge itself.
            set { this.SetItem(index, value); }
        }

        #endregion Indexer

        #region Methods

        public virtual int Add(RadialGaugeScale scale)
        {
            return this.AddItem(scale);
        }

        /// <summary>
        /// A radial scale gets this collection's gauge before the base stores it. Any other object
        /// goes to the base without a gauge.
        /// </summary>
        protected override int AddItem(GaugeCollectionObject obj)
        {
            RadialGaugeScale scale = obj as RadialGaugeScale;
			if ( null != scale )
				scale.SetGauge( this.Gauge);
            return base.AddItem(obj);
        }

        public virtual RadialGaugeScale FromKey(string key)
        {
            // Returns null when the keyed item is not a radial scale.
            return base.FromKey(key) as RadialGaugeScale;
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// The gauge that owns this collection. It is null until SetGauge is called.
        /// </summary>
        private RadialGauge _Gauge = null;
        [System.ComponentModel.Browsable( false )]
        public virtual RadialGauge Gauge { get { return _Gauge; } }
        /// <summary>
        /// Stores the gauge and passes it to every scale already present. Scales added later get it
        /// through AddItem.
        /// </summary>
        internal void SetGauge( RadialGauge gauge )
        {
            _Gauge = gauge;
            foreach ( RadialGaugeScale scale in this )
                scale.SetGauge( gauge );
        }

        #endregion // Properties
    }
}
namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Label settings for a radial scale: how labels are turned, the share of the dial radius they
    /// may span, and their own shadow.
    /// </summary>
    public class RadialGaugeScaleLabelsAppearance : GaugeScaleLabelsAppearance
    {
        #region Constructor

        /// <summary>
        /// Constructs a RadialGaugeScaleLabelsAppearance instance.
        /// </summary>
        public RadialGaugeScaleLabelsAppearance()
            : this(null)
        {
        }

        /// <summary>
        /// Constructs a RadialGaugeScaleLabelsAppearance instance.
        /// </summary>
        /// <param name="gaugeComponent"></param>
        protected internal RadialGaugeScaleLabelsAppearance(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
            // Each labels appearance owns its own shadow, built with the same component.
            this._Shadow = new Shadow(gaugeComponent);
        }

        #endregion //Constructor

        #region Properties

        #region Orientation
        /// <summary>
        /// Outward is the default, so labels follow the dial's tangent unless this is changed.
        /// </summary>
        private RadialLabelOrientation _Orientation = RadialLabelOrientation.Outward;
        [LocalizedDescription( "SR_RadialGaugeScaleLabelsAppearance_Orientation" )]
        [System.ComponentModel.DefaultValue( RadialLabelOrientation.Outward )]
        public virtual RadialLabelOrientation Orientation
        {
            get
            {
                return _Orientation;
            }
            set
            {
                _Orientation = value; Invalidate();
            }
        }
        #endregion // Orientation

        #region SpanMaximum
        /// <summary>
        /// A percent of the dial radius along each label's angle. Any value of 0 or below turns off
        /// font scaling in RenderLabels.
        /// </summary>
        private double _SpanMaximum = 0d;
        [LocalizedDescription( "SR_RadialGaugeScaleLabelsAppearance_SpanMaximum" )]
        [System.ComponentModel.DefaultValue( 0d )]
        public virtual double SpanMaximum
        {
            get
            {
                return _SpanMaximum;
            }
            set
            {
                _SpanMaximum = value; Invalidate();
            }
        }
        #endregion // SpanMaximum

        #region Shadow

        private Shadow _Shadow;
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [LocalizedDescription( "SR_RadialGaugeScaleLabelsAppearance_Shadow" )]
        public virtual Shadow Shadow
        {
            get { return _Shadow; }
        }
		
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerializeShadow()
        {
            return (_Shadow != null && _Shadow.ShouldSerialize());
        }
        #endregion // Shadow

        #endregion // Properties

        #region Clone

        /// <summary>
        /// Returns a copy of the RadialGaugeScaleLabelsAppearance.
        /// </summary>
        /// <returns></returns>
        public override LabelAppearance Clone()
        {
            // The copy is built through the public constructor, then given the fields below and
            // this instance's component.
            RadialGaugeScaleLabelsAppearance la = new RadialGaugeScaleLabelsAppearance();
            la.Extent = this.Extent;
            if ( null != this.BrushElement )
                la.BrushElement = this.BrushElement.OnClone() as BrushElement;
            la.Orientation = this.Orientation;
            // The font is cloned, so this appearance's font must not be null.
            la.Font = this.Font.Clone() as System.Drawing.Font;
            la.PreTerminal = this.PreTerminal;
            la.PostInitial = this.PostInitial;
            la.FormatString = this.FormatString;
            la.Frequency = this.Frequency;
            la.SetComponent( this.GaugeComponent );
            // The copy's shadow is replaced by a clone. The field is written directly because
            // Shadow has no setter.
            la._Shadow = this.Shadow.Clone();
            la.SpanMaximum = this.SpanMaximum;

            return la;
        }
        #endregion // Clone
		
		#region ShouldSerialize

		/// <summary>
		/// Adds the shadow, span and orientation to the base check; each is compared against its
		/// initializer default.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				|| ShouldSerializeShadow()
				|| this._SpanMaximum != 0d
				|| this._Orientation != RadialLabelOrientation.Outward
				;
		}
		#endregion // ShouldSerialize
    }
}
namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Draws the major or minor ticks of a radial scale, either as thin lines or as tapered
    /// four-sided shapes, and can copy itself.
    /// </summary>
    public class RadialGaugeScaleTickmarkAppearance : GaugeScaleTickmarkAppearance, System.ICloneable
    {
        public RadialGaugeScaleTickmarkAppearance()
            : this(null)
        {
        }

        /// <summary>
        /// Each tickmark appearance owns its own shadow, built with the same component.
        /// </summary>
        protected internal RadialGaugeScaleTickmarkAppearance(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
            this._Shadow = new Shadow(gaugeComponent);
        }

        #region FillSceneGraph

        /// <summary>
        /// Draws the tickmarks onto the scene.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="gaugeSection"></param>
        /// <param name="dialBounds"></param>
        /// <param name="tickmarkValues"></param>
        public void FillSceneGraph(
            Infragistics.Graphics2D.PrimitiveCollection scene,
            RadialGaugeScale gaugeSection,
            System.Drawing.Rectangle dialBounds,
            System.Array tickmarkValues)
        {
            // Only one-dimensional value arrays are drawn.
            if (tickmarkValues != null &&
                1 == tickmarkValues.Rank)
            {
                // If both widths are 0 or less, nothing is drawn.
                if (this.StartWidth > 0 ||
                    this.EndWidth > 0)
                {
                    System.Drawing.PointF dialCenter = Geometry.CenterOf(dialBounds);

                    double halfHeight = dialBounds.Height / 2d;
                    double halfWidth = dialBounds.Width / 2d;
                    double halfHeightSquared = System.Math.Pow(halfHeight, 2);

                    double eccentricity = 1 - (halfHeightSquared / System.Math.Pow(
                                                halfWidth
                                                , 2));


                    // render tickmarks
                    for (int i = 0; i < tickmarkValues.Length; i++)
                    {
                        // convert the value to angle
                        object value = tickmarkValues.GetValue(i);
                        // Axis is used without a check, so the caller must ensure it is set;
                        // RadialGaugeScale calls this only inside its Axis check.
                        double angle = gaugeSection.Axis.Map(
                            value,
                            gaugeSection.StartAngle, gaugeSection.EndAngle);

                        // convert to radian
                        double radian = Geometry.DegreeToRadian(angle);

                        // find the label point using the angle
                        System.Drawing.PointF tickmarkStartExtentPoint = Geometry.EllipsePointAlternate(
                            radian,
                            eccentricity, dialCenter, halfHeight, this.StartExtent);

                        // The two end points lie on the same ray through the centre, at
                        // StartExtent and EndExtent on the dial ellipse.
                        System.Drawing.PointF tickmarkEndExtentPoint =  Geometry.EllipsePointAlternate(
                                radian,
                                eccentricity, dialCenter, halfHeight, this.EndExtent);

                        // Both widths at 1 or less give a plain stroked line. Anything wider
                        // becomes a filled polygon. With the defaults of 1 and 2 the polygon
                        // branch is taken.
                        if ( this.StartWidth <= 1 && this.EndWidth <= 1 )
                        {
                            Infragistics.Graphics2D.Line line = new Infragistics.Graphics2D.Line();
                            line.P1 = System.Drawing.Point.Round(tickmarkStartExtentPoint);
                            line.P2 = System.Drawing.Point.Round(tickmarkEndExtentPoint);
                            line.StrokeElement = this.StrokeElement;
                            line.Element = this;

                            // add shadow
                            scene.Add(this.Shadow.GetShadowPrimitive(line));

                            // add to scene
                            scene.Add(line);
                        }
                        else
                        {
                            // draw a polygon with greater widths
                            Infragistics.Graphics2D.Polygon polygon = new Infragistics.Graphics2D.Polygon();
                            // Each end is widened by half its width on either side, perpendicular
                            // to the tick's angle. For example, at 0 degrees with StartWidth 4,
                            // the start corners sit 2 pixels either side along y. With EndWidth 2,
                            // the end corners sit 1 pixel either side.
                            double startOffset = this.StartWidth / 2d;
                            double endOffset = this.EndWidth / 2d;

                            double offsetNormal1 = Geometry.DegreeToRadian(angle + 90);
                            System.Drawing.PointF tickmarkStartExtentPointOffsetted1 = new System.Drawing.PointF(
                                ( float )( tickmarkStartExtentPoint.X + startOffset * System.Math.Cos( offsetNormal1 ) ),
                                ( float )( tickmarkStartExtentPoint.Y + startOffset * System.Math.Sin( offsetNormal1 ) ) );
                            System.Drawing.PointF tickmarkEndExtentPointOffsetted1 = new System.Drawing.PointF(
                                ( float )( tickmarkEndExtentPoint.X + endOffset * System.Math.Cos( offsetNormal1 ) ),
                                ( float )( tickmarkEndExtentPoint.Y + endOffset * System.Math.Sin( offsetNormal1 ) ) );

                            double offsetNormal2 = Geometry.DegreeToRadian(angle - 90);
                            System.Drawing.PointF tickmarkStartExtentPointOffsetted2 = new System.Drawing.PointF(
                                ( float )( tickmarkStartExtentPoint.X + startOffset * System.Math.Cos( offsetNormal2 ) ),
                                ( float )( tickmarkStartExtentPoint.Y + startOffset * System.Math.Sin( offsetNormal2 ) ) );
                            System.Drawing.PointF tickmarkEndExtentPointOffsetted2 = new System.Drawing.PointF(
                                ( float )( tickmarkEndExtentPoint.X + endOffset * System.Math.Cos( offsetNormal2 ) ),
                                ( float )( tickmarkEndExtentPoint.Y + endOffset * System.Math.Sin( offsetNormal2 ) ) );

                            // The corners are listed around the outline (start side 2, start side
                            // 1, end side 1, end side 2) so the edges do not cross.
                            polygon.Points = new System.Drawing.PointF[]
							{
								tickmarkStartExtentPointOffsetted2,
								tickmarkStartExtentPointOffsetted1,
								tickmarkEndExtentPointOffsetted1,
								tickmarkEndExtentPointOffsetted2
							};

                            polygon.BrushElement = this.BrushElement;
                            polygon.StrokeElement = this.StrokeElement;
                            polygon.Element = this;

							// add shadow
							scene.Add(this.Shadow.GetShadowPrimitive(polygon));

							// add to scene
							scene.Add(polygon);
                        }
                    }
                }
            }
        }

        #endregion // FillSceneGraph

        #region StartWidth

        /// <summary>
        /// Width in pixels at StartExtent. Together with EndWidth, it decides between the line and
        /// polygon branches.
        /// </summary>
        private int _StartWidth = 1;

        [System.ComponentModel.DefaultValue( 1 )]
        public virtual int StartWidth
        {
            get
            {
                return _StartWidth;
            }
            set
            {
                _StartWidth = value; Invalidate();
            }
        }

        #endregion // StartWidth

        #region EndWidth

        /// <summary>
        /// Width in pixels at EndExtent. The default of 2 makes default ticks polygons that widen
        /// toward the end.
        /// </summary>
        private int _EndWidth = 2;

        [System.ComponentModel.DefaultValue( 2 )]
        public virtual int EndWidth
        {
            get
            {
                return _EndWidth;
            }
            set
            {
                _EndWidth = value; Invalidate();
            }
        }

        #endregion // EndWidth

        #region Shadow

        private Shadow _Shadow;

        [LocalizedDescription( "SR_RadialGaugeScaleTickmarkAppearance_Shadow" )]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        public virtual Shadow Shadow
        {
            get { return _Shadow; }
        }
		
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerializeShadow()
        {
            return (_Shadow != null && _Shadow.ShouldSerialize());
        }

        #endregion // Shadow
        #region ICloneable Members
        
        /// <summary>
        /// ICloneable is implemented explicitly and forwards to the typed Clone.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion

        #region Clone

        /// <summary>
        /// Builds a copy field by field, giving it this instance's component and clones of its
        /// brush, stroke and shadow.
        /// </summary>
        public virtual GaugeScaleTickmarkAppearance Clone()
        {
            RadialGaugeScaleTickmarkAppearance tmb = new RadialGaugeScaleTickmarkAppearance();

            tmb.StartExtent = this.StartExtent;
            tmb.EndExtent = this.EndExtent;
            tmb.Visible = this.Visible;
            tmb.SetComponent( this.GaugeComponent );
            tmb.Frequency = this.Frequency;
            tmb.PreTerminal = this.PreTerminal;
            tmb.PostInitial = this.PostInitial;
            tmb.StartWidth = this.StartWidth;
            tmb.EndWidth = this.EndWidth;

            // A null brush or stroke here leaves the copy with whatever its constructor gave it.
            if ( null != this.BrushElement )
                tmb.BrushElement = this.BrushElement.OnClone() as BrushElement;
            if ( null != this.StrokeElement )
                tmb.StrokeElement = this.StrokeElement.Clone();

            tmb._Shadow = this.Shadow.Clone();

            return tmb;
        }

        #endregion // Clone
		
		#region ShouldSerialize

		/// <summary>
		/// True when the base, brush, shadow or stroke reports state, or either width differs from
		/// its default of 1 or 2.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()
				|| this.ShouldSerializeBrushElements()
				|| this.ShouldSerializeShadow()
				|| this.ShouldSerializeStrokeElement()
				|| this._StartWidth != 1
				|| this._EndWidth != 2
				;
		}
		#endregion // ShouldSerialize
    } // RadialGaugeScaleTickmarkAppearance
}
