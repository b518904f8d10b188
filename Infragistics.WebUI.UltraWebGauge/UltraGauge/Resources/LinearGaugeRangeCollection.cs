using System;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Collection object that holds the LinearGaugeRange objects.
	/// </summary>
	[Editor("Infragistics.UltraGauge.Resources.Editor.LinearGaugeRangeCollectionEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class LinearGaugeRangeCollection : GaugeRangeCollection
	{

		#region Constructor

		/// <summary>
		/// Creates a new LinearGaugeRangeCollection without an owning gauge component.
		/// </summary>
		public LinearGaugeRangeCollection() : this( null )
		{
		}

		/// <summary>
		/// Sets the gauge that owns this collection
		/// </summary>
		/// <param name="gaugeComponent">
		/// The IGaugeComponent that will be the owner of this collection.
		/// </param>
		protected internal LinearGaugeRangeCollection( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#endregion Constructor

		#region Private Variables

		/// <summary>
		/// The owning scale; every range added afterwards receives it, and SetScale pushes a new
		/// one to the existing items.
		/// </summary>
		private LinearGaugeScale _Scale;

		#endregion Private Variables

		#region Public Methods

		/// <summary>
		/// Adds a new LinearGaugeRange object to the end of the collection.
		/// </summary>
		/// <param name="range"></param>
		public virtual int Add( LinearGaugeRange range )
		{
			return this.AddItem( range );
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
			// Items that are not LinearGaugeRange are still added, but they receive no scale.
			LinearGaugeRange range = obj as LinearGaugeRange;

			if ( null != range )
				range.SetScale( this.Scale );

			return base.AddItem (obj);
		}

		#endregion AddItem

		#endregion Base Class Overrides

		#region Properties

		/// <summary>
		/// Gets or sets the item at the specified index location.
		/// </summary>
		public LinearGaugeRange this[ int index ]
		{
			get
			{
				return this.GetItem( index ) as LinearGaugeRange;
			}
			set
			{
				// SetItem does not pass through AddItem, so an item assigned by index does not
				// receive the scale here; the scale's FillSceneGraph assigns it again before
				// drawing.
				this.SetItem( index, value );
			}
		}

		/// <summary>
		/// Retrieves the LinearGaugeScale object that owns this collection
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public virtual LinearGaugeScale Scale
		{
			get
			{
				return this._Scale;
			}

		}
        
		/// <summary>
		/// Sets the LinearGaugeScale object that owns this collection
		/// </summary>
		/// <param name="scale"></param>
		internal void SetScale( LinearGaugeScale scale )
		{
			// The scale is stored first so that ranges added later also receive it, and then it is
			// pushed down to the ranges already present.
			this._Scale = scale;

			foreach ( LinearGaugeRange range in this )
			{
				range.SetScale( scale );
			}
		}
		#endregion Properties

        /// <summary>
        /// Retrieves an item in the collection by its key.
        /// </summary>
        /// <param name="key">The key to find in the collection.</param>
        /// <returns>Item with matching key in the collection.</returns>
        public new virtual LinearGaugeRange FromKey(string key)
        {
           return base.FromKey(key) as LinearGaugeRange;
        }

	}
}
