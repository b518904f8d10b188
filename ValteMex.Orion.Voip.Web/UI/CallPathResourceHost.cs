/*
 * Resource host for call path pages. LoadFromRequest casts the request's net object to CallPath.
 * Node is the source site's simulation node, so it needs LoadFromRequest first.
 */
using ValteMex.Orion.Web.UI;
using ValteMex.Orion.NPM.Web;


namespace ValteMex.Orion.Voip.Web.UI
{
    public class CallPathResourceHost : ResourceHostControl, ICallPathProvider, INodeProvider
    {
        private CallPath _callPath;
		
		public CallPath CallPath
		{
			get { return _callPath; }
		}
        public Node Node
        {
            get { return _callPath.SourceSite.SimulationNode; }
        }


        public override void LoadFromRequest()
        {
            _callPath = (CallPath)base.GetNetObjectFromRequest();
        }
    }
}
