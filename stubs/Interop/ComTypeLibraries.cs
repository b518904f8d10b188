// Stand-ins for the COM type libraries that OrionNPMWeb names and no registry serves
// (ADODB, Scripting, COMSVCSLib, ASPTypeLibrary): only the types and members OrionNPMWeb uses.
// There is no COM here, so nothing creates or calls them.
namespace ADODB
{
	public interface Recordset { }

	public interface Fields { }
}

namespace Scripting
{
	public interface Dictionary { }
}

namespace COMSVCSLib
{
	public interface ObjectControl
	{
		void Activate();
		void Deactivate();
		bool CanBePooled();
	}
}

namespace ASPTypeLibrary
{
	public interface Application { }
}
