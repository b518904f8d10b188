/*
 * Names integer status codes for objects; zero, the enum default, is Unknown.
 */
using System;

namespace ValteMex.Orion.Web.DisplayTypes
{
	[Serializable]
	public enum OBJECT_STATUS
	{
		Unknown = 0,
		Up = 1,
		Down = 2,
		Warning = 3,
		Shutdown = 4,
		Testing = 5,
		Dormant = 6,
		NotPresent = 7,
		LowerLayerDown = 8,
		Unmanaged = 9
	}
}
