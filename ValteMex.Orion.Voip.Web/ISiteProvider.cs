/*
 * Lets an implementer supply its current Site through one read-only property.
 */
using ValteMex.Orion.Web.UI;

namespace ValteMex.Orion.Voip.Web {
    public interface ISiteProvider {
        Site Site { get; }
    }
}
