/*
 * Declares a managed wrapper for a COM coclass that implements its own wireless-client interfaces
 * and the shared _OrionNPMObject interface. Refresh, GetProperty and ParseMacro each appear in
 * more than one form, with DispIds, with OrionNPMObject_ names, as an explicit interface member or
 * by reference, so callers reach them through whichever interface they hold.
 */
using System;
using System.Runtime.InteropServices;
using ADODB;

namespace OrionNPMWeb
{
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("B39B3786-95B0-4EE7-93EA-F51FAF727D08")]
    public class WirelessClientClass : _WirelessClient, WirelessClient, _OrionNPMObject
    {
        /// <summary>
        /// The Recordset argument is optional; the parameterless Refresh further down is a separate
        /// COM member with no DispId in this declaration.
        /// </summary>
        [DispId(1610809367)]
        public virtual extern bool Refresh([In, Optional, MarshalAs(UnmanagedType.Interface)] Recordset TB);

        /// <summary>
        /// Cooked and HTML default to true, so a C# call that passes only the property name sends
        /// true for both.
        /// </summary>
        [DispId(1610809368)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetProperty([In, MarshalAs(UnmanagedType.BStr)]  string Property, [In] bool Cooked = true, [In] bool HTML = true);

        [DispId(1610809370)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string OrionNPMObject_GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In] bool Cooked = true, [In] bool HTML = true);

        [DispId(1610809372)]
        public virtual extern bool OrionNPMObject_Refresh();

        [DispId(1610809373)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParseMacro([In, MarshalAs(UnmanagedType.BStr)] string Macro);

        public virtual extern bool Refresh();

        /// <summary>
        /// Explicit implementation: this GetProperty is reached only through an _OrionNPMObject
        /// reference, not through the class type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        extern string _OrionNPMObject.GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In] bool Cooked = true, [In] bool HTML = true);

        /// <summary>
        /// The Gauge is passed by reference, so the COM side may replace the caller's Gauge
        /// reference as well as change the object it points to.
        /// </summary>
        public virtual extern bool SetupGauge([In, Out, MarshalAs(UnmanagedType.Interface)] ref Gauge Gauge);

        /// <summary>
        /// Differs from the DispId ParseMacro above only in taking the macro by reference, so the
        /// caller's string can come back altered.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ParseMacro([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Macro);

        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string DeviceType();
    }
}
