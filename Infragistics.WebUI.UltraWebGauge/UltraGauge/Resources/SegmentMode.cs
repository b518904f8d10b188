/*
 * Selects a seven- or fourteen-segment display style; SevenSegment is member zero, the default
 * value.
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
	public enum SegmentMode
	{
		SevenSegment,
		FourteenSegment
	}
}
