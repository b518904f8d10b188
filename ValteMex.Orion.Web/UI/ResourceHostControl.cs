using System;
using System.Web.UI;

namespace ValteMex.Orion.Web.UI
{
	/// <summary>
	/// Holds the resources of a view and gives them the object the page shows (the NetObject query
	/// string parameter) through the provider interfaces it implements.
	/// </summary>
	public abstract class ResourceHostControl : Control
	{
		public abstract void LoadFromRequest();

		protected NetObject GetNetObjectFromRequest()
		{
			string netObjectId = Page.Request.QueryString["NetObject"];
			if (string.IsNullOrEmpty(netObjectId))
				throw new InvalidOperationException("NetObject is missing from the query string.");

			try
			{
				return NetObjectFactory.Create(netObjectId);
			}
			catch (AccountLimitationException)
			{
				// Encoded: Mono's Server.Transfer refuses a path holding ':'.
				Page.Server.Transfer(string.Format("/Orion/AccountLimitationError.aspx?NetObject={0}", Page.Server.UrlEncode(netObjectId)));
				return null;
			}
		}
	}
}
