using ValteMex.Orion.Web;

namespace ValteMex.Orion.NPM.Web
{
	/// <summary>
	/// Lets a resource find the node of the object it shows without knowing the object's type.
	/// </summary>
	public interface INodeProvider
	{
        Node Node { get; }
	}

	public interface IVolumeProvider : INodeProvider
	{
		Volume Volume { get; }
	}

    public interface IInterfaceProvider : INodeProvider
    {
        Interface Interface { get; }
    }

	/// <summary>
	/// the type is an integer enums on RFC
	/// </summary>
	public enum VOLUME_TYPE
	{
		Other = 0,
		RAM = 1,
		VirtualMemory = 2,
		FixedDisk = 3,
		RemovableDisk = 4,
		FloppyDisk = 5,
		CompactDisk = 6,
		RAMDisk = 7,
		FlashMemory = 8,
		NetworkDisk = 9
	}
} // end of namespace
