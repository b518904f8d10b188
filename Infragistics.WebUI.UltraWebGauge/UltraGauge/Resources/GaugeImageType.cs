using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.ComponentModel.Design;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The supported format of the rendered gauge images.
	/// </summary>
	public enum GaugeImageType
	{
		/// <summary>
		/// .png
		/// </summary>
		Png,
		/// <summary>
		/// .jpg
		/// </summary>
		Jpg,
		/// <summary>
		/// .bmp
		/// </summary>
		Bmp,
		/// <summary>
		/// .gif
		/// </summary>
		Gif,
		/// <summary>
		/// .tiff
		/// </summary>
		Tiff
	}
}
