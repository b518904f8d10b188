// Does the classic ASP page's part: creates the VoIP call manager and call path objects, sets
// their NetObjectID to the keys given (VCCM:<node> VCP:<source site>:<dest site>) and prints
// the properties they answer.
using System;
using OrionNPMWeb;
using VoipCOMInterop;

class Program
{
	static void Main(string[] args)
	{
		VoipCallManager callManager = new VoipCallManager();
		callManager.NetObjectID = args[0];
		Print(callManager, callManager.Name, callManager.ObjectType, "NodeID", "SampleSize", "Name");

		VoipCallPath callPath = new VoipCallPath();
		callPath.NetObjectID = args[1];
		Print(callPath, callPath.Name, callPath.ObjectType, "SourceSiteID", "DestSiteID", "SampleSize", "Name");
	}

	static void Print(_OrionNPMObject netObject, string name, string objectType, params string[] properties)
	{
		Console.WriteLine("{0}: {1} ({2})", name, netObject.DeviceType(), objectType);
		foreach (string property in properties)
			Console.WriteLine("  {0} = {1}", property, netObject.GetProperty(property, true, true));
	}
}
