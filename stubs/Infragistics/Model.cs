// Stands in for the gauge library's object-model base (Infragistics.UltraGauge.Resources): component-bound
// objects, appearance objects and keyed collections, with the members the gauge code calls.
using System;
using System.Collections;
using System.ComponentModel;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An object of a gauge that can stand in a collection, be found by key and be cloned.
	/// </summary>
	public abstract class GaugeCollectionObject
	{
		protected GaugeCollectionObject() : this(null)
		{
		}

		protected GaugeCollectionObject(IGaugeComponent gaugeComponent)
		{
			GaugeComponent = gaugeComponent;
		}

		[Browsable(false)]
		public IGaugeComponent GaugeComponent { get; private set; }

		public string Key { get; set; }

		protected virtual string[] SortedPropertyNames
		{
			get { return null; }
		}

		public virtual void SetComponent(IGaugeComponent gaugeComponent)
		{
			GaugeComponent = gaugeComponent;
		}

		public void Invalidate()
		{
			if (GaugeComponent != null)
				GaugeComponent.Invalidate();
		}

		/// <summary>
		/// A shallow copy; classes holding objects of their own override this.
		/// </summary>
		protected internal virtual GaugeCollectionObject OnClone()
		{
			return (GaugeCollectionObject)MemberwiseClone();
		}

		internal virtual bool ShouldSerialize()
		{
			return !string.IsNullOrEmpty(Key);
		}
	}

	/// <summary>
	/// A set of visual settings bound to the gauge component.
	/// </summary>
	public abstract class GaugeAppearanceObject
	{
		protected GaugeAppearanceObject(IGaugeComponent gaugeComponent)
		{
			GaugeComponent = gaugeComponent;
		}

		[Browsable(false)]
		public IGaugeComponent GaugeComponent { get; private set; }

		public virtual void SetComponent(IGaugeComponent gaugeComponent)
		{
			GaugeComponent = gaugeComponent;
		}

		public void Invalidate()
		{
			if (GaugeComponent != null)
				GaugeComponent.Invalidate();
		}

		internal virtual bool ShouldSerialize()
		{
			return false;
		}
	}

	/// <summary>
	/// An ordered list of gauge objects; items added take the collection's component.
	/// </summary>
	public abstract class GaugeCollectionBase : IEnumerable
	{
		private ArrayList _Items = new ArrayList();

		protected GaugeCollectionBase(IGaugeComponent gaugeComponent)
		{
			GaugeComponent = gaugeComponent;
		}

		[Browsable(false)]
		public IGaugeComponent GaugeComponent { get; private set; }

		public int Count
		{
			get { return _Items.Count; }
		}

		protected virtual int AddItem(GaugeCollectionObject obj)
		{
			if (obj != null)
				obj.SetComponent(GaugeComponent);
			return _Items.Add(obj);
		}

		protected GaugeCollectionObject GetItem(int index)
		{
			return (GaugeCollectionObject)_Items[index];
		}

		protected void SetItem(int index, GaugeCollectionObject obj)
		{
			_Items[index] = obj;
		}

		public GaugeCollectionObject FromKey(string key)
		{
			foreach (GaugeCollectionObject item in _Items)
			{
				if (item != null && item.Key == key)
					return item;
			}
			return null;
		}

		public void Clear()
		{
			_Items.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return _Items.GetEnumerator();
		}

		public void SetComponent(IGaugeComponent gaugeComponent)
		{
			GaugeComponent = gaugeComponent;
			foreach (GaugeCollectionObject item in _Items)
			{
				if (item != null)
					item.SetComponent(gaugeComponent);
			}
		}

		/// <summary>
		/// A collection of the same type holding clones of the items.
		/// </summary>
		public object Clone()
		{
			GaugeCollectionBase copy = (GaugeCollectionBase)MemberwiseClone();
			copy._Items = new ArrayList();
			foreach (GaugeCollectionObject item in _Items)
				copy._Items.Add(item == null ? null : item.OnClone());
			return copy;
		}

		internal bool ShouldSerialize()
		{
			foreach (GaugeCollectionObject item in _Items)
			{
				if (item != null && item.ShouldSerialize())
					return true;
			}
			return false;
		}
	}

	public class BrushElementCollection : GaugeCollectionBase
	{
		public BrushElementCollection() : base(null)
		{
		}

		public BrushElement this[int index]
		{
			get { return GetItem(index) as BrushElement; }
		}

		public int Add(BrushElement brushElement)
		{
			return AddItem(brushElement);
		}
	}

	public class AxisCollection : GaugeCollectionBase
	{
		public AxisCollection() : base(null)
		{
		}

		public Axis this[int index]
		{
			get { return GetItem(index) as Axis; }
		}

		public int Add(Axis axis)
		{
			return AddItem(axis);
		}
	}

	public class GaugeEffectCollection : GaugeCollectionBase
	{
		public GaugeEffectCollection() : base(null)
		{
		}
	}

	public class GaugeAnnotationCollection : GaugeCollectionBase
	{
		public GaugeAnnotationCollection() : base(null)
		{
		}
	}

	public class RenderLabelEventArgs : EventArgs
	{
	}

	internal class GaugeCollectionItemAddedEventArgs : EventArgs
	{
	}

	public class ScalarValueConverter : TypeConverter
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string key) : base(key)
		{
		}
	}

	internal static class SR
	{
		/// <summary>
		/// The product's string table does not ship, so there is no text for any key; callers fall
		/// back on their own.
		/// </summary>
		public static string GetString(string key)
		{
			return null;
		}
	}
}

namespace Infragistics.WebUI.UltraWebGauge
{
	public class RefreshEventArgs : System.EventArgs
	{
	}
}

// Namespaces the gauge files import and take nothing from.
namespace Infragistics.Shared
{
}

namespace Infragistics.Shared.Serialization
{
}

namespace Infragistics.UltraGauge.Util
{
}
