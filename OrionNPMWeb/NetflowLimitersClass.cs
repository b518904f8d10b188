/*
 * Exposes a COM collection of limiters to managed code. Every member is an extern stub marked
 * InternalCall, so each call is forwarded through the runtime's COM interop to the object whose
 * class ID is the Guid below. Strings cross the boundary as BSTRs, and most parameters are passed
 * by reference in both directions. Limiter objects enter through Add as _NetflowLimiter
 * interfaces, and Remove takes a string instead.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OrionNPMWeb;

[ComImport]
[Guid("2787213E-AB25-4074-A7B7-7549D365D8AF")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class NetflowLimitersClass : _NetflowLimiters, NetflowLimiters
{
  /// <summary>
  /// The getter and setter share one DispId, so late-bound COM callers see them as a single
  /// property.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027081)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [SpecialName]
  public virtual extern string get_PeriodName();

  /// <summary>
  /// The value is marked [In][Out] and passed by ref, so the COM side may write back into the
  /// caller's string variable.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027081)]
  [SpecialName]
  public virtual extern void set_PeriodName(
    [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string p0);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027078)]
  [SpecialName]
  public virtual extern bool get_ExcludePeriod();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027078)]
  [SpecialName]
  public virtual extern void set_ExcludePeriod([In] [Out] ref bool p0);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027076)]
  [return: MarshalAs(UnmanagedType.BStr)]
  [SpecialName]
  public virtual extern string get_LimiterID();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027076)]
  [SpecialName]
  public virtual extern void set_LimiterID(
    [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string p0);

  /// <summary>
  /// ExcludeNode is optional, and DefaultParameterValue supplies false when it is omitted.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809355)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string LimiterSQL(
    [In] [Out] [Optional] [DefaultParameterValue(false)] ref bool ExcludeNode);

  /// <summary>
  /// The parameter is typed as _NetflowLimiter, so instances of NetflowNodeLimiterClass and
  /// NetflowProtocolLimiterClass, which both implement that interface, can be passed here.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809356)]
  public virtual extern void Add(
    [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref _NetflowLimiter limiter);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809357)]
  public virtual extern void Remove(
    [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string limiter);
}
