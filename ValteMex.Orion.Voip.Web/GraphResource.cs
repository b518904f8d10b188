/*
 * Base for graph resource controls. getPeriodData takes the period from the request or, failing
 * that, from the resource's saved settings. It sets Interval in minutes, keeps the raw period text
 * as the subtitle and stores a URL-path-encoded copy in Period. EditURL points to the graph editor
 * with a return URL that no longer holds the Period parameter.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.UI;

namespace ValteMex.Orion.Voip.Web
{
    public abstract class GraphResource : BaseResourceControl
    {

        #region Constructors
        /// <summary>
        /// Until getPeriodData runs, Interval is 60 minutes and Period is empty.
        /// </summary>
        public GraphResource()
        {
            Period = string.Empty;
            Interval = 60;
        }
        #endregion Constructors


        #region ResourceControl Properties
        public override String SubTitle
        {
            get
            {
                // Null until getPeriodData has run.
                return subtitle;
            }
        }

        #endregion ResourceControl Properties

        #region Properties
        public override string EditURL
        {
            get
            {
                // With Period taken out of the return URL, the page reached after editing has no
                // request period, so getPeriodData reads the saved Period setting.
                string returnUrl = RemoveQueryStringParameter("Period");
                returnUrl = Server.UrlEncode(returnUrl);
                return String.Format("/Orion/Voip/Resources/GraphEdit.aspx?ResourceID={0}&ReturnURL={1}",
                    Resource.ID, returnUrl);
            }
        }

        private string RemoveQueryStringParameter(string paramName)
        {
            string path = Page.Request.Url.PathAndQuery;
            if (!path.Contains(paramName))
                return path;

            // Starts one character earlier, at the preceding '?' or '&', which goes only when the
            // parameter is the last. It matches the first occurrence of the text anywhere in the
            // path, not just a parameter name.
            int begin = path.IndexOf(paramName) - 1;
            int end = path.IndexOf("&", begin + 1);

            if (end < 0)
                return path.Remove(begin);

            // Removes the parameter and its trailing '&' but keeps the leading separator, e.g.
            // "/p?Period=Today&x=1": begin is 2 (the '?'), end is 15, and removing 13 characters
            // from index 3 leaves "/p?x=1".
            return path.Remove(begin + 1, end - begin);
        }
        #endregion Properties

        #region Data Members

        protected void getPeriodData()
        {
            Period = GetPeriodFromRequest();

            // A request value sets Interval to 0. Only the saved-setting path converts SampleSize,
            // e.g. "30M" becomes 30 minutes.
            if (String.IsNullOrEmpty(Period))
            {
                Period = GetStringValue("Period", DefaultPeriod);

                // Chart sample size
                string sampleSize = GetStringValue("SampleSize", DefaultSampleSize);
                Interval = Periods.ConvertIntervalToMinutes(sampleSize);
            }
            else
                Interval = 0;

            subtitle = Period;
            // The subtitle keeps the unencoded text; only Period is encoded for use in URLs.
            Period = Server.UrlPathEncode(Period);
        }

        protected virtual string DefaultPeriod { get { return GaugeConstants.DEFAULT_PERIOD_VALUE; } }
        protected virtual string DefaultSampleSize { get { return GaugeConstants.DEFAULT_SAMPLE_SIZE; } }

        private string GetPeriodFromRequest()
        {
            String period = String.Empty;
            if (!String.IsNullOrEmpty(Request.Params["Period"]))
            {
                period = Request.Params["Period"];
            }
            return period;
        }

        // minutes
        public int Interval { get; set; }

        public String Period { get; set; }

        public String GraphType { get; set; }

		private string subtitle;

		
		#endregion Data Members

		public override IEnumerable<Type> RequiredInterfaces
		{
			get
			{
				return new[] { typeof(ICallPathProvider) };
			}
		}
    }
}
