namespace ValteMex.Orion.Voip.Data
{
    /// <summary>
    /// Describes the types of network models which can be simulated
    /// </summary>
    public enum CallPathMode
    {
        /// <summary>
        /// Every Voip Site tests to every other voip site
        /// </summary>
        FullyMeshed,

        /// <summary>
        /// One voip site is configured as the "hub" and all other sites
        /// link directly into the hub, to simulate a hub and spoke network topology.
        /// </summary>
        HubAndSpoke,

        /// <summary>
        /// A custom mesh, stored in the VoipLinks table
        /// </summary>
        Custom
    }
}
