/*
 * Wraps a creatable COM network-map object through extern InternalCall stubs, and each call is
 * forwarded through interop to the class ID below. NetworkMapList returns a Scripting Dictionary,
 * LoadMap takes a map name, and LastError and the HTML methods return BSTR strings. The class also
 * implements the COM+ ObjectControl interface. Its Activate, Deactivate and CanBePooled members
 * are the hooks COM+ calls around activation and pooling.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using COMSVCSLib;
using Scripting;

namespace OrionNPMWeb;

[ComImport]
[Guid("7698C5A6-3F5B-458B-BE1B-54DB79728086")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
public class NetworkMapClass : _NetworkMap, NetworkMap, ObjectControl
{
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809350)]
  [return: MarshalAs(UnmanagedType.Interface)]
  public virtual extern Dictionary NetworkMapList();

  /// <summary>
  /// Returns a bool for the load. Unlike the by-ref strings in the limiter classes, the name is
  /// passed in by value.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809351)]
  public virtual extern bool LoadMap(
    [In] [MarshalAs(UnmanagedType.BStr)] string MapName);

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809352)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string LastError();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809354)]
  public virtual extern void BuildMap();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809357)]
  public virtual extern void SendMap();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809358)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string HTML();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809359)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string HTMLImageMap();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809360)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string HTMLNodeList();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809361)]
  public virtual extern void ExportNodeList();

  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809368)]
  public virtual extern void RefreshLabels();

  /// <summary>
  /// SelectedMap is marked Optional, so the caller may omit it and pass no map name.
  /// </summary>
  [MethodImpl(MethodImplOptions.InternalCall)]
  [DispId(1610809371)]
  [return: MarshalAs(UnmanagedType.BStr)]
  public virtual extern string GetNetworkMapsSelectionHTML(
    [In] [Optional] [MarshalAs(UnmanagedType.BStr)] string SelectedMap);

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Activate();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern void Deactivate();

  [MethodImpl(MethodImplOptions.InternalCall)]
  public virtual extern bool CanBePooled();
}
