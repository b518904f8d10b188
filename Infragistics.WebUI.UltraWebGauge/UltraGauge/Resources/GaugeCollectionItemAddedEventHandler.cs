/*
 * Internal handler signature taking a sender and added-item event arguments.
 */
namespace Infragistics.UltraGauge.Resources
{
	internal delegate void GaugeCollectionItemAddedEventHandler(object sender, GaugeCollectionItemAddedEventArgs e);
}
