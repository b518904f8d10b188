/*
 * Wraps a COM collection of nodes through extern InternalCall stubs. SelectNodes takes a SQL
 * string, Remove takes a VARIANT key by ref, and Clear and Refresh take no arguments. Implementing
 * IEnumerable lets managed code iterate the collection with foreach.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OrionNPMWeb;

[ComImport]
[Guid("738018EB-97E1-4735-8AFB-D8E64AA8FA43")]
[ClassInterface(ClassInterfaceType.None)]
public class NodesClass : _Nodes, Nodes, IEnumerable
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809346)]
  public virtual extern void Clear();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809347)]
  public virtual extern void Remove(
    [In] [Out] [MarshalAs(UnmanagedType.Struct)]
    ref object Key);

  /// <summary>
  /// DispId -4 is the standard COM enumerator slot. The custom marshaler turns the returned COM
  /// enumerator into a managed IEnumerator, and FHidden keeps the member out of type-library
  /// browsing.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [TypeLibFunc(TypeLibFuncFlags.FHidden)]
  [DispId(-4)]
  [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
  public virtual extern IEnumerator GetEnumerator();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809350)]
  public virtual extern void SelectNodes(
    [In] [MarshalAs(UnmanagedType.BStr)] string SQL);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809351)]
  public virtual extern void Refresh();
}
