/*
 * Wraps the COM object class behind the _OrionNPMObject interface through extern InternalCall
 * stubs. NodeClass and NetworkServiceClass implement the same interface. Like NodeClass, it lacks
 * the FCanCreate type-library flag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OrionNPMWeb;

[ComImport]
[Guid("6B111ABE-45C4-484B-9697-06E4FB69CB82")]
[ClassInterface(ClassInterfaceType.None)]
public class OrionNPMObjectClass : _OrionNPMObject, OrionNPMObject
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809348)]
  public virtual extern bool Refresh();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809349)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] bool Cooked = true,
    [In] bool HTML = true);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809350)]
  public virtual extern bool SetupGauge(
    [In] [Out] [MarshalAs(UnmanagedType.Interface)] ref Gauge Gauge);

  /// <summary>
  /// Macro is passed by ref as a BSTR, so the COM side may rewrite the caller's string as well as
  /// returning one.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809351)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string ParseMacro(
    [In] [Out] [MarshalAs(UnmanagedType.BStr)]
    ref string Macro);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809352)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string DeviceType();
}
