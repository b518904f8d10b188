/*
 * Hosts page resources for an interface named by the NetObject query value, or reached by climbing
 * the Parent chain of the object it names. LoadFromRequest must run before Node is read, since
 * Node builds its node from the loaded Interface's NodeID and returns null until then.
 */
using System;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Web.DAL;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DisplayTypes;
using ValteMex.Orion.Web.UI;

namespace ValteMex.Orion.NPM.Web.UI
{
	public class InterfaceResourceHost : ResourceHostControl, IInterfaceProvider, INodeProvider
	{
		private Interface _interface;

		public Interface Interface
		{
			get { return _interface; }
			set { _interface = value; }
		}

		#region ResourceHostControl Members

		/// <summary>
		/// Loads the containing object of the resource into the implementing ResourceHostControl object.
		/// </summary>
		public override void LoadFromRequest()
		{
            string netObjectID = this.Page.Request.QueryString["NetObject"];
            if (netObjectID == null || String.Empty == netObjectID)
                throw new InvalidOperationException("NetObject is missing from the query string.");

            try
            {
                NetObject currentNetObject = NetObjectFactory.Create(netObjectID);
                // Climbs Parent links; "I:42" stops at once, while a chain that reaches null
                // without an Interface raises InvalidOperationException, which the catch below
                // does not handle.
                while (currentNetObject != null)
                {
                    if (currentNetObject is Interface)
                    {
                        this.Interface = (Interface)currentNetObject;
                        return;
                    }
                    currentNetObject = currentNetObject.Parent;
                }
                throw new InvalidOperationException(string.Format("Could not find an Interface from NetObjectID {0}.", netObjectID));
            }
            catch (AccountLimitationException)
            {
                // An account limitation transfers the request to the error page, carrying the
                // NetObject value URL-encoded.
                this.Page.Server.Transfer(string.Format("/Orion/AccountLimitationError.aspx?NetObject={0}", Page.Server.UrlEncode(netObjectID)));
            }
        }

		#endregion

        #region INodeProvider Members

        public Node Node
        {
            get
            {
                if (this.Interface == null)
                    return null;

                // Creates a new node through the factory on every read; nothing is cached.
                return (Node) NetObjectFactory.Create(string.Format("N:{0}", this.Interface.NodeID));
            }
        }

        #endregion
    }
}
