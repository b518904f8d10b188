/*
 * Renders an UltraGauge for the web, either as an image tag or as an error message, and serializes
 * its client-side state. RenderContents writes an img tag that points to the image produced by
 * UpdateImage, or a div holding an error message, and then writes the postdata field. Which of
 * these it writes depends on the mapped path and the deployment mode. Render builds the data for
 * client callbacks: the refreshed image path, then a list of marker values from the radial, linear
 * and digital gauges, passed through RenderControlProperties. RenderControlScript adds a periodic
 * client refresh, and RenderClientEvents writes the client event handlers as a nested array.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

using Infragistics.UltraGauge.Resources;

namespace Infragistics.WebUI.UltraWebGauge
{
	/// <summary>
	/// Class to handle web specific rendering for the UltraGauge control
	/// </summary>
	internal class WebGaugeRenderer : SmartRenderer
	{
		/// <summary>
		/// Sentinel value for the mapped path: when GetMappedPath returns it, RenderContents
		/// generates no image and shows the map-path error message instead.
		/// </summary>
		internal const string ERROR = "ERROR";

        private int _RenderCount;

		#region Construction
		
		public WebGaugeRenderer(UltraGauge gauge, WebAgent webAgent) : base(gauge, webAgent)
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// The as-cast gives null when the control passed to the base constructor is not an
		/// UltraGauge; RenderControlScript checks for this before using it.
		/// </summary>
		private UltraGauge Gauge { get { return this.smartWebControl as UltraGauge; } }

        /// <summary>
        /// Indicates how many times the Renderer is called during a single request. If it 
        /// occurs more than once, it means that the control is being rendered more than 
        /// once (eg, in a ListView) and the file name needed to be adjusted so it each
        /// control gets a unique image.
        /// </summary>
        internal int RenderCount
        {
            get { return _RenderCount; }
            set { _RenderCount = value; }
        }

		#endregion

		#region private members

		private string GetMappedPath()
		{
			return this.Gauge.GetMappedPath();
		}

		#endregion

		public override System.Text.StringBuilder RenderControlScript(string className)
		{
			System.Text.StringBuilder builder = base.RenderControlScript(className);

            // Appends script only for a positive interval. For example, RefreshInterval 5 on
            // client id G1 appends window.setInterval("try{oG1.refresh();}catch(i){}",5000); and
            // any error thrown by refresh is swallowed on the client.
            if (this.Gauge != null && this.Gauge.RefreshInterval > 0 && builder != null)
            {
                builder.Append( "window.setInterval(\"try{o" );
                builder.Append( this.ClientID );
                builder.Append( ".refresh();}catch(i){}\",");
                builder.Append(this.Gauge.RefreshInterval * 1000); // interval is in seconds...so convert to milliseconds
                builder.Append(");");
            }

			return builder;
		}

		internal StringWriter Render(Hashtable context)
		{
            UltraGauge gauge = this.Gauge;

            // The properties are being pulled directly from the Gauge.
			string imagePath = gauge.UpdateImage(this.GetMappedPath(), gauge.GetRunTimeImageSize());
            
            // The image path is always the first property; the marker list is added as the second
            // only when it has any entries.
            ArrayList propertyList = new ArrayList();
			propertyList.Add(imagePath);

            StringBuilder markerList = new StringBuilder();
            
            #region Create MarkerList

            GaugeCollection gauges = gauge.Gauges;
            
            for (int gaugeIndex = 0; gaugeIndex < gauges.Count; gaugeIndex++)
            {
                Gauge g = gauges[gaugeIndex];
                if (g is RadialGauge)
                {
                    RadialGauge radial = (RadialGauge)g;

                    for (int scaleIndex = 0; scaleIndex < radial.Scales.Count; scaleIndex++)
                    {
                        RadialGaugeMarkerCollection markers = radial.Scales[scaleIndex].Markers;
                        for (int markerIndex = 0; markerIndex < markers.Count; markerIndex++)
                        {
                            string value = markers[markerIndex].ValueString;
                            int type = markers[markerIndex].ValueType;
            
                            // Every entry is longer than one character, so this puts a newline
                            // before each entry except the first.
                            if (markerList.Length > 1)
                            {
                                markerList.Append('\n');
                            }
                            // Entry format is type letter, gauge index, scale index, marker index,
                            // value and value type. For example, radial gauge 0, scale 1, marker 2
                            // with value "50" and type 0 gives r|0|1|2|50|0.
                            markerList.Append("r").Append("|").Append(gaugeIndex).Append("|").Append(scaleIndex).Append("|").Append(markerIndex).Append("|").Append(value).Append("|").Append(type);
                        }
                    }
                }
                if (g is LinearGauge)
                {
                    LinearGauge linear = (LinearGauge)g;

                    for (int scaleIndex = 0; scaleIndex < linear.Scales.Count; scaleIndex++)
                    {
                        LinearGaugeMarkerCollection markers = linear.Scales[scaleIndex].Markers;
                        for (int markerIndex = 0; markerIndex < markers.Count; markerIndex++)
                        {
                            string value = markers[markerIndex].ValueString;
                            int type = markers[markerIndex].ValueType;
            
                            if (markerList.Length > 1)
                            {
                                markerList.Append('\n');
                            }
                            markerList.Append("l").Append("|").Append(gaugeIndex).Append("|").Append(scaleIndex).Append("|").Append(markerIndex).Append("|").Append(value).Append("|").Append(type);
                        }
                    }
                }
                if (g is DigitalGauge)
                {
                    DigitalGauge d = (DigitalGauge)g;
                    if (d.Text != null)
                    {
                        if (markerList.Length > 1)
                        {
                            markerList.Append('\n');
                        }
                        // Pipes in the text become "<split>" and newlines become spaces, so the
                        // text cannot be mistaken for a field or entry separator; a null Text
                        // writes no entry at all.
                        markerList.Append("d").Append("|").Append(gaugeIndex).Append("|").Append(d.Text.Replace("|", "<split>").Replace('\n', ' '));
                    }
                }
            }

            // Any entry is longer than two characters, so this test passes only when at least one
            // entry was written.
            if (markerList.Length > 2)
            {
                propertyList.Add(markerList.ToString());
            }
            #endregion // Create MarkerList

            StringBuilder builder2 = new StringBuilder();
			this.RenderControlProperties( propertyList, builder2 );
			// Drops the last comma from the serialized properties before they are wrapped in the
			// returned writer.
			builder2.Remove( builder2.ToString().LastIndexOf(","), 1 );
			return new StringWriter(builder2);
		}

		protected override void RenderClientEvents(ArrayList propertyList, StringBuilder buffer)
		{    
			buffer.Append("[");    
			ClientSideEvents events = Gauge.ClientSideEvents;
			int index = -1;
			bool entryWritten = false;
			// ClientSideEvents.names and events.values are read by the same index; handlers with
			// an empty value are skipped. For example, two set handlers give
			// [["n1","h1",false],["n2","h2",false]],
			while (++index < events.values.Length)
			{
				if (events.values[index].Length > 0)
				{
					buffer.Append( entryWritten ? ",[\"" : "[\"" );
					buffer.Append(ClientSideEvents.names[index]).Append("\",\"").Append(events.values[index]).Append("\",false]");
					entryWritten = true;
				}
			}
			// The trailing comma separates this array from the next serialized property.
			buffer.Append("],");
		}

		public override void RenderContents(System.Web.UI.HtmlTextWriter output)
		{
			base.RenderContents(output);

			string mappedPath = this.GetMappedPath();
			UltraGauge gauge = this.Gauge;

            // Only non-null renderings are counted, so RenderCount reflects how many times the
            // control was actually output in this request.
            if (!Shared.Util.ClientScript.IsNullRendering( gauge, output ))
            {
                this.RenderCount++;
            }

			// A mapped-path failure skips image generation entirely and keeps its own message.
			bool bShowErrWDir = mappedPath == ERROR;
            string errorMessage = null;
			if (bShowErrWDir)
            {
				errorMessage = SR.GetString( "SR_Web_MapPathError" );

				if ( null == errorMessage )
					errorMessage = @"Unable to map to FilePath.  Please ensure that either Page or Context are available to the control.";
            }

			string image = null;
			if ( !bShowErrWDir )
			{
				switch ( gauge.DeploymentScenario.Mode )
				{
					case ImageDeploymentMode.FileSystem:
						if ( !System.IO.Directory.Exists( mappedPath ) )
						{
							errorMessage = SR.GetString( "SR_FilePath_DoesNotExist" );

							if ( null == errorMessage )
								errorMessage = @"Unable to find directory {0}.  Please ensure that this folder exists so that gauge images can be saved there.  To change the folder's location, use the DeploymentScenario.FilePath property.";

							// The {0} placeholder receives the mapped path, so the message names
							// the missing folder.
							errorMessage = string.Format( errorMessage, mappedPath );
						}
						else
							image = gauge.UpdateImage(mappedPath, gauge.GetRunTimeImageSize());
						break;
					case ImageDeploymentMode.Session:
						// If the session object is null (could happen if the control is loaded 
						// directly), the image is not generated.
						if ( null != this.Page && null != this.Page.Session )
							image = gauge.UpdateImage(mappedPath, gauge.GetRunTimeImageSize());
						break;
				}
			}

			// When image is specified, use that.
			if ( image != null && image.Length > 1 )
			{
				// An image string of length one or less is treated as no image; the tag gets the
				// attributes from GetCommonProps(false, false).
				output.Write( "<img src=\"" );
				output.Write( image );
				output.Write( '"' );
				output.Write( gauge.GetCommonProps( false, false ) );
				output.WriteLine( " />" );
			}
			else if ( null == errorMessage )
			{
				errorMessage = "Error to render " + gauge.ClientID;
			}

			// Errors go into a div that takes the common attributes from GetCommonProps(true,
			// false).
			if ( null != errorMessage )
			{
				output.Write( "<div" );
				output.Write( gauge.GetCommonProps( true, false ) );
				output.Write( ">" );
				output.Write( errorMessage );
				output.Write( "</div>" );
			}

			// Render postdata field and fire the form field requirement check routine
			// only outside the design mode.
			if ( !this.DesignMode )
				this.RenderPostDataField(output);
		}
	}
}
