/*
 * These tests render Infragistics UltraGauge controls as HTML and check both the image tag and the
 * PNG saved in a fresh temporary folder. MosGauge builds the same radial MOS gauge each time, and
 * Render writes its HTML. PixelAt reads colours at polar positions to find where the needle and
 * the ranges were drawn. The last test checks the error written when the image folder is missing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using PrimitiveCollection = Infragistics.Graphics2D.PrimitiveCollection;
using Infragistics.UltraGauge.Resources;
using Infragistics.WebUI.UltraWebGauge;
using Xunit;

namespace VoipMonitor.Tests.Gauge
{
	/// <summary>
	/// Joins the Database collection, whose fixture reads the connection string before System.Web
	/// is first touched.
	/// </summary>
	[Collection("Database")]
	public class GaugeDrawingTests
	{
		private static UltraGauge MosGauge(string folder, double value)
		{
			UltraGauge control = new UltraGauge { ID = "Mos", Width = Unit.Pixel(200), Height = Unit.Pixel(200) };
			control.DeploymentScenario.FilePath = folder;
			// The client token becomes the control ID and the extension token becomes the file
			// type, giving the "Mos.png" that the tests expect.
			control.DeploymentScenario.ImageURL = "GaugeImages/#CLIENT.#EXT";
			// The scale sweeps 270 degrees, from 135 to 405. Values 1 to 5 spread over it, 67.5
			// degrees per unit.
			RadialGaugeScale scale = new RadialGaugeScale { StartAngle = 135, EndAngle = 405 };
			control.Gauges.AddRadialGauge().Scales.Add(scale);
			scale.Axis = new Axis { StartValue = 1, EndValue = 5, TickmarkInterval = 1 };
			// The red range covers values 1 to 3, so it includes value 2 at 202.5 degrees.
			scale.Ranges.Add(new RadialGaugeRange { StartValue = 1.0, EndValue = 3.0, BrushElement = new SolidFillBrushElement(Color.Red) });
			scale.Markers.Add(new RadialGaugeMarker { Value = value, BrushElement = new SolidFillBrushElement(Color.Blue) });
			return control;
		}

		private static string Render(UltraGauge control)
		{
			StringWriter html = new StringWriter();
			control.RenderControl(new HtmlTextWriter(html));
			return html.ToString();
		}

		// The pixel at the angle and percent of the 100-pixel radius from the centre of the 200 by 200 image.
		private static int PixelAt(Bitmap image, double angle, double percent)
		{
			double radian = angle * Math.PI / 180;
			// The image's y axis points down, so 90 degrees is straight below the centre. Percent
			// equals pixels because the radius is 100. For example, angle 90 at 75 percent gives
			// pixel (100, 175).
			return image.GetPixel((int)Math.Round(100 + percent * Math.Cos(radian)), (int)Math.Round(100 + percent * Math.Sin(radian))).ToArgb();
		}

		[Fact]
		public void NeedlePointsAtTheValueAndTheImageTagNamesTheSavedImage()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

			string html = Render(MosGauge(folder, 4.0));

			Assert.StartsWith("<img src=\"GaugeImages/Mos.png\" id=\"Mos\"", html);
			using (Bitmap image = new Bitmap(Path.Combine(folder, "Mos.png")))
			{
				// 4 on 1..5 over 135..405 degrees is 337.5 degrees; 2 is 202.5 degrees.
				Assert.Equal(Color.Blue.ToArgb(), PixelAt(image, 337.5, 30));
				Assert.NotEqual(Color.Blue.ToArgb(), PixelAt(image, 202.5, 30));
				// The outer point at 87 percent hits the red range only where its values lie.
				Assert.Equal(Color.Red.ToArgb(), PixelAt(image, 202.5, 87));
				Assert.NotEqual(Color.Red.ToArgb(), PixelAt(image, 337.5, 87));
			}

			UltraGauge sequenced = MosGauge(folder, 4.0);
			sequenced.DeploymentScenario.ImageURL = "GaugeImages/#CLIENT#SEQNUM(3).#EXT";
			// The sequence token numbers the files from render to render, so this first render is
			// discarded and the second one is expected to name "Mos1.png".
			Render(sequenced);
			Assert.StartsWith("<img src=\"GaugeImages/Mos1.png\"", Render(sequenced));

			// Clone must keep the inner and outer extents.
			LinearGaugeScale clone = new LinearGaugeScale { InnerExtent = 20, OuterExtent = 80 }.Clone();
			Assert.Equal(new[] { 20d, 80d }, new[] { clone.InnerExtent, clone.OuterExtent });
		}

		/// <summary>A marker drawn as a whole ring of the gauge, from its inner extent out.</summary>
		private sealed class RingMarker : RadialGaugeMarker
		{
			public override void FillSceneGraph(PrimitiveCollection scene, Rectangle gaugeBounds)
			{
				// A full 360-degree wedge whose inner extent is negative.
				scene.Add(new Wedge { Bounds = gaugeBounds, StartAngle = 0, EndAngle = 360, InnerExtent = -50, OuterExtent = 100, BrushElement = BrushElement });
			}
		}

		[Fact]
		public void AWholeRingWithANegativeInnerExtentKeepsItsHole()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			UltraGauge control = MosGauge(folder, 4.0);
			((RadialGauge)control.Gauges[0]).Scales[0].Markers.Add(new RingMarker { Value = 1, BrushElement = new SolidFillBrushElement(Color.Green) });

			Render(control);

			using (Bitmap image = new Bitmap(Path.Combine(folder, "Mos.png")))
			{
				// Directly below the centre, 75 percent out lies in the ring and 25 percent lies
				// in the hole that must stay unpainted.
				Assert.Equal(Color.Green.ToArgb(), PixelAt(image, 90, 75));
				Assert.NotEqual(Color.Green.ToArgb(), PixelAt(image, 90, 25));
			}
		}

		[Fact]
		public void MissingImageFolderWritesTheErrorInsteadOfTheImage()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

			string html = Render(MosGauge(folder, 4.0));

			Assert.DoesNotContain("<img", html);
			// Instead of the image, a div of the control's size holds the message naming the
			// folder, and the folder is not created.
			Assert.Contains("<div id=\"Mos\" style=\"width:200px;height:200px;\">Unable to find directory " + folder, html);
			Assert.False(Directory.Exists(folder));
		}
	}
}
