namespace Infragistics.UltraGauge.Resources {
	using System.ComponentModel;
	using System.Drawing.Design;

	/// <summary>
	/// GaugeCollection lets design-time tools edit it through a separate editor type, and ASP.NET
	/// pages add gauges through the typed helpers below.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.GaugeCollectionEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
	public class GaugeCollection : GaugeCollectionBase {
		/// <summary>
		/// Initializes a new instance of the GaugeCollection class
		/// </summary>
		public GaugeCollection() : this(null) {
		}

		/// <summary>
		/// A null component is allowed here, so a GaugeCollection built with the public constructor
		/// starts without an owning component.
		/// </summary>
		protected internal GaugeCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent) {
		}

		/// <summary>
		/// Adds a new gauge to the collection.
		/// </summary>
		/// <param name="gauge">The new gauge to add</param>
		/// <returns>The zero based index position of the new gauge in the collection</returns>
		public virtual int Add(Gauge gauge) {
			// AddItem returns the index it assigned, so the position reported here is the one the
			// base collection chose.
			return AddItem(gauge);
		}

		/// <summary>
		/// Adds a new radial gauge.
		/// </summary>
		/// <returns>The newly added radial gauge</returns>
		public virtual RadialGauge AddRadialGauge() {
			RadialGauge gauge = new RadialGauge();

			// The return value of Add is dropped because these helpers hand back the new gauge
			// itself.
			Add(gauge);

			return gauge;
		}

		/// <summary>
		/// Adds a new linear gauge.
		/// </summary>
		/// <returns>The newly added linear gauge</returns>
		public virtual LinearGauge AddLinearGauge() {
			LinearGauge gauge = new LinearGauge();

			Add(gauge);

			return gauge;
		}

		/// <summary>
		/// Adds a new segmented digital gauge.
		/// </summary>
		/// <returns>The newly added segmented digital gauge</returns>
		public virtual SegmentedDigitalGauge AddSegmentedDigitalGauge() {
			SegmentedDigitalGauge gauge = new SegmentedDigitalGauge();

			Add(gauge);

			return gauge;
		}

		/// <summary>
		/// Returns the gauge at the specified index.
		/// </summary>
		/// <param name="index">The index of the gauge to return</param>
		/// <returns>The gauge at the specified index</returns>
		public Gauge this[int index] {
			get {
				// The cast uses "as", so an item that is not a Gauge comes back as null and does
				// not throw.
				return GetItem(index) as Gauge;
			}
			set {
				SetItem(index, value);
			}
		}

		/// <summary>
		/// Returns the gauge with the specified key.
		/// </summary>
		/// <param name="key">The key of the gauge to return</param>
		/// <returns>The gauge with the specified key</returns>
		public virtual Gauge FromKey(string key) {
			// Entries whose key matches something other than a Gauge come back as null because of
			// the "as" cast.
			return base.FromKey(key) as Gauge;
		}
	}
}
