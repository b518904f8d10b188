/*
 * Profile plugin that reports the module ID "Voip".
 */
using System.Web;
using ValteMex.Orion.Web;

namespace ValteMex.Orion.Voip.Web
{
    public class VoipProfile : BaseProfilePlugin
    {
		public override string ModuleID
		{
			get
			{
				return "Voip";
			}
		}
    }
}
