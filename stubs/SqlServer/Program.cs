// Stand-in for SQL Server: listens on 127.0.0.1 and speaks TDS 7.4 as Mono's System.Data.SqlClient uses it
// (no encryption, any login, SQL batches, RPCs, attention), one thread per connection; Engine.cs runs the SQL.
// Usage: SqlServer PORT (0 picks a free port); prints "listening on 127.0.0.1:PORT" once ready.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace SqlServer
{
	static class Program
	{
		static void Main(string[] args)
		{
			var engine = new Engine();
			var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			listener.Start();
			Console.WriteLine("listening on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
			while (true)
			{
				var client = listener.AcceptTcpClient();
				new Thread(() => new Connection(client, engine).Run()) { IsBackground = true }.Start();
			}
		}
	}

	class Connection
	{
		static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };	// SQL_Latin1_General_CP1_CI_AS
		static readonly DateTime Epoch = new DateTime(1900, 1, 1);
		readonly TcpClient client;
		readonly Stream stream;
		readonly Engine engine;
		readonly Session session = new Session();
		int packetSize = 4096;

		public Connection(TcpClient client, Engine engine)
		{
			this.client = client;
			this.engine = engine;
			client.NoDelay = true;
			stream = client.GetStream();
		}

		public void Run()
		{
			try
			{
				byte type, status;
				byte[] data;
				while ((data = Receive(out type, out status)) != null)
				{
					var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
					// A reset request only clears the identity value, whereas SQL Server's
					// connection reset also restores session options, drops temporary tables and
					// clears other session state.
					if ((status & 0x18) != 0)
					{
						session.Identity = DBNull.Value;
						EnvChange(w, 18, new byte[0], new byte[0]);	// connection reset acknowledged
					}
					if (type == 0x12)
						PreLogin(w);
					else if (type == 0x10)
						Login(w, data);
					else if (type == 0x01)
					{
						int headers = BitConverter.ToInt32(data, 0);
						SqlError error;
						var results = engine.Run(session, Encoding.Unicode.GetString(data, headers, data.Length - headers), null, out error);
						Results(w, results, error, 0xFD);
						Done(w, 0xFD, (ushort)(error != null ? 2 : 0), 0, 0);
					}
					else if (type == 0x03)
						Rpc(w, data);
					else
						Done(w, 0xFD, (ushort)(type == 0x06 ? 0x20 : 0), 0, 0);	// attention is acknowledged
					Send(0x04, ((MemoryStream)w.BaseStream).ToArray());
				}
			}
			catch (Exception e)
			{
				if (!(e is IOException))
					Console.Error.WriteLine(e);
			}
			finally
			{
				client.Close();
			}
		}

		#region Packets
		byte[] Receive(out byte type, out byte status)
		{
			var message = new MemoryStream();
			var header = new byte[8];
			type = status = 0;
			for (bool first = true; ; first = false)
			{
				if (!Fill(header))
					return null;
				if (first)
				{
					type = header[0];
					status = header[1];
				}
				var body = new byte[(header[2] << 8 | header[3]) - 8];
				if (!Fill(body))
					return null;
				message.Write(body, 0, body.Length);
				if ((header[1] & 1) != 0)
					return message.ToArray();
			}
		}

		bool Fill(byte[] buffer)
		{
			for (int n = 0, read; n < buffer.Length; n += read)
				if ((read = stream.Read(buffer, n, buffer.Length - n)) == 0)
					return false;
			return true;
		}

		void Send(byte type, byte[] payload)
		{
			var packets = new MemoryStream();
			int chunk = packetSize - 8;
			for (int offset = 0, id = 1; offset == 0 || offset < payload.Length; offset += chunk, id++)
			{
				int n = Math.Min(chunk, payload.Length - offset);
				bool last = offset + n >= payload.Length;
				packets.Write(new byte[] { type, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id, 0 }, 0, 8);
				packets.Write(payload, offset, n);
			}
			stream.Write(packets.GetBuffer(), 0, (int)packets.Length);
		}
		#endregion

		#region Login
		void PreLogin(BinaryWriter w)
		{
			// Options VERSION, ENCRYPTION (not supported), INSTOPT (instance matches), MARS (off), terminator; then their data.
			byte[] options = { 0, 6, 1, 1, 2, 1, 4, 1 };
			int offset = options.Length / 2 * 5 + 1;
			for (int i = 0; i < options.Length; i += 2)
			{
				w.Write(options[i]);
				w.Write(new[] { (byte)(offset >> 8), (byte)offset, (byte)0, options[i + 1] });
				offset += options[i + 1];
			}
			w.Write((byte)0xFF);
			w.Write(new byte[] { 16, 0, 0, 1, 0, 0, 2, 0, 0 });
		}

		void Login(BinaryWriter w, byte[] data)
		{
			int requested = BitConverter.ToInt32(data, 8);
			int at = BitConverter.ToUInt16(data, 68), length = BitConverter.ToUInt16(data, 70);
			// The requested database name is only echoed back and every name reaches the same
			// single database, unlike SQL Server, which switches to that database or fails the
			// login when it does not exist.
			string database = length > 0 ? Encoding.Unicode.GetString(data, at, length * 2) : "Orion";
			EnvChange(w, 1, Text(database), Text("master"));
			EnvChange(w, 7, Collation, new byte[0]);
			var name = Text("Microsoft SQL Server");
			w.Write((byte)0xAD);
			w.Write((ushort)(9 + name.Length));
			w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
			w.Write(name);
			w.Write(new byte[] { 16, 0, 0, 1 });
			packetSize = requested >= 512 ? requested : 4096;
			EnvChange(w, 4, Text(packetSize.ToString()), Text("4096"));
			Done(w, 0xFD, 0, 0, 0);
		}

		static byte[] Text(string s)
		{
			return new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
		}

		static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
		{
			bool binary = type == 7 || type == 18;
			w.Write((byte)0xE3);
			w.Write((ushort)(1 + (binary ? 2 + newValue.Length + oldValue.Length : newValue.Length + oldValue.Length)));
			w.Write(type);
			if (binary)
				w.Write((byte)newValue.Length);
			w.Write(newValue);
			if (binary)
				w.Write((byte)oldValue.Length);
			w.Write(oldValue);
		}
		#endregion

		#region Requests
		void Rpc(BinaryWriter w, byte[] data)
		{
			SqlError error = null;
			var results = new List<Result>();
			try
			{
				var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
				r.BaseStream.Position = BitConverter.ToInt32(data, 0);
				int nameLength = r.ReadUInt16();
				string proc = nameLength == 0xFFFF ? "#" + r.ReadUInt16() : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
				r.ReadUInt16();
				var values = new List<KeyValuePair<string, object>>();
				while (r.BaseStream.Position < data.Length)
				{
					string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)).ToLowerInvariant();
					r.ReadByte();
					values.Add(new KeyValuePair<string, object>(name.StartsWith("@") ? name : "@" + name, Engine.Bind(Value(r))));
				}
				// sp_executesql (procedure id 10): the statement, the parameter declarations, then the parameters.
				if (proc == "#10" || proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
					results = engine.Run(session, (string)values[0].Value, values.Skip(2).ToDictionary(v => v.Key, v => v.Value), out error);
				else
					results = engine.Call(proc, values.ToDictionary(v => v.Key, v => v.Value), out error);
			}
			catch (Exception e)
			{
				error = new SqlError(50000, e.Message);
			}
			Results(w, results, error, 0xFF);
			w.Write((byte)0x79);
			w.Write(0);
			Done(w, 0xFE, (ushort)(error != null ? 2 : 0), 0, 0);
		}

		/// <summary>Reads one RPC parameter's TYPE_INFO and value.</summary>
		static object Value(BinaryReader r)
		{
			byte type = r.ReadByte(), scale = 0;
			int size = Array.IndexOf(new byte[] { 0x1F, 0x30, 0x34, 0, 0x38, 0, 0, 0, 0x7F }, type);
			byte[] bytes;
			if (type == 0x32 || type == 0x3B || type == 0x3E || type == 0x3D)
				bytes = r.ReadBytes(type == 0x32 ? 1 : type == 0x3B ? 4 : 8);
			else if (size >= 0)
				bytes = r.ReadBytes(size);
			else if (type == 0x6A || type == 0x6C)
			{
				r.ReadBytes(2);
				scale = r.ReadByte();
				bytes = r.ReadBytes(r.ReadByte());
			}
			else if (type == 0xE7 || type == 0xEF || type == 0xA7 || type == 0xAF || type == 0xA5 || type == 0xAD)
			{
				int max = r.ReadUInt16();
				if (type != 0xA5 && type != 0xAD)
					r.ReadBytes(5);
				int n = max == 0xFFFF ? 0 : r.ReadUInt16();
				bytes = max == 0xFFFF ? Plp(r) : n == 0xFFFF ? null : r.ReadBytes(n);
			}
			else if (type == 0x63 || type == 0x23 || type == 0x22)
			{
				r.ReadInt32();
				if (type != 0x22)
					r.ReadBytes(5);
				int n = r.ReadInt32();
				bytes = n < 0 ? null : r.ReadBytes(n);
			}
			else if (type == 0x26 || type == 0x68 || type == 0x6D || type == 0x6F || type == 0x24)
			{
				r.ReadByte();
				bytes = r.ReadBytes(r.ReadByte());
			}
			else
				throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
			if (bytes == null || (bytes.Length == 0 && type != 0xE7 && type != 0xA7 && type != 0xEF && type != 0xAF && type != 0x63 && type != 0x23))
				return DBNull.Value;
			switch (type)
			{
				case 0x68:
				case 0x32:
					return bytes[0] != 0;
				case 0x6D:
				case 0x3B:
				case 0x3E:
					return bytes.Length == 4 ? BitConverter.ToSingle(bytes, 0) : BitConverter.ToDouble(bytes, 0);
				case 0x6F:
				case 0x3D:
					return bytes.Length == 4 ? Epoch.AddDays(BitConverter.ToUInt16(bytes, 0)).AddMinutes(BitConverter.ToUInt16(bytes, 2))
						: Epoch.AddDays(BitConverter.ToInt32(bytes, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(bytes, 4) * 10 / 3.0));
				case 0x24:
					return new Guid(bytes);
				case 0x6A:
				case 0x6C:
					var n = new BigInteger(bytes.Skip(1).Concat(new byte[] { 0 }).ToArray()) * (bytes[0] == 1 ? 1 : -1);
					return scale == 0 ? (object)(long)n : (double)n / Math.Pow(10, scale);
				case 0xE7:
				case 0xEF:
				case 0x63:
					return Encoding.Unicode.GetString(bytes);
				case 0xA7:
				case 0xAF:
				case 0x23:
					return Encoding.Latin1.GetString(bytes);
				case 0xA5:
				case 0xAD:
				case 0x22:
					return bytes;
				default:
					long v = 0;
					for (int i = bytes.Length - 1; i >= 0; i--)
						v = v << 8 | bytes[i];
					return bytes.Length == 8 ? v : bytes.Length == 4 ? (int)v : bytes.Length == 2 ? (short)v : v;
			}
		}

		static byte[] Plp(BinaryReader r)
		{
			if (r.ReadUInt64() == ulong.MaxValue)
				return null;
			var bytes = new MemoryStream();
			for (int n; (n = r.ReadInt32()) != 0; )
				bytes.Write(r.ReadBytes(n), 0, n);
			return bytes.ToArray();
		}
		#endregion

		#region Results
		/// <summary>Row sets and counts, each closed by DONE (DONEINPROC inside an RPC), then the error if any.</summary>
		static void Results(BinaryWriter w, List<Result> results, SqlError error, byte done)
		{
			foreach (var result in results)
			{
				if (result.Columns != null)
					Rows(w, result);
				Done(w, done, (ushort)(result.Columns == null && result.Command != 0xC6 ? 0x11 : 0x01), result.Command, result.Count);
			}
			if (error != null)
			{
				var message = Encoding.Unicode.GetBytes(error.Message);
				var server = Text("127.0.0.1");
				w.Write((byte)0xAA);
				w.Write((ushort)(4 + 1 + 1 + 2 + message.Length + server.Length + 1 + 4));
				w.Write(error.Number);
				w.Write(new byte[] { 1, 16 });
				w.Write((ushort)(message.Length / 2));
				w.Write(message);
				w.Write(server);
				w.Write((byte)0);
				w.Write(1);
			}
		}

		static void Done(BinaryWriter w, byte token, ushort status, ushort command, long count)
		{
			w.Write(token);
			w.Write(status);
			w.Write(command);
			w.Write(count);
		}

		static readonly int[] Sizes = { 4, 2, 1, 8, 1, 4, 8, 8, 0, 16, 17 };	// bytes per value, in SqlType order
		static readonly byte[] Types = { 0x26, 0x26, 0x26, 0x26, 0x68, 0x6D, 0x6D, 0x6F, 0xE7, 0x24, 0x6C };

		static void Rows(BinaryWriter w, Result result)
		{
			w.Write((byte)0x81);
			w.Write((ushort)result.Columns.Count);
			foreach (var c in result.Columns)
			{
				w.Write(0);
				w.Write((ushort)1);	// nullable
				w.Write(Types[(int)c.Type]);
				if (c.Type == SqlType.NVarChar)
				{
					// Text columns are always described as 8000 bytes with one fixed collation,
					// unlike SQL Server, which sends each column's declared length and collation.
					w.Write((ushort)8000);
					w.Write(Collation);
				}
				else
					w.Write((byte)Sizes[(int)c.Type]);
				if (c.Type == SqlType.Numeric)
					w.Write(new byte[] { 38, c.Scale });
				w.Write(Text(c.Name));
			}
			foreach (var row in result.Rows)
			{
				w.Write((byte)0xD1);
				for (int i = 0; i < row.Length; i++)
					Write(w, result.Columns[i], row[i]);
			}
		}

		static void Write(BinaryWriter w, Column c, object v)
		{
			if (v == null || v is DBNull)
			{
				if (c.Type == SqlType.NVarChar)
					w.Write((ushort)0xFFFF);
				else
					w.Write((byte)0);
				return;
			}
			var inv = System.Globalization.CultureInfo.InvariantCulture;
			if (c.Type != SqlType.NVarChar)
				w.Write((byte)Sizes[(int)c.Type]);
			switch (c.Type)
			{
				case SqlType.Int:
					w.Write(Convert.ToInt32(v, inv));
					break;
				case SqlType.SmallInt:
					w.Write(Convert.ToInt16(v, inv));
					break;
				case SqlType.TinyInt:
					w.Write(Convert.ToByte(v, inv));
					break;
				case SqlType.BigInt:
					w.Write(Convert.ToInt64(v, inv));
					break;
				case SqlType.Bit:
					w.Write((byte)(Convert.ToInt64(v, inv) != 0 ? 1 : 0));
					break;
				case SqlType.Real:
					w.Write(Convert.ToSingle(v, inv));
					break;
				case SqlType.Float:
					w.Write(Convert.ToDouble(v, inv));
					break;
				case SqlType.DateTime:
					var d = DateTime.Parse(Convert.ToString(v, inv), inv);
					w.Write((d.Date - Epoch).Days);
					w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
					break;
				case SqlType.Guid:
					w.Write(Guid.Parse(v.ToString()).ToByteArray());
					break;
				case SqlType.Numeric:
					var n = new BigInteger(Convert.ToDecimal(v, inv) * (decimal)Math.Pow(10, c.Scale));
					w.Write((byte)(n.Sign < 0 ? 0 : 1));
					var magnitude = BigInteger.Abs(n).ToByteArray();
					w.Write(magnitude.Concat(new byte[16]).Take(16).ToArray());
					break;
				default:
					var s = Encoding.Unicode.GetBytes(v is double ? ((double)v).ToString("R", inv) : Convert.ToString(v, inv));
					w.Write((ushort)s.Length);
					w.Write(s);
					break;
			}
		}
		#endregion
	}
}
