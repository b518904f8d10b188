/*
 * Draws a scene of gauge primitives onto a System.Drawing Graphics surface. Render stores the
 * target Graphics in a field for one pass, locks on it, and sends each primitive by its runtime
 * type to the matching Draw overload or to Apply, so every Draw and Apply depends on that field
 * being set. Shapes with a brush go through FillPath, which moves the shape's GraphicsPath in
 * place for relative brush bounds and rotation and then reverses those changes, so the outline
 * drawn afterward uses the shape's own geometry. Clip and smoothing changes made by Apply stay in
 * force for the rest of the pass.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.UltraGauge.Resources.Render
{
    /// <summary>
    /// Renderer that draws into a .NET Graphics object.
    /// </summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Internal component, not a priority")]
	internal sealed class GraphicsRenderer : RendererBase
	{
        #region Properties

        #region Graphics
        /// <summary>
        /// Set at the start of Render and cleared at its end; every Draw, Apply and FillPath reads
        /// it.
        /// </summary>
        private Graphics _Graphics;
		private Graphics Graphics
		{
			get { return _Graphics; }
			set { _Graphics = value; }
		}
		#endregion // Graphics

		#endregion // Properties

		#region Methods

		#region Public
		/// <summary>
		/// Primitives are handled in collection order, so later ones paint over earlier ones and a
		/// GraphicsContext affects only the primitives after it. A primitive matching none of the
		/// tested types is skipped.
		/// </summary>
		public void Render( PrimitiveCollection scene, Graphics graphics )
		{
			this.Graphics = graphics;
			// Locking on the Graphics object keeps two renders that also lock on the same surface
			// from interleaving their clip, smoothing and transform changes.
			lock( this.Graphics )
			{
				foreach ( Primitive primitive in scene )
				{
					Box box = primitive as Box;
					if ( box != null )
					{
						Draw( box );
						continue;
					}
					Ellipse ellipse = primitive as Ellipse;
					if ( ellipse != null )
					{
						Draw( ellipse );
						continue;
					}
                    Wedge wedge = primitive as Wedge;
					if ( wedge != null )
					{
						Draw( wedge );
						continue;
					}
					Line line = primitive as Line;
					if ( line != null )
					{
						Draw( line );
						continue;
					}
					Polygon polygon = primitive as Polygon;
					if ( polygon != null )
					{
						Draw( polygon );
						continue;
					}
					Text text = primitive as Text;
					if ( text != null )
					{
						Draw( text );
						continue;
					}

					Arc arc = primitive as Arc;
					if ( arc != null )
					{
						Draw( arc );
						continue;
					}

					Path path = primitive as Path;
					if ( path != null )
					{
						Draw( path );
						// Fall through to apply any graphics context elements
					}

					GraphicsContext graphicsContext = primitive as GraphicsContext;
					if ( graphicsContext != null )
					{
						Apply( graphicsContext );
						continue;
					}
				}
			}
			this.Graphics = null;
		}

		#endregion // Public

		#region Non-Public

		#region Draw

		/// <summary>
		/// The fill comes before the stroke, so the outline sits on top. A null pen skips only the
		/// outline, because the fill has already been drawn.
		/// </summary>
		protected override void Draw( Box box )
		{
			// Check for valid values
			if(!Validate(box.Bounds))
				return;

			using ( GraphicsPath path = box.GetGraphicsPath() )
			{
				// defend against null return from GetGraphicsPath
				if ( path == null )
					return;

				this.FillPath( box.BrushElement, box.Bounds, path );
				if ( box.StrokeElement != null )
				{
					using ( Pen pen = box.StrokeElement.GetPen( box.Bounds ) )
					{
						if ( pen == null )
							return;

						// The previous mode is saved first so it can be put back after DrawPath;
						// the switch applies only to strokes exactly 1 thick that are not solid.
						bool smoothingOverride = box.StrokeElement.Thickness == 1 && box.StrokeElement.DashStyle != DashStyle.Solid;
						SmoothingMode requestedMode = this.Graphics.SmoothingMode;
						
						// Set the smoothing to None for 1 pixel lines that
						// are not solid.  The antialiasing trick doesn't work with them.
                        if (smoothingOverride)
						    this.Graphics.SmoothingMode = SmoothingMode.None;

						this.Graphics.DrawPath(pen, path);
						
						if (smoothingOverride)
							this.Graphics.SmoothingMode = requestedMode;
					}
				}
			}
		}

		/// <summary>
		/// The ellipse path is built here from Bounds and disposed after the fill, and the outline
		/// is drawn separately with DrawEllipse on the same Bounds.
		/// </summary>
		protected override void Draw( Ellipse ellipse )
		{
			// Check for valid values
			if(!Validate(ellipse.Bounds))
				return;

			using ( GraphicsPath path = new GraphicsPath() )
			{
				path.AddEllipse( ellipse.Bounds );

				this.FillPath( ellipse.BrushElement, ellipse.Bounds, path );
			}
			if ( ellipse.StrokeElement != null )
			{
				using ( Pen pen = ellipse.StrokeElement.GetPen( ellipse.Bounds ) )
				{
					if ( pen == null )
						return;

					this.Graphics.DrawEllipse( pen, ellipse.Bounds );
				}
			}
		}

		protected override void Draw( Wedge wedge )
		{
			// Check for valid values
			if(!Validate(wedge.Bounds))
				return;

			// check for zero angles
			if ( wedge.EndAngle - wedge.StartAngle == 0 )
				return;

			// GetGraphicsPath can still return null, for example when OuterExtent leaves an empty
			// rectangle, and then nothing is drawn.
			using ( GraphicsPath path = wedge.GetGraphicsPath() )
			{
				// defend against null return from GetGraphicsPath
				if ( path != null )
				{
					this.FillPath( wedge.BrushElement, wedge.Bounds, path );
                    if ( wedge.StrokeElement != null )
					{
						using ( Pen pen = wedge.StrokeElement.GetPen( wedge.Bounds ) )
						{
							if ( pen == null )
								return;

							this.Graphics.DrawPath( pen, path );
						}
					}
				}
			}
		}

		/// <summary>
		/// A line is only stroked, never filled, and its pen is requested without bounds, unlike
		/// the shape overloads.
		/// </summary>
		protected override void Draw( Line line )
		{
			// Check for valid values
			if(!Validate(line.P1) || !Validate(line.P2))
				return;
			
			if ( line.StrokeElement != null )
			{
				// Fall back on the default Pen if no size info provided
				using ( Pen pen = line.StrokeElement.GetPen() )
				{
					if ( pen != null )
						this.Graphics.DrawLine(pen,line.P1,line.P2);
				}
			}
		}

		/// <summary>
		/// Validate fails for a null Points array or for any point out of range. The brush and the
		/// pen are both sized to the bounding box of the polygon's points.
		/// </summary>
		protected override void Draw( Polygon polygon )
		{
			// Check for valid values
			if(!Validate(polygon.Points))
				return;

			using ( GraphicsPath path = new GraphicsPath() )
			{
				path.AddPolygon(polygon.Points);
				RectangleF bounds = path.GetBounds();

				this.FillPath(polygon.BrushElement, bounds, path);
				if ( polygon.StrokeElement != null )
				{
					using ( Pen pen = polygon.StrokeElement.GetPen( bounds ) )
					{
						if (pen != null)
							this.Graphics.DrawPath(pen, path);
					}
				}
			}
		}

		protected override void Draw( Text text )
		{
			if(text.BrushElement != null)
			{
				// Validation is handled below.

				//info.Rectangle is used only if valid info.Rectangle.Size
				Rectangle rect;
				PointF location;

				// A Bounds with a size is used as the layout box, and its center is the rotation
				// pivot. An empty size means Bounds.Location is the center of the text: for
				// example, location (100, 50) and a measured string of 40 x 20 give rect (80, 40,
				// 40, 20).
				if(text.Bounds.Size != Size.Empty)
				{
					rect = text.Bounds;
					location = (PointF) Geometry.CenterOf(rect);
				}
				else
				{
					location = text.Bounds.Location;
					SizeF size = Platform.GetStringSizePixels(text.TextString, text.Font);
					rect = Rectangle.Round(new RectangleF(location.X - size.Width / 2, location.Y - size.Height / 2, size.Width, size.Height));
				}

				// Rejects a degenerate rectangle before any transform is pushed onto the Graphics.
				if (rect.Left == Int32.MinValue || rect.Top == Int32.MinValue || rect.Width <= 0 || rect.Height <= 0)
					return;

				float rotationAngle = (float)text.RotationAngle;
				// Translating, rotating and translating back turns the drawing by RotationAngle
				// degrees about location instead of the surface origin. The saved state is
				// restored afterward so the rotation does not carry over to later primitives.
				GraphicsState originalGraphicsState = this.Graphics.Save();
				this.Graphics.TranslateTransform(location.X, location.Y);
				this.Graphics.RotateTransform(rotationAngle);
				this.Graphics.TranslateTransform(-location.X, -location.Y);

				using (Brush brush = text.BrushElement.GetBrush(rect))
				{
					if (brush != null)
					{
						// Text is centered on both axes inside rect, and NoWrap and NoClip keep
						// text wider than the box on one line and uncut.
						using (StringFormat stringFormat = new StringFormat( StringFormatFlags.NoWrap | StringFormatFlags.NoClip  ))
						{
							stringFormat.Alignment = StringAlignment.Center;
							stringFormat.LineAlignment = StringAlignment.Center;
							// Turn off the ellipsis calculation, as it affects the alignment of the text
							stringFormat.Trimming = StringTrimming.None;
							this.Graphics.DrawString(text.TextString, text.Font, brush, rect, stringFormat);
						}
					}
				}

				this.Graphics.Restore(originalGraphicsState);
			}
		}

		/// <summary>
		/// NaN angles are checked here because Validate covers only the bounds.
		/// </summary>
		protected override void Draw( Arc arc )
		{
			// Check for valid values
			if(!Validate(arc.Bounds) ||
				double.IsNaN(arc.StartAngle) ||
				double.IsNaN(arc.EndAngle))
				return;

			using ( GraphicsPath path = arc.GetGraphicsPath() )
			{
				// defend against null return from GetGraphicsPath
				if ( path != null )
				{
					this.FillPath( arc.BrushElement, arc.Bounds, path );
					if ( arc.StrokeElement != null )
					{
						using ( Pen pen = arc.StrokeElement.GetPen( arc.Bounds ) )
						{
							if ( pen == null )
								return;

							this.Graphics.DrawPath( pen, path );
						}
					}
				}
			}
		}

		/// <summary>
		/// The GraphicsPath belongs to the primitive and is not disposed here. FillPath changes it
		/// in place and undoes the change, and that matters because the stroke below uses the same
		/// path.
		/// </summary>
		protected override void Draw( Path path )
		{
			// Check for valid values
			if(path.GraphicsPath == null || path.GraphicsPath.PointCount == 0 || 
				!Validate(path.GraphicsPath.PathPoints))
				return;

			RectangleF bounds = path.GraphicsPath.GetBounds();
			
			this.FillPath(path.BrushElement, bounds, path.GraphicsPath);
			if ( path.StrokeElement != null )
			{
				using ( Pen pen = path.StrokeElement.GetPen( bounds ) )
				{
					if ( pen != null )
						this.Graphics.DrawPath( pen, path.GraphicsPath );
				}
			}

		}

		/// <summary>
		/// Clip changes stay on the Graphics for every later primitive in the pass until another
		/// GraphicsContext resets them.
		/// </summary>
		protected override void Apply( GraphicsContext graphicsContext )
		{
			// we have to do these in order carefully. the order should
			// be the order in which we expose it but we need to ensure
			// that we reset the clip region before setting it.
			if ( graphicsContext.ResetClip )
				this.Graphics.ResetClip();
			// Rectangle.Empty means no clip rectangle was given. When both ClipBounds and ClipPath
			// are set, the path is combined onto the rectangle's clip with the same CombineMode.
			if ( graphicsContext.ClipBounds != Rectangle.Empty )
				this.Graphics.SetClip( graphicsContext.ClipBounds, graphicsContext.CombineMode );
			if ( graphicsContext.ClipPath != null )
			{
				this.Graphics.SetClip( graphicsContext.ClipPath, graphicsContext.CombineMode );
				// clean it up because we own it.
				graphicsContext.ClipPath.Dispose();
			}
			// SmoothingMode.Invalid is never applied, even when ChangeSmoothingMode is set.
			if ( graphicsContext.ChangeSmoothingMode && graphicsContext.SmoothingMode != SmoothingMode.Invalid )
			{
				this.Graphics.SmoothingMode = graphicsContext.SmoothingMode;
			}
		}

		#endregion // Draw

		#region FillPath
		/// <summary>
		/// Fills the path, optionally clipped to a region relative to bounds, after moving and
		/// scaling the path by RelativeBounds and rotating it by Rotation. The changes are undone
		/// in reverse order, rotation first and then the inverse of the relative-bounds matrix,
		/// because these transforms do not commute and the caller strokes the same path afterward.
		/// </summary>
		private void FillPath( BrushElement brushEl, RectangleF bounds, GraphicsPath path )
		{
			if ( brushEl == null )
				return;

			#region Clipping
			GraphicsState saveState = null;
			// In pixel mode the four RelativeClipBounds values are added to the edges and size of
			// bounds; in any other mode they are percentages. For example, bounds (10, 20, 200,
			// 100) with a percent clip of (0, 50, 100, 50) clips to (10, 70, 200, 50), the lower
			// half.
			if ( brushEl.RelativeClipBounds != Rectangle.Empty )
			{
				saveState = this.Graphics.Save();
				
				if ( brushEl.RelativeClipBoundsMeasure == Measure.Pixels )
				{
					this.Graphics.SetClip(
						new RectangleF(
							bounds.Left + brushEl.RelativeClipBounds.Left,
							bounds.Top + brushEl.RelativeClipBounds.Top,
							bounds.Width + brushEl.RelativeClipBounds.Width,
							bounds.Height + brushEl.RelativeClipBounds.Height ) );
				}
				else
				{
					this.Graphics.SetClip(
						new RectangleF(
							bounds.Left + (bounds.Width * ( brushEl.RelativeClipBounds.Left / 100.0f ) ),
							bounds.Top + (bounds.Height *( brushEl.RelativeClipBounds.Top / 100.0f ) ),
							bounds.Width *( brushEl.RelativeClipBounds.Width / 100.0f ),
							bounds.Height *( brushEl.RelativeClipBounds.Height / 100.0f ) ) );
				}
			}
			#endregion //Clipping

			#region Relative Bounds
			RectangleF brushBounds = bounds;
			Matrix inverseMatrix = null;
			if ( brushEl.RelativeBounds != Rectangle.Empty )
			{
				using ( Matrix matrix = new Matrix() )
				{
					// A zero width or height counts as 100, which means no scaling on that axis in
					// percent mode.
					int width =  brushEl.RelativeBounds.Width == 0 ? 100 : brushEl.RelativeBounds.Width;
					int height = brushEl.RelativeBounds.Height == 0 ? 100 : brushEl.RelativeBounds.Height;

					// For example, bounds of 200 x 100 with a percent RelativeBounds of (10, 0,
					// 50, 0) translate by (20, 0) and scale by (0.5, 1).
					if ( brushEl.RelativeBoundsMeasure == Measure.Percent )
					{
						matrix.Translate(
							brushEl.RelativeBounds.X * ( bounds.Width / 100.0f),
							brushEl.RelativeBounds.Y * ( bounds.Height / 100.0f) );

						// Handle zero-width or zero-height rects
						matrix.Scale( width / 100.0f, height / 100.0f );
					}
					else
					{
						// In pixel mode the scale factors turn a bounds-sized shape into one that
						// is exactly width x height pixels.
						matrix.Translate( brushEl.RelativeBounds.X, brushEl.RelativeBounds.Y );
						float w = width, h = height;
						matrix.Scale( w / bounds.Width, h / bounds.Height );
					}

					path.Transform( matrix ) ;

					// get an inverse matrix so we can restore the path
					// to its original un-transformed state
					if ( matrix.IsInvertible )
					{
						inverseMatrix = matrix.Clone();
						inverseMatrix.Invert();
					}
					else
						inverseMatrix = null;

					// calculate a new bounds rect by transforming
					// the 4 corners of the original rect. We will then use that
					// to do the gradient fill
					PointF[] points = new PointF[] {
													   new PointF( bounds.Left, bounds.Top ),
													   new PointF( bounds.Right, bounds.Top ),
													   new PointF( bounds.Left, bounds.Bottom ),
													   new PointF( bounds.Right,bounds.Bottom )};

					// The brush rectangle is taken from the transformed corners, so gradients
					// follow the moved and scaled shape instead of the original bounds.
					matrix.TransformPoints( points );

					brushBounds = new RectangleF( points[0].X, points[0].Y,
						points[1].X - points[0].X, points[2].Y - points[0].Y );
				}
			}
			else
				inverseMatrix = null;
			#endregion // Relative Bounds

			#region  Rotation
			// Rotate brush fill
			
			if ( brushEl.Rotation != 0  )
			{
				using ( Matrix matrix = new Matrix() )
				{
					// The pivot is the center of the untransformed bounds, and the rotate-back
					// below uses the same pivot.
					matrix.RotateAt(brushEl.Rotation, Geometry.CenterOf(bounds));

					path.Transform(matrix);
				}
			}
			#endregion // Rotation

			// check for invalid bounds rectangle
			if ( brushBounds.Height > 0 && brushBounds.Width > 0 )
			{
				// A group fills the same path once for each member, in order, recursing with the
				// original bounds. Each member's own RelativeBounds and Rotation are applied on
				// top of this element's changes and undone before the next member.
				BrushElementGroup brushGroup = brushEl as BrushElementGroup;
				if ( brushGroup != null )
				{
					foreach ( BrushElement brush in brushGroup.BrushElements )
					{
						this.FillPath( brush, bounds, path );
					}
				}
				else
				{
					// call GetBrush with the new bounds rect
					using ( Brush brush = brushEl.GetBrush( brushBounds ) )
					{
						if ( brush != null )
						{
							this.Graphics.FillPath( brush, path );
						}
					}	
				}
			}

			// The clip lives on the Graphics and the transforms live on the path, so removing the
			// clip first does not affect restoring the path.
			if ( saveState != null )
				this.Graphics.Restore( saveState );

			// Rotate back
			if ( brushEl.Rotation != 0 )
			{
				using ( Matrix matrix = new Matrix( ) )
				{
					matrix.RotateAt( -brushEl.Rotation, 
						Geometry.CenterOf( bounds ) );

					path.Transform(matrix);
				}
			}

			// reset the path to its original state
			if ( inverseMatrix != null )
			{
				path.Transform( inverseMatrix );
				inverseMatrix.Dispose();
			}
		} 
		#endregion
		#endregion // Non-Public

		#endregion // Methods
    }
}
