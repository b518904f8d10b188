/*
 * Declares a creatable COM class exposing only LimiterID get and set stubs. Its _NetflowLimiter
 * implementation lets an instance go into NetflowLimitersClass.Add alongside node limiters.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OrionNPMWeb;

[ComImport]
[Guid("E127FB0E-ACD8-4C7B-8E70-61FD6650C6B2")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class NetflowProtocolLimiterClass : _NetflowProtocolLimiter, NetflowProtocolLimiter, _NetflowLimiter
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
