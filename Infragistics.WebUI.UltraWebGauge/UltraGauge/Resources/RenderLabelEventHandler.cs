/*
 * Public handler signature for label rendering, matching the argument type of
 * IGaugeComponent.OnRenderLabel.
 */
namespace Infragistics.UltraGauge.Resources
{
	public delegate void RenderLabelEventHandler(object sender, RenderLabelEventArgs e);
}
