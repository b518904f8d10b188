/*
 * Describes the VoIP module to the wizard and registers its three components when it is
 * constructed. Their ids 1, 2 and 3 are the values VoIPPlugin.DoConfigure switches on, so changing
 * an id here means changing that switch too.
 */
using ValteMex.ConfigurationWizard.Common;
using ValteMex.ConfigurationWizard.Plugin.Common;

namespace ValteMex.ConfigurationWizard.Plugin.VoIP
{
    class VoIPPluginInfo : PluginInfo
    {
        public VoIPPluginInfo(int moduleId, string name, string description)
            : base(moduleId, name, description)
        {
            GetComponents().Add(new ComponentInfo(1, "VoIP Database", "Database configuration", ComponentType.Database));
            GetComponents().Add(new ComponentInfo(2, "VoIP Website", "Website configuration", ComponentType.Web));
            GetComponents().Add(new ComponentInfo(3, "ValteMex VoIP Monitor", "Service configuration", ComponentType.Service));
        }
    }
}
