/*
 * Base for resource controls that get a call path from their host. At init it adds the VoIP
 * stylesheet. Link finds a test result for the link between the path's two sites, and GetChartUrl
 * builds an HTML-encoded custom chart URL for the path's net object, always for today with a
 * 30-minute sample and 600 width.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.UI;
using ValteMex.Orion.Voip.Data;

namespace ValteMex.Orion.Voip.Web
{
    public abstract class GaugeResource : BaseResourceControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            base.AddStylesheet("/Orion/Voip/Voip.css");
        }

        

        private Int32 CalculateLinkFromRequest()
        {
            var callPath = base.GetInterfaceInstance<ICallPathProvider>().CallPath;
            
            // Only the first test in the list is used; when there are no tests, Link is -1.
            var tests = VoipTest.GetAllTestsForLink(new SiteLink(callPath.SourceSite.VoipSite.ID,callPath.DestSite.VoipSite.ID));
            return tests.Count > 0 ? tests[0].VoipLinkTestResultsID : -1;
        }
        public Int32 Link
        {
            get
            {
                // Computed anew on each read, so every access calls GetAllTestsForLink again.
                return CalculateLinkFromRequest();
            }
        }

        public String GetChartUrl(String chartType)
        {
            var callPath = base.GetInterfaceInstance<ICallPathProvider>().CallPath;

            return Server.HtmlEncode(String.Format("/NetPerfMon/CustomChart.asp?Chart={0}&NetObject={1}&Period={2}&SampleSize={3}&Width={4}",
            chartType, callPath.NetObjectID, "Today", "30M", "600"));
        }
		public override IEnumerable<Type> RequiredInterfaces
		{
			get
			{
				return new[] { typeof(ICallPathProvider) };
			}
		}
    }
}
