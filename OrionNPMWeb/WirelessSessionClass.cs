/*
 * Declares a managed wrapper for a COM coclass that implements its own wireless-session interfaces
 * and the shared _OrionNPMObject interface. It repeats the member layout of the wireless-client
 * wrapper, with overloaded Refresh and ParseMacro, interface-prefixed members and an explicit
 * GetProperty, but its DispIds and class GUID are its own.
 */
using System;
using System.Runtime.InteropServices;
using ADODB;

namespace OrionNPMWeb
{
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("96C2DE33-40EE-4332-9FBE-E4BA3FB5F39A"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class WirelessSessionClass : _WirelessSession, WirelessSession, _OrionNPMObject
    {
        /// <summary>
        /// Refresh with an optional ADODB Recordset; the parameterless overload further down is a
        /// distinct COM member without a DispId here.
        /// </summary>
        [DispId(1610809368)]
        public virtual extern bool Refresh([In, Optional, MarshalAs(UnmanagedType.Interface)] Recordset TB);

        /// <summary>
        /// A call that omits Cooked and HTML passes true for both, because of the default values
        /// declared on the parameters.
        /// </summary>
        [DispId(1610809369)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetProperty([In, MarshalAs(UnmanagedType.BStr)]  string Property, [In] bool Cooked = true, [In] bool HTML = true);

        [DispId(1610809371)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string OrionNPMObject_GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In] bool Cooked = true, [In] bool HTML = true);

        [DispId(1610809373)]
        public virtual extern bool OrionNPMObject_Refresh();

        [DispId(1610809374)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParseMacro([In, MarshalAs(UnmanagedType.BStr)] string Macro);

        public virtual extern bool Refresh();

        /// <summary>
        /// Reachable only when the object is held as _OrionNPMObject; a call through the class type
        /// binds to the public GetProperty instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string _OrionNPMObject.GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In] bool Cooked = true, [In] bool HTML = true);

        /// <summary>
        /// Gauge is passed In and Out by reference, so the COM object may hand back a different
        /// Gauge in the caller's variable.
        /// </summary>
        public virtual extern bool SetupGauge([In, Out, MarshalAs(UnmanagedType.Interface)] ref Gauge Gauge);

        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParseMacro([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Macro);

        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DeviceType();
    }
}
