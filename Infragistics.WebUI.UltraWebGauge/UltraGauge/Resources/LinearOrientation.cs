/*
 * Two layouts for a linear gauge, horizontal or vertical; Horizontal is member zero and the
 * default.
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
	public enum LinearOrientation
	{
		Horizontal,
		Vertical
	}
}
