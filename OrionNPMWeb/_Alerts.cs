/*
 * Imports a COM interface for an alerts view that holds three settings: alert ID, device type and
 * group-by text. Beside them sit calls that select alerts, build a detail report and render HTML
 * fragments. Each setting is exposed as an explicit get_/set_ method pair marked SpecialName
 * rather than as a C# property.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace OrionNPMWeb
{
    [Guid("B30487BB-C3A7-41B4-ABF8-901707B48687")]
    [TypeLibType(4304)]
    [ComImport]
    public interface _Alerts
    {
        /// <summary>
        /// Each getter and setter pair shares one DispId, so late-bound callers tell them apart by
        /// property get versus property put. AlertID and DeviceType travel as VARIANTs, so any
        /// VARIANT-compatible value can be stored.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(1745027074)]
        object get_AlertID();
        /// <summary>
        /// The new value is passed by reference in both directions, so the COM side may alter it
        /// and the change reaches the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(1745027074)]
        void set_AlertID([In][Out][MarshalAs(UnmanagedType.Struct)] ref object p0);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(1745027073)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        object get_DeviceType();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(1745027073)]
        void set_DeviceType([In][Out][MarshalAs(UnmanagedType.Struct)] ref object p0);
        /// <summary>
        /// GroupBy differs from the other two settings in being a BSTR, so only strings pass
        /// through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1745027072)]
        string get_GroupBy();
        [DispId(1745027072)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void set_GroupBy([In][Out][MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809349)]
        void SelectAlerts();
        /// <summary>
        /// As on _AdvancedAlerts, the bool result is marshaled as a VARIANT_BOOL, but this DispId
        /// differs from the one there.
        /// </summary>
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        bool DoDetailReport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809357)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupByHTML();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809358)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAlertTypesHTML();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809359)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetObjectsHTML();
        [DispId(1610809360)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceTypesHTML();
    }
}
