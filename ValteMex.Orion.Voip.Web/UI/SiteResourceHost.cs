/*
 * Resource host for site pages. LoadFromRequest casts the request's net object to Site, and Node
 * is that site's simulation node.
 */
using ValteMex.Orion.Web.UI;
using ValteMex.Orion.NPM.Web;

namespace ValteMex.Orion.Voip.Web.UI
{
    public class SiteResourceHost : ResourceHostControl, ISiteProvider, INodeProvider
    {
        private Site _site;

        public Site Site
        {
            get { return _site; }
        }
		public Node Node
		{
			get { return _site.SimulationNode; }
		}

        public override void LoadFromRequest()
        {
            _site = (Site)base.GetNetObjectFromRequest();
        }
    }
}
