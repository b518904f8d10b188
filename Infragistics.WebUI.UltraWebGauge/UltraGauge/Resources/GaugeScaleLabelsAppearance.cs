using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Defines the appearance of the labels displayed on a <see cref="GaugeScale"/>. Inherits visual characteristics from its base, <see cref="LabelAppearance"/>
	/// </summary>
	/// <remarks>
	/// <p class="body">This is an abstract class. It is used internally by the library, and you should not need to instantiate it or use it.</p>
	/// </remarks>
	public abstract class GaugeScaleLabelsAppearance : LabelAppearance
	{
		/// <summary>
		/// Constructs a new instance of the GaugeScaleLabelsAppearance class.
		/// </summary>
		/// <param name="gaugeComponent">The gauge component to which this component belongs.</param>
		protected GaugeScaleLabelsAppearance(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}

		/// <summary>
		/// Specifies the interval in scale units that the scale should label.
		/// </summary>
		/// <remarks>
		/// <p class="body">Normally, the scale labels every major tickmark. When the frequency is set, the scale calculates an interval by using the Frequency value. This interval is measured in scale units, and the scale labels a tickmark every 'interval' units down the scale.</p>
		/// <p class="body">For example, a scale might run from 0 to 100. The major tickmarks might be placed every 10 units. Normally, then, the scale will label at 0, 10, 20, 30, and so on. If the <see cref="Frequency"/> is set to 5, however, then the scale will label every 5 units. Thus the labels will be at 0, 5, 10, 15, and so on.</p>
		/// </remarks>
		[DefaultValue(1.0d), LocalizedDescription("SR_GaugeSectionLabelsAppearance_Frequency")]
		public virtual double Frequency 
		{
			set 
			{
				_Frequency = value;

				Invalidate();
			}
			get 
			{
				return _Frequency;
			}
		}

		/// <summary>
		/// Specifies the amount in scale units that should be skipped initially before labeling.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is a counterpart to <see cref="PreTerminal"/>. It allows you to skip a certain amount at the beginning of a scale. For example, if the scale runs from 0 to 100, and you set the PostInitial to 2, the first label will appear on the axis at 2 scale units.
		/// Setting this to a value is equivalent to the following pseudocode:</p>
		/// <p class="code">Tickmarks = <see cref="GaugeScaleTickmarkAppearance.Frequency">Major tickmark frequency</see> multiplied by <see cref="Frequency"> Labels' frequency</see> divided by (Specified value added to <see cref="Axis.Range">Scale range</see>.)</p>
		/// </remarks>
		[LocalizedDescription("SR_GaugeSectionLabelsAppearance_PostInitial"), DefaultValue(0.0d)]
		public virtual double PostInitial 
		{
			set 
			{
				_PostInitial = value;

				Invalidate();
			}
			get 
			{
				return _PostInitial;
			}
		}

		/// <summary>
		/// Specifies the amount in scale units that should be skipped at the end of the scale before labeling resumes.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is a counterpart to <see cref="PostInitial"/>. It allows you to skip a certain amount at the end of a scale. For example, if the scale runs from 0 to 100, and you set the PreTerminal to 3,the last tick mark label will appear on the axis at 97 scale units.
		/// Setting this to a value is equivalent to the following pseudocode:</p>
		/// <p class="code">Labels = <see cref="GaugeScaleTickmarkAppearance.Frequency">Major tickmark frequency</see> multiplied by <see cref="Frequency"> Labels' frequency</see> divided by (Specified value subtracted from <see cref="Axis.Range">Scale range</see>.)</p>
		/// </remarks>
		[LocalizedDescription("SR_GaugeSectionLabelsAppearance_PreTerminal"), DefaultValue(0.0d)]
		public virtual double PreTerminal 
		{
			set 
			{
				_PreTerminal = value;

				Invalidate();
			}
			get 
			{
				return _PreTerminal;
			}
		}

		/// <summary>
		/// Specifies the percentage of the gauge bounds that the labels have at their disposal to draw their content.
		/// </summary>
		/// <remarks>
		/// <p class="body">This is expressed as the percentage of the <i>Gauge bounds</i> that the labels have to draw themselves. Values between 0-100 are expected.</p>
		/// </remarks>
		[LocalizedDescription("SR_GaugeSectionLabelsAppearance_Extent"), DefaultValue(85.0d)]
		public virtual double Extent 
		{
			set 
			{
				_Extent = value;

				Invalidate();
			}
			get 
			{
				return _Extent;
			}
		}

		/// <summary>
		/// Returns a displayable string. For debugging use only.
		/// </summary>
		/// <returns>A displayable string</returns>
		public override string ToString()
		{
			return "Labels";
		}

		/// <summary>
		/// These defaults must match the DefaultValue attributes and the literals in
		/// ShouldSerialize, which are 1, 0, 0 and 85, or values will be left out of or wrongly
		/// written to markup.
		/// </summary>
		private double _Frequency = 1;
		private double _PostInitial;
		private double _PreTerminal;
		private double _Extent = 85;

		internal override bool ShouldSerialize()
		{
			// A property is persisted only when it differs from its default. For example, setting
			// Extent to 85 writes nothing.
			return base.ShouldSerialize() ||
				_Frequency != 1 ||
				_PreTerminal != 0 ||
				_Extent != 85 ||
				_PostInitial != 0;
		}
	}
}
