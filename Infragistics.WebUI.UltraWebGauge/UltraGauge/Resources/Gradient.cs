/*
 * Names nine gradient styles: linear ones along the vertical, horizontal or either diagonal, two
 * bump variants, and circular, rectangular or elliptical fills; Vertical is member zero.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.ComponentModel.Design;

namespace Infragistics.UltraGauge.Resources
{
	public enum Gradient
	{
		Vertical,
		Horizontal,
		BackwardDiagonal,
		ForwardDiagonal,
		HorizontalBump,
		VerticalBump,
		Circular,
		Rectangular,
		Elliptical
	}
}
