/*
 * Public handler signature for refresh events carrying RefreshEventArgs.
 */
namespace Infragistics.WebUI.UltraWebGauge
{
	public delegate void RefreshEventHandler(object sender, RefreshEventArgs e);
}
