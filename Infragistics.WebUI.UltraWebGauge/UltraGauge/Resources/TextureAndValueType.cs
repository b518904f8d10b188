/*
 * Declares two enums: Texture, a public list of thirty-eight named fill textures with Arrow as
 * member zero, and the internal Value_Type, fourteen kinds covering numeric types, null, dates,
 * spans, strings and an Unknown member.
 */
using System;
using System.Resources;

namespace Infragistics.UltraGauge.Resources
{
	#region Common
	/// <summary>
	/// hold information about texture, its gif file found in gauge Res folder
	/// </summary>
	public enum Texture
	{
		Arrow,
		Bars,
		Blocks,
		Boxes,
		Button,
		Canvas,
		Carpet,
		Circle,
		Cloud,
		Crackle,
		CrownJewels,
		DarkGrain,
		Diamonds,
		Eye,
		FabricA,
		FabricB,
		GrainA,
		GrainB,
		GrainC,
		Grate,
		Horizontal,
		LightGrain,
		MetalCurtains,
		MoltenRock,
		Needles,
		Nubs,
		PaperTowel,
		Rings,
		Speckle,
		Staples,
		TVStatic,
		TreeRoots,
		TwirlA,
		TwirlB,
		Vague,
		Vertical,
		Weave,
		Wood
	}
	#endregion

	internal enum Value_Type { Double, Float, Int, Long, Short, Byte, ULong, UInt, UShort, Null, Date, Span, String, Unknown }
}
