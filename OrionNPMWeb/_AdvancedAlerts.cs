/*
 * Imports a COM interface for an advanced alerts view. Its getters return HTML fragments as BSTRs,
 * and its other calls select alerts, run a detail report and acknowledge alerts. The runtime
 * forwards each call to the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace OrionNPMWeb
{
    [TypeLibType(4304)]
    [Guid("A96C195A-0B69-48F2-BEFD-77B8D24BB3E7")]
    [ComImport]
    public interface _AdvancedAlerts
    {
        /// <summary>
        /// These DispIds differ from those of the like-named members on _Alerts, so a late-bound
        /// caller must use the ids of the interface it actually holds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809348)]
        string GetGroupByHTML();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809349)]
        string GetAlertTypesHTML();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809350)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetObjectsHTML();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809351)]
        string GetDeviceTypesHTML();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809352)]
        void SelectAlerts();
        /// <summary>
        /// The bool result follows the COM interop default for method returns and is marshaled as a
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809354)]
        bool DoDetailReport();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809356)]
        void AcknowledgeAlertsAction();
    }
}
