namespace ValteMex.Orion.Voip.BusinessLayer
{
	/// <summary>
	/// The VoIP business layer that a VoIP engine serves.
	/// </summary>
	public interface IVoipBusinessLayer
	{
	}

	/// <summary>
	/// Client side of the business layer of the VoIP engine on a given server and port.
	/// </summary>
	public class VoipBusinessLayerProxy : IVoipBusinessLayer
	{
		public VoipBusinessLayerProxy(string server, int port)
		{
			Server = server;
			Port = port;
		}

		public string Server { get; private set; }
		public int Port { get; private set; }
	}
}
