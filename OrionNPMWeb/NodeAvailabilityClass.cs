/*
 * Wraps a creatable COM availability object through extern InternalCall stubs. ApplyLimitation is
 * read and written through accessors that share one DispId, and Calculate returns a bool. Results
 * are read through GetProperty, whose Cooked flag defaults to true, or through the ADODB Fields
 * collection.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ADODB;

namespace OrionNPMWeb;

[ComImport]
[Guid("71666667-9FC4-4ED6-BE50-B8E2578FDBB8")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class NodeAvailabilityClass : _NodeAvailability, NodeAvailability
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027073)]
  [SpecialName]
  public virtual extern bool get_ApplyLimitation();

  /// <summary>
  /// The flag is passed by ref in both directions, so the COM side may change the caller's
  /// variable.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1745027073)]
  [SpecialName]
  public virtual extern void set_ApplyLimitation([In] [Out] ref bool p0);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809349)]
  public virtual extern bool Calculate();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809350)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] bool Cooked = true);

  /// <summary>
  /// Takes no arguments and returns nothing.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809351)]
  public virtual extern void MoveNext();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809352)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern Fields Fields();
}
