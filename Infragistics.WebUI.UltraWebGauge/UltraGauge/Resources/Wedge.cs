/*
 * Describes a pie or ring segment between two angles inside a bounding rectangle and turns it into
 * a GraphicsPath for the renderer. InnerExtent and OuterExtent size the inner and outer ellipses
 * from Bounds. With no inner extent the result is a plain pie or a full ellipse. Otherwise the
 * path runs along one radial side to a corner, around the outer arc, back through the other corner
 * and along the inner ellipse, with Expansion, CornerExtent and CornerSplineTension shaping the
 * sides and corners. Segment and Clone build new Wedge objects from these settings.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Geometric object representing a wedge, optionally with an inner extent and shaped corners.
	/// </summary>
	public class Wedge : PrimitiveShape
	{
		#region Constructor
		public Wedge()
		{
		}
		#endregion // Constructor

		#region Interface

		#region StartAngle
		private double _StartAngle;
		public virtual double StartAngle
		{
			get
			{
				return _StartAngle;
			}
			set
			{
				_StartAngle = value;
			}
		}
		#endregion // StartAngle

		#region EndAngle
		private double _EndAngle;
		public virtual double EndAngle
		{
			get
			{
				return _EndAngle;
			}
			set
			{
				_EndAngle = value;
			}
		}
		#endregion // EndAngle

		#region Bounds
		private Rectangle _Bounds;
		public virtual Rectangle Bounds
		{
			get
			{
				return _Bounds;
			}
			set
			{
				_Bounds = value;
			}
		}
		#endregion // Bounds

		#region InnerExtent
		private double _InnerExtent = 0;
		public virtual double InnerExtent
		{
			get
			{
				return _InnerExtent;
			}
			set
			{
				_InnerExtent = value;
			}
		}
		#endregion // InnerExtent

		#region OuterExtent
		private double _OuterExtent = 100;
		public virtual double OuterExtent
		{
			get
			{
				return _OuterExtent;
			}
			set
			{
				_OuterExtent = value;
			}
		}
		#endregion // OuterExtent

		#region CornerExtent
		private double _CornerExtent = 100;
		public virtual double CornerExtent
		{
			get
			{
				return _CornerExtent;
			}
			set
			{
				_CornerExtent = value;
			}
		}
		#endregion // CornerExtent

		#region Expansion
		private double _Expansion = 0;
		/// <summary>
		/// Only Expansion and CornerSplineTension call Invalidate when set; the other properties
		/// just store the value.
		/// </summary>
		public virtual double Expansion
		{
			get
			{
				return _Expansion;
			}
			set
			{
				_Expansion = value;

				Invalidate();
			}
		}
		#endregion // Expansion

		#region Segment
		/// <summary>
		/// Returns an array of Wedges that represent the segments within the start and end angles.
		/// This is useful for segmented indicators.
		/// </summary>
		/// <param name="segmentSpan">A value from 0 to 1 representing the percentage of each segment within the segment interval.</param>
		/// <returns></returns>
		public virtual Wedge[] Segment( double segmentSpan )
		{
			// A segmentSpan of 1 or more returns a single clone, while 0 or less returns null
			// rather than an empty array.
			if ( segmentSpan >= 1 )
			{
				return new Wedge[] { Clone() };
			}
			
			if ( segmentSpan <= 0 )
			{
				return null;
			}
			
			// Each segment covers segmentSpan of the full span and is followed by a gap of the
			// same size, so the loop steps by twice the segment. For example, 0 to 90 degrees with
			// 0.25 gives 22.5-degree wedges at 0 and 45. The segments share the brush and stroke
			// objects, and an EndAngle not above StartAngle yields an empty array.
			double span = this.EndAngle - this.StartAngle;

			ArrayList wedges = new ArrayList();

			for ( double angle = this.StartAngle ; angle < this.EndAngle ; angle = angle + span * segmentSpan * 2.0d )
			{
				Wedge wedge = new Wedge();
				wedge.StartAngle = angle;
				wedge.EndAngle = angle + span * segmentSpan;
				wedge.Bounds = this.Bounds;
				wedge.InnerExtent = this.InnerExtent;
				wedge.OuterExtent = this.OuterExtent;
				wedge.BrushElement = this.BrushElement;
				wedge.StrokeElement = this.StrokeElement;
				wedge.Key = this.Key;
				wedges.Add( wedge );
			}

			return (Wedge[])wedges.ToArray( typeof( Wedge ) );
		}

		#endregion // Segment

		#region Clone
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <summary>
		/// The brush is cloned through OnClone, but the stroke is assigned by reference, so both
		/// wedges share one StrokeElement. CornerExtent, CornerSplineTension and Key are not
		/// copied.
		/// </summary>
		public virtual Wedge Clone()
		{
			Wedge wedge = new Wedge();
			if ( this.BrushElement != null )
			{
				wedge.BrushElement = this.BrushElement.OnClone() as BrushElement;
			}
			if ( this.StrokeElement != null )
			{
				wedge.StrokeElement = this.StrokeElement;
			}
			wedge.Bounds = this.Bounds;
			wedge.StartAngle = this.StartAngle;
			wedge.EndAngle = this.EndAngle;
			wedge.InnerExtent = this.InnerExtent;
			wedge.OuterExtent = this.OuterExtent;
			wedge.Expansion = this.Expansion;
			
			return wedge;
		}
		#endregion // Clone
		
		#region CornerSplineTension
		private double _CornerSplineTension = 0.5f;
		public virtual double CornerSplineTension
		{
			get
			{
				return _CornerSplineTension;
			}
			set
			{
				_CornerSplineTension = value;

				Invalidate();
			}
		}
		#endregion // CornerSplineTension
		#endregion // Interface

		#region Public Methods

		#region GetGraphicsPath

		/// <summary>
		/// Returns a new path that the caller must dispose, or null when Bounds or the outer
		/// ellipse has no area.
		/// </summary>
		internal GraphicsPath GetGraphicsPath()
		{
			// Checked before the path is created so that no path is left behind.
			//
			if ( this.Bounds.Width <= 0 || this.Bounds.Height <= 0 )
				return null;

			GraphicsPath path = new GraphicsPath();

			RectangleF outerBounds = Geometry.PercentOfBounds( this.Bounds, this.OuterExtent );

			if ( outerBounds.Width <= 0 || outerBounds.Height <= 0 )
			{
				path.Dispose();
				return null;
			}

			float startAngle = (float)this.StartAngle;
			float endAngle = (float)this.EndAngle;
			float sweepAngle = endAngle - startAngle;

			// A sweep of 360 degrees or more gives a full ellipse, or two full ellipses that form
			// a ring under the path's default alternate fill mode; the sign of InnerExtent does
			// not matter here.
			if ( this.EndAngle - this.StartAngle >= 360 )
			{
				if ( this.InnerExtent == 0 )
				{
					path.AddEllipse( outerBounds );
				}
				else
				{
					RectangleF innerBounds = Geometry.PercentOfBounds( this.Bounds, Math.Abs( this.InnerExtent ) );

					path.AddArc( innerBounds, 0, 360f );
					path.AddArc( outerBounds, 0, 360f );
				}
			}
			else 
			if ( this.InnerExtent == 0 )
			{
				path.AddPie( outerBounds.Left, outerBounds.Top, outerBounds.Width, outerBounds.Height, startAngle, sweepAngle );
			}
			else
			{
				RectangleF innerBounds = Geometry.PercentOfBounds( this.Bounds, Math.Abs( this.InnerExtent ) );

				// sweepA holds EndAngle in radians, not the sweep.
				double outerA = Geometry.DegreeToRadian( this.StartAngle );
				double sweepA = Geometry.DegreeToRadian( this.EndAngle );

				double outerEcc = Geometry.Eccentricity( outerBounds );
				PointF outerPt = Geometry.CenterOf( outerBounds );
				double outerSMA = outerBounds.Height / 2d;
				double innerSMA = innerBounds.Height / 2d;

				// Each term works out to pi times Expansion / 100. So Expansion 10 starts the
				// inner edge 18 degrees before StartAngle and ends it 18 degrees past EndAngle,
				// while 0 keeps the inner and outer angles aligned.
				double innerA = outerA - ( Math.PI * ( 100 + this.Expansion ) / 100d - Math.PI );
				double innerB = sweepA + ( Math.PI * ( 100 + this.Expansion ) / 100d - Math.PI );

				PointF inner_A_Pt = Geometry.EllipsePointAlternate( innerA, outerEcc, outerPt, innerSMA, 100 );
				PointF inner_B_Pt = Geometry.EllipsePointAlternate( innerB, outerEcc, outerPt, innerSMA, 100 );

				// inset it now to cover the whole wedge.
				RectangleF outerBoundsA = outerBounds;
				// Each side's corner ellipse is the outer rectangle shifted by the offset from the
				// outer center to that side's inner point, then shrunk by the same offset on every
				// side.
				SizeF outerSizeOffsetA = new SizeF( outerPt.X - inner_A_Pt.X, outerPt.Y - inner_A_Pt.Y );
				outerBoundsA.Offset( outerSizeOffsetA.Width, outerSizeOffsetA.Height );
				outerBoundsA.Inflate( -Math.Abs( outerSizeOffsetA.Width ), -Math.Abs( outerSizeOffsetA.Height ) );

				double innerEccA = Geometry.Eccentricity( outerBoundsA );
				double innerSMA_A = outerBoundsA.Height / 2f;

				// inset it now to cover the whole wedge.
				RectangleF outerBoundsB = outerBounds;
				SizeF outerSizeOffsetB = new SizeF( outerPt.X - inner_B_Pt.X, outerPt.Y - inner_B_Pt.Y );
				outerBoundsB.Offset( outerSizeOffsetB.Width, outerSizeOffsetB.Height );
				outerBoundsB.Inflate( -Math.Abs( outerSizeOffsetB.Width ), -Math.Abs( outerSizeOffsetB.Height ) );

				double innerEccB = Geometry.Eccentricity( outerBoundsB );
				double innerSMA_B = outerBoundsB.Height / 2f;

				// The inner corner points use CornerExtent, where p4, p5 and the outer corner
				// points use 100.
				PointF cornerAInner = Geometry.EllipsePointAlternate( outerA, innerEccA, inner_A_Pt, innerSMA_A, this.CornerExtent );
				PointF cornerBInner = Geometry.EllipsePointAlternate( sweepA, innerEccB, inner_B_Pt, innerSMA_B, this.CornerExtent );

				PointF cornerAOuter = Geometry.EllipsePointAlternate( outerA, outerEcc, outerPt, outerSMA, 100 );
				PointF cornerBOuter = Geometry.EllipsePointAlternate( sweepA, outerEcc, outerPt, outerSMA, 100 );

				path.AddLine( inner_A_Pt, cornerAInner );
				PointF p4 = Geometry.EllipsePointAlternate( outerA, innerEccA, inner_A_Pt, innerSMA_A, 100 );
				PointF p5 = Geometry.EllipsePointAlternate( sweepA, innerEccB, inner_B_Pt, innerSMA_B, 100 );
				// No corner segment is added when the two corner points coincide. A positive
				// tension draws a three-point curve whose middle point is the average of the inner
				// corner, the 100-extent point and the outer corner; otherwise a straight line is
				// drawn.
				if ( cornerAInner != cornerAOuter )
				{
					if ( this.CornerSplineTension > 0 )
					{
						path.AddCurve( new PointF[] {
													cornerAInner,
													new PointF((cornerAInner.X + p4.X + cornerAOuter.X)/3,(cornerAInner.Y + p4.Y + cornerAOuter.Y)/3),
													cornerAOuter }, (float)this.CornerSplineTension );
					}
					else
					{
						path.AddLine( cornerAInner, cornerAOuter );
					}
				}
				
				// The outer edge runs forward from StartAngle, and the B corner is then traced
				// from outer to inner so the figure stays continuous.
				path.AddArc( outerBounds, startAngle, sweepAngle );
				
				if ( cornerBInner != cornerBOuter )
				{
					if ( this.CornerSplineTension > 0 )
					{
						path.AddCurve( new PointF[] {
													cornerBOuter,
													new PointF((cornerBInner.X + p5.X + cornerBOuter.X)/3,(cornerBInner.Y + p5.Y + cornerBOuter.Y)/3),
													cornerBInner }, (float)this.CornerSplineTension );
					}
					else
					{
						path.AddLine( cornerBOuter, cornerBInner );
					}
				}

				path.AddLine( cornerBInner, inner_B_Pt );

				float innerA_Angle = (float)Geometry.RadianToDegree( innerA );
				float innerB_Angle = (float)Geometry.RadianToDegree( innerB );

				float innerSweepAngle = innerB_Angle - innerA_Angle;

				PointF[] curvePoints;
				
				// The inner edge runs back from B to A. A positive InnerExtent takes the short way
				// with the negated sweep, and a negative one takes the long way with 360 minus the
				// sweep. If ArcToCurve returns null, CloseFigure joins the two inner points
				// directly.
				if ( this.InnerExtent > 0 )
				{
					curvePoints = ArcToCurve( inner_B_Pt, inner_A_Pt, innerBounds, innerB_Angle, -innerSweepAngle );
				}
				else
				{
					curvePoints = ArcToCurve( inner_B_Pt, inner_A_Pt, innerBounds, innerB_Angle, 360.0f - innerSweepAngle );
				}

				if ( curvePoints != null )
				{
					path.AddCurve( curvePoints );
				}

				path.CloseFigure();
			}

			return path;
		}

		/// <summary>
		/// Samples the arc in one-degree steps: ptCount is the number of whole degrees in
		/// sweepAngle, so -90 gives 90 points and anything under 2 degrees gives null. The first
		/// and last points are the given endpoints, and each point in between steps one degree from
		/// startAngle in the sweep's direction, placed using the eccentricity, half-height and
		/// center of bounds.
		/// </summary>
		private PointF[] ArcToCurve( PointF startPoint, PointF endPoint, RectangleF bounds, float startAngle, float sweepAngle )
		{
			int ptCount = (int)Math.Floor( Math.Abs( Geometry.DegreeToRadian( sweepAngle ) / ( 1 * Math.PI / 180.0d ) ) );

			if ( ptCount <= 1 )
				return null;

			PointF[] points = new PointF[ ptCount ];

			points[ 0 ]					= startPoint;
			points[ points.Length - 1 ] = endPoint;

			double startA = Geometry.DegreeToRadian( startAngle );

			double ecc = Geometry.Eccentricity( bounds );

			double halfHeight = bounds.Height / 2.0;

			PointF center = Geometry.CenterOf( bounds );

			for ( int angleIndex = 1 ; angleIndex < points.Length - 1 ; angleIndex++ )
			{
				double angle = startA + ( ( angleIndex * System.Math.Sign( sweepAngle ) ) * ( 1.0 * System.Math.PI / 180.0d ) );

				points[ angleIndex ] = Geometry.EllipsePointAlternate( angle, ecc, center, halfHeight, 100 );
			}

			return points;
		}

		#endregion // GetGraphicsPath

		#endregion // Public Methods

	}
}
