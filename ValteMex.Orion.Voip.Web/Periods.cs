/*
 * Maps named time periods to date ranges and sample sizes. A static table, built once, holds eight
 * named periods with their aliases and sample-size codes for Lookup, GetPeriod and
 * GenerateSelectionList. Parse turns a period string into begin and end times, a sample size in
 * minutes and its code. It handles named periods, "a~b" ranges, "LAST n UNIT" text and single
 * timestamps, and relies on Period2DateTime and DateAdd for the arithmetic in the custom forms.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ValteMex.Orion.Voip.Web
{
    public static class Periods
    {
		/// <summary>
		/// Parse assigns DEF_SAMPLE_NAME and DEF_SAMPLE_SIZE as a pair, so both describe the same
		/// 60-minute sample.
		/// </summary>
		private const string DEF_SAMPLE_NAME = "60M";
		private const int DEF_SAMPLE_SIZE = 60;
		private static Dictionary<String, Period> m_periods;

		private static void Add(String name, String aliases, String sampleSize)
		{
			Period period = new Period();
			period.Name = name;
			period.Aliases = aliases;
			period.SampleSize = sampleSize;
			// A repeated name replaces the earlier entry instead of throwing.
			if (m_periods.ContainsKey(name)) m_periods[name] = period;
			else m_periods.Add(name, period);
		}
		static Periods()
		{
			m_periods = new Dictionary<String, Period>();
			// Shorter periods
			Add("Last 5 Minutes", "LAST 5 MINUTES,LAST5MINUTES,PAST 5 MINUTES,PAST5MINUTES", "1M");
			Add("Last 15 Minutes", "LAST 15 MINUTES,LAST15MINUTES,PAST 15 MINUTES,PAST15MINUTES", "3M");
			Add("Last Hour", "LAST HOUR,LASTHOUR,PAST HOUR,PASTHOUR", "10M");
			// More traditional periods
			Add("Last 4 Hours", "LAST4HOURS,LAST 4 HOURS,PAST4HOURS,PAST 4 HOURS", "30M");
			Add("Last 8 Hours", "LAST8HOURS,LAST 8 HOURS,PAST8HOURS,PAST 8 HOURS", DEF_SAMPLE_NAME);
			Add("Last 12 Hours", "LAST12HOURS,LAST 12 HOURS,PAST12HOURS,PAST 12 HOURS", DEF_SAMPLE_NAME);
			Add("Last 24 Hours", "LAST24HOURS,LAST 24 HOURS,PAST24HOURS,PAST 24 HOURS", DEF_SAMPLE_NAME);
			Add("TODAY", "TODAY", DEF_SAMPLE_NAME);
		}

		public static Period Lookup(string key)
		{
			if (m_periods.ContainsKey(key)) return m_periods[key];
			// An unknown key gets a new default "Today" Period instead of null. The match is exact
			// and case-sensitive, so "Today" misses the "TODAY" key.
			return new Period();
		}

		public static Period GetPeriod(String periodName)
		{
			foreach (KeyValuePair<string, Period> item in m_periods)
			{
				Period period = item.Value;
				// Returns the first period whose Name or an alias matches, and null when none
				// does. Names with lower-case letters such as "Last Hour" match only through their
				// aliases.
				if (period.IsAlias(periodName))
					return period;
			}
			return null;
		}

		public static DateTime Period2DateTime(String periodName)
		{
			DateTime result = DateTime.Now;
			// "NOW" is matched case-sensitively. Text starting with "-" is relative: one letter
			// after the first space gives the unit, so "-2 H" is two hours back and "-30 M" is 30
			// minutes back. A bare "-3" means three days back.
			periodName = periodName.Trim();
			if (periodName.Equals("NOW"))
			{
				result = DateTime.Now;
			}
			else if (periodName.StartsWith("-"))
			{
				if (periodName.Contains(" "))
				{
					String type = periodName.Substring(periodName.IndexOf(" ") + 1, 1).ToUpper();
					periodName = periodName.Substring(0, periodName.IndexOf(" "));
					// Because the letter is upper-cased first, "M" always maps to "n" (minutes),
					// and the months code "m" can't be reached from here.
					type = type.Equals("M") ? "n" : type.ToLower();
					result = DateAdd(type, (float.Parse(periodName, NumberFormatInfo.InvariantInfo)), DateTime.Now);
				}
				else result = DateAdd("d", (float.Parse(periodName, NumberFormatInfo.InvariantInfo)), DateTime.Now);
			}
			else result = DateTime.Parse(periodName, System.Globalization.CultureInfo.InvariantCulture);
			return result;
		}

		public static int ConvertIntervalToMinutes(String interval)
		{
			// Splits at the first non-digit into a number and a unit code, e.g. "10M" gives 10
			// minutes and "1D" gives 1440. A string that is empty or only digits returns 0, and a
			// leading non-digit throws when the empty number is parsed.
			for (int i = 0; i < interval.Length; i++)
			{
				if (!Char.IsNumber(interval[i]))
				{
					String type = interval.Substring(i);
					type = type.Equals("M") ? "n" : type.ToLower();
					double value = double.Parse(interval.Substring(0, i));
					DateTime now = DateTime.Now;
					// The result is the minute difference from now. For month or year codes it
					// therefore depends on the current date, and an unknown code gives 0.
					return (int)((DateAdd(type, value, now) - now).TotalMinutes);
				}
			}
			return 0;
		}
		/// <summary>
		/// Letter codes: d and y are days, h hours, n minutes, m months, s seconds, yyyy years;
		/// unknown codes leave the date unchanged.
		/// </summary>
		private static DateTime DateAdd(String interval, double number, DateTime value)
		{
			switch (interval)
			{
				case "d":
				case "y":
					value = value.AddDays(number);
					break;

				case "h":
					value = value.AddHours(number);
					break;

				case "n":
					value = value.AddMinutes(number);
					break;

				case "m":
					// Fractional counts are truncated for months and years.
					value = value.AddMonths((int)number);
					break;

				case "s":
					value = value.AddSeconds(number);
					break;

				case "yyyy":
					value = value.AddYears((int)number);
					break;

				default:
					return value;
			}
			return value;
		}
		/// <summary>
		/// For callers that need only the range; the sample size, sample code and custom flag go to
		/// locals that are then dropped.
		/// </summary>
		public static void Parse(ref string periodName, ref DateTime periodBegin, ref DateTime periodEnd)
		{
			int dummyInt = 0;
			string dummyString = string.Empty;
			bool dummyBool = false;
			Parse(ref periodName, ref periodBegin, ref periodEnd, ref dummyInt, ref dummyString, ref dummyBool);
		}
		public static void Parse(ref string periodName, ref DateTime periodBegin, ref DateTime periodEnd, ref int sampleSize, ref string sampleName, ref bool isCustom)
		{
			// Trimming and upper-casing make every match below case-insensitive; empty input
			// becomes TODAY.
			periodName = periodName.Trim();
			periodName = periodName.ToUpper();
			isCustom = false;

			if (periodName.Length == 0)
			{
				periodName = "TODAY";
			}

			switch (periodName)
			{
				case "LAST 5 MINUTES":
				case "LAST5MINUTES":
				case "PAST 5 MINUTES":
				case "PAST5MINUTES":
					periodBegin = DateTime.Now - TimeSpan.FromMinutes(5);
					periodEnd = DateTime.Now;
					sampleSize = 1;
					sampleName = "1M";
					break;

				// "CURRENT" shares the 15-minute range.
				case "CURRENT":
				case "LAST 15 MINUTES":
				case "LAST15MINUTES":
				case "PAST 15 MINUTES":
				case "PAST15MINUTES":
					periodBegin = DateTime.Now - TimeSpan.FromMinutes(15);
					periodEnd = DateTime.Now;
					sampleSize = 3;
					sampleName = "3M";
					break;

				case "LASTHOUR":
				case "LAST HOUR":
				case "PASTHOUR":
				case "PAST HOUR":
					periodBegin = DateTime.Now - TimeSpan.FromHours(1);
					periodEnd = DateTime.Now;
					sampleSize = 10;
					sampleName = "10M";
					break;

				case "LAST4HOURS":
				case "LAST 4 HOURS":
				case "PAST4HOURS":
				case "PAST 4 HOURS":
					periodBegin = DateTime.Now - TimeSpan.FromHours(4);
					periodEnd = DateTime.Now;
					sampleSize = 30;
					sampleName = "30M";
					break;

				case "LAST8HOURS":
				case "LAST 8 HOURS":
				case "PAST8HOURS":
				case "PAST 8 HOURS":
					periodBegin = DateTime.Now - TimeSpan.FromHours(8);
					periodEnd = DateTime.Now;
					sampleSize = DEF_SAMPLE_SIZE;
					sampleName = DEF_SAMPLE_NAME;
					break;

				case "LAST12HOURS":
				case "LAST 12 HOURS":
				case "PAST12HOURS":
				case "PAST 12 HOURS":
					periodBegin = DateTime.Now - TimeSpan.FromHours(12);
					periodEnd = DateTime.Now;
					sampleSize = DEF_SAMPLE_SIZE;
					sampleName = DEF_SAMPLE_NAME;
					break;

				case "LAST24HOURS":
				case "LAST 24 HOURS":
				case "PAST24HOURS":
				case "PAST 24 HOURS":
					periodBegin = DateTime.Now - TimeSpan.FromHours(24);
					periodEnd = DateTime.Now;
					sampleSize = DEF_SAMPLE_SIZE;
					sampleName = DEF_SAMPLE_NAME;
					break;

				case "TODAY":
					// TODAY starts at midnight of the current day, not 24 hours back.
					periodBegin = DateTime.Today;
					periodEnd = DateTime.Now;
					sampleSize = DEF_SAMPLE_SIZE;
					sampleName = DEF_SAMPLE_NAME;
					break;

				default:
					if (periodName.Contains("~"))
					{//##-##-####-##:##:##~##-##-####-##:##:##
						String[] times = periodName.Split('~');
						if (times.Length >= 2)
						{
							String start = times[0];
							String end = times[1];
							// Each side may be "NOW", a relative "-n unit" or an absolute date,
							// e.g. "-1 d~now" becomes "-1 D~NOW" and covers the last day up to
							// now. Any parts after the second '~' are ignored.
							periodBegin = Period2DateTime(start);
							periodEnd = Period2DateTime(end);
						}
						else
						{
							periodBegin = DateTime.Today;
							periodEnd = DateTime.Now;
						}
						sampleSize = DEF_SAMPLE_SIZE;
						sampleName = DEF_SAMPLE_NAME;
						isCustom = times.Length >= 2;
					}
					else
					{
						String tmp = periodName.ToUpper();
						// Any text containing LAST or PAST that missed the named cases ends up
						// here, e.g. "LAST 3 HOURS" gives three hours with a 10-minute sample. The
						// unit must be plural: "LAST 1 HOUR" falls to the default case and gives
						// today.
						if (tmp.Contains("LAST") || tmp.Contains("PAST"))
						{// "last 5 minutes"
							// Expects "LAST n UNIT"; fewer than three words give today, and a
							// non-numeric n makes Parse throw.
							String[] s = tmp.Split(' ');
							switch (s.Length > 2 ? s[2] : string.Empty)
							{
								case "MINUTES":
									periodBegin = DateTime.Now - TimeSpan.FromMinutes(double.Parse(s[1]));
									periodEnd = DateTime.Now;
									sampleSize = 1;
									sampleName = "1M";
									break;

								case "HOURS":
									periodBegin = DateTime.Now - TimeSpan.FromHours(double.Parse(s[1]));
									periodEnd = DateTime.Now;
									sampleSize = 10;
									sampleName = "10M";
									break;

								case "DAYS":
									periodBegin = DateTime.Now - TimeSpan.FromDays(double.Parse(s[1]));
									periodEnd = DateTime.Now;
									// 1440 minutes, one day, matching the "1D" code.
									sampleSize = 1440;
									sampleName = "1D";
									break;

								default:
									periodBegin = DateTime.Today;
									periodEnd = DateTime.Now;
									sampleSize = DEF_SAMPLE_SIZE;
									sampleName = DEF_SAMPLE_NAME;
									break;
							}
						}
						else
						{// "2005-06-05 10:33:37"
							String start = periodName;
							// e.g. "2005-06-05 10:33:37" gives a range from 10:33:37 to 11:33:36
							// that day.
							periodBegin = Period2DateTime(start);

							// A single timestamp means one hour from it, ending one second before
							// the hour is up.
							String end = DateAdd("s", -1, periodBegin.AddHours(1)).ToString(CultureInfo.InvariantCulture);
							periodEnd = Period2DateTime(end);
							sampleSize = DEF_SAMPLE_SIZE;
							sampleName = DEF_SAMPLE_NAME;
						}
						// Every form that reaches here counts as custom, including "LAST 3 HOURS".
						isCustom = true;
					}
					break;
			}
		}
		public static List<string> GenerateSelectionList()
		{
			var list = new List<string>();
			new Period();
			// Returns the display names of all eight table entries, in the dictionary's
			// enumeration order.
			foreach (var item in m_periods)
			{
				var period = item.Value;
				list.Add(period.Name);
			}
			return list;
		}
	}
}
