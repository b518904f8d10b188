/*
 * Plugs profile property storage for the "NetPerfMon" module into the base profile plugin, passing
 * every read and write straight to AccountProfileDAL keyed by the user name.
 */
using System.Configuration;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DAL;

namespace ValteMex.Orion.NPM.Web
{
    public class NetPerfMonProfile : BaseProfilePlugin
    {
        public override string ModuleID
        {
            get { return "NetPerfMon"; }
        }

        public override SettingsPropertyValueCollection DoGetProperties(string username, SettingsPropertyCollection props)
        {
            return AccountProfileDAL.GetProperties(username, props);
        }

        protected override void DoSetProperties(string username, SettingsPropertyValueCollection props)
        {
            AccountProfileDAL.SetProperties(username, props);
        }
    }
}
