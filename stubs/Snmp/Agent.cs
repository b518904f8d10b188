// Stand-in for the SNMP library the code calls (ValteMex.Common.Snmp), which is not in the tree:
// an SNMP agent's address and credentials.
using System.Net;

namespace ValteMex.Common.Snmp
{
	public enum AuthType { None, MD5, SHA1 }

	public enum PrivacyType { None, DES56, AES }

	public class Agent
	{
		public Agent(IPAddress address, string community)
		{
			Address = address;
			Community = community;
		}

		public IPAddress Address { get; }
		public string Community { get; }
		public int Port { get; set; }
		public short Version { get; set; }
		public AuthType AuthType { get; set; }
		public PrivacyType PrivacyType { get; set; }
		public string AuthKey { get; set; }
		public string AuthPassword { get; set; }
		public string PrivacyKey { get; set; }
		public string PrivacyPassword { get; set; }
		public string UserName { get; set; }
	}
}
