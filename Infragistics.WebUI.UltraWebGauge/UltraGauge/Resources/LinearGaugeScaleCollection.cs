using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Collection object that holds LinearGauge scales in a gauge.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.LinearGaugeScaleCollectionEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class LinearGaugeScaleCollection : GaugeCollectionBase
	{

		#region Constructor

		/// <summary>
		/// Creates a new LinearGaugeScaleCollection without an owning gauge component.
		/// </summary>
		public LinearGaugeScaleCollection() : this( null )
		{
		}

		/// <summary>
		/// Sets the gauge that owns this collection
		/// </summary>
		/// <param name="gaugeComponent">
		/// The IGaugeComponent that will be the owner of this collection.
		/// </param>
		protected internal LinearGaugeScaleCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}
        
		#endregion Constructor

		#region Private Variables

		/// <summary>
		/// The owning gauge; it is pushed to every scale added, and SetGauge sends a new one to the
		/// existing items.
		/// </summary>
		LinearGauge _Gauge;

		#endregion Private Variables

		#region Public Methods

		/// <summary>
		/// Adds a new LinearGaugeScale object to the end of the collection.
		/// </summary>
		/// <param name="scale"></param>
		public virtual int Add( LinearGaugeScale scale )
		{
			return this.AddItem( scale );
		}

		#endregion Public Methods

		#region Base Class Overrides

		#region AddItem

		/// <summary>
		/// Called when an item is added to the collection (can be used to cancel the operation
		/// or perform extra processing as needed).
		/// </summary>
		/// <param name="obj">The item being added to the collection.</param>
		/// <returns></returns>
		protected override int AddItem(GaugeCollectionObject obj)
		{
			// Items that are not LinearGaugeScale are still added, but they receive no gauge.
			LinearGaugeScale scale = obj as LinearGaugeScale;

			if ( null != scale )
				scale.SetGauge( this.Gauge );

			return base.AddItem (obj);
		}

		#endregion AddItem

		#endregion Base Class Overrides

		#region Properties

		/// <summary>
		/// Gets or sets the item at the specified index location.
		/// </summary>
		public LinearGaugeScale this[ int index ]
		{
			get
			{
				return this.GetItem( index ) as LinearGaugeScale;
			}
			set
			{
				// Assigning by index bypasses AddItem, so the scale does not receive the gauge
				// here.
				this.SetItem( index, value );
			}
		}

		/// <summary>
		/// Retrieves the LinearGauge object that owns this collection
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual LinearGauge Gauge
		{
			get
			{
				return this._Gauge;
			}
		}
		/// <summary>
		/// Sets the LinearGauge object that owns this collection
		/// </summary>
		/// <param name="gauge"></param>
		internal void SetGauge( LinearGauge gauge )
		{
			// The gauge is stored first so that scales added later receive it too, and then it is
			// pushed to the existing scales.
			this._Gauge = gauge;

			foreach ( LinearGaugeScale scale in this )
			{
				scale.SetGauge( gauge );
			}
		}

		#endregion Properties

        /// <summary>
        /// Retrieves an item in the collection by its key.
        /// </summary>
        /// <param name="key">The key to find in the collection.</param>
        /// <returns>Item with matching key in the collection.</returns>
        public new virtual LinearGaugeScale FromKey(string key)
        {
           return base.FromKey(key) as LinearGaugeScale;
        }
	}
}
