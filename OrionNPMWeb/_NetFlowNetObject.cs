/*
 * Managed binding for a COM dual interface over one network object, identified by the NetObjectID
 * string. Its members form a cursor-style surface. ExecuteSQL takes a query text, and the
 * ExecuteTop...SQL methods take a row count. MoveFirst, MoveNext and EOF step through a position,
 * and GetProperty reads a named value as a string. Other members return strings from a macro, a
 * colour index or the period list, or take a hostname for an IP. As with the rest of these
 * bindings, DispIds and declaration order must match the component exactly.
 */
namespace OrionNPMWeb
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComImport, Guid("C41B3DDC-2689-4C70-BF0F-811B8E07E2F5"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _NetFlowNetObject
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030025)][return: MarshalAs(UnmanagedType.BStr)]
        string get_NetObjectID();
        /// <summary>
        /// The value is passed by reference, so the component may alter the caller's string. The
        /// same holds for set_ExcludePeriod.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030025)]
        void set_NetObjectID([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        /// <summary>
        /// Port and Name both go by reference, so either caller variable may be changed in addition
        /// to the returned string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030028)][return: MarshalAs(UnmanagedType.BStr)]
        string CreatePortName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Port, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Name);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x6803000D)][return: MarshalAs(UnmanagedType.BStr)]
        string get_ExcludePeriod();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x6803000D)]
        void set_ExcludePeriod([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002A)]
        bool Refresh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002E)]
        void ExecuteSQL([In, MarshalAs(UnmanagedType.BStr)] string SQL);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003002F)]
        void MoveFirst();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030030)]
        void MoveNext();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030031)]
        bool EOF();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030032)][return: MarshalAs(UnmanagedType.BStr)]
        string GetPeriodsHTML();
        /// <summary>
        /// Cooked and HTML both default to true when omitted. Here they are plain in-parameters,
        /// unlike the by-reference flags on _NetObjectExtension.GetProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030033)][return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty([In, MarshalAs(UnmanagedType.BStr)] string Property, [In, Optional, DefaultParameterValue(true)] bool Cooked, [In, Optional, DefaultParameterValue(true)] bool HTML);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003D)][return: MarshalAs(UnmanagedType.BStr)]
        string ParseMacro([In, MarshalAs(UnmanagedType.BStr)] string Macro);
        /// <summary>
        /// index is a 16-bit value passed by reference, so a literal cannot be passed and the
        /// caller's variable may be updated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003E)][return: MarshalAs(UnmanagedType.BStr)]
        string LookupColor([In, Out] ref short index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003003F)]
        void LoadColors();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030045)]
        void SetHostname([In, MarshalAs(UnmanagedType.BStr)] string IP, [In, MarshalAs(UnmanagedType.BStr)] string Hostname);
        /// <summary>
        /// Days is a VARIANT, so callers pass an object. If it is omitted, the declared default
        /// supplies a boxed short of 14.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030046)]
        void TrafficHistoryTable([In, Optional, DefaultParameterValue((short) 14), MarshalAs(UnmanagedType.Struct)] object Days);
        /// <summary>
        /// Count likewise is a VARIANT whose omitted value is a boxed short of 25 (0x19).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030048)]
        void TopConversations([In, Optional, DefaultParameterValue((short) 0x19), MarshalAs(UnmanagedType.Struct)] object Count);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030049)]
        void ConversationTrafficDetails();
        /// <summary>
        /// The default of 25 is a C# optional parameter, so its value is compiled into each calling
        /// site. Every ExecuteTop...SQL method below shares it. Each takes a 16-bit count, so no
        /// value above 32767 can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003004D)]
        void ExecuteTopApplicationsSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003004E)]
        void ExecuteTopEndpointsSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003004F)]
        void ExecuteTopReceiversSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030050)]
        void ExecuteTopTransmittersSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030051)]
        void ExecuteTopProtocolsSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030052)]
        void ExecuteTopSourceCountriesSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030053)]
        void ExecuteTopDestCountriesSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030054)]
        void ExecuteTopDomainsSQL([In] short Count = 0x19);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030055)]
        void ExecuteTopGroupsSQL([In] short Count = 0x19);
    }
}
