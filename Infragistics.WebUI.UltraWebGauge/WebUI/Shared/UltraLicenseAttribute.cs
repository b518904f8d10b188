/*
 * Licensing attribute for classes that reports which product packages license a component. A
 * static table is built once, when the type initializes, from a fixed version string. Every
 * LicensedWithProducts call returns that same array. The constructor only forwards the component
 * name to the base class.
 */
using System;
namespace Infragistics.WebUI.Shared
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
	{
		/// <summary>
		/// Static readonly, so CreateProductsTable runs once per application domain during type
		/// initialization.
		/// </summary>
		private static readonly UltraProductInfoBase[] products = CreateProductsTable();
        private static UltraProductInfoBase[] CreateProductsTable()
        {
			System.Version version = new System.Version("7.1.20071.1050");
			byte major		= (byte)version.Major;
			byte minor		= (byte) version.Minor;
			// Derives a two-digit build code from the version: major 7 and minor 1 give 7*3 + 1 -
			// 19 = 3, which the "00" format turns into "03".
			int build		= ( major * 3 ) + minor - 19;
			string strBuild = build.ToString("00");


            // Eight entries, two per package, with paths ending in CLR1x and CLR2x. Each code is a
            // two-digit package prefix followed by strBuild, so the first pair gets "9103". All
            // entries share the same major and minor.
            UltraProductInfoBase[] val =
				new UltraProductInfoBase[]
				{
					// clr1.1 and clr2.0 versions
					new UltraProductInfo("NetAdvantage Enterprise",              "Infragistics\\NetAdvantage\\CLR1x",                            "91" + strBuild, new Guid("{59498524-BF64-427E-AD92-D00FEBB0BD9B}"), true, ProductType.Microsoft, major, minor),
					new UltraProductInfo("NetAdvantage Enterprise",              "Infragistics\\NetAdvantage\\CLR2x",                            "91" + strBuild, new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, ProductType.Microsoft, major, minor),
					new UltraProductInfo("NetAdvantage for .Net Platform",       "Infragistics\\NetAdvantage\\Net\\CLR1x",                       "92" + strBuild, new Guid("{89F69E68-BB6E-443A-83B8-F156E92DE48E}"), true, ProductType.Microsoft, major, minor),
					new UltraProductInfo("NetAdvantage for .Net Platform",       "Infragistics\\NetAdvantage\\Net\\CLR2x",                       "92" + strBuild, new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, ProductType.Microsoft, major, minor),
					new UltraProductInfo("NetAdvantage for .Net (Full)",         "Infragistics\\NetAdvantage\\Net\\Full\\CLR1x",                 "93" + strBuild, new Guid("{5DCCC87E-2C89-4F10-941F-C8A793C9E39E}"), true, ProductType.Microsoft, major, minor),
					new UltraProductInfo("NetAdvantage for .Net (Full)",         "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x",                 "93" + strBuild, new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, ProductType.Microsoft, major, minor),
					new UltraProductInfo("NetAdvantage for ASP.NET",             "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR1x",        "94" + strBuild, new Guid("{98043980-9B21-402D-BC3C-BF30A86DEA31}"), true, ProductType.Microsoft, major, minor),
					new UltraProductInfo("NetAdvantage for ASP.NET",             "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR2x",        "94" + strBuild, new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, ProductType.Microsoft, major, minor),
				};

            return val;
        }

	
	
		internal UltraLicenseAttribute( string componentName )
            : base( componentName )
		{
		}


		/// <summary>
		/// Returns the shared static table, not a copy, so all instances report the same products.
		/// </summary>
		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get { return products; }
		}
	}
}
