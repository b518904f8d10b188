/*
 * Static entry point that returns a new VoIPPlugin on each call; the private constructor stops the
 * factory itself from being created.
 */
using ValteMex.ConfigurationWizard.Common;

namespace ValteMex.ConfigurationWizard.Plugin.VoIP
{
    public class VoIPPluginFactory
    {
        private VoIPPluginFactory()
        {
        }

        public static IOrionConfigPlugin CreatePlugin()
        {
            return new VoIPPlugin();
        }
    }
}
