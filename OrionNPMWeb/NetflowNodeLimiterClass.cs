/*
 * Declares a creatable COM class whose only managed members are the LimiterID get and set stubs.
 * Because it also implements _NetflowLimiter, an instance can be passed to
 * NetflowLimitersClass.Add.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OrionNPMWeb;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("F3C8948E-3265-49F4-BB42-A458C4660A1C")]
public class NetflowNodeLimiterClass : _NetflowNodeLimiter, NetflowNodeLimiter, _NetflowLimiter
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [SpecialName]
  public virtual extern string get_LimiterID();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [SpecialName]
  public virtual extern void set_LimiterID(
    [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string p0);
}
