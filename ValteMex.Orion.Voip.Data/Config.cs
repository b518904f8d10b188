/*
 * Exposes the rows of the VoipConfig name/value table as typed static properties. Each getter
 * reaches GetStringValue through a helper that parses the stored text, and each setter formats its
 * value as text and hands it to SetStringValue. GetStringValue serves a per-name cached copy while
 * it is fresh, and otherwise reads the row again. RestoreDefault sets a row's Value to NULL so the
 * next read falls back to DefaultValue. Text that the parse helpers cannot read makes the getter
 * throw, as does a name with no row.
 */
using System;
using System.Collections.Concurrent;

using ValteMex.Orion.Common;
using System.Data;
using System.Globalization;

namespace ValteMex.Orion.Voip.Data
{
	/// <summary>
	/// All members are static, so every caller in the process shares one cache and one set of
	/// settings.
	/// </summary>
	public class Config
	{
		#region Names of parameters stored in DB Table VoipConfig
		/// <summary>
		/// Each constant must match a Name in VoipConfig exactly, because a name with no row makes
		/// every getter that uses it throw.
		/// </summary>
		private const string UdpJitterPort_name = "UdpJitterPort";
		private const string JitterCodec_name = "JitterCodec";
		private const string CallPathMode_name = "CallPathMode";
		private const string IpSlaPollingIntervalMinutes_name = "IpSlaPollingIntervalMinutes";
		private const string MOSAdvantageFactor_name = "MOSAdvantageFactor";
		private const string GlobalCommunityString_name = "GlobalCommunityString";

		private const string CollectMOS_name = "CollectMOS";
		private const string CollectLatency_name = "CollectLatency";
		private const string CollectJitter_name = "CollectJitter";
		private const string CollectPacketLoss_name = "CollectPacketLoss";
		private const string IpSlaDataRetentionDays_name = "IpSlaDataRetentionDays";
		private const string BusinessLayerPort_name = "BusinessLayerPort";
		private const string TypeOfService_name = "TypeOfService";
		private const string PacketLossWarningLevel_name = "PacketLossWarningLevel";
		private const string PacketLossErrorLevel_name = "PacketLossErrorLevel";
		private const string LatencyWarningLevel_name = "LatencyWarningLevel";
		private const string LatencyErrorLevel_name = "LatencyErrorLevel";
		private const string JitterWarningLevel_name = "JitterWarningLevel";
		private const string JitterErrorLevel_name = "JitterErrorLevel";
		private const string MOSWarningLevel_name = "MOSWarningLevel";
		private const string MOSErrorLevel_name = "MOSErrorLevel";
		#endregion Names of parameters stored in DB Table VoipConfig
		#region DB Table VoipConfig Values
		public static int UdpJitterPort
		{
			get { return GetIntValue(UdpJitterPort_name); }
			set { SetIntValue(UdpJitterPort_name, value); }
		}

		/// <summary>
		/// Stored as the member name that ToString produces, and read back with Enum.Parse.
		/// </summary>
		public static CodecType JitterCodec
		{
			get { return GetEnumValue<CodecType>(JitterCodec_name); }
			set { SetEnumValue<CodecType>(JitterCodec_name, value); }
		}

		public static CallPathMode CallPathMode
		{
			get { return GetEnumValue<CallPathMode>(CallPathMode_name); }
			set { SetEnumValue<CallPathMode>(CallPathMode_name, value); }
		}

		public static TimeSpan IpSlaPollingInterval
		{
			get { return TimeSpan.FromMinutes(GetIntValue(IpSlaPollingIntervalMinutes_name)); }
			// Stored as whole minutes, so anything below a minute is truncated. For example, 90
			// seconds is saved as 1.
			set { SetIntValue(IpSlaPollingIntervalMinutes_name, (int)value.TotalMinutes); }
		}

		public static int MOSAdvantageFactor
		{
			get { return GetIntValue(MOSAdvantageFactor_name); }
			set { SetIntValue(MOSAdvantageFactor_name, value); }
		}

		/// <summary>
		/// Returned as stored, with no parsing, so only a missing row or a NULL DefaultValue can
		/// make this getter fail.
		/// </summary>
		public static string GlobalCommunityString
		{
			get { return GetStringValue(GlobalCommunityString_name); }
			set { SetStringValue(GlobalCommunityString_name, value); }
		}

		/// <summary>
		/// SetBoolValue writes "True" or "False". Boolean.Parse ignores case, so "true" also reads,
		/// but "1" throws FormatException.
		/// </summary>
		public static bool CollectMOS
		{
			get { return GetBoolValue(CollectMOS_name); }
			set { SetBoolValue(CollectMOS_name, value); }
		}

		public static bool CollectJitter
		{
			get { return GetBoolValue(CollectJitter_name); }
			set { SetBoolValue(CollectJitter_name, value); }
		}

		public static bool CollectLatency
		{
			get { return GetBoolValue(CollectLatency_name); }
			set { SetBoolValue(CollectLatency_name, value); }
		}

		public static bool CollectPacketLoss
		{
			get { return GetBoolValue(CollectPacketLoss_name); }
			set { SetBoolValue(CollectPacketLoss_name, value); }
		}

		public static TimeSpan IpSlaDataRetention
		{
			get { return TimeSpan.FromDays(GetIntValue(IpSlaDataRetentionDays_name)); }
			// Stored as whole days, so 36 hours is saved as 1.
			set { SetIntValue(IpSlaDataRetentionDays_name, (int)value.TotalDays); }
		}

		public static int BusinessLayerPort
		{
			get { return GetIntValue(BusinessLayerPort_name); }
			set { SetIntValue(BusinessLayerPort_name, value); }
		}

		public static int TypeOfService
		{
			get { return GetIntValue(TypeOfService_name); }
			set { SetIntValue(TypeOfService_name, value); }
		}

		/// <summary>
		/// This and the other seven warning and error levels are the set that
		/// RestoreDefaultThresholds resets.
		/// </summary>
		public static double PacketLossWarningLevel
		{
			get { return GetDoubleValue(PacketLossWarningLevel_name); }
			set { SetDoubleValue(PacketLossWarningLevel_name, value); }
		}

		public static double LatencyWarningLevel
		{
			get { return GetDoubleValue(LatencyWarningLevel_name); }
			set { SetDoubleValue(LatencyWarningLevel_name, value); }
		}

		public static double JitterWarningLevel
		{
			get { return GetDoubleValue(JitterWarningLevel_name); }
			set { SetDoubleValue(JitterWarningLevel_name, value); }
		}

		public static double MOSWarningLevel
		{
			get { return GetDoubleValue(MOSWarningLevel_name); }
			set { SetDoubleValue(MOSWarningLevel_name, value); }
		}

		public static double PacketLossErrorLevel
		{
			get { return GetDoubleValue(PacketLossErrorLevel_name); }
			set { SetDoubleValue(PacketLossErrorLevel_name, value); }
		}

		public static double LatencyErrorLevel
		{
			get { return GetDoubleValue(LatencyErrorLevel_name); }
			set { SetDoubleValue(LatencyErrorLevel_name, value); }
		}

		public static double JitterErrorLevel
		{
			get { return GetDoubleValue(JitterErrorLevel_name); }
			set { SetDoubleValue(JitterErrorLevel_name, value); }
		}

		public static double MOSErrorLevel
		{
			get { return GetDoubleValue(MOSErrorLevel_name); }
			set { SetDoubleValue(MOSErrorLevel_name, value); }
		}
		#endregion DB Table VoipConfig Values
		#region helpers for DB GETs & SETs
		private static int GetIntValue(string name)
		{
			// Int32.Parse throws FormatException on text that is not a number and
			// OverflowException outside the int range, so a bad row breaks every read of that
			// setting.
			return Int32.Parse(GetStringValue(name));
		}

		private static void SetIntValue(string name, int value)
		{
			SetStringValue(name, value.ToString());
		}

		private static double GetDoubleValue(string name)
		{
			// Doubles are stored and parsed with en-US formatting so that, for example, 2.5
			// round-trips as "2.5" whatever the server culture is.
			return Double.Parse(GetStringValue(name), new CultureInfo("en-US"));
		}

		private static void SetDoubleValue(string name, double value)
		{
			SetStringValue(name, value.ToString(new CultureInfo("en-US")));
		}

		private static bool GetBoolValue(string name)
		{
			return Boolean.Parse(GetStringValue(name));
		}

		private static void SetBoolValue(string name, bool value)
		{
			SetStringValue(name, value.ToString());
		}

		private static T GetEnumValue<T>(string name)
		{
			// A name that is not defined throws ArgumentException. A numeric string such as "7"
			// parses even if no member has that value.
			return (T)Enum.Parse(typeof(T), GetStringValue(name));
		}

		private static void SetEnumValue<T>(string name, T value)
		{
			SetStringValue(name, value.ToString());
		}
		#endregion helpers for DB GETs & SETs
		#region GET and SET of string values
		/// <summary>
		/// Settings are cached per name for 5 seconds, so a value written by another process can
		/// take up to 5 seconds to show here. The service's threads share the dictionary.
		/// </summary>
		static ConcurrentDictionary<string, CacheEntry> _cache = new ConcurrentDictionary<string, CacheEntry>();
		static readonly TimeSpan _maxCacheAge = TimeSpan.FromSeconds(5);
		static readonly Logging.Log log = new Logging.Log();

		/// <summary>
		/// Writes the value and then caches it. An unknown name updates no rows, yet the value is
		/// still cached and served for up to 5 seconds.
		/// </summary>
		private static void SetStringValue(string name, string value)
		{
			string sql = "UPDATE VoipConfig SET [Value]=@value WHERE [Name]=@name";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("name", name);
				cmd.Parameters.AddWithValue("value", value);
				SqlHelper.ExecuteNonQuery(cmd);
			}

			// The written text is cached right after the UPDATE, so this process sees its own
			// write at once instead of waiting for the entry to expire.
			CacheEntry cacheit = new CacheEntry();
			cacheit.timestamp = DateTime.Now;
			cacheit.value = value;
			// The indexer replaces any existing entry. With two concurrent writers, the cache
			// keeps whichever assignment runs last.
			_cache[name] = cacheit;
		}

		/// <summary>
		/// A cached entry younger than _maxCacheAge is returned without a database round trip.
		/// Otherwise the value is reloaded and cached again.
		/// </summary>
		private static string GetStringValue(string name)
		{
			CacheEntry cacheit;
			if (_cache.TryGetValue(name, out cacheit))
			{
				// The comparison is strict, so an entry exactly 5 seconds old is reloaded.
				if (DateTime.Now - cacheit.timestamp < _maxCacheAge)
					return cacheit.value;
			}

			// Two threads that miss at the same moment both query the database, and the later
			// assignment is the one left in the cache.
			cacheit = new CacheEntry();
			// If this throws, nothing is cached, so a missing name goes to the database again on
			// every read.
			cacheit.value = GetStringValueFromDatabase(name);
			cacheit.timestamp = DateTime.Now;
			_cache[name] = cacheit;

			return cacheit.value;
		}

		/// <summary>
		/// A NULL Value means "use DefaultValue", which is how RestoreDefault works. A missing row
		/// is logged and thrown.
		/// </summary>
		private static string GetStringValueFromDatabase(string name)
		{
			string sql = "SELECT * FROM VoipConfig WHERE [Name]=@name";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("name", name);
				using (IDataReader reader = SqlHelper.ExecuteReader(cmd))
				{
					if (reader.Read())
					{
						object valueFromTable = reader["Value"];
						// A NULL column comes back as DBNull, which is not a string, so it takes
						// the DefaultValue branch. If DefaultValue is also NULL, the cast there
						// throws InvalidCastException.
						if (valueFromTable is string)
							return (string)valueFromTable;
						else
							return (string)reader["DefaultValue"];
					}
					else
					{
						// The name is logged here because the exception message below does not
						// include it.
						log.ErrorFormat("No entry found for VoipConfig parameter {0}.", name);
						throw new ApplicationException("VoipConfig value not found.");
					}
				}
			}
		}

		/// <summary>
		/// The cache entry is dropped first so the next read goes to the database and picks up
		/// DefaultValue.
		/// </summary>
		private static void RestoreDefault(string name)
		{
			// The entry is removed before the UPDATE. A read that runs in between can still load
			// the old Value and cache it for up to 5 seconds.
			_cache.TryRemove(name, out _);
			string sql = "UPDATE VoipConfig SET [Value]=NULL WHERE [Name]=@name";
			using (var cmd = SqlHelper.GetTextCommand(sql))
			{
				cmd.Parameters.AddWithValue("name", name);
				SqlHelper.ExecuteNonQuery(cmd);
			}
		}
		/// <summary>
		/// Each name runs its own UPDATE with no shared transaction. If one call throws, the names
		/// already reset stay reset and the rest keep their values.
		/// </summary>
		public static void RestoreDefaultThresholds()
		{
			RestoreDefault(MOSErrorLevel_name);
			RestoreDefault(MOSWarningLevel_name);
			RestoreDefault(LatencyWarningLevel_name);
			RestoreDefault(LatencyErrorLevel_name);
			RestoreDefault(JitterErrorLevel_name);
			RestoreDefault(JitterWarningLevel_name);
			RestoreDefault(PacketLossErrorLevel_name);
			RestoreDefault(PacketLossWarningLevel_name);
		}

		/// <summary>
		/// GlobalCommunityString, CallPathMode, the Collect flags and BusinessLayerPort are not
		/// reset here.
		/// </summary>
		public static void RestoreDefaultSettings()
		{
			// Like RestoreDefaultThresholds, each reset is a separate UPDATE, so a failure part
			// way through leaves a mix of default and stored values.
			RestoreDefault(UdpJitterPort_name);
			RestoreDefault(JitterCodec_name);
			RestoreDefault(IpSlaPollingIntervalMinutes_name);
			RestoreDefault(MOSAdvantageFactor_name);
			RestoreDefault(TypeOfService_name);
			RestoreDefault(IpSlaDataRetentionDays_name);
		}


		/// <summary>
		/// A struct held by value in the dictionary: readers get a copy, and each update swaps in a
		/// whole new entry, so value and timestamp are always replaced together.
		/// </summary>
		private struct CacheEntry
		{
			#region Fields
			public DateTime timestamp;
			public string value;
			#endregion Fields
		}
		#endregion GET and SET of string values
	}
}
