/*
 * Declares managed views of COM dual interfaces, so .NET code can call the COM objects behind them
 * either through their vtables or through IDispatch. Each interface is matched to its COM
 * counterpart by its Guid, and each member to a dispatch entry by its DispId. The collection
 * interfaces expose COM enumeration as IEnumerable. Paired get_ and set_ methods map to COM
 * property accessors. Several members exchange ADO recordsets, ADO field sets or a Scripting
 * dictionary as interface pointers.
 */
namespace OrionNPMWeb
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// There is no InterfaceType attribute, so the interface is treated as dual. Member order
    /// therefore fixes the vtable slots: reordering, inserting or removing members misroutes
    /// early-bound calls even when every DispId stays correct. The same holds for each interface
    /// below.
    /// </summary>
    [ComImport, Guid("C86177E2-5FF0-452C-950A-D3761B49FF44"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _NetObjectTypes : IEnumerable
    {
        [DispId(0x60030002)]
        void Clear();
        /// <summary>
        /// Key is marshaled as a VARIANT and passed by reference with In and Out. Whatever the COM
        /// side writes into it replaces the caller's value once the call returns.
        /// </summary>
        [DispId(0x60030003)]
        void Remove([MarshalAs(UnmanagedType.Struct), In, Out] ref object Key);
        /// <summary>
        /// DispId -4 is the standard COM new-enumerator id. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so
        /// foreach over a variable of this type uses COM enumeration.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short) 0x40)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Prefix is a by-reference BSTR, so the call can change the caller's string as well as
        /// returning its own string result.
        /// </summary>
        [DispId(0x60030006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LookupName([MarshalAs(UnmanagedType.BStr), In, Out] ref string Prefix);
    }

    /// <summary>
    /// The get_ and set_ methods share one DispId, which is how IDispatch joins them into a single
    /// LimiterID property with a get and a put.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("7B32EF68-590A-448D-BB4F-B8E6D7E50562")]
    public interface _NetflowLimiter
    {
        [DispId(0x68030004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LimiterID();
        /// <summary>
        /// The new value travels by reference as p0. A caller must supply a variable rather than a
        /// literal, and the COM side can write back into it.
        /// </summary>
        [DispId(0x68030004)]
        void set_LimiterID([MarshalAs(UnmanagedType.BStr), In, Out] ref string p0);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("51C8A508-CB1B-422D-B8F7-F776A75E8688")]
    public interface _NetflowLimiters
    {
        /// <summary>
        /// PeriodName, ExcludePeriod and LimiterID each pair a getter and setter on one shared
        /// DispId, forming three read/write properties.
        /// </summary>
        [DispId(0x68030009)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_PeriodName();
        [DispId(0x68030009)]
        void set_PeriodName([MarshalAs(UnmanagedType.BStr), In, Out] ref string p0);
        /// <summary>
        /// The bool is marshaled as a VARIANT_BOOL under default COM interop rules. The setter
        /// passes it by reference like the string setters.
        /// </summary>
        [DispId(0x68030006)]
        bool get_ExcludePeriod();
        [DispId(0x68030006)]
        void set_ExcludePeriod([In, Out] ref bool p0);
        [DispId(0x68030004)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_LimiterID();
        [DispId(0x68030004)]
        void set_LimiterID([MarshalAs(UnmanagedType.BStr), In, Out] ref string p0);
        /// <summary>
        /// ExcludeNode is optional with a default of false. C# lets callers of COM interface
        /// methods leave out ref arguments like this one, passing a temporary instead.
        /// </summary>
        [DispId(0x6003000b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string LimiterSQL([Optional, In, Out, DefaultParameterValue(false)] ref bool ExcludeNode);
        /// <summary>
        /// The limiter is passed as a COM interface pointer by reference, so the callee can leave a
        /// different object in the caller's variable.
        /// </summary>
        [DispId(0x6003000c)]
        void Add([MarshalAs(UnmanagedType.Interface), In, Out] ref OrionNPMWeb._NetflowLimiter limiter);
        [DispId(0x6003000d)]
        void Remove([MarshalAs(UnmanagedType.BStr), In, Out] ref string limiter);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("00720383-6E36-4B09-AB9C-6C3B55EFD92C")]
    public interface _NetworkMap
    {
        /// <summary>
        /// The result is the Scripting runtime's Dictionary interop type, returned as an interface
        /// pointer. Its items come back as COM variants surfaced as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60030006)]
        Scripting.Dictionary NetworkMapList();
        /// <summary>
        /// MapName is In only and passed by value, unlike the ref strings elsewhere, so nothing is
        /// written back into the caller's string.
        /// </summary>
        [DispId(0x60030007)]
        bool LoadMap([MarshalAs(UnmanagedType.BStr), In] string MapName);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030008)]
        string LastError();
        [DispId(0x6003000a)]
        void BuildMap();
        [DispId(0x6003000d)]
        void SendMap();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x6003000e)]
        string HTML();
        [DispId(0x6003000f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HTMLImageMap();
        [DispId(0x60030010)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HTMLNodeList();
        [DispId(0x60030011)]
        void ExportNodeList();
        [DispId(0x60030018)]
        void RefreshLabels();
        /// <summary>
        /// SelectedMap is optional, so callers may leave it out.
        /// </summary>
        [DispId(0x6003001b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNetworkMapsSelectionHTML([MarshalAs(UnmanagedType.BStr), Optional, In] string SelectedMap);
    }

    [ComImport, Guid("675F3BBE-AB61-45F9-9E1D-027890240D6A"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _NetworkService
    {
        /// <summary>
        /// TB is an optional ADODB.Recordset passed as an interface pointer. The bool result is a
        /// VARIANT_BOOL converted to a .NET bool.
        /// </summary>
        [DispId(0x60030013)]
        bool Refresh([MarshalAs(UnmanagedType.Interface), Optional, In] ADODB.Recordset TB);
        /// <summary>
        /// Cooked and HTML both default to true. A call that supplies only Property therefore
        /// passes true for both flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030014)]
        string GetProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [In, Optional, DefaultParameterValue(true)] bool Cooked, [In, Optional, DefaultParameterValue(true)] bool HTML);
        /// <summary>
        /// The OrionNPMObject_ prefixed members have DispIds separate from GetProperty and Refresh,
        /// so late-bound callers reach each pair under its own name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030016)]
        string OrionNPMObject_GetProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [In, Optional, DefaultParameterValue(true)] bool Cooked, [In, Optional, DefaultParameterValue(true)] bool HTML);
        [DispId(0x60030018)]
        bool OrionNPMObject_Refresh();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030019)]
        string ParseMacro([MarshalAs(UnmanagedType.BStr), In] string Macro);
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("254E81B8-B3DB-4526-A8C3-2C8DEF8DA3AD")]
    public interface _Node
    {
        /// <summary>
        /// Both arguments are In-only BSTRs, so neither is copied back to the caller.
        /// </summary>
        [DispId(0x60030015)]
        void SetProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [MarshalAs(UnmanagedType.BStr), In] string Value);
        [DispId(0x60030016)]
        bool Refresh([MarshalAs(UnmanagedType.Interface), Optional, In] ADODB.Recordset TB);
        [DispId(0x60030019)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [In, Optional, DefaultParameterValue(true)] bool Cooked, [In, Optional, DefaultParameterValue(true)] bool HTML);
        [DispId(0x6003001b)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ParseMacro([MarshalAs(UnmanagedType.BStr), In] string Macro);
        [DispId(0x6003001d)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string OrionNPMObject_GetProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [In, Optional, DefaultParameterValue(true)] bool Cooked, [In, Optional, DefaultParameterValue(true)] bool HTML);
        [DispId(0x6003001f)]
        bool OrionNPMObject_Refresh();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("46E554BF-45A9-464F-B20A-16A467567E76")]
    public interface _NodeAvailability
    {
        /// <summary>
        /// ApplyLimitation is a read/write property formed by the two methods sharing one DispId.
        /// Its setter takes the bool by reference.
        /// </summary>
        [DispId(0x68030001)]
        bool get_ApplyLimitation();
        [DispId(0x68030001)]
        void set_ApplyLimitation([In, Out] ref bool p0);
        [DispId(0x60030005)]
        bool Calculate();
        /// <summary>
        /// This GetProperty has only the Cooked flag, defaulting to true, unlike the three-argument
        /// forms on the other interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030006)]
        string GetProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [Optional, DefaultParameterValue(true), In] bool Cooked);
        [DispId(0x60030007)]
        void MoveNext();
        /// <summary>
        /// Fields returns the ADO Fields interop type as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60030008)]
        ADODB.Fields Fields();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("1F4768B6-856D-4AF7-BDB4-5C4FEC109E2B")]
    public interface _Nodes : IEnumerable
    {
        [DispId(0x60030002)]
        void Clear();
        [DispId(0x60030003)]
        void Remove([MarshalAs(UnmanagedType.Struct), In, Out] ref object Key);
        /// <summary>
        /// This enumeration member is declared the same way as in _NetObjectTypes: the COM
        /// new-enumerator id, with IEnumVARIANT wrapped as an IEnumerator.
        /// </summary>
        [TypeLibFunc((short) 0x40), DispId(-4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// SQL is an In-only BSTR passed by value.
        /// </summary>
        [DispId(0x60030006)]
        void SelectNodes([MarshalAs(UnmanagedType.BStr), In] string SQL);
        [DispId(0x60030007)]
        void Refresh();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("682A1296-F1B3-4189-BC5F-74ED54195B97")]
    public interface _OrionNPMObject
    {
        [DispId(0x60030004)]
        bool Refresh();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030005)]
        string GetProperty([MarshalAs(UnmanagedType.BStr), In] string Property, [In, Optional, DefaultParameterValue(true)] bool Cooked, [In, Optional, DefaultParameterValue(true)] bool HTML);
        /// <summary>
        /// Gauge is passed by reference as an interface pointer. The variable the caller supplies
        /// may come back pointing at another object.
        /// </summary>
        [DispId(0x60030006)]
        bool SetupGauge([MarshalAs(UnmanagedType.Interface), In, Out] ref OrionNPMWeb.Gauge Gauge);
        /// <summary>
        /// Unlike the ParseMacro members on _NetworkService and _Node, this one takes Macro by
        /// reference, so callers must pass a variable whose content the COM side can replace.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x60030007)]
        string ParseMacro([MarshalAs(UnmanagedType.BStr), In, Out] ref string Macro);
        [DispId(0x60030008)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string DeviceType();
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("7AA2B13F-9C3D-44C2-9C9F-C10F10A165AE")]
    public interface _OverView
    {
        [DispId(0x60030002)]
        void ProcessURL();
        /// <summary>
        /// NodeStyle and InterfaceStyle are each a read/write string property, built from a getter
        /// and setter that share a DispId. Both setters take the value by reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x68030001)]
        string get_NodeStyle();
        [DispId(0x68030001)]
        void set_NodeStyle([MarshalAs(UnmanagedType.BStr), In, Out] ref string p0);
        [DispId(0x68030000)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_InterfaceStyle();
        [DispId(0x68030000)]
        void set_InterfaceStyle([MarshalAs(UnmanagedType.BStr), In, Out] ref string p0);
        [DispId(0x60030005)]
        void DoReport();
        [DispId(0x60030006)]
        void ResetScales();
        [DispId(0x6003000a)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNodeStyleHTML();
        [DispId(0x6003000c)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetInterfaceStyleHTML();
    }

    [ComImport, Guid("93B459DC-381A-45A7-BBEB-22F4608CECA8"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _Period
    {
        /// <summary>
        /// Name is an In-only BSTR. The result comes back as a VARIANT_BOOL mapped to bool.
        /// </summary>
        [DispId(0x60030003)]
        bool IsAlias([MarshalAs(UnmanagedType.BStr), In] string Name);
    }
}
