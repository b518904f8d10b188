// Stand-in for SQL Server: runs the T-SQL that this code base sends on one shared SQLite database
// (Microsoft.Data.Sqlite), after light rewriting, and keeps the SQL Server column types of every table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServer
{
	enum SqlType { Int, SmallInt, TinyInt, BigInt, Bit, Real, Float, DateTime, NVarChar, Guid, Numeric }

	class Column
	{
		public string Name;
		public SqlType Type;
		public byte Scale;
	}

	/// <summary>What one statement gives back: a row set (Columns set) or a count of affected rows.</summary>
	class Result
	{
		public List<Column> Columns;
		public List<object[]> Rows = new List<object[]>();
		public long Count;
		public ushort Command;
	}

	/// <summary>Per-connection state: the last identity value this connection generated.</summary>
	class Session
	{
		public object Identity = DBNull.Value;
	}

	/// <summary>An error reported to the client as an ERROR token.</summary>
	class SqlError : Exception
	{
		public readonly int Number;
		public SqlError(int number, string message) : base(message) { Number = number; }
	}

	struct Tok
	{
		public char Kind;	// W word, S string, N number, P @param, V @@variable, O operator
		public string Text;
		public Tok(char kind, string text) { Kind = kind; Text = text; }
		public bool Is(string word) { return Kind == 'W' && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
	}

	class Engine
	{
		const string Version = "Microsoft SQL Server stand-in on SQLite";
		const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
		const string Now = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
		static readonly string[] Starters = { "SELECT", "INSERT", "UPDATE", "DELETE", "IF", "ELSE", "CREATE", "SET" };
		static readonly string[] TextTypes = { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "sysname", "uniqueidentifier" };
		static readonly Dictionary<string, int> XTypes = new Dictionary<string, int>
		{
			{ "text", 35 }, { "uniqueidentifier", 36 }, { "tinyint", 48 }, { "smallint", 52 }, { "int", 56 }, { "real", 59 },
			{ "datetime", 61 }, { "float", 62 }, { "ntext", 99 }, { "bit", 104 }, { "decimal", 106 }, { "numeric", 108 },
			{ "bigint", 127 }, { "varchar", 167 }, { "char", 175 }, { "nvarchar", 231 }, { "nchar", 239 }
		};

		/// <summary>
		/// The database lives only in memory for the life of the process, so every table and row is
		/// gone when it exits, unlike SQL Server, which keeps its databases on disk.
		/// </summary>
		readonly SqliteConnection db = new SqliteConnection("Data Source=:memory:");
		readonly HashSet<string> identityTables = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, long> identCurrent = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
		Session session;
		Dictionary<string, object> args;

		public Engine()
		{
			db.Open();
			// SQL Server's default collation: case-insensitive, trailing spaces ignored.
			db.CreateCollation("SQLSERVER", (a, b) => string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
			Execute(@"CREATE TABLE sysobjects (id int, name nvarchar(128) COLLATE SQLSERVER, xtype char(2));
				CREATE TABLE syscolumns (id int, name nvarchar(128) COLLATE SQLSERVER, xtype tinyint, colid smallint, length smallint);
				CREATE TABLE systypes (name nvarchar(128) COLLATE SQLSERVER, xtype tinyint, collation nvarchar(128));
				CREATE VIEW INFORMATION_SCHEMA_TABLES AS SELECT 'Orion' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
					'BASE TABLE' AS TABLE_TYPE FROM sysobjects WHERE xtype = 'U'");
			foreach (var t in XTypes)
				Execute("INSERT INTO systypes VALUES ('" + t.Key + "', " + t.Value + ", "
					+ (Array.IndexOf(TextTypes, t.Key) >= 0 && t.Key != "uniqueidentifier" ? "'SQL_Latin1_General_CP1_CI_AS'" : "NULL") + ")");
		}

		/// <summary>Runs a batch; results before a failure are kept, the failure goes to error.</summary>
		public List<Result> Run(Session s, string sql, Dictionary<string, object> parameters, out SqlError error)
		{
			var results = new List<Result>();
			error = null;
			// One lock runs every batch and procedure call from all connections one at a time,
			// whereas SQL Server runs sessions concurrently.
			lock (this)
			{
				session = s;
				args = parameters;
				try
				{
					var statements = Split(Lex(sql));
					for (int i = 0; i < statements.Count; )
						Run(statements, ref i, true, results);
				}
				catch (Exception e)
				{
					// Any failure raised by SQLite is reported as number 50000 with SQLite's
					// message, not the number SQL Server would give for the same failure.
					error = e as SqlError ?? new SqlError(50000, e.Message);
				}
			}
			return results;
		}

		/// <summary>Runs a stored procedure called by name (only sp_spaceused exists).</summary>
		public List<Result> Call(string name, Dictionary<string, object> parameters, out SqlError error)
		{
			error = null;
			lock (this)
			{
				try
				{
					// sp_spaceused is the only procedure; any other name, including SQL Server's
					// other system procedures, gives error 2812.
					if (!name.Trim('[', ']').EndsWith("sp_spaceused", StringComparison.OrdinalIgnoreCase))
						throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
					object table;
					return SpaceUsed(parameters.TryGetValue("@objname", out table) ? table as string : null);
				}
				catch (Exception e)
				{
					error = e as SqlError ?? new SqlError(50000, e.Message);
					return new List<Result>();
				}
			}
		}

		#region Lexing and splitting
		static List<Tok> Lex(string sql)
		{
			var list = new List<Tok>();
			for (int i = 0; i < sql.Length; )
			{
				char c = sql[i], d = i + 1 < sql.Length ? sql[i + 1] : '\0';
				int s = i;
				if (char.IsWhiteSpace(c))
					i++;
				else if (c == '-' && d == '-')
					i = After(sql, "\n", i);
				else if (c == '/' && d == '*')
					i = After(sql, "*/", i + 2);
				else if (c == '\'' || ((c == 'N' || c == 'n') && d == '\''))
				{
					s = i = c == '\'' ? i : i + 1;
					for (i++; i < sql.Length; i++)
						if (sql[i] == '\'' && (++i >= sql.Length || sql[i] != '\''))
							break;
					list.Add(new Tok('S', sql.Substring(s, i - s)));
				}
				else if (c == '[' || c == '"')
				{
					i = After(sql, c == '[' ? "]" : "\"", i + 1);
					list.Add(new Tok('W', sql.Substring(s, i - s)));
				}
				else if (char.IsDigit(c) || (c == '.' && char.IsDigit(d)))
				{
					while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
						i++;
					list.Add(new Tok('N', sql.Substring(s, i - s)));
				}
				else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
				{
					for (i++; i < sql.Length && (char.IsLetterOrDigit(sql[i]) || "_@#$".IndexOf(sql[i]) >= 0); i++) { }
					string w = sql.Substring(s, i - s);
					list.Add(new Tok(w.StartsWith("@@") ? 'V' : w[0] == '@' ? 'P' : 'W', w));
				}
				else
				{
					i += Array.IndexOf(new[] { "<=", ">=", "<>", "!=", "||", "!<", "!>" }, "" + c + d) >= 0 ? 2 : 1;
					list.Add(new Tok('O', sql.Substring(s, i - s)));
				}
			}
			return list;
		}

		static int After(string sql, string end, int from)
		{
			int at = sql.IndexOf(end, from, StringComparison.Ordinal);
			return at < 0 ? sql.Length : at + end.Length;
		}

		/// <summary>Splits a batch without semicolons at the statement keywords outside parentheses;
		/// IF (with its condition) and ELSE stand as statements of their own.</summary>
		static List<List<Tok>> Split(List<Tok> toks)
		{
			var statements = new List<List<Tok>>();
			List<Tok> cur = null;
			int depth = 0, cases = 0;
			foreach (var t in toks)
			{
				if (t.Text == ";" && depth == 0)
				{
					cur = null;
					continue;
				}
				bool starts = depth == 0 && cases == 0 && t.Kind == 'W' && Starters.Any(t.Is);
				if (starts && cur != null && cur.Count > 0)
				{
					var prev = cur[cur.Count - 1];
					if ((t.Is("SELECT") && (prev.Is("UNION") || prev.Is("ALL") || prev.Is("EXCEPT") || prev.Is("INTERSECT")
						|| (cur[0].Is("INSERT") && !cur.Any(x => x.Is("VALUES"))))) || (t.Is("SET") && cur[0].Is("UPDATE")))
						starts = false;
				}
				if (starts || cur == null || (cur.Count == 1 && cur[0].Is("ELSE")))
					statements.Add(cur = new List<Tok>());
				cur.Add(t);
				if (t.Text == "(")
					depth++;
				else if (t.Text == ")")
					depth--;
				else if (t.Is("CASE"))
					cases++;
				else if (t.Is("END") && cases > 0)
					cases--;
			}
			return statements;
		}

		static string Join(IEnumerable<Tok> toks)
		{
			return string.Join(" ", toks.Select(t => t.Text));
		}

		static string Name(Tok t)
		{
			return t.Text.Trim('[', ']', '"');
		}
		#endregion

		#region Running statements
		void Run(List<List<Tok>> statements, ref int i, bool live, List<Result> results)
		{
			// SET statements are skipped without effect, so options such as SET NOCOUNT ON change
			// nothing here, unlike SQL Server, where they alter what later statements send back.
			var s = statements[i++];
			if (s[0].Is("IF"))
			{
				// IF <condition> <statement> [ELSE <statement>]: only the branch taken runs and counts.
				bool cond = live && Convert.ToInt64(Query("SELECT " + Rewrite(s.Skip(1).ToList())).Rows[0][0]) != 0;
				if (i < statements.Count)
					Run(statements, ref i, live && cond, results);
				if (i < statements.Count && statements[i][0].Is("ELSE"))
				{
					i++;
					if (i < statements.Count)
						Run(statements, ref i, live && !cond, results);
				}
			}
			else if (live && !s[0].Is("SET") && !s[0].Is("ELSE"))
				results.Add(Statement(s));
		}

		Result Statement(List<Tok> s)
		{
			object id;
			int end;
			if (s[0].Is("CREATE") && s[1].Is("TABLE"))
				return CreateTable(s);
			// SCOPE_IDENTITY() and @@IDENTITY both give the same per-connection value here, while
			// SQL Server tells them apart when triggers or nested scopes insert rows.
			if (s[0].Is("SELECT") && Identity(s, 1, out id, out end) && end == s.Count)
				return new Result { Columns = new List<Column> { new Column { Name = "", Type = SqlType.Numeric } }, Rows = { new[] { id } } };
			if (s[0].Is("SELECT"))
				return Query(Rewrite(AliasEquals(s)));
			var r = new Result { Count = Execute(Rewrite(s)) };
			r.Command = (ushort)(s[0].Is("INSERT") ? 0xC3 : s[0].Is("DELETE") ? 0xC4 : s[0].Is("UPDATE") ? 0xC5 : 0xC6);
			if (s[0].Is("INSERT") && r.Count > 0)
			{
				string table = Name(s[1].Is("INTO") ? s[2] : s[1]);
				if (identityTables.Contains(table))
					session.Identity = identCurrent[table] = (long)Query("SELECT last_insert_rowid()").Rows[0][0];
			}
			return r;
		}

		/// <summary>SCOPE_IDENTITY(), @@IDENTITY or IDENT_CURRENT('table') at position i.</summary>
		bool Identity(List<Tok> s, int i, out object value, out int end)
		{
			value = DBNull.Value;
			end = i;
			if (i >= s.Count)
				return false;
			if (s[i].Kind == 'V' && s[i].Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase))
				end = i + 1;
			else if (s[i].Is("SCOPE_IDENTITY") && i + 2 < s.Count && s[i + 2].Text == ")")
				end = i + 3;
			else if (s[i].Is("IDENT_CURRENT") && i + 3 < s.Count && s[i + 2].Kind == 'S')
			{
				long v;
				end = i + 4;
				// IDENT_CURRENT gives NULL for a table that has had no insert since the engine
				// started, where SQL Server returns the table's seed.
				value = identCurrent.TryGetValue(s[i + 2].Text.Trim('\''), out v) ? (object)v : DBNull.Value;
				return true;
			}
			else
				return false;
			value = session.Identity;
			return true;
		}

		/// <summary>T-SQL to SQLite: GETDATE, identity functions, @@VERSION, TOP, string '+', INSERT without INTO,
		/// INFORMATION_SCHEMA, parameter names in lower case (they are matched without regard to case).</summary>
		string Rewrite(List<Tok> s)
		{
			var o = new List<string>();
			string limit = null;
			int depth = 0;
			for (int i = 0; i < s.Count; i++)
			{
				var t = s[i];
				object id;
				int end;
				if (Identity(s, i, out id, out end))
				{
					o.Add(id is DBNull ? "NULL" : id.ToString());
					i = end - 1;
				}
				else if (t.Is("GETDATE") && i + 2 < s.Count && s[i + 2].Text == ")")
				{
					o.Add(Now);
					i += 2;
				}
				else if (t.Kind == 'V' && t.Text.Equals("@@VERSION", StringComparison.OrdinalIgnoreCase))
					o.Add("'" + Version + " " + SqliteVersion() + "'");
				else if (t.Kind == 'P')
					o.Add(t.Text.ToLowerInvariant());
				else if (t.Text == "+" && (s[i - 1].Kind == 'S' || s[i + 1].Kind == 'S'))
					o.Add("||");
				else if (t.Is("TOP") && depth == 0 && i > 0 && (s[i - 1].Is("SELECT") || s[i - 1].Is("DISTINCT")))
					limit = s[++i].Text;
				else if (t.Is("INFORMATION_SCHEMA") && i + 2 < s.Count && s[i + 1].Text == ".")
				{
					o.Add("INFORMATION_SCHEMA_" + Name(s[i + 2]));
					i += 2;
				}
				else
				{
					o.Add(t.Text);
					if (t.Is("INSERT") && i + 1 < s.Count && !s[i + 1].Is("INTO"))
						o.Add("INTO");
					depth += t.Text == "(" ? 1 : t.Text == ")" ? -1 : 0;
				}
			}
			if (limit != null)
				o.Add("LIMIT " + limit);
			return string.Join(" ", o);
		}

		/// <summary>Select items written "alias = expression" become "expression AS alias".</summary>
		static List<Tok> AliasEquals(List<Tok> s)
		{
			var r = new List<Tok>();
			Tok? alias = null;
			bool itemStart = true;
			int depth = 0;
			for (int i = 0; i < s.Count; i++)
			{
				var t = s[i];
				if (depth == 0 && (t.Text == "," || t.Is("FROM")))
				{
					if (alias != null)
						r.AddRange(new[] { new Tok('W', "AS"), alias.Value });
					alias = null;
					if (t.Is("FROM"))
					{
						r.AddRange(s.Skip(i));
						return r;
					}
				}
				else if (i > 0 && itemStart && t.Kind == 'W' && i + 1 < s.Count && s[i + 1].Text == "=")
				{
					alias = t;
					i++;
					itemStart = false;
					continue;
				}
				depth += t.Text == "(" ? 1 : t.Text == ")" ? -1 : 0;
				itemStart = i == 0 || (depth == 0 && t.Text == ",");
				r.Add(t);
			}
			if (alias != null)
				r.AddRange(new[] { new Tok('W', "AS"), alias.Value });
			return r;
		}

		Result CreateTable(List<Tok> s)
		{
			int open = s.FindIndex(t => t.Text == "(");
			string table = Name(s[open - 1]);
			var items = new List<List<Tok>> { new List<Tok>() };
			for (int i = open + 1, depth = 0; i < s.Count && !(depth == 0 && s[i].Text == ")"); i++)
			{
				if (depth == 0 && s[i].Text == ",")
					items.Add(new List<Tok>());
				else if (!s[i].Is("CLUSTERED") && !s[i].Is("NONCLUSTERED"))
					items[items.Count - 1].Add(s[i]);
				depth += s[i].Text == "(" ? 1 : s[i].Text == ")" ? -1 : 0;
			}
			var defs = new List<string>();
			var columns = new List<string>();
			foreach (var item in items)
			{
				if (new[] { "CONSTRAINT", "PRIMARY", "UNIQUE", "FOREIGN", "CHECK" }.Any(item[0].Is))
				{
					defs.Add(Join(item));
					continue;
				}
				string type = Name(item[1]).ToLowerInvariant(), size = "";
				int k = 2;
				if (k < item.Count && item[k].Text == "(")
				{
					for (k++; item[k].Text != ")"; k++)
						size += item[k].Text;
					k++;
				}
				var rest = item.Skip(k).ToList();
				string decl;
				if (rest.Any(t => t.Is("IDENTITY")))
				{
					identityTables.Add(table);
					// The seed and increment of IDENTITY are dropped, so SQLite numbers an empty
					// table's rows from 1 up by 1, while SQL Server honours IDENTITY(seed,
					// increment).
					decl = "integer PRIMARY KEY AUTOINCREMENT";
				}
				else
				{
					// The declared type is kept (SQLite reports it back for each result column), and character
					// columns get SQL Server's comparison rules.
					decl = size == "" || size.Equals("max", StringComparison.OrdinalIgnoreCase) ? type : type + "(" + size + ")";
					if (TextTypes.Contains(type))
						decl += " COLLATE SQLSERVER";
					decl += " " + Rewrite(rest);
				}
				defs.Add(item[0].Text + " " + decl);
				int length;
				columns.Add("(@id, '" + Name(item[0]) + "', " + (XTypes.ContainsKey(type) ? XTypes[type] : 0) + ", " + (columns.Count + 1) + ", "
					+ (int.TryParse(size.Split(',')[0], out length) ? length : 0) + ")");
			}
			Execute("CREATE TABLE [" + table + "] (" + string.Join(", ", defs) + ")");
			var ids = new Dictionary<string, object> { { "@id", 1000 + (long)Query("SELECT COUNT(*) FROM sysobjects").Rows[0][0] }, { "@name", table } };
			Execute("INSERT INTO sysobjects VALUES (@id, @name, 'U')", ids);
			Execute("INSERT INTO syscolumns VALUES " + string.Join(", ", columns), ids);
			return new Result { Command = 0xC6 };
		}

		/// <summary>sp_spaceused: sizes are the bytes of the stored values (with 8 bytes a row), in 8 KB pages.</summary>
		List<Result> SpaceUsed(string table)
		{
			var names = Query("SELECT name FROM sysobjects" + (table == null ? "" : " WHERE name = @t"), new Dictionary<string, object> { { "@t", table } })
				.Rows.Select(x => (string)x[0]).ToList();
			if (names.Count == 0)
				throw new SqlError(15009, "The object '" + table + "' does not exist in database 'Orion' or is invalid for this operation.");
			long rows = 0, data = 0, index = 0;
			foreach (var name in names)
			{
				var p = new Dictionary<string, object> { { "@t", name } };
				Func<string, long> pages = from =>
				{
					var sizes = Query("SELECT c.name FROM " + from, p).Rows.Select(x => "COALESCE(LENGTH(CAST([" + x[0] + "] AS BLOB)), 0)").ToList();
					return sizes.Count == 0 ? 0
						: (Convert.ToInt64(Query("SELECT COALESCE(SUM(" + string.Join(" + ", sizes) + " + 8), 0) FROM [" + name + "]").Rows[0][0]) + 8191) / 8192 * 8;
				};
				rows += Convert.ToInt64(Query("SELECT COUNT(*) FROM [" + name + "]").Rows[0][0]);
				data += pages("pragma_table_info(@t) c");
				index += pages("pragma_index_list(@t) i, pragma_index_info(i.name) c");
			}
			Func<string[], object[], Result> result = (columns, values) =>
				new Result { Columns = columns.Select(n => new Column { Name = n, Type = SqlType.NVarChar }).ToList(), Rows = { values } };
			// unused is always 0 KB here, whereas SQL Server reports reserved space that holds no
			// data yet.
			var sizes = new object[] { data + index + " KB", data + " KB", index + " KB", "0 KB" };
			if (table != null)
				return new List<Result> { result(new[] { "name", "rows", "reserved", "data", "index_size", "unused" }, new object[] { names[0], rows.ToString() }.Concat(sizes).ToArray()) };
			Func<string, string> megabytes = pragma => (Convert.ToInt64(Query("PRAGMA " + pragma).Rows[0][0]) * Convert.ToInt64(Query("PRAGMA page_size").Rows[0][0])
				/ 1048576.0).ToString("0.00", CultureInfo.InvariantCulture) + " MB";
			return new List<Result>
			{
				result(new[] { "database_name", "database_size", "unallocated space" }, new object[] { "Orion", megabytes("page_count"), megabytes("freelist_count") }),
				result(new[] { "reserved", "data", "index_size", "unused" }, sizes)
			};
		}

		#endregion

		#region SQLite
		string SqliteVersion()
		{
			return (string)Query("SELECT sqlite_version()").Rows[0][0];
		}

		SqliteCommand Command(string sql, Dictionary<string, object> parameters)
		{
			var cmd = db.CreateCommand();
			cmd.CommandText = sql;
			if ((parameters = parameters ?? args) != null)
				foreach (var a in parameters)
					if (sql.Contains(a.Key, StringComparison.OrdinalIgnoreCase))
						cmd.Parameters.AddWithValue(a.Key.ToLowerInvariant(), a.Value ?? DBNull.Value);
			return cmd;
		}

		long Execute(string sql, Dictionary<string, object> parameters = null)
		{
			using (var cmd = Command(sql, parameters))
				return cmd.ExecuteNonQuery();
		}

		/// <summary>Reads the whole result; a column's type comes from its declared type, an expression's
		/// from its values.</summary>
		Result Query(string sql, Dictionary<string, object> parameters = null)
		{
			var r = new Result { Columns = new List<Column>(), Command = 0xC1 };
			using (var cmd = Command(sql, parameters))
			using (var reader = cmd.ExecuteReader())
			{
				var decl = new string[reader.FieldCount];
				SQLitePCL.sqlite3_stmt stmt;
				SQLitePCL.raw.sqlite3_prepare_v2(db.Handle, sql, out stmt);
				using (stmt)
					for (int c = 0; c < reader.FieldCount; c++)
						decl[c] = SQLitePCL.raw.sqlite3_column_decltype(stmt, c).utf8_to_string();
				while (reader.Read())
				{
					var row = new object[reader.FieldCount];
					reader.GetValues(row);
					r.Rows.Add(row);
				}
				for (int c = 0; c < reader.FieldCount; c++)
				{
					string name = reader.GetName(c);
					var col = new Column { Name = name };
					if (decl[c] != null)
						col.Type = TypeOf(decl[c].ToLowerInvariant(), ref col.Scale);
					else
					{
						if (name.IndexOfAny(" ()'".ToCharArray()) >= 0)
							col.Name = "";
						var v = r.Rows.Select(x => x[c]).FirstOrDefault(x => !(x is DBNull));
						// An expression column's type is guessed from its values: text shaped like
						// a date is reported as datetime, and a column with only nulls as int,
						// while SQL Server reports the expression's own type.
						col.Type = v is double ? SqlType.Float
							: v is string ? (Regex.IsMatch((string)v, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d") ? SqlType.DateTime : SqlType.NVarChar)
							: r.Rows.Any(x => x[c] is long && ((long)x[c] > int.MaxValue || (long)x[c] < int.MinValue)) ? SqlType.BigInt : SqlType.Int;
					}
					r.Columns.Add(col);
				}
			}
			return r;
		}

		static SqlType TypeOf(string decl, ref byte scale)
		{
			string[] parts = decl.Split('(', ',', ')');
			switch (parts[0].Trim())
			{
				case "int":
				case "integer":
					return SqlType.Int;
				case "smallint":
					return SqlType.SmallInt;
				case "tinyint":
					return SqlType.TinyInt;
				case "bigint":
					return SqlType.BigInt;
				case "bit":
					return SqlType.Bit;
				case "real":
					return SqlType.Real;
				case "float":
					return SqlType.Float;
				case "datetime":
				case "smalldatetime":
					return SqlType.DateTime;
				case "uniqueidentifier":
					return SqlType.Guid;
				case "numeric":
				case "decimal":
					scale = parts.Length > 3 ? byte.Parse(parts[2]) : (byte)0;
					return SqlType.Numeric;
				default:
					// Every declared type not listed above, such as varchar, char or text, is
					// reported as nvarchar, unlike SQL Server, which reports each column's
					// declared type.
					return SqlType.NVarChar;
			}
		}

		/// <summary>A parameter value as SQLite stores it: dates as local time text.</summary>
		public static object Bind(object v)
		{
			return v is DateTime ? ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture)
				: v is bool ? ((bool)v ? 1L : 0L) : v is Guid ? v.ToString() : v;
		}
		#endregion
	}
}
