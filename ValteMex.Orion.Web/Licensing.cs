using System.ComponentModel;

namespace ValteMex.Orion.Web
{
	/// <summary>
	/// Stands in for the platform's licence service. No licence is installed here, so every check
	/// refuses.
	/// </summary>
	public sealed class Licensing
	{
		public static readonly Licensing Instance = new Licensing();

		private Licensing()
		{
		}

		public void CheckLicense()
		{
			throw new LicenseException(typeof(OrionModuleManager), this, "No Orion licence is installed.");
		}
	}
}
