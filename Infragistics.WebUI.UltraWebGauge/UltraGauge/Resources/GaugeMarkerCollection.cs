namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A collection of GaugeMarkers.
	/// </summary>
	/// <remarks>
	/// <p class="body">This is an abstract class. It is used internally by the library, and you should not need to instantiate it or use it.</p>
	/// </remarks>
	public abstract class GaugeMarkerCollection : GaugeCollectionBase
	{		
		#region Constructor
		/// <summary>
		/// Constructs a new GaugeMarkerCollection.
		/// </summary>
		/// <param name="gaugeComponent">The gauge component that the collection is attached to.</param>
		protected GaugeMarkerCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) {}
		#endregion Constructor
	}
}
