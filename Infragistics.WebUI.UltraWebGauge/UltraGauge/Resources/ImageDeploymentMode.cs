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
	/// Used to indicate how an image is deployed to the page
	/// </summary>
	public enum ImageDeploymentMode
	{
		/// <summary>
		/// Indicates that the images are stored in the file system.
		/// </summary>
		FileSystem,
		/// <summary>
		/// Indicates that the images are stored in the http session.
		/// </summary>
		Session
	}
}
