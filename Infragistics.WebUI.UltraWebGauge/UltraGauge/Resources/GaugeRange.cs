using System;
using Infragistics.Shared;
using System.Drawing.Design;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// GaugeRange represents a logical subrange on a <see cref="GaugeScale"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">This is an abstract class. It is used internally by the library, and you should not need to instantiate it or use it.</p>
	/// </remarks>
	public abstract class GaugeRange : GaugeCollectionObject, IHaveAxis
	{
		/// <summary>
		/// Constructs a new GaugeRange.
		/// </summary>
		protected internal GaugeRange( IGaugeComponent gaugeComponent ) : base( gaugeComponent ) 
		{
			// Every range starts with its own stroke tied to the constructing component.
			this.StrokeElement = new StrokeElement( gaugeComponent );
		}

		#region Scale
		/// <summary>
		/// Returns the Scale that this range is associated with, if applicable.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual GaugeScale Scale 
		{
			get 
			{
				return this._Scale;
			}
		}

		/// <summary>
		/// The scale is assigned by the owner, which is how IHaveAxis can find an axis. Until it is
		/// set, GetAxis returns null.
		/// </summary>
		internal void SetScale(GaugeScale scale)
		{
			this._Scale = scale;
		}

		Axis IHaveAxis.GetAxis() 
		{
			// A range not yet attached to a scale has no axis, and it returns null instead of
			// throwing.
			if (this.Scale == null)
				return null;

			return this.Scale.Axis;
		}

		#endregion //Scale

		#region StartValue
		/// <summary>
		/// The scalar value to draw this range at.
		/// </summary>
		/// <seealso cref="EndValue"/>
		[NotifyParentProperty(true), TypeConverter(typeof(ScalarValueConverter)), System.ComponentModel.DefaultValue(null), Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), LocalizedDescription("SR_GaugeRange_StartValue")]
		public virtual object StartValue 
		{
			set 
			{
				this._StartValue = value;

				// Range values share the marker's string and type-code encoding, so
				// StartValueString and StartValueType must be kept in step.
				object[] props = GaugeMarker.GetStringAndType(value);
				this.StartValueString = (string)props[0];
				this.StartValueType = (int)props[1];

				this.Invalidate();
			}
			get 
			{
				// Persistence restores only the string and its type. The object is parsed on the
				// first read and then cached.
				if (this._StartValue == null && this.startValueString != null)
					this._StartValue = GaugeMarker.GetObjectFromString(startValueString, (Value_Type)(startValueType));
				
				return this._StartValue;
			}
		}

		/// <summary>
		/// Specifies the <see cref="StartValue"/> in a serializable format.  
		/// </summary>
		/// <remarks>
		/// <p class="body">This string is used to serialize the StartValue of the range as
		/// the persistence format. Normally, the StartValue of the range is serialized in a binary form, embedded in the resources
		/// for the form. By setting the StartValueString, the value is persisted as a string. This may be more suitable
		/// for some localization and versioning scenarios. The type information is stored in a separate property, <see cref="GaugeRange.StartValueType"/>.</p>
		/// 
		/// <p class="body">The StartValue is a string representation of the scalar value that this range represents. It is formatted according to the StartValueType.</p>
		/// </remarks>
		[Browsable(false), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never)]
		public String StartValueString 
		{
			get 
			{
				return this.startValueString;
			}
			set 
			{
				this.startValueString = value;
			}
		}

		/// <summary>
		/// Sets or returns the scalar value type of the start value, so that it can be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The StartValueType property is used during serialization to determine the type of the value. The values are 
		/// defined in the Range specific namespace is most appropriate. You can also alter this for culture and format information.
		/// When the value of the range is serialized in a StartValueString, the format of the string is dependent upon this value.</p>
		/// </remarks>
		[Browsable(false), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never)]
		public int StartValueType 
		{
			get 
			{
				return this.startValueType;
			}
			set 
			{
				this.startValueType = value;
			}
		}

		#endregion //StartValue

		#region EndValue
		/// <summary>
		/// The scalar value to draw this range at.
		/// </summary>
		/// <seealso cref="StartValue"/>
		[Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), NotifyParentProperty(true), TypeConverter(typeof(ScalarValueConverter)), LocalizedDescription("SR_GaugeRange_EndValue"), DefaultValue(null)]
		public virtual object EndValue 
		{
			set 
			{
				this._EndValue = value;

				// The same encoding is used as for StartValue. The two ends may carry different
				// types.
				object[] props = GaugeMarker.GetStringAndType(value);
				this.EndValueString = (string)props[0];
				this.EndValueType = (int)props[1];

				this.Invalidate();
			}
			get 
			{
				if (this._EndValue == null && this.endValueString != null)
					this._EndValue = GaugeMarker.GetObjectFromString(endValueString, (Value_Type)(endValueType));
				
				return this._EndValue;
			}
		}

		/// <summary>
		/// Specifies the <see cref="EndValue"/> in a serializable format.  
		/// </summary>
		/// <remarks>
		/// <p class="body">This string is used to serialize the EndValue of the range as
		/// the persistence format. Normally, the EndValue of the range is serialized in a binary form, embedded in the resources
		/// for the form. By setting the EndValueString, the value is persisted as a string. This may be more suitable
		/// for some localization and versioning scenarios. The type information is stored in a separate property, <see cref="GaugeRange.EndValueType"/>.</p>
		/// 
		/// <p class="body">The EndValue is a string representation of the scalar value that this range represents. It is formatted according to the EndValueType.</p>
		/// </remarks>
		[Browsable(false), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never)]
		public string EndValueString 
		{
			get 
			{
				return this.endValueString;
			}
			set 
			{
				this.endValueString = value;
			}
		}

		/// <summary>
		/// Sets or returns the scalar value type of the end value, so that it can be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The EndValueType property is used during serialization to determine the type of the value. The values are 
		/// defined in the Range specific namespace is most appropriate. You can also alter this for culture and format information.
		/// When the value of the range is serialized in a EndValueString, the format of the string is dependent upon this value.</p>
		/// </remarks>
		[Browsable(false), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never)]
		public int EndValueType 
		{
			get 
			{
				return this.endValueType;
			}
			set 
			{
				this.endValueType = value;
			}
		}

		#endregion //EndValue

		#region Visible
		/// <summary>
		/// Sets or gets whether the range should be drawn by the containing gauge object.
		/// </summary>		
		[LocalizedDescription("SR_GaugeRange_Visible"), System.ComponentModel.DefaultValue(true)]
		public virtual bool Visible 
		{
			set 
			{
				this._Visible = value;

				Invalidate();
			}
			get 
			{
				return this._Visible;
			}
		}


		#endregion //Visible

		#region BrushElement,BrushElements
		/// <summary>
		/// Specifies the brush element to draw the range with.
		/// </summary>
		/// <seealso cref="BrushElements"/>
		[LocalizedDescription("SR_GaugeRange_BrushElement"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement 
		{
			get 
			{
				// The single brush is the first entry in BrushElements, or null when the
				// collection is empty.
				if (this.BrushElements != null && this.BrushElements.Count > 0)
					return this.BrushElements[0];

				return null;
			}
			set 
			{
				// Assigning a brush replaces every layered brush. A null value still leaves one
				// null entry behind.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if (value != null)
					value.SetComponent( this.GaugeComponent );

				Invalidate();
			}
		}

		/// <summary>
		/// Sets the brush elements used by this range. This way, one can apply gradients, textures, and other special effects.
		/// </summary>
		/// <example>
		/// Sometimes, the effect of a range can become complex. For instance, a split circle could have a border with a white face, 
		/// a gaussian blur, a night-to-day profile to emulate dawn in cross section, and some noise, all designed to emulate the 
		/// moon closing in. This collection is used for such complicated visual effects. Instead of simply setting a <see cref="BrushElement"/>, 
		/// one would add multiple BrushElements on top of each other, each one for a particular aspect or layer of the design.
		/// </example>
		/// <seealso cref="BrushElement"/> 
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public BrushElementCollection BrushElements 
		{
			get 
			{
				return this._BrushElements; 
			}
		}

		/// <summary>
		/// Determines whether the <see cref="BrushElements"/> property should be serialized at design time.
		/// </summary>
		/// <returns>True if <see cref="BrushElements"/> should be persisted. False otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements( ) 
		{
			return ( this._BrushElements != null && this._BrushElements.ShouldSerialize( ) );
		}


		#endregion //BrushElement,BrushElements

		#region Stroke
		/// <summary>
		/// Specifies the stroke element to outline with.
		/// </summary>
		[LocalizedDescription("SR_GaugeRange_StrokeElement"), PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual StrokeElement StrokeElement 
		{
			set 
			{
				this._StrokeElement = value;

				if (value != null)
					value.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
			get 
			{
				return this._StrokeElement;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="StrokeElement"/> property should be serialized at design time.
		/// </summary>
		///<returns>True if <see cref="StrokeElement"/> should be persisted. False otherwise.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement( ) 
		{
			return ( this._StrokeElement != null && this._StrokeElement.ShouldSerialize( ) );
		}

		#endregion //Stroke

		#region IsInRange
		/// <summary>
		/// Returns true if the specified value lies within this range. False otherwise.
		/// </summary>
		/// <param name="value">The scalar value to test against.</param>
		/// <returns>True if the specified value lies within this range. False otherwise.</returns>
		public virtual bool InRange( double value ) 
		{
			// Both ends are converted to double, so the order does not matter if BetweenOrEqualTo
			// accepts either order. For DateTime ends, use the DateTime overload.
			double doubleStart = MathUtil.GetDouble( this.StartValue );
			double doubleEnd = MathUtil.GetDouble( this.EndValue );

			return MathUtil.BetweenOrEqualTo( value, doubleStart, doubleEnd );
		}

		/// <summary>
		/// Returns wether the given System.DateTime value falls within the range specified. False otherwise.
		/// </summary>
		public virtual bool InRange( DateTime value ) 
		{
			if ( this.StartValue is DateTime && this.EndValue is DateTime ) 
			{
				DateTime dtLow = ( DateTime )this.StartValue;
				DateTime dtHigh = ( DateTime )this.EndValue; 

				// The ends may be given in either order. For example, with start 10:00 and end
				// 08:00, the value 09:00 is in range. Both ends are inclusive.
				return ( ( value >= dtLow && value <= dtHigh ) || ( value >= dtHigh && value <= dtLow ) );
			} 

			// The result is false unless both ends are DateTime. For example, a double range never
			// contains a date.
			return false;
		}
		#endregion //IsInRange


		/// <summary>
		/// Every brush and the stroke are rebound so that they follow the range to its new component.
		/// </summary>
		public override void SetComponent(IGaugeComponent gaugeComponent) {
			base.SetComponent(gaugeComponent);

			this.BrushElements.SetComponent( gaugeComponent);

			if (this.StrokeElement != null) {
				this.StrokeElement.SetComponent( gaugeComponent);
			}
		}
		
		public  abstract void FillSceneGraph(PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds);

		GaugeScale _Scale;

		
		object _StartValue;
		string startValueString;
		int startValueType = (int)Value_Type.Unknown;

		
		object _EndValue;
		string endValueString;
		int endValueType = (int)Value_Type.Unknown;

		bool _Visible = true;
		StrokeElement _StrokeElement;
		BrushElementCollection _BrushElements = new BrushElementCollection();

	}
}
