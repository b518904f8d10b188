/*
 * Declares a COM interface for an accounts collection. It supports creating accounts by ID,
 * removing, clearing, enumerating with foreach, refreshing and syncing, plus several parameterless
 * action calls. The interface is imported, so managed code gives no bodies, and the runtime
 * forwards every call to the underlying COM object. Data crosses only as BSTR strings, VARIANTs
 * and interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
namespace OrionNPMWeb
{
    /// <summary>
    /// COM interop view of the accounts collection, so the member order and DispIds have to match
    /// the type library. TypeLibType 4304 combines the hidden, dual, non-extensible and dispatchable
    /// flags, which lets late-bound callers reach each member through its DispId.
    /// </summary>
    [TypeLibType(4304)]
    [Guid("B5A77EC6-FC10-4ED8-A129-D513E5B79AFB")]
    [ComImport]
    public interface _Accounts : IEnumerable
    {
        /// <summary>
        /// The ID travels in and out as a BSTR, so the COM side can rewrite it and the caller's
        /// variable receives the new value. The created account comes back as an Account interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(1610809345)]
        Account NewAccount([In][Out][MarshalAs(UnmanagedType.BStr)] ref string AccountID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809347)]
        void Clear();
        /// <summary>
        /// The key is marshaled as a VARIANT passed by reference, so whatever the callee stores in
        /// it is copied back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809348)]
        void Remove([In][Out][MarshalAs(UnmanagedType.Struct)] ref object Key);
        /// <summary>
        /// DispId -4 is the standard enumerator id. The custom marshaler turns the returned
        /// IEnumVARIANT into a .NET IEnumerator, which lets foreach walk the collection, and the
        /// new modifier replaces the IEnumerable version.
        /// </summary>
        [TypeLibFunc(64)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        new IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809351)]
        void Refresh();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809352)]
        void Sync();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809353)]
        void SelectAccountAction();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809354)]
        void SelectDefaultNetObjectAction();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809355)]
        void ChangePasswordAction();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809356)]
        void AddAccountAction();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809357)]
        void EditAccountAction();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610809358)]
        void ConfigureLimitationAction();
    }
}
