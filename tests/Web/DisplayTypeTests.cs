using System;
using System.IO;
using System.Linq;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Voip.Data;
using ValteMex.Orion.Voip.Web;
using ValteMex.Orion.Voip.Web.DisplayTypes;
using ValteMex.Orion.Web;
using ValteMex.Orion.Web.DisplayTypes;
using Xunit;

namespace VoipMonitor.Tests.Web
{
	/// <summary>Display types, VoIP metrics against the thresholds, periods and style files.</summary>
	[Collection("Database")]
	public class DisplayTypeTests
	{
		[Fact]
		public void StatusesAreSummarizedAndShown()
		{
			// Up with Down summarizes to Warning, and Down outranks Unmanaged. Unknown gives way
			// to Up, and an empty list yields Unknown.
			Assert.Equal(OBJECT_STATUS.Warning, Status.Summarize(new Status[] { OBJECT_STATUS.Up, OBJECT_STATUS.Down }).Value);
			Assert.Equal(OBJECT_STATUS.Down, Status.Summarize(new Status[] { OBJECT_STATUS.Down, OBJECT_STATUS.Unmanaged }).Value);
			Assert.Equal(OBJECT_STATUS.Up, Status.Summarize(new Status[] { OBJECT_STATUS.Up, OBJECT_STATUS.Unknown }).Value);
			Assert.Equal(OBJECT_STATUS.Unknown, Status.Summarize(new Status[0]).Value);
			Status status = OBJECT_STATUS.LowerLayerDown;
			// LowerLayerDown prints its spaced name, and its "smallled" format falls back to the
			// small Unknown icon.
			Assert.Equal("Lower Layer Down /Orion/images/StatusIcons/Small-Unknown.gif", string.Format("{0} {0:smallled}", status));

			CompoundStatus node = "Up-Warning";
			Assert.Equal("Up-Warning /Orion/images/StatusIcons/Up-Warning.gif", string.Format("{0} {0:led}", node));
			// A compound status needs two dash-joined parts, so a single "Up" fails the cast.
			// "Down-Up" is shown with the small Down-Unknown icon.
			Assert.Equal("/Orion/images/StatusIcons/Small-Down-Unknown.gif", string.Format("{0:smallimgpath}", (CompoundStatus)"Down-Up"));
			Assert.Throws<InvalidCastException>(() => (CompoundStatus)"Up");
		}

		[Fact]
		public void NumbersAreFormattedForDisplay()
		{
			// 42.4 prints as "42 %" and 12.9 as "12 pps", so values are cut to whole numbers. A
			// negative value prints as an empty string.
			Assert.Equal("42 %", new Percentage(42.4f).ToString());
			Assert.Equal("", new Percentage(-1).ToString());
			// 35 % is classed as a warning and 40.5 % as an error. The F1 format string reaches
			// the number itself and gives "40.5".
			Assert.Equal("35 % PacketLoss_Warning", string.Format("{0} {0:class}", new PacketLoss(35)));
			Assert.Equal("PacketLoss_Error", string.Format("{0:class}", new PacketLoss(40.5f)));
			Assert.Equal("40.5", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F1}", new PacketLoss(40.5f)));
			Assert.Equal("12 pps", new PacketsPerSecond(12.9).ToString());
			Assert.Equal("", new PacketsPerSecond(-1).ToString());
		}

		[Fact]
		public void VoipMetricsAreRatedAgainstTheThresholds()
		{
			Config.RestoreDefaultThresholds();
			// Under default thresholds, MOS prints with two decimals and 4.1, 3.7 and 3.2 rate
			// Normal, Warning and Error. Latency 160.4 prints as 160 ms and rates Warning. Jitter
			// 41 and latency 301 rate Error, and loss 2.4 prints as 2 % with Warning.
			Assert.Equal("4.10 Normal, 3.70 Warning, 3.20 Error", string.Format("{0} {0:class}, {1} {1:class}, {2} {2:class}", new MOS(4.1), new MOS(3.7), new MOS(3.2)));
			Assert.Equal("160 ms Warning, 301 ms Error", string.Format("{0} {0:class}, {1} {1:class}", new Latency(160.4), new Latency(301)));
			Assert.Equal("20 ms Normal, 41 ms Error", string.Format("{0} {0:class}, {1} {1:class}", new Jitter(20), new Jitter(41)));
			Assert.Equal("2 % Warning", string.Format("{0} {0:class}", new VoipPacketLoss(2.4)));
			Assert.True(new VoipPacketLoss(1).IsGood);
			// Config holds global thresholds. Lowering the MOS warning level to 3 makes 3.7 good,
			// and finally restores the defaults so other tests see them.
			Config.MOSWarningLevel = 3;
			try
			{
				Assert.True(new MOS(3.7).IsGood);
			}
			finally
			{
				Config.RestoreDefaultThresholds();
			}
		}

		[Fact]
		public void PeriodsGiveTheirRangeAndSampleSize()
		{
			// The suffix gives the unit: "2H" is 2 × 60 = 120 minutes and "1D" is 1440.
			Assert.Equal(new[] { 1, 60, 120, 1440 }, new[] { "1M", "60M", "2H", "1D" }.Select(Periods.ConvertIntervalToMinutes));
			Assert.InRange(Periods.Period2DateTime("-2 HOURS"), DateTime.Now.AddHours(-2).AddSeconds(-5), DateTime.Now.AddHours(-2));
			// A bare "-1" with no unit counts in days. Each check allows a five-second window
			// before the call.
			Assert.InRange(Periods.Period2DateTime("-1"), DateTime.Now.AddDays(-1).AddSeconds(-5), DateTime.Now.AddDays(-1));

			string name = " Last 7 Days ", sampleName = null;
			DateTime begin = DateTime.MinValue, end = DateTime.MinValue;
			int sampleSize = 0;
			bool custom = false;
			// Parse is expected to trim and upper-case the name and to set custom. It fills a
			// sample name whose minutes equal the sample size, and a range of seven days rounded
			// to three decimals.
			Periods.Parse(ref name, ref begin, ref end, ref sampleSize, ref sampleName, ref custom);
			Assert.Equal("LAST 7 DAYS", name);
			Assert.True(custom);
			Assert.Equal(sampleSize, Periods.ConvertIntervalToMinutes(sampleName));
			Assert.Equal(7, Math.Round((end - begin).TotalDays, 3));

			// In the "begin~span" form only the begin time is checked; it is taken from the text
			// before the tilde.
			name = "2026-03-01 08:00:00~-0.5";
			Periods.Parse(ref name, ref begin, ref end);
			Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0), begin);
			Assert.Equal("10M", Periods.GetPeriod("past hour").SampleSize);
			Assert.Equal("Today", Periods.Lookup("Yesterday").Name);
			// The selection list is expected to hold 8 periods.
			Assert.Equal(8, Periods.GenerateSelectionList().Count);
		}

		[Fact]
		public void StyleVariablesAreReadFromTheStylesheet()
		{
			string path = Path.GetTempFileName();
			File.WriteAllLines(path, new[] { "/* DefaultBackgroundColor = #FFFFFF */", "body { color: black; }", "  /* groovecolor=#CCCCCC */", "/* Unknown = 1 */" });
			try
			{
				DynamicStyle style = new DynamicStyle(path);
				Assert.Equal("#FFFFFF", style.DefaultBackgroundColor);
				Assert.Equal("#CCCCCC", style.GrooveColor);
				Assert.Null(style.AlternateBackgroundColor);
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
