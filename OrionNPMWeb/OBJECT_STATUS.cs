/*
 * Numbers object statuses from 0 through 9, with 0 as Status_Unknown, so a default-initialized
 * value reads as unknown.
 */
using System.Runtime.InteropServices;

namespace OrionNPMWeb;

[Guid("3A0A0520-0D60-4627-BD43-31FC2BF10481")]
public enum OBJECT_STATUS
{
  Status_Unknown = 0,
  Status_Up = 1,
  Status_Down = 2,
  Status_Warning = 3,
  Status_Shutdown = 4,
  Status_Testing = 5,
  Status_Dormant = 6,
  Status_NotPresent = 7,
  Status_LowerLayerDown = 8,
  Status_Unmanaged = 9,
}
