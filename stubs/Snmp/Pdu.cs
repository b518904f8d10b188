// Stand-in for the SNMP library the code calls (ValteMex.Common.Snmp), which is not in the tree:
// requests, replies, variable bindings and the error Send raises.
using System;
using System.Collections.Generic;

namespace ValteMex.Common.Snmp
{
	public enum RequestType { GetRequest, SetRequest, GetBulkRequest, Get = GetRequest, Set = SetRequest }

	public enum ValueType { Null, Integer, OctetString, Counter32, TimeTicks }

	public class Request
	{
		public Request(RequestType requestType)
		{
			RequestType = requestType;
		}

		public RequestType RequestType { get; set; }
		public List<Instance> OIDs { get; } = new List<Instance>();
	}

	public class Response
	{
		public List<Instance> OIDs { get; } = new List<Instance>();
	}

	/// <summary>
	/// One variable binding: dotted OID without leading dot. Values read back are strings (Integer, Counter32,
	/// TimeTicks as decimal text, OctetString one char per byte), null for a missing object.
	/// </summary>
	public class Instance
	{
		public Instance(string oid)
		{
			OID = oid;
		}

		public Instance(string oid, string value, ValueType valueType)
		{
			OID = oid;
			Value = value;
			ValueType = valueType;
		}

		public string OID { get; }
		public object Value { get; set; }
		public ValueType ValueType { get; set; }
	}

	/// <summary>
	/// The agent or the SNMPv3 security layer refused the request (bad credentials, no write access, error status).
	/// </summary>
	public class SWSmtpException : Exception
	{
		public SWSmtpException(string message) : base(message)
		{
		}
	}
}
