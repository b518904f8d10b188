/*
 * Lets an implementer supply its current CallPath through one read-only property.
 */
using System.Web;
using ValteMex.Orion.Voip.Web;

namespace ValteMex.Orion.Voip.Web {
    public interface ICallPathProvider
    {
        CallPath CallPath
        {
            get;
        }
    }
}
