/*
 * Hosts page resources for a volume named by the NetObject query value, or reached by climbing the
 * Parent chain of the object it names, and exposes that volume's node. Node reads the loaded
 * Volume's NodeID, so it returns null until LoadFromRequest has stored a volume.
 */
using System;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DisplayTypes;
using ValteMex.Orion.Web.UI;
using ValteMex.Orion.Common;
using ValteMex.Orion.Web.DAL;

namespace ValteMex.Orion.NPM.Web.UI
{
	public class VolumeResourceHost : ResourceHostControl, IVolumeProvider, INodeProvider
	{
        private Volume _volume;

        public ValteMex.Orion.NPM.Web.Volume Volume
		{
            get { return _volume; }
            set { _volume = value; }
		}

        #region ResourceHostControl Members
        /// <summary>
        /// Loads the containing object of the resource into the implementing ResourceHostControl object.
        /// </summary>
        public override void LoadFromRequest()
        {
            string netObjectID = this.Page.Request.QueryString["NetObject"];
            // A missing or empty NetObject value throws before any lookup is made.
            if (netObjectID == null || String.Empty == netObjectID)
                throw new InvalidOperationException("NetObject is missing from the query string.");

            try
            {
                NetObject currentNetObject = NetObjectFactory.Create(netObjectID);
                // Climbs Parent links until a Volume is found; reaching null first raises
                // InvalidOperationException, which passes the AccountLimitationException catch
                // unhandled.
                while (currentNetObject != null)
                {
                    if (currentNetObject is ValteMex.Orion.NPM.Web.Volume)
                    {
                        this.Volume = (ValteMex.Orion.NPM.Web.Volume)currentNetObject;
                        return;
                    }
                    currentNetObject = currentNetObject.Parent;
                }
                throw new InvalidOperationException(string.Format("Could not find a Volume from NetObjectID {0}.", netObjectID));
            }
            catch (AccountLimitationException)
            {
                // An account limitation transfers the request to the error page, URL-encoding the
                // original NetObject value.
                this.Page.Server.Transfer(string.Format("/Orion/AccountLimitationError.aspx?NetObject={0}", Page.Server.UrlEncode(netObjectID)));
            }
        }
        #endregion

        #region INodeProvider Members

        public Node Node
        {
            get
            {
                if (this.Volume == null)
                    return null;

                // Builds an ID such as "N:12" from NodeID and asks the factory again on every
                // read.
                return (Node)NetObjectFactory.Create(string.Format("N:{0}", this.Volume.NodeID));
            }
        }

        #endregion
    }
}
