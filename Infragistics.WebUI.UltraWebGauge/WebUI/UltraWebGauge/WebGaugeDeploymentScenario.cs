using System;
using System.ComponentModel;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.ComponentModel.Design;

using Infragistics.Shared.Serialization;
using Infragistics.UltraGauge.Util;
using Infragistics.UltraGauge.Resources;


namespace Infragistics.WebUI.UltraWebGauge
{
	/// <summary>
	/// This holds the image storage settings for a gauge and turns the ImageURL tokens into a
	/// concrete URL and file path on each resolve.
	/// </summary>
	public class WebGaugeDeploymentScenario : GaugeAppearanceObject
	{
		#region Private members

		// Default values
		private const string FILEPATH_DEFAULT = "GaugeImages";
		/// <summary>
		/// #CLIENT, #SESSION and #EXT are substituted in ResolveFilePathAndImageURL. #SEQNUM is
		/// also recognised there.
		/// </summary>
		private const string IMAGEURL_DEFAULT = "GaugeImages/#CLIENT_#SESSION.#EXT";
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const string IMAGEPIPEURL_DEFAULT = "GaugeImagePipe.aspx";

		private GaugeImageType _ImageType;

		// Properties which need parsing
		private string _FilePathResolved;
		private string _ImageURLResolved;

		// We use these internally to persist information after a resolve call
		// and they may not be accurate between resolve calls. We do this
		// because it is easier than trying to determine how it should behave).
		string image_URL = string.Empty;

		private string _FilePath = FILEPATH_DEFAULT;
		private string _ImageURL = IMAGEURL_DEFAULT;
		private string _ImagePipeURL = IMAGEPIPEURL_DEFAULT;

		private ImageDeploymentMode _Mode;

		#endregion //Private members

		#region Constructor

		/// <summary>
		/// A null component is passed on, so resolving falls back to "unknown" for the client and
		/// session tokens.
		/// </summary>
		public WebGaugeDeploymentScenario() : this(null)
		{
		}

		/// <summary>
		/// Creates a new WebGaugeDeploymentScenario object
		/// </summary>
		public WebGaugeDeploymentScenario(IGaugeComponent gaugeComponent) : base(gaugeComponent)
		{
		}

		#endregion //Constructor

		#region Public Properties

		#region FilePath

		/// <summary>
		/// Returns or sets an absolute or relative path (in the server file system) where the image files are located.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The gauge's images are saved to an .gif image file, which is sent to the client. FilePath represents
		/// an absolute or relative path (in the server file system) where those image files are located.  If a 
		/// relative path is defined, it will be relative to the virtual root.
		/// </p>
		/// <p class="body">
		/// This is used in conjunction with the <b>Mode</b> property, which dictates if this location is
		/// treated as the physical path, or the logical mapped path.
		/// </p>
		/// <p class="body">
		/// <b>Note:</b> This property is only used in <b>FileSystem</b> Mode.
		/// </p>
		/// </remarks>
		[LocalizedDescription("SR_WebGaugeDeploymentScenario_FilePath")]
		[NotifyParentProperty(true)]
		[DefaultValue(FILEPATH_DEFAULT)]
		public virtual string FilePath
		{
			get { return this._FilePath; }
			set
			{
				this._FilePath = value;
			}
		}

		#endregion //FilePath

		#region ImagePipeURL

		/// <summary>
		/// Returns or sets a relative or absolute URL (typically an ASPX page) which provides the actual gauge image, when in Session mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The gauge dynamically renders images for the UltraWebGauge when the <b>Mode</b> property is 
		/// <b>Session</b>.  Since this image is stored in memory and is accessible only by the executing ASP.NET process,
		/// the <b>ImagePipeURL</b> property defines an intermediate Url that is used to retrieve the image from the specific
		/// ASP.NET process whenever the current client requests the image.
		/// </p>
		/// <p class="body">
		/// An <b>GaugeImagePipe.aspx</b> file is provided in the ASP.NET sample, and should be copied to your appl folder, and the path adjusted
		/// to fit your selections.
		/// </p>
		/// </remarks>
		[DefaultValue(IMAGEPIPEURL_DEFAULT)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_WebGaugeDeploymentScenario_ImagePipeURL")]
		public virtual string ImagePipeURL
		{
			get{ return this._ImagePipeURL; }
			set
			{
				this._ImagePipeURL = value;
			}
		}
		#endregion //ImagePipeURL

		#region ImageType

		/// <summary>
		/// Gets/Sets the format of the rendered gauge images (.png, .gif, .jpg, .tiff, .bmp).
		/// </summary>
		/// <remarks>
		/// The gauge's images may be saved in a variety of image formats. The ImageType enum property
		/// defines one of the formats available.
		/// </remarks>
		[DefaultValue(GaugeImageType.Png)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_WebGaugeDeploymentScenario_ImageType")]
		public virtual GaugeImageType ImageType
		{
			get { return this._ImageType; }
			set
			{
				this._ImageType = value;
			}
		}

		#endregion //ImageType

		#region FilePathResolved

		internal string FilePathResolved
		{
			get { return this._FilePathResolved; }
			set
			{
				this._FilePathResolved = value;
			}
		}

		#endregion //FilePathResolved

		#region ImageURLResolved

		internal string ImageURLResolved
		{
			get { return this._ImageURLResolved; }
			set
			{
				this._ImageURLResolved = value;
			}
		}

		#endregion //ImageURLResolved

		#endregion //Public Properties
    
		#region Helpers

		/// <summary>
		/// Sets ImageURLResolved and FilePathResolved from ImageURL. The sequence number is
		/// resolved after the #SESSION and #CLIENT tokens and before #EXT, because the directory
		/// search relies on #EXT still being present.
		/// </summary>
		internal void ResolveFilePathAndImageURL(String mappedPath)
		{
			bool isSequential = ImageURL.IndexOf("#SEQNUM") >= 0;
			string imageTypeString = ImageType.ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture);
			UltraGauge ultraGauge = this.GaugeComponent as UltraGauge;
			string session;
			string client;
			if (ultraGauge != null)
			{
				client = ultraGauge.ClientID;
				// Without a page or session, "unknown" is used, so all such renders share one file
				// name per client.
				if (ultraGauge.Page != null && ultraGauge.Page.Session != null)
				{
					session = ultraGauge.Page.Session.SessionID;
				}
				else
				{
					session = "unknown";
				}
			}
			else
			{
				session = "unknown";
				client = "unknown";
			}

			ImageURLResolved = ImageURL;
			// Only the last segment after the final '/' becomes the file name under mappedPath.
			// Any folders in ImageURL affect the URL only.
			string[] parts = ImageURL.Split(new char[] { '/' });
			// The session and client are put in first, so the sequence search looks at this
			// client's files alone.
			string filenameImageUrl = parts[parts.Length - 1].Replace("#SESSION", session).Replace("#CLIENT", client);
			this.FilePathResolved = System.IO.Path.Combine(mappedPath, filenameImageUrl);
			if (isSequential)
			{
				// Only the count in the first #SEQNUM(n) is read, but Regex.Replace below
				// substitutes every occurrence.
				string regex = @"#SEQNUM(?:\s*\(\s*(\d+)\s*\))?";
				// When no count is given, max stays 1, so the sequence number always resolves to
				// 0.
				long max = 1;
				if (System.Text.RegularExpressions.Regex.Match(ImageURL, regex).Groups[1].Success)
				{
					System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(ImageURL, regex);
					max = long.Parse(mc[0].Groups[1].Value);
				}
				else
				{
					max = 1;
				}
				// Both #SEQNUM(n) and #EXT become wildcards. This lets files of any number and any
				// image type count toward the newest-file search.
				string dirSearch = System.Text.RegularExpressions.Regex.Replace(filenameImageUrl, regex, "*").Replace("#EXT", "*");
				string[] filenames = System.IO.Directory.GetFiles(mappedPath, dirSearch);
				DateTime newestFile = DateTime.MinValue;
				// If no matching file exists, this stays -1 and the increment below yields 0.
				long seqnum = -1;

				string regexForParsingFilenames = System.Text.RegularExpressions.Regex.Replace(filenameImageUrl, regex, @"(\d+)").Replace("#EXT", @"\w*");
				foreach (string file in filenames)
				{
					System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(file, regexForParsingFilenames);
					if (mc.Count > 0 && mc[0].Success)
					{
						long currentSeqNum = long.Parse(mc[0].Groups[1].Value);
						DateTime lastWriteTime = System.IO.File.GetLastWriteTime(file);
						// The number taken comes from the most recently written file, not the
						// highest number. Ties keep the first file found.
						if (lastWriteTime.CompareTo(newestFile) > 0)
						{
							newestFile = lastWriteTime;
							seqnum = currentSeqNum;
						}
					}
				}

				// The sequence wraps around. With #SEQNUM(3) and a newest file of gauge2, (2+1) %
				// 3 = 0, so the next file written is gauge0.
				seqnum = (++seqnum) % max;
				ImageURLResolved = System.Text.RegularExpressions.Regex.Replace(ImageURLResolved, regex, seqnum.ToString());
				FilePathResolved = System.Text.RegularExpressions.Regex.Replace(FilePathResolved, regex, seqnum.ToString());
			}

			ImageURLResolved = ImageURLResolved.Replace("#SESSION", session).Replace("#CLIENT",client).Replace("#EXT",imageTypeString);
			// Because this starts from the backing field, the sequence-number substitution above
			// is kept.
			FilePathResolved = _FilePathResolved.Replace("#SESSION", session).Replace("#CLIENT",client).Replace("#EXT",imageTypeString);
		}

		#endregion //Helpers

		#region ImageURL

		/// <summary>
		/// Specifies a relative or absolute URL path that describes the location property that determine how the rendered gauge is to be accessed from the Web or Intranet server.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The format of the <b>ImageURL</b> string itself has two (2) purposes:
		/// </p>
		/// <ol>
		///		<li><b>Logical File Name: </b>The image file is saved using this format and transmitted using the logical 
		/// file name/path.  i.e. in logical file mode, we read/write the save the file to [<b>FilePath</b>]\[<b>file name portion of ImageURL</b>].
		/// </item>
		///		<li><b>Substitution Format:</b>The <b>#EXT</b> token in this property is replaced with the appropriate supported image file extension.
		///		<p class="body">
		///		Supported Formats:
		///		<ul>
		///			<li>Bmp</li>
		///			<li>Jpg</li>
		///			<li>Gif</li>
		///			<li>Png</li>
		///			<li>Tiff</li>
		///		</ul>
		/// </p>
		/// </li>
		/// </ol>
		/// <p class="body">
		/// If the <b>ImageURL</b> property contains the token <b>#SEQNUM</b>, then the gauge will include a sequential
		/// number in the image file name(s).  For example if the <b>ImageURL</b> is defined as "images/gauge.png" then the
		/// gauge will always write to the image file "images/gauge.png" which will cause the gauge image to be flashed in a 
		/// browser whenever the image changes.  To specify what will cause the image to be flashed, one can define the 
		/// <b>ImageURL</b> as "images/gauge#SEQNUM(2).png" which will cause the image to alternate between gauge0.png and gauge1.png.
		/// </p>
		/// <p class="body">
		/// If one wants to have an arbitrary # of sequential numbers, the <b>ImageURL</b> property takes on the following syntax: "#SEQNUM(#)"
		/// which will cause the image file to iterate through 0 ... #-1.
		/// </p>
		/// <p class="code">
		/// ImageURL="images/gauge#SEQNUM(2).png" --> image file written will alternatve between gauge0.png and gauge1.png. Example html:<br />
		/// &lt;ig:UltraWebGauge ImageURL="images/gauge#SEQNUM(2).png" runat="server" /&gt;<br />
		/// in the client:
		/// &lt;img src="images/gauge.png"&gt;
		/// on the server after a page event (server writes to disk):
		/// &lt;img src="images/gauge1.png"&gt;
		/// on the server after a page event (server writes to disk):
		/// &lt;img src="images/gauge0.png"&gt;
		/// </p>
		/// <p class="code">
		/// ImageURL="images/gauge#SEQNUM(3).png" --> image file written will iterate between gauge0.png and gauge2.png
		/// on the server after a page event (server writes to disk): &lt;img src="images/gauge1.png"&gt;
		/// on the server after a page event (server writes to disk): &lt;img src="images/gauge2.png"&gt;
		/// on the server after a page event (server writes to disk): &lt;img src="images/gauge0.png"&gt;
		/// on the server after a page event (server writes to disk): &lt;img src="images/gauge1.png"&gt;
		/// on the server after a page event (server writes to disk): &lt;img src="images/gauge2.png"&gt;
		/// </p>
		///	<p class="note">
		///	<b>Note:</b> This property is ONLY used when the <b>Mode</b> property is set to <b>FileSystem</b>
		///	</p>
		/// </remarks>
		[DefaultValue(IMAGEURL_DEFAULT)]
		[LocalizedDescription("SR_WebGaugeDeploymentScenario_ImageURL")]
		[NotifyParentProperty(true)]
		public virtual string ImageURL
		{
			get { return this._ImageURL; }
			set 
			{
				this._ImageURL = value;
			}
		}

		#endregion //ImageURL

		#region Mode

		/// <summary>
		/// Gets/sets how image data is transferred between the server and client.
		/// </summary>
		/// <value>
		/// <b>Default Value:</b> FileSystem
		/// <p class="body">
		/// There are two ways of representing rendered gauge images, as file system images or as session images.
		/// File System mode renders the gauge as files and assigns them to the src of image tags when creating  the page's HTML response.
		/// Session mode stores images in the user's session and provides an HttpHandler that retrieves images from the session.
		/// </p>
		/// </value>
		[LocalizedDescription("SR_WebGaugeDeploymentScenario_Mode")]
		[DefaultValue(ImageDeploymentMode.FileSystem)]
		[NotifyParentProperty(true)]
		public virtual ImageDeploymentMode Mode
		{
			get { return this._Mode; }
			set 
			{
				this._Mode = value;
			}
		}

		#endregion //Mode

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any setting differs from its default, so the object is persisted only
		/// when it has been changed.
		/// </summary>
		internal override bool ShouldSerialize()
		{
			return false == WebGaugeDeploymentScenario.FILEPATH_DEFAULT.Equals(_FilePath) ||
			false == WebGaugeDeploymentScenario.IMAGEURL_DEFAULT.Equals(_ImageURL) ||
			false == WebGaugeDeploymentScenario.IMAGEPIPEURL_DEFAULT.Equals(_ImagePipeURL)	||
			GaugeImageType.Png != _ImageType ||
			!(_Mode == ImageDeploymentMode.FileSystem);
		}

		#endregion //ShouldSerialize
	}
}
