using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using ValteMex.Common.Snmp;

namespace VoipMonitor.Tests
{
	/// <summary>
	/// Starts the router stand-ins (stubs/Router/start.sh: source 127.0.0.1, destination 127.0.0.2) on a
	/// temporary state folder and a free port, in a process group of their own.
	/// </summary>
	public sealed class RouterFixture : IDisposable
	{
		/// <summary>
		/// Static and picked once at type initialization, so every fixture instance and every test
		/// that reads it shares one port.
		/// </summary>
		public static readonly string Port = FreePort();
		private readonly string dir = Path.Combine(Path.GetTempPath(), "routers-" + Guid.NewGuid().ToString("N"));
		private readonly Process routers;

		public RouterFixture()
		{
			// setsid gives the script a process group of its own whose id Dispose takes to be
			// routers.Id, so one negative-id kill reaches the script and all its children. The
			// arguments are the state folder, then the port.
			routers = Process.Start(new ProcessStartInfo("setsid", "sh \"" + Path.Combine(DatabaseFixture.Root, "stubs/Router/start.sh") + "\" \"" + dir + "\" " + Port) { UseShellExecute = false });
			try
			{
				// Each address gets up to 41 tries, with 40 pauses of 250 ms between them, so
				// about ten seconds plus request timeouts, before the constructor gives up.
				foreach (string ip in new[] { "127.0.0.1", "127.0.0.2" })
					for (int tries = 0; !Answers(ip); tries++)
						if (tries == 40)
							throw new InvalidOperationException("The router stand-in on " + ip + " did not start.");
						else
							Thread.Sleep(250);
			}
			catch
			{
				// A throwing constructor leaves no object for anyone else to dispose, so the
				// process group and the folder are released here before the exception is rethrown.
				Dispose();
				throw;
			}
		}

		/// <summary>Writes objects into a router's state file: dotted OID, type (integer, counter, gauge), number, ...</summary>
		public void Set(string ip, params object[] objects)
		{
			Dictionary<string, string> state = State(ip);
			// Objects come in triples of OID, type and value. For example, ("1.2.3", "counter", 9)
			// stores "1.2.3" as ["counter", 9] and overwrites any earlier entry for that OID. The
			// value is written unquoted, so it has to be a number for the file to stay valid JSON.
			for (int i = 0; i < objects.Length; i += 3)
				state[(string)objects[i]] = string.Format("[\"{0}\", {1}]", objects[i + 1], objects[i + 2]);
			File.WriteAllText(StateFile(ip), "{" + string.Join(",\n", state.Select(o => "\"" + o.Key + "\": " + o.Value)) + "}");
		}

		/// <summary>A router's objects: dotted OID to its JSON [type, value] text.</summary>
		public Dictionary<string, string> State(string ip)
		{
			// Only keys made of digits and dots, with bracketed values that hold no inner ']', are
			// picked up. Whitespace is stripped from each value, so it compares as ["counter",9].
			// A key that appears twice makes ToDictionary throw.
			return Regex.Matches(File.ReadAllText(StateFile(ip)), @"""([\d.]+)""\s*:\s*(\[[^\]]*\])").Cast<Match>()
				.ToDictionary(m => m.Groups[1].Value, m => Regex.Replace(m.Groups[2].Value, @"\s+", ""));
		}

		private string StateFile(string ip)
		{
			return Path.Combine(dir, ip, "state.json");
		}

		private static string FreePort()
		{
			// Binding to port 0 lets the system choose a free port. The socket is closed again
			// before the script binds that port.
			using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				return ((IPEndPoint)udp.Client.LocalEndPoint).Port.ToString();
		}

		private static bool Answers(string ip)
		{
			Request request = new Request(RequestType.GetRequest);
			request.OIDs.Add(new Instance("1.3.6.1.2.1.1.4.0"));
			try
			{
				// True only when the reply carries exactly one object. A timeout means the agent
				// is not up yet; any other exception leaves the constructor through the catch
				// above.
				return new Agent(IPAddress.Parse(ip), "public") { Port = int.Parse(Port), Version = 2 }.Send(request).OIDs.Count == 1;
			}
			catch (TimeoutException)
			{
				return false;
			}
		}

		public void Dispose()
		{
			// "-- -id" sends TERM to the whole group. The code waits for kill itself, then up to 5
			// s for the script, then deletes the state folder recursively.
			Process.Start("kill", "-TERM -- -" + routers.Id).WaitForExit();
			routers.WaitForExit(5000);
			Directory.Delete(dir, true);
		}
	}
}
