/*
 * Finds the node for the current page from the "NetObject" query string value. It builds that
 * object through NetObjectFactory and walks up its Parent chain until it reaches a Node, which it
 * stores in the Node property.
 */
using System;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.UI;

namespace ValteMex.Orion.NPM.Web.UI
{
    public class NodeResourceHost : ResourceHostControl, INodeProvider
    {
        private Node _node;

        public Node Node
        {
            get { return _node; }
            set { _node = value; }
        }

        public override void LoadFromRequest()
        {
            string netObjectId = Page.Request.QueryString["NetObject"];
            // A missing or empty value throws before the factory is called.
            if (string.IsNullOrEmpty(netObjectId))
            {
                throw new InvalidOperationException("NetObject is missing from the query string.");
            }

            try
            {
                // The loop stops at the first Node in the chain, which may be the starting object
                // itself, and ends when a Parent is null.
                for (NetObject n = NetObjectFactory.Create(netObjectId); n != null; n = n.Parent)
                {
                    if (n is Node)
                    {
                        this.Node = ((Node)n);
                        return;
                    }
                }
                // Reached only when the chain ends without any Node.
                throw new InvalidOperationException(string.Format("Could not find a Node from NetObjectID {0}.", netObjectId));
            }
            catch (AccountLimitationException)
            {
                // If the account is not permitted to see the object, the request goes to an error
                // page instead, carrying the URL-encoded id.
                Page.Server.Transfer(string.Format("/Orion/AccountLimitationError.aspx?NetObject={0}", Page.Server.UrlEncode(netObjectId)));
            }
        }
    }
}
