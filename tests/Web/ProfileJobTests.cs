/*
 * Checks two profile plug-ins and the password helper. NetPerfMonProfile reads and writes the
 * requested settings properties as columns of the account's Accounts row. VoipProfile takes its
 * property list and defaults from the XML element passed to Initialize, and is expected to store a
 * changed value in WebUserSettings under a "Voip." name. The password test checks the encoded
 * text's shape and that decoding returns upper case.
 */
using System.ComponentModel;
using System.Configuration;
using System.Xml;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Voip.Web;
using ValteMex.Orion.Web;
using Xunit;
using static VoipMonitor.Tests.DatabaseFixture;

namespace VoipMonitor.Tests.Web
{
	/// <summary>Profile plug-ins and password encoding.</summary>
	[Collection("Database")]
	public class ProfileJobTests
	{
		[Fact]
		public void ProfilePluginsKeepAccountColumnsAndModuleSettings()
		{
			Execute("INSERT INTO Accounts (AccountID, LimitationID1) VALUES ('operator', 3)");
			IProfilePlugin npm = new NetPerfMonProfile();
			// Only the requested column is read. Its int PropertyType makes the value come back as
			// int 3, which Assert.Equal compares.
			SettingsPropertyCollection columns = new SettingsPropertyCollection { new SettingsProperty("LimitationID1") { PropertyType = typeof(int) } };
			SettingsPropertyValueCollection values = npm.GetProperties("operator", columns);
			Assert.Equal(3, values["LimitationID1"].PropertyValue);
			values["LimitationID1"].PropertyValue = 5;
			npm.SetProperties("operator", values);
			Assert.Equal(5, Execute("SELECT LimitationID1 FROM Accounts WHERE AccountID='operator'"));

			XmlDocument config = new XmlDocument();
			config.LoadXml("<orionUserProperties><property name='SiteSort' default='Name' /></orionUserProperties>");
			IProfilePlugin voip = new VoipProfile();
			voip.Initialize(config.DocumentElement);
			// No setting is stored for the account yet, so the XML default "Name" is returned.
			Assert.Equal("Name", voip.GetProperties("operator", voip.ProfileProperties)["SiteSort"].PropertyValue);
			values = voip.GetProperties("operator", voip.ProfileProperties);
			values["SiteSort"].PropertyValue = "Status";
			voip.SetProperties("operator", values);
			Assert.Equal("Status", voip.GetProperties("operator", voip.ProfileProperties)["SiteSort"].PropertyValue);
			Assert.Equal("Status", Execute("SELECT SettingValue FROM WebUserSettings WHERE AccountID='operator' AND SettingName='Voip.SiteSort'"));

			// Expected to throw LicenseException outside a licensed host.
			Assert.Throws<LicenseException>(() => OrionModuleManager.ProfilePlugins);
		}

		[Fact]
		public void PasswordsAreEncodedAndDecoded()
		{
			string encoded = EncryptionHelper.EncryptPassword("Secret7");
			// The encoded text is digits, a dash, then digits and dashes. Decoding returns upper
			// case, so letter case is lost, while spaces and symbols survive.
			Assert.Matches(@"^\d+-[\d-]+$", encoded);
			Assert.Equal("SECRET7", EncryptionHelper.DecryptPassword(encoded));
			Assert.Equal("P@SS WORD", EncryptionHelper.DecryptPassword(EncryptionHelper.EncryptPassword("p@ss word")));
		}
	}
}
