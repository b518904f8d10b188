/*
 * Resource host for call manager pages. LoadFromRequest casts the request's net object to
 * CallManager, and Node returns that same object, so both are null until it runs.
 */
using ValteMex.Orion.Web.UI;
using ValteMex.Orion.NPM.Web;
namespace ValteMex.Orion.Voip.Web.UI
{
    public class CallManagerResourceHost : ResourceHostControl, ICallManagerProvider, INodeProvider
    {
        private CallManager _callManager;
        public CallManager CallManager
        {
            get
            {
                return _callManager;
            }

            set
            {
                _callManager = value;
            }
        }


        public override void LoadFromRequest()
        {
            _callManager = (CallManager)base.GetNetObjectFromRequest();
        }

        public Node Node
        {
            get { return CallManager; }
        }
    }
}
