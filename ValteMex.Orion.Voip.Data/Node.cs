/*
 * Loads monitored nodes from the Nodes table and turns their stored SNMP settings into an SNMP
 * Agent. LookupById and GetPotentialVoipSimulationNodes select the same Fields list and pass each
 * row to NodeFromReader. NodeFromReader copies a value only when it has the expected type, so NULL
 * columns leave defaults. For SNMPv3 it takes the read-write credential set when a read-write user
 * name is stored, and the read-only set otherwise. CreateSnmpAgent then chooses a community
 * string, checking the global setting first, and copies the node's settings onto the agent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;

using ValteMex.Orion.Common;
using ValteMex.Common.Snmp;

namespace ValteMex.Orion.Voip.Data
{
	public class Node
	{
		/// <summary>
		/// NodeFromReader reads every one of these columns by name, so each name it uses must stay
		/// in this list or its indexer lookup throws.
		/// </summary>
		private const string Fields = @"IP_Address, AgentPort, SNMPVersion, Community, RWCommunity, SNMPV3AuthMethod,
											SNMPV3Username, SNMPV3Context, SNMPV3PrivMethod, SNMPV3PrivKey, SNMPV3AuthKey,
											RWSNMPV3AuthMethod, RWSNMPV3Username, RWSNMPV3Context, RWSNMPV3PrivMethod, RWSNMPV3PrivKey, RWSNMPV3AuthKey,
											Caption, NodeID, Vendor";

		private int id;

		private IPAddress ipAddress;
		private int port;

		private short snmpVersion;

		private string community;
		private string rwcommunity;

		/// <summary>
		/// These SNMPv3 fields hold a single credential set, either read-write or read-only, as
		/// chosen by NodeFromReader. There are no separate read-write fields.
		/// </summary>
		private AuthType snmpV3AuthMethod;
		private string snmpV3AuthKey;

		private string snmpV3UserName;

		private string snmpV3Context;

		private PrivacyType snmpV3PrivacyType;
		private string snmpV3PrivacyKey;

		private string name;
		private string vendor;

		public int ID
		{
			get { return id; }
			set { id = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Vendor
		{
			get { return vendor; }
			set { vendor = value; }
		}

		public IPAddress IPAddress
		{
			get { return ipAddress; }
			set { ipAddress = value; }
		}

		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		public short SnmpVersion
		{
			get { return snmpVersion; }
			set { snmpVersion = value; }
		}

		public string SnmpV3UserName
		{
			get { return snmpV3UserName; }
			set { snmpV3UserName = value; }
		}

		public string SnmpV3Context
		{
			get { return snmpV3Context; }
			set { snmpV3Context = value; }
		}

		public PrivacyType SnmpV3PrivacyType
		{
			get { return snmpV3PrivacyType; }
			set { snmpV3PrivacyType = value; }
		}

		public string SnmpV3PrivacyKey
		{
			get { return snmpV3PrivacyKey; }
			set { snmpV3PrivacyKey = value; }
		}

		public string SnmpV3AuthKey
		{
			get { return snmpV3AuthKey; }
			set { snmpV3AuthKey = value; }
		}

		public AuthType SnmpV3AuthMethod
		{
			get { return snmpV3AuthMethod; }
			set { snmpV3AuthMethod = value; }
		}

		public string Community
		{
			get { return community; }
			set { community = value; }
		}

		public string RWCommunity
		{
			get { return rwcommunity; }
			set { rwcommunity = value; }
		}

		/// <summary>
		/// Returns null when no node has this ID. Only the first row read is used.
		/// </summary>
		public static Node LookupById(int nodeId)
		{
			string sql = String.Format("SELECT {0} FROM Nodes WHERE NodeID = @id", Fields);
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("id", nodeId);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					if (!reader.Read())
						return null;

					return NodeFromReader(reader);
				}
			}
		}

		/// <summary>
		/// Matching ignores case, so "aes" and "AES" both give AES. Any other text, including
		/// empty, gives None. Callers pass only strings that passed an "is string" test, so the
		/// value is never null here.
		/// </summary>
		private static PrivacyType ParsePrivacyType(string privacyType)
		{
			switch (privacyType.ToUpperInvariant())
			{
				default:
					return PrivacyType.None;
				case "DES56":
					return PrivacyType.DES56;
				case "AES":
					return PrivacyType.AES;
			}
		}

		/// <summary>
		/// "sha1" gives SHA1, and anything other than MD5 or SHA1 falls back to None.
		/// </summary>
		private static AuthType ParseAuthType(string authType)
		{
			switch (authType.ToUpperInvariant())
			{
				default:
					return AuthType.None;
				case "MD5":
					return AuthType.MD5;
				case "SHA1":
					return AuthType.SHA1;
			}
		}

		private static Node NodeFromReader(IDataReader reader)
		{
			Node newNode = new Node();

			// Each "is" test fails for DBNull, so a NULL column leaves its field at the default, 0
			// or null.
			if (reader["NodeID"] is Int32)
				newNode.id = (int)reader["NodeID"];

			if (reader["IP_Address"] is string)
				newNode.ipAddress = IPAddress.Parse((string)reader["IP_Address"]);

			// AgentPort is parsed only when it is stored as text. A non-numeric string throws
			// FormatException from Int32.Parse.
			if (reader["AgentPort"] is string)
				newNode.port = Int32.Parse((string)reader["AgentPort"]);

			// SNMPVersion is taken only when the reader returns a byte. Any other type leaves
			// version 0.
			if (reader["SNMPVersion"] is byte)
				newNode.SnmpVersion = (byte)reader["SNMPVersion"];

			if (reader["Community"] is string)
				newNode.community = (string)reader["Community"];

			if (reader["RWCommunity"] is string)
				newNode.rwcommunity = (string)reader["RWCommunity"];

			// A non-empty read-write user name selects the whole read-write SNMPv3 set. An empty
			// or NULL one selects the read-only columns, so the two sets are never mixed.
			if ((reader["RWSNMPV3Username"] is string) && ((string) reader["RWSNMPV3Username"])!=string.Empty)
			{
				if (reader["RWSNMPV3AuthMethod"] is string)
					newNode.snmpV3AuthMethod = ParseAuthType((string) reader["RWSNMPV3AuthMethod"]);

				if (reader["RWSNMPV3Username"] is string)
					newNode.snmpV3UserName = (string)reader["RWSNMPV3Username"];

				if (reader["RWSNMPV3Context"] is string)
					newNode.snmpV3Context = (string)reader["RWSNMPV3Context"];

				if (reader["RWSNMPV3PrivMethod"] is string)
					newNode.snmpV3PrivacyType = ParsePrivacyType((string)reader["RWSNMPV3PrivMethod"]);

				if (reader["RWSNMPV3PrivKey"] is string)
					newNode.snmpV3PrivacyKey = (string)reader["RWSNMPV3PrivKey"];

				if (reader["RWSNMPV3AuthKey"] is string)
					newNode.snmpV3AuthKey = (string)reader["RWSNMPV3AuthKey"];
			}
			else
			{
				if (reader["SNMPV3AuthMethod"] is string)
					newNode.snmpV3AuthMethod = ParseAuthType((string)reader["SNMPV3AuthMethod"]);

				if (reader["SNMPV3Username"] is string)
					newNode.snmpV3UserName = (string)reader["SNMPV3Username"];

				if (reader["SNMPV3Context"] is string)
					newNode.snmpV3Context = (string)reader["SNMPV3Context"];

				if (reader["SNMPV3PrivMethod"] is string)
					newNode.snmpV3PrivacyType = ParsePrivacyType((string)reader["SNMPV3PrivMethod"]);

				if (reader["SNMPV3PrivKey"] is string)
					newNode.snmpV3PrivacyKey = (string)reader["SNMPV3PrivKey"];

				if (reader["SNMPV3AuthKey"] is string)
					newNode.snmpV3AuthKey = (string)reader["SNMPV3AuthKey"];
			}

			if (reader["Caption"] is String)
				newNode.name = (string)reader["Caption"];

			if (reader["Vendor"] is String)
				newNode.vendor = (string)reader["Vendor"];

			return newNode;
		}

		/// <summary>
		/// Builds an agent with read-only community selection.
		/// </summary>
		public ValteMex.Common.Snmp.Agent CreateSnmpAgent()
		{
			return CreateSnmpAgent(false);
		}

		public ValteMex.Common.Snmp.Agent CreateSnmpAgent(bool readWrite)
		{
			// A non-empty global community string overrides both node communities. Otherwise the
			// trimmed read-write community is used only when readWrite is true and it is
			// non-empty. For example, readWrite true with RWCommunity "  " trims to empty and
			// falls back to Community.
			string community = Config.GlobalCommunityString;

			string rwcommunity = RWCommunity;
			if (rwcommunity!=null)
				rwcommunity = rwcommunity.Trim();

			if (string.IsNullOrEmpty(community))
			{
				if (string.IsNullOrEmpty(rwcommunity) || !readWrite)
					community = Community;
				else
					community = rwcommunity;
			}

			Agent agent = new Agent(IPAddress, community);
			agent.Port = Port;
			agent.Version = SnmpVersion;
			agent.AuthType = SnmpV3AuthMethod;
			agent.AuthKey = SnmpV3AuthKey;
			// The stored keys are copied into both the key and the password slots, for
			// authentication and for privacy alike.
			agent.AuthPassword = agent.AuthKey;
			agent.PrivacyKey = SnmpV3PrivacyKey;
			agent.PrivacyPassword = agent.PrivacyKey;
			agent.PrivacyType = SnmpV3PrivacyType;
			agent.UserName = SnmpV3UserName;

			return agent;
		}
		
		/// <summary>
		/// Selects nodes whose Vendor is exactly 'Cisco' and that have no VoipSimulationNodes row
		/// yet. Returns an empty list when none qualify.
		/// </summary>
		public static IList<Node> GetPotentialVoipSimulationNodes()
		{

			string sql = String.Format(@"SELECT {0} FROM Nodes
										WHERE NOT EXISTS 
											(SELECT * FROM VoipSimulationNodes AS VSN WHERE VSN.NodeID = Nodes.NodeID)
										AND Nodes.Vendor='Cisco'", Fields);



			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					List<Node> nodes = new List<Node>();
					while (reader.Read())
					{
						nodes.Add(NodeFromReader(reader));
					}
					return nodes;
				}
			}
		}
		public override string ToString()
		{
			return string.Format("Node({0}-{1})", Name, IPAddress);
		}
	}

}
