// Stands in for the base types of the gauge library's licence attribute (Infragistics.WebUI.Shared): plain
// holders of what UltraLicenseAttribute passes them. Nothing reads, reports or checks a licence here.
using System;

namespace Infragistics.WebUI.Shared
{
	public enum ProductType
	{
		Microsoft
	}

	public abstract class UltraProductInfoBase
	{
	}

	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string name, string registryPath, string productCode, Guid id, bool isBundle, ProductType type, byte major, byte minor)
		{
		}
	}

	public abstract class UltraLicenseAttributeBase : Attribute
	{
		protected UltraLicenseAttributeBase(string componentName)
		{
		}

		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}
}
