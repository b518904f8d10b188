/*
 * Lets a type hand out its Axis through a single GetAxis method.
 */
namespace Infragistics.UltraGauge.Resources
{
	public interface IHaveAxis
	{
		Axis GetAxis();
	}
}
