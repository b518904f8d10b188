/*
 * Wraps a creatable COM service object that also implements _OrionNPMObject, with every member an
 * extern InternalCall stub. It carries two sets of the shared object operations. One set is the
 * DispId-tagged members of its own interface, including an OrionNPMObject_ prefixed pair. The
 * other is undecorated members matching _OrionNPMObject. Refresh can take an ADODB Recordset, and
 * GetProperty takes a property name plus Cooked and HTML flags that default to true.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using ADODB;

namespace OrionNPMWeb;

[ComImport]
[Guid("6D178C5C-8D0B-4829-B9BB-94C6C3698409")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class NetworkServiceClass : _NetworkService, NetworkService, _OrionNPMObject
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809363)]
  public virtual extern bool Refresh(
    [In] [Optional] [MarshalAs(UnmanagedType.Interface)] Recordset TB);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809364)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] bool Cooked = true,
    [In] bool HTML = true);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809366)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string OrionNPMObject_GetProperty(
    [In] [MarshalAs(UnmanagedType.BStr)] string Property,
    [In] bool Cooked = true,
    [In] bool HTML = true);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809368)]
  public virtual extern bool OrionNPMObject_Refresh();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809369)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string ParseMacro(
    [In] [MarshalAs(UnmanagedType.BStr)] string Macro);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern bool Refresh();

  /// <summary>
  /// This is an explicit implementation, reachable only through a _OrionNPMObject reference. A call
  /// made on the class type goes to the public GetProperty instead.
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
  /// This overload takes the macro by ref, while the DispId-tagged one takes it by value, so the
  /// argument form decides which is called.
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
