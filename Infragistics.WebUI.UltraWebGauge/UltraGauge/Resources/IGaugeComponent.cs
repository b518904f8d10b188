/*
 * Contract for a gauge host: its bounds, site, design-mode flag and smoothing and text-rendering
 * settings, its gauge, annotation and effect collections, invalidation, and a label-render hook
 * that receives RenderLabelEventArgs.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Drawing.Text;

namespace Infragistics.UltraGauge.Resources
{
	public interface IGaugeComponent
	{
		void Invalidate();

		System.ComponentModel.ISite Site
		{ get;}

		Rectangle Bounds
		{ get; }

		string Version
		{ get; }

		SmoothingMode SmoothingMode
		{ get; }

		TextRenderingHint TextRenderingHint
		{ get; }

		GaugeEffectCollection Effects
		{ get; }

		GaugeCollection Gauges
		{ get; }
		
		GaugeAnnotationCollection Annotations
		{ get; }

		void OnRenderLabel(RenderLabelEventArgs e);

        bool DesignMode 
		{ get; }
	}
}
