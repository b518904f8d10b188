// Stands in for the gauge library's web control (Infragistics.WebUI.UltraWebGauge.UltraGauge) and the web
// control framework under its renderer (SmartRenderer, WebAgent, ClientScript): the control draws its
// gauges to an image, keeps it where its DeploymentScenario says and writes the image's tag.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.UltraGauge.Resources;
using Infragistics.UltraGauge.Resources.Render;
using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.UltraWebGauge
{
	public class UltraGauge : WebControl, IGaugeComponent
	{
		// In the order of GaugeImageType.
		private static readonly ImageFormat[] ImageFormats = { ImageFormat.Png, ImageFormat.Jpeg, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff };

		private WebGaugeRenderer _Renderer;

		public UltraGauge()
		{
			Gauges = new GaugeCollection(this);
			DeploymentScenario = new WebGaugeDeploymentScenario(this);
			_Renderer = new WebGaugeRenderer(this, null);
		}

		public GaugeCollection Gauges { get; }

		public WebGaugeDeploymentScenario DeploymentScenario { get; }

		public ClientSideEvents ClientSideEvents { get; } = new ClientSideEvents();

		/// <summary>
		/// Seconds between refreshes of the image in the browser; 0 for none.
		/// </summary>
		public int RefreshInterval { get; set; }

		public SmoothingMode SmoothingMode { get; set; } = SmoothingMode.AntiAlias;

		public TextRenderingHint TextRenderingHint { get; set; } = TextRenderingHint.AntiAlias;

		public GaugeEffectCollection Effects { get; } = new GaugeEffectCollection();

		public GaugeAnnotationCollection Annotations { get; } = new GaugeAnnotationCollection();

		public event RenderLabelEventHandler RenderLabel;

		Rectangle IGaugeComponent.Bounds
		{
			get { return new Rectangle(Point.Empty, GetRunTimeImageSize()); }
		}

		string IGaugeComponent.Version
		{
			get { return GetType().Assembly.GetName().Version.ToString(); }
		}

		bool IGaugeComponent.DesignMode
		{
			get { return DesignMode; }
		}

		/// <summary>
		/// The image is drawn anew on each render, so there is nothing to mark out of date.
		/// </summary>
		public void Invalidate()
		{
		}

		public void OnRenderLabel(RenderLabelEventArgs e)
		{
			if (RenderLabel != null)
				RenderLabel(this, e);
		}

		/// <summary>
		/// The server folder of DeploymentScenario.FilePath: the path itself when absolute, else under
		/// the application root; WebGaugeRenderer.ERROR without a request to map it through.
		/// </summary>
		internal string GetMappedPath()
		{
			string path = DeploymentScenario.FilePath;
			if (System.IO.Path.IsPathRooted(path))
				return path;
			return Context == null ? WebGaugeRenderer.ERROR : Context.Server.MapPath("~/" + path);
		}

		/// <summary>
		/// The control's size in pixels, 250 by 250 where none is set.
		/// </summary>
		internal Size GetRunTimeImageSize()
		{
			return new Size(Width.IsEmpty ? 250 : (int)Width.Value, Height.IsEmpty ? 250 : (int)Height.Value);
		}

		/// <summary>
		/// Draws the gauges into an image of the size, saves it to the file or the session as the
		/// DeploymentScenario says and returns the URL it is served from.
		/// </summary>
		internal string UpdateImage(string mappedPath, Size size)
		{
			DeploymentScenario.ResolveFilePathAndImageURL(mappedPath);
			using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(BackColor.IsEmpty ? Color.White : BackColor);
					graphics.SmoothingMode = SmoothingMode;
					graphics.TextRenderingHint = TextRenderingHint;
					PrimitiveCollection scene = new PrimitiveCollection();
					foreach (Gauge gauge in Gauges)
					{
						gauge.RenderBounds = new Rectangle(Point.Empty, size);
						gauge.FillSceneGraph(scene);
					}
					new GraphicsRenderer().Render(scene, graphics);
				}

				ImageFormat format = ImageFormats[(int)DeploymentScenario.ImageType];
				if (DeploymentScenario.Mode == ImageDeploymentMode.Session)
				{
					// The page at ImagePipeURL answers with the image kept under its id.
					using (MemoryStream stream = new MemoryStream())
					{
						bitmap.Save(stream, format);
						Page.Session[DeploymentScenario.ImageURLResolved] = stream.ToArray();
					}
					return DeploymentScenario.ImagePipeURL + "?id=" + HttpUtility.UrlEncode(DeploymentScenario.ImageURLResolved);
				}
				bitmap.Save(DeploymentScenario.FilePathResolved, format);
				return DeploymentScenario.ImageURLResolved;
			}
		}

		/// <summary>
		/// The id and class attributes of the image tag or error box; sized adds the control's size
		/// as a style, hidden hides the element.
		/// </summary>
		internal string GetCommonProps(bool sized, bool hidden)
		{
			Size size = GetRunTimeImageSize();
			string style = (sized ? "width:" + size.Width + "px;height:" + size.Height + "px;" : "") + (hidden ? "display:none;" : "");
			return " id=\"" + ClientID + "\""
				+ (CssClass.Length > 0 ? " class=\"" + HttpUtility.HtmlAttributeEncode(CssClass) + "\"" : "")
				+ (style.Length > 0 ? " style=\"" + style + "\"" : "");
		}

		protected override void Render(HtmlTextWriter writer)
		{
			_Renderer.RenderContents(writer);
		}
	}

	/// <summary>
	/// The client-side handlers of the gauge, by event name.
	/// </summary>
	public class ClientSideEvents
	{
		internal static readonly string[] names = { "Refresh" };
		internal readonly string[] values = { string.Empty };
	}
}

namespace Infragistics.WebUI.WebControls
{
	public class WebAgent
	{
	}

	/// <summary>
	/// Writes a web control's client script and client state; the control's renderer adds its own.
	/// </summary>
	public abstract class SmartRenderer
	{
		protected WebControl smartWebControl;

		protected SmartRenderer(WebControl control, WebAgent webAgent)
		{
			smartWebControl = control;
		}

		protected string ClientID
		{
			get { return smartWebControl.ClientID; }
		}

		protected Page Page
		{
			get { return smartWebControl.Page; }
		}

		protected bool DesignMode
		{
			get { return smartWebControl.Site != null && smartWebControl.Site.DesignMode; }
		}

		/// <summary>
		/// The script that sets up the control in the browser; no client library ships, so the base
		/// has none.
		/// </summary>
		public virtual StringBuilder RenderControlScript(string className)
		{
			return new StringBuilder();
		}

		/// <summary>
		/// Writes the control's script block, when it has a script.
		/// </summary>
		public virtual void RenderContents(HtmlTextWriter output)
		{
			StringBuilder script = RenderControlScript(smartWebControl.GetType().Name);
			if (script != null && script.Length > 0)
				output.Write("<script type=\"text/javascript\">" + script + "</script>");
		}

		/// <summary>
		/// Appends each property as a script string followed by a comma, then the client events.
		/// </summary>
		protected void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			foreach (object property in propertyList)
				buffer.Append('"').Append(HttpUtility.JavaScriptStringEncode(Convert.ToString(property))).Append("\",");
			RenderClientEvents(propertyList, buffer);
		}

		protected abstract void RenderClientEvents(ArrayList propertyList, StringBuilder buffer);

		/// <summary>
		/// Writes the hidden field that posts the control's client state back.
		/// </summary>
		protected void RenderPostDataField(HtmlTextWriter output)
		{
			output.Write("<input type=\"hidden\" name=\"" + smartWebControl.UniqueID + "\" id=\"" + ClientID + "_data\" />");
		}
	}
}

namespace Infragistics.WebUI.Shared.Util
{
	public static class ClientScript
	{
		/// <summary>
		/// Whether the output goes nowhere.
		/// </summary>
		public static bool IsNullRendering(Control control, HtmlTextWriter output)
		{
			return output == null || output.InnerWriter == TextWriter.Null;
		}
	}
}
