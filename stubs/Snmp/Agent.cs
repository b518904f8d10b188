// Stand-in for the SNMP library the code calls (ValteMex.Common.Snmp), which is not in the tree:
// an SNMP agent's address and credentials; Send hands each request to Debian's net-snmp tools
// (package snmp: snmpget, snmpset, snmpbulkget, snmpgetnext).
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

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
		public int MaxReps { get; set; } = 10;

		private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

		/// <summary>
		/// Sends the request and waits for the reply (GETBULK goes as GETNEXT under v1). No answer raises
		/// TimeoutException; a refusal (v3 credentials, error status) raises SWSmtpException. A missing object
		/// comes back as ValueType.Null (v2c, v3) or is left out (v1).
		/// </summary>
		public Response Send(Request request)
		{
			bool set = request.RequestType == RequestType.SetRequest;
			string tool = set ? "snmpset" : request.RequestType == RequestType.GetRequest ? "snmpget" : Version == 1 ? "snmpgetnext" : "snmpbulkget";
			StringBuilder args = new StringBuilder("-On -Oe -Ox -t 2 -r 1 ");
			if (tool == "snmpbulkget")
				args.Append("-Cn0 -Cr").Append(MaxReps).Append(' ');
			if (Version == 3)
			{
				args.Append("-v3 -u ").Append(Quote(UserName)).Append(" -l ");
				if (AuthType == AuthType.None)
					args.Append("noAuthNoPriv");
				else
				{
					args.Append(PrivacyType == PrivacyType.None ? "authNoPriv" : "authPriv");
					args.Append(AuthType == AuthType.MD5 ? " -a MD5 -A " : " -a SHA -A ").Append(Quote(AuthPassword ?? AuthKey));
					if (PrivacyType != PrivacyType.None)
						args.Append(PrivacyType == PrivacyType.AES ? " -x AES -X " : " -x DES -X ").Append(Quote(PrivacyPassword ?? PrivacyKey));
				}
			}
			else
				args.Append(Version == 1 ? "-v1 -c " : "-v2c -c ").Append(Quote(Community));
			args.Append(Address.AddressFamily == AddressFamily.InterNetworkV6 ? " udp6:[" + Address + "]:" : " udp:" + Address + ":");
			args.Append(Port == 0 ? 161 : Port);
			foreach (Instance instance in request.OIDs)
			{
				args.Append(' ').Append(instance.OID);
				if (!set)
					continue;
				if (instance.ValueType == ValueType.OctetString)
				{
					byte[] bytes = instance.Value as byte[] ?? Latin1.GetBytes(Convert.ToString(instance.Value));
					args.Append(" x ").Append(bytes.Length == 0 ? "\"\"" : BitConverter.ToString(bytes).Replace("-", ""));
				}
				else
					args.Append(instance.ValueType == ValueType.TimeTicks ? " t " : " i ").Append(instance.Value);
			}

			ProcessStartInfo start = new ProcessStartInfo(tool, args.ToString());
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			using (Process process = Process.Start(start))
			{
				var error = process.StandardError.ReadToEndAsync();
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				if (process.ExitCode != 0)
				{
					if (error.Result.Contains("Timeout"))
						throw new TimeoutException(error.Result.Trim());
					// under v1 a missing object is an error (noSuchName); snmpget sends the rest again
					if (set || !error.Result.Contains("(noSuchName)"))
						throw new SWSmtpException(error.Result.Trim());
				}
				return Parse(output);
			}
		}

		private static Response Parse(string output)
		{
			Response response = new Response();
			// each binding starts with its numeric OID; a value in hex may run on over further lines
			foreach (string line in Regex.Split(output.Trim(), @"\n(?=\.\d)"))
			{
				Match match = Regex.Match(line, @"^\.([\d.]+) = (?:([\w-]+): )?(.*)$", RegexOptions.Singleline);
				if (!match.Success || match.Groups[3].Value.StartsWith("No more variables"))
					continue;
				Instance instance = new Instance(match.Groups[1].Value);
				string text = match.Groups[3].Value;
				switch (match.Groups[2].Value)
				{
					case "":
						// an empty string, or No Such Object / Instance
						instance.ValueType = text == "\"\"" ? ValueType.OctetString : ValueType.Null;
						instance.Value = text == "\"\"" ? "" : null;
						break;
					case "Hex-STRING":
					case "STRING":
						MatchCollection hex = Regex.Matches(text, "[0-9A-F]{2}");
						byte[] bytes = new byte[hex.Count];
						for (int i = 0; i < bytes.Length; i++)
							bytes[i] = Convert.ToByte(hex[i].Value, 16);
						instance.Value = Latin1.GetString(bytes);
						instance.ValueType = ValueType.OctetString;
						break;
					default:
						// Timeticks: (123) 0:00:01.23
						instance.Value = Regex.Match(text, @"-?\d+").Value;
						instance.ValueType = match.Groups[2].Value == "Counter32" ? ValueType.Counter32 : match.Groups[2].Value == "Timeticks" ? ValueType.TimeTicks : ValueType.Integer;
						break;
				}
				response.OIDs.Add(instance);
			}
			return response;
		}

		private static string Quote(string text)
		{
			return "\"" + (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}
	}
}
