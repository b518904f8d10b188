using System;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines a collection of GaugeRanges.
	/// </summary>
	/// <remarks>
	/// <p class="body">This is an abstract class. It is used internally by the library, and you should not need to instantiate it or use it.</p>
	/// </remarks>
	public abstract class GaugeRangeCollection : GaugeCollectionBase {
		/// <summary>
		/// Constructs a new GaugeRangeCollection.
		/// </summary>
		/// <param name="gaugeComponent">The IGaugeComponent that the collection is attached to.</param>
		protected GaugeRangeCollection(IGaugeComponent gaugeComponent) : base(gaugeComponent) {
		}

		/// <summary>
		/// Gets the Range at the specified index.
		/// </summary>
		/// <param name="index">The index of the range.</param>
		/// <returns>The range at the specified index</returns>
		public virtual GaugeRange GetRange(int index) {
			// A non-range item at this index comes back as null because of the "as" cast.
			return GetItem(index) as GaugeRange;
		}
	}
}
