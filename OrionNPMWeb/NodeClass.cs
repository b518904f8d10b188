/*
 * Wraps a COM node object through extern InternalCall stubs forwarded via interop to the class ID
 * below. Its type-library attributes omit the FCanCreate flag that most of the other wrapper
 * classes carry. Like NetworkServiceClass, it has DispId-tagged members of its own interface plus
 * undecorated members matching _OrionNPMObject. It adds SetProperty, which takes both a property
 * name and a value as BSTRs.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ADODB;

namespace OrionNPMWeb;

[ComImport]
[Guid("46AA66FD-1CC1-4A28-A838-EDA8B45FC790")]
[ClassInterface(ClassInterfaceType.None)]
public class NodeClass : _Node, Node, _OrionNPMObject
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809365)]
  public virtual extern void SetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] [MarshalAs(UnmanagedType.BStr)] string Value);

  /// <summary>
  /// TB is optional, so a caller may refresh with or without an ADODB Recordset. The parameterless
  /// Refresh further down is a separate overload.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809366)]
  public virtual extern bool Refresh(
    [In] [Optional] [MarshalAs(UnmanagedType.Interface)] Recordset TB);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809369)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] bool Cooked = true,
    [In] bool HTML = true);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809371)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string ParseMacro(
    [In] [MarshalAs(UnmanagedType.BStr)] string Macro);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809373)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string OrionNPMObject_GetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] bool Cooked = true,
    [In] bool HTML = true);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809375)]
  public virtual extern bool OrionNPMObject_Refresh();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern bool Refresh();

  /// <summary>
  /// This is an explicit implementation, so only a _OrionNPMObject reference reaches it. A call
  /// made on a NodeClass-typed variable resolves to the public GetProperty.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  extern string _OrionNPMObject.GetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] bool Cooked = true,
    [In] bool HTML = true);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern bool SetupGauge(
    [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref Gauge Gauge);

  /// <summary>
  /// This overload takes Macro by ref, so the COM side may rewrite the caller's string as well as
  /// returning one. The DispId-tagged overload takes the macro by value.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string ParseMacro(
    [In] [Out] [MarshalAs(UnmanagedType.BStr)]
    ref string Macro);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string DeviceType();
}
