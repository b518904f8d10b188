using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A GaugeMarker is a visual representation of a point on a <see cref="GaugeScale"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// This is an abstract class, meaning that it is used by inheritence and cannot be instantiated directly. To make use of this class, it 
	/// will be necessary to use one of its subclasses. For example, setting a value on a <see cref="LinearGauge"/> will use a 
	/// <see cref="LinearPointer"/>.
	/// </p>
	/// </remarks>
	public abstract class GaugeMarker : GaugeCollectionObject {
		/// <summary>
		/// Constructs an instance of the GaugeMarker class.
		/// </summary>
		/// <param name="gaugeComponent">The gauge component that the GaugeMarker is attached to.</param>
		protected GaugeMarker(IGaugeComponent gaugeComponent) : base(gaugeComponent) {
			// A marker always starts with a stroke bound to the same component, so
			// ShouldSerializeStrokeElement decides whether it is written out.
			this.StrokeElement = new StrokeElement( gaugeComponent );
		}

		/// <summary>
		/// Determines the stroke aspects of the marker.
		/// </summary>
		/// <seealso cref="StrokeElement"/>
		[LocalizedDescription("SR_GaugeMarker_StrokeElement"), PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual StrokeElement StrokeElement {
			set {
				_StrokeElement = value;

				// A null stroke is stored as given, and only a non-null one is attached to this
				// marker's component.
				if (value != null) {
					value.SetComponent(GaugeComponent);
				}

				Invalidate();
			}
			get {
				return _StrokeElement;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="StrokeElement"/> property should be serialized at design time.
		/// </summary>
		 [EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeStrokeElement() {
			// A default stroke that reports nothing to save keeps the markup free of an empty
			// inner element.
			return _StrokeElement != null && _StrokeElement.ShouldSerialize();
		}

		/// <summary>
		/// Sets the visual attributes of the area inside the GaugeMarker.
		/// </summary>
		/// <seealso cref="BrushElements"/>
		[LocalizedDescription("SR_GaugeMarker_BrushElement")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual BrushElement BrushElement {
			get {
				// BrushElement is only a view of the first entry in BrushElements, and it reads as
				// null when the collection is empty.
				if (this.BrushElements != null && this.BrushElements.Count > 0) {
					return this.BrushElements[0];
				}

				return null;
			}
			set {
				// Setting the single brush throws away any layered brushes. A null value still
				// adds a null entry, so Count becomes 1.
				this.BrushElements.Clear();
				this.BrushElements.Add(value);

				if (value != null) {
					value.SetComponent(GaugeComponent);
				}

				Invalidate();
			}
		}

		/// <summary>
		/// Sets the visual attributes of the areas inside the GaugeMarker.
		/// </summary>
		/// <example>
		/// One design of GaugeMarker would use multiple <see cref="BrushElement"/>s. For example, one for a border, another for a 3d effect surface, another for a texture. Use this 
		/// collection to set all the attributes for a complex design.
		/// </example>
		/// <seealso cref="BrushElement"/>
		[EditorBrowsable(EditorBrowsableState.Never), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false)]
		public BrushElementCollection BrushElements {
			get {
				return _BrushElements;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="BrushElements"/> property should be serialized at design time.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBrushElements() {
			return _BrushElements != null && _BrushElements.ShouldSerialize();
		}

		/// <summary>
		/// Sets or gets the value that the GaugeMarker should display. The value will be located at the proper position on the gauge.
		/// </summary>
		[NotifyParentProperty(true), TypeConverter(typeof(ScalarValueConverter)), System.ComponentModel.DefaultValue(null), Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public virtual object Value {
			set {
				// oldValue is read through the getter, which may parse the stored string first.
				// The result is not used afterwards.
				object oldValue = Value;

				// The cached object is set first, so the getter returns it directly without
				// reparsing the string.
				_Value = value;

				// ValueString and ValueType must stay paired. The type code tells
				// GetObjectFromString how to parse the string back.
				object[] props = GetStringAndType(value);

				ValueString = (string)props[0];
				ValueType = (int)props[1];
			}
			get {
				// Lazy rebuild after persistence has restored only the string and type code. For
				// example, "22.33" with the Double code becomes 22.33.
				if (_Value == null && valueString != null) {
					// A stored string with a type the switch does not handle comes back as the raw
					// string.
					_Value = GetObjectFromString(valueString, (Value_Type)(valueType));
				}

				return _Value;
			}
		}

		/// <summary>
		/// Sets the value in a serializable format.  
		/// </summary>
		/// <remarks>
		/// <p class="body">This string is used to serialize the value of the indicator to
		/// the persistence format. Normally, the value of the indicator is serialized in a binary form, embedded in the resources
		/// for the form. By setting the ValueString, the value of the indicator is persisted as a string. This may be more suitable
		/// for some localization and versioning scenarios. The type information is stored in a separate property, <see cref="ValueType"/>.</p>
		/// 
		/// <p class="body">The value is a string representation of the scalar value that this indicator represents. It is formatted according to the ValueType.</p>
		/// </remarks>
		[Browsable(false), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never)]
		public string ValueString {
			get { return valueString; }
			set { valueString = value; }
		}

		/// <summary>
		/// Sets the scalar value type of the value of the indicator, so that it can be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ValueType property is used during serialization to determine the type of the value. The values are 
		/// defined in the Indicator namespace will be most appropriate. You can also alter this for culture and format information.
		/// When the value of the indicator is serialized in a ValueString, the format of the string is dependent upon this value.</p>
		/// </remarks>
		[Browsable(false), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never)]
		public int ValueType {
			get { return valueType; }
			set { valueType = value; }
		}

		/// <summary>
		/// Sets or gets the number of digits to show after the decimal.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the precision is set to zero, then all digits of the Value will be displayed.</p>
		/// </remarks>
		[LocalizedDescription("SR_GaugeMarker_Precision"), NotifyParentProperty(true), Editor("Infragistics.UltraGauge.Resources.Editor.ScalarValueEditor, Infragistics.WebUI.UltraGauge.v7.1.Design, Version=7.1.20071.1050, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object Precision {
			set {
				_Precision = value;

				// Precision uses the same string and type-code pairing as Value, so it survives a
				// round trip through markup.
				object[] props = GetStringAndType(value);

				PrecisionString = (string)props[0];
				PrecisionType = (int)props[1];

				Invalidate();
			}
			get {
				// Precision is rebuilt from its string on the first read after load, just as Value
				// is.
				if (_Precision == null && precisionString != null) {
					_Precision = GetObjectFromString(
						precisionString, (Value_Type)(precisionType));
				}

				return _Precision;
			}
		}

		/// <summary>
		/// Sets the precision in a serializable format.  
		/// </summary>
		/// <remarks>
		/// <p class="body">This string is used to serialize the precision of the indicator to
		/// the persistence format. Normally, the value of the indicator is serialized in a binary form, embedded in the resources
		/// for the form. By setting the PrecisionString, the value of the indicator is persisted as a string. This may be more suitable
		/// for some localization and versioning scenarios. The type information is stored in a separate property, <see cref="PrecisionType"/>.</p>
		/// 
		/// <p class="body">The value is a string representation of the scalar value that this indicator represents. It is formatted according to the PrecisionType.</p>
		/// </remarks>
		[Browsable(false), NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never)]
		public string PrecisionString {
			get { return precisionString; }
			set { precisionString = value; }
		}

		/// <summary>
		/// Sets the scalar value type of the precision of the indicator, so that it can be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">The PrecisionType property is used during serialization to determine the type of the value. The values are 
		/// defined in the Indicator namespace will be most appropriate. You can also alter this for culture and format information.
		/// When the precision of the indicator is serialized in a PrecisionString, the format of the string is dependent upon this value.</p>
		/// </remarks>
		[NotifyParentProperty(true), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public int PrecisionType {
			get { return precisionType; }
			set { precisionType = value; }
		}

		/// <summary>
		/// Sets or gets whether the GaugeMarker should be drawn.
		/// </summary>
		[LocalizedDescription("SR_GaugeMarker_Visible"), DefaultValue(true)]
		public virtual bool Visible {
			set {
				_Visible = value;

				Invalidate();
			}
			get {
				return _Visible;
			}
		}

		/// <summary>
		/// Rebinding the component has to pass down to the brush and stroke children, or they stay
		/// attached to the old component.
		/// </summary>
		public override void SetComponent(IGaugeComponent gaugeComponent) {
			base.SetComponent(gaugeComponent);

			// Only the first brush is rebound here. Any extra entries in BrushElements keep their
			// current component.
			if (this.BrushElement != null) {
				this.BrushElement.SetComponent(GaugeComponent);
			}

			if (this.StrokeElement != null) {
				this.StrokeElement.SetComponent(GaugeComponent);
			}
		}

		/// <summary>
		/// Returns a two-element array holding the invariant string form of the given value and its scalar value type.
		/// </summary>
		internal static object[] GetStringAndType(object val) {
			// Element 0 holds the text form and element 1 holds the Value_Type code as an int.
			object[] props = new object[2];

			// Numbers and dates are written with the invariant culture so that a page saved under
			// one culture parses the same under another. For example, 1.5 is always stored as
			// "1.5", never "1,5".
			if (val is double) {
				props[0] = ( (double)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.Double;

				return props;
			}

			if (val is float) {
				props[0] = ( (float)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.Float;

				return props;
			}

			if (val is DateTime) {
				props[0] = ( (DateTime)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.Date;

				return props;
			}

			if (val is string) {
				props[0] = val;
				props[1] = (int)Value_Type.String;

				return props;
			}


			if (val is TimeSpan) {
				// TimeSpan has no culture overload here. Its ToString form, such as "01:30:00", is
				// what TimeSpan.Parse reads back.
				props[0] = ( (TimeSpan)val).ToString();
				props[1] = (int)Value_Type.Span;

				return props;
			}

			if (val is System.Int64) {
				props[0] = ( (long)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.Long;

				return props;
			}

			if (val is System.Int32) {
				props[0] = ( (int)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.Int;

				return props;
			}

			// The null test has to come before the final fallback, because calling val.ToString()
			// on null would throw.
			if (val == null) {
				props[0] = string.Empty;
				props[1] = (int)Value_Type.Null;

				return props;
			}


			if (val is System.Int16) {
				props[0] = ( (short)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.Short;

				return props;
			}

			if (val is System.UInt32) {
				props[0] = ( (uint)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.UInt;

				return props;
			}

			if (val is System.UInt64) {
				props[0] = ( (ulong)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.ULong;

				return props;
			}

			if (val is System.Byte) {
				props[0] = ( (byte)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.Byte;

				return props;
			}

			if (val is System.UInt16) {
				props[0] = ( (ushort)val).ToString(System.Globalization.CultureInfo.InvariantCulture);
				props[1] = (int)Value_Type.UShort;

				return props;
			}

			// A type not listed above is kept only as its ToString text with the Unknown code, so
			// it reads back as a string and not the original type.
			props[0] = val.ToString();
			props[1] = (int)Value_Type.Unknown;

			return props;
		}


		/// <summary>
		/// Given a string and a scalar value type, returns an object of the appropriate type parsed from the string.
		/// </summary>
		/// <remarks>
		/// <p class="body">For example, a pair ("22.33", Value_Type.Double) will be converted to 22.33 (System.Double).</p>
		/// </remarks>
		internal static object GetObjectFromString(string val, Value_Type type) {
			// An empty or null string turns into a type-specific default: NaN for floating types,
			// MinValue for dates, spans and unsigned types, and zero for signed integers.
			// Malformed text throws from Parse.
			switch (type) {
				case Value_Type.Double:
					if (val == null || val.Length == 0)
						return double.NaN;

					return double.Parse(val, System.Globalization.CultureInfo.InvariantCulture);

				case Value_Type.Float:
					if (val == null || val.Length == 0)
						return float.NaN;

					return float.Parse(val, System.Globalization.CultureInfo.InvariantCulture);

				case Value_Type.Date:
					if (val == null || val.Length == 0)
						return DateTime.MinValue;

					return DateTime.Parse(val, System.Globalization.CultureInfo.InvariantCulture);



				case Value_Type.String:
					// An empty string is returned unchanged. Only null becomes string.Empty.
					if (val == null)
						return string.Empty;

					return val;
				case Value_Type.Null:
					return null;

				case Value_Type.Span:
					if (val == null || val.Length == 0)
						return TimeSpan.MinValue;

					// TimeSpan.Parse is called without a culture, which matches the culture-free
					// form written by GetStringAndType.
					return TimeSpan.Parse(val);


				case Value_Type.Long:
					if (val == null || val.Length == 0)
						return 0L;

					return System.Int64.Parse(val, System.Globalization.CultureInfo.InvariantCulture);

				case Value_Type.Int:
					if (val == null || val.Length == 0)
						return 0;

					return System.Int32.Parse(val, System.Globalization.CultureInfo.InvariantCulture);



				case Value_Type.Short:
					if (val == null || val.Length == 0)
						return (short)0;

					return System.Int16.Parse(val, System.Globalization.CultureInfo.InvariantCulture);

				case Value_Type.ULong:
					if (val == null || val.Length == 0)
						return UInt64.MinValue;

					return System.UInt64.Parse(val, System.Globalization.CultureInfo.InvariantCulture);

				case Value_Type.UInt:
					if (val == null || val.Length == 0)
						return UInt32.MinValue;

					return System.UInt32.Parse(val, System.Globalization.CultureInfo.InvariantCulture);

				case Value_Type.Byte:
					if (val == null || val.Length == 0)
						return Byte.MinValue;

					return System.Byte.Parse(val, System.Globalization.CultureInfo.InvariantCulture);

				case Value_Type.UShort:
					if (val == null || val.Length == 0)
						return UInt16.MinValue;

					return System.UInt16.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
				// Unknown codes return the raw string without parsing.
				default:
					return val;
			}
		}


		/// <summary>
		/// Gets the GaugeScale that this marker is associated with.
		/// </summary>
		public abstract GaugeScale GetScale();

		/// <summary>
		/// Fills the drawing scene graph with primitives for this GaugeMarker.
		/// </summary>
		/// <param name="scene">The PrimitiveCollection to be imbued with primitives.</param>
		/// <param name="gaugeBounds">The area in which the gauge is drawn.</param>
		public abstract void FillSceneGraph(PrimitiveCollection scene, System.Drawing.Rectangle gaugeBounds);

		private StrokeElement _StrokeElement;
		private BrushElementCollection _BrushElements = new BrushElementCollection();
		object _Value;
		string valueString;
		/// <summary>
		/// With the default Unknown code, a restored string with no type code reads back as the raw
		/// string.
		/// </summary>
		int valueType = ( int )Value_Type.Unknown;
		object _Precision;
		string precisionString;
		int precisionType = ( int )Value_Type.Unknown;
		bool _Visible = true;
	}
}
