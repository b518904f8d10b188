#pragma warning disable 1591

namespace OrionNPMWeb
{
    /// <summary>
    /// Because ClassInterfaceType.None is set, no class interface is exposed, so COM clients reach
    /// these members only through the three listed interfaces. Casting an instance to one of them
    /// makes the runtime call QueryInterface on the wrapped object.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("A9F19463-CF0D-4922-8EEF-1BDE9CB8C120")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetFlowNetObjectClass : _NetFlowNetObject, NetFlowNetObject, _OrionNPMObject
    {
        
        /// <summary>
        /// The getter and setter share DispId 1745027109, which is how late-bound IDispatch callers
        /// see them as one NetObjectID property; SpecialName marks both as accessors. The returned
        /// BSTR is copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027109)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_NetObjectID();
        
        /// <summary>
        /// The value is marshalled as a BSTR in both directions, so whatever the COM side leaves in
        /// it is copied back into the caller's variable when the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027109)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_NetObjectID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
        
        /// <summary>
        /// Port and Name both travel in and out, so the call may change either caller variable as
        /// well as returning a string; reread them after the call rather than assuming they still
        /// hold what was passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809384)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string CreatePortName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Port, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Name);
        
        /// <summary>
        /// Paired with the setter below through the shared DispId 1745027085, the same way
        /// NetObjectID is paired.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_ExcludePeriod();
        
        /// <summary>
        /// Like set_NetObjectID, the ref BSTR may be rewritten by the COM side, so the caller's
        /// variable can differ after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027085)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_ExcludePeriod([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
        
        /// <summary>
        /// With no MarshalAs, the bool crosses as a COM VARIANT_BOOL, so a native -1 arrives as
        /// true and 0 as false. This public Refresh and the explicit _OrionNPMObject.Refresh
        /// further down are separate entries, and the static type of the reference decides which
        /// one a call binds to.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809386)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool Refresh();
        
        /// <summary>
        /// The SQL text is passed by value, so unlike the ref string members the caller's string is
        /// never written back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809390)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteSQL([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string SQL);
        
        /// <summary>
        /// Takes and returns nothing, so its only observable effect is on the COM object itself. A
        /// failing HRESULT from the server surfaces as a COMException, since no PreserveSig is set.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809391)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveFirst();
        
        /// <summary>
        /// Returns nothing. Whatever it changes has to be read back through other calls on the same
        /// instance.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809392)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveNext();
        
        /// <summary>
        /// Declared as a method, not a property, so C# callers must write EOF() with parentheses
        /// even though it only returns a VARIANT_BOOL-backed flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809393)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool EOF();
        
        /// <summary>
        /// Takes no input and returns the server's BSTR as a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809394)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetPeriodsHTML();
        
        /// <summary>
        /// Omitting both flags passes true for each, so GetProperty("X") is the same call as
        /// GetProperty("X", true, true); a caller wanting either other form must pass false
        /// explicitly. Here the flags go by value, unlike NetObjectExtensionClass.GetProperty,
        /// where they are ref.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809395)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Property, [System.Runtime.InteropServices.InAttribute()] bool Cooked = true, [System.Runtime.InteropServices.InAttribute()] bool HTML = true);
        
        /// <summary>
        /// A call such as ParseMacro(text) binds to this by-value overload. The ref overload
        /// further down is chosen only when the argument is written with ref.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809405)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string ParseMacro([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Macro);
        
        /// <summary>
        /// The index is a 16-bit value passed in and out, so an int variable must be cast to short
        /// first, and the variable may hold a different number afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809406)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string LookupColor([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref short index);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any failure is visible only as an exception
        /// raised from the server's HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809407)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadColors();
        
        /// <summary>
        /// Both strings are passed by value as BSTRs, so neither caller variable changes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809413)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetHostname([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string IP, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Hostname);
        
        /// <summary>
        /// Days is an optional object marshalled as a VARIANT. Omitting it sends the declared
        /// default, a boxed short 14, which the COM side receives as a 16-bit integer VARIANT.
        /// Passing a literal 14 instead sends an int, which becomes a 32-bit integer VARIANT, so
        /// the server sees a different VARIANT type for the same number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809414)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TrafficHistoryTable([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(((short)(14)))] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Days);
        
        /// <summary>
        /// Same VARIANT rule as TrafficHistoryTable: omitting Count sends a boxed short 25, while
        /// an explicit argument is wrapped as whatever type the caller supplies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809416)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void TopConversations([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(((short)(25)))] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Count);
        
        /// <summary>
        /// Takes no arguments; any input it relies on has to be set on the instance by earlier
        /// calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809417)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ConversationTrafficDetails();
        
        /// <summary>
        /// Count is a plain 16-bit parameter with default 25, so unlike TopConversations it always
        /// arrives as a short. A larger int must be cast, and an unchecked cast wraps: (short)40000
        /// becomes -25536.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809421)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopApplicationsSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        /// <summary>
        /// Same shape as ExecuteTopApplicationsSQL; an omitted Count sends 25.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809422)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopEndpointsSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809423)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopReceiversSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        /// <summary>
        /// Like its neighbours, the short Count limits what can be passed to the range -32768 to
        /// 32767 without a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809424)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopTransmittersSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809425)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopProtocolsSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        /// <summary>
        /// Same Count rules as the other ExecuteTop members; DispIds in this run rise by one per
        /// method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809426)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopSourceCountriesSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809427)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopDestCountriesSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        [System.Runtime.InteropServices.DispIdAttribute(1610809428)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopDomainsSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        /// <summary>
        /// Last of the nine ExecuteTop members, from Applications through Groups, whose DispIds run
        /// 1610809421 to 1610809429 in declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809429)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteTopGroupsSQL([System.Runtime.InteropServices.InAttribute()] short Count = 25);
        
        /// <summary>
        /// This is an explicit implementation, reachable only through a reference typed as
        /// _OrionNPMObject, and it has no DispId attribute. Calling Refresh on a
        /// NetFlowNetObjectClass variable binds to the public Refresh instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern bool OrionNPMWeb._OrionNPMObject.Refresh();
        
        /// <summary>
        /// Same defaults as the public GetProperty (both flags true), but it is reached only when
        /// the instance is held as _OrionNPMObject.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern string OrionNPMWeb._OrionNPMObject.GetProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Property, [System.Runtime.InteropServices.InAttribute()] bool Cooked = true, [System.Runtime.InteropServices.InAttribute()] bool HTML = true);
        
        /// <summary>
        /// The Gauge is marshalled as an interface pointer in both directions, so the caller's
        /// variable may point to a different object after the call. The bool result crosses as
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SetupGauge([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref OrionNPMWeb.Gauge Gauge);
        
        /// <summary>
        /// Differs from the earlier ParseMacro only by ref, which C# treats as a separate overload.
        /// ParseMacro(ref s) lands here, and s may be rewritten by the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string ParseMacro([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Macro);
        
        /// <summary>
        /// A method, not a property, so it is called with parentheses. Like SetupGauge and this
        /// ParseMacro overload, it carries no DispId attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string DeviceType();
    }
    
    /// <summary>
    /// A creatable COM class with no class interface. Its five members are reached by calling them
    /// on the class type or by casting to _NetObjectCache or NetObjectCache, which triggers
    /// QueryInterface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("119A6D8B-D0D7-406D-969E-317B6EA0880E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetObjectCacheClass : _NetObjectCache, NetObjectCache
    {
        
        /// <summary>
        /// The result is typed only as _OrionNPMObject. To use members such as ExecuteSQL, cast it
        /// to a wider interface; that cast performs QueryInterface and throws InvalidCastException
        /// when the returned object doesn't support it. The id is passed by ref in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809344)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern OrionNPMWeb._OrionNPMObject GetNetObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string id);
        
        /// <summary>
        /// The list goes in and out as a BSTR, so the caller's variable may be changed by the load.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809345)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadCache([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string List);
        
        /// <summary>
        /// The parameter is optional and by ref at once. Because the type is a COM import, C# lets
        /// a caller omit it, which sends the declared default. A caller may also pass a plain
        /// string without ref; then a temporary receives any value written back, and the caller's
        /// variable stays as it was.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadNodes([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string WhereClause);
        
        /// <summary>
        /// Same optional-ref rules as LoadNodes: an omitted argument sends the declared default,
        /// and only a ref variable sees values written back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void LoadInterfaces([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute("")] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string WhereClause);
        
        /// <summary>
        /// Takes no arguments; a failing HRESULT is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809348)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
    }
    
    /// <summary>
    /// Unlike the other classes here, this one has no FCanCreate flag in its type-library
    /// attributes. It exposes a single member beyond its two interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("46849C46-4852-4543-BE23-4BE01F649BAD")]
    public class NetObjectExtensionClass : _NetObjectExtension, NetObjectExtension
    {
        
        /// <summary>
        /// All three parameters are ref in and out. Cooked and HTML are optional with default true,
        /// so GetProperty(ref name) behaves like passing true for both. A caller who passes its own
        /// bool variables with ref may find them changed afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string GetProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Property, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool Cooked, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool HTML);
    }

    /// <summary>
    /// Implementing IEnumerable is what lets foreach run over an instance. The enumeration itself
    /// comes from the COM object through GetEnumerator below.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("0792507A-5173-4AEC-B986-13E325C76DDF")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetObjectExtensionsClass : _NetObjectExtensions, NetObjectExtensions, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The key is marshalled as a VARIANT in both directions, so any boxed value can be passed,
        /// and the caller's object variable may be replaced when the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key);
        
        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT
        /// returned by the COM object into an IEnumerator, and FHidden keeps the member out of
        /// type-library browsing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Returns a VARIANT converted to object, so the managed type depends on what the COM side
        /// stored: a BSTR arrives as string and numeric VARIANTs as boxed numbers, and callers must
        /// check or convert. Group and Property are ref BSTRs, while Cooked and HTML default to
        /// true when omitted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809349)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object GetProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Group, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Property, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool Cooked, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(true)] ref bool HTML);
    }
    
    /// <summary>
    /// Like NetObjectExtensionClass, it lacks FCanCreate. It is enumerable through the same DISPID
    /// -4 mechanism as NetObjectExtensionsClass.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("3617CE9D-E92A-4BBC-929A-A405AA87E9D8")]
    public class NetObjectTypesClass : _NetObjectTypes, NetObjectTypes, System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Takes no arguments. Its DispId 1610809346 matches members of other classes in this file,
        /// which is allowed because dispatch IDs only need to be unique within one interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809346)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// The key crosses as a VARIANT in both directions, as in NetObjectExtensionsClass.Remove.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809347)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Key);
        
        /// <summary>
        /// Same enumeration bridge as NetObjectExtensionsClass.GetEnumerator: DispId -4 plus the
        /// marshaler turns the COM enumerator into an IEnumerator for foreach.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMar" +
            "shalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Prefix is passed by ref as a BSTR, so the caller's string may be rewritten; the result
        /// is a separate BSTR copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1610809350)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string LookupName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string Prefix);
    }
    
    /// <summary>
    /// A creatable COM class implementing its own interface pair plus _NetflowLimiter. The only
    /// members declared here are the LimiterID accessors.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("DF29E74D-D6FD-4D2E-BDCE-B0728F92E117")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetflowAppLimiterClass : _NetflowAppLimiter, NetflowAppLimiter, OrionNPMWeb._NetflowLimiter
    {
        
        /// <summary>
        /// This accessor has no DispIdAttribute, whereas NetflowLimiterClass gives the same pair
        /// DispId 1745027076; the six typed limiter classes all follow this pattern.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_LimiterID();
        
        /// <summary>
        /// The new ID goes in by ref as a BSTR, so the caller's variable may come back changed.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LimiterID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    }
    
    /// <summary>
    /// Same shape as NetflowAppLimiterClass, with its own class ID and its own interface pair.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("44BB5370-8F4F-4629-BD19-37BE763D35B6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetflowCountryLimiterClass : _NetflowCountryLimiter, NetflowCountryLimiter, OrionNPMWeb._NetflowLimiter
    {
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_LimiterID();
        
        /// <summary>
        /// Same ref BSTR setter as in every limiter class here.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LimiterID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    }
    
    /// <summary>
    /// Same structure as the other typed limiters: the class ID differs and the members are
    /// identical.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("D1045BBB-06B3-4EDA-8BE7-E6A70ACDFDF8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetflowDomainLimiterClass : _NetflowDomainLimiter, NetflowDomainLimiter, OrionNPMWeb._NetflowLimiter
    {
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_LimiterID();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LimiterID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    }
    
    /// <summary>
    /// Another typed limiter with the same LimiterID pair and no further members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("EC0BBC06-F19B-4501-B52E-54471C22984E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetflowEndpointLimiterClass : _NetflowEndpointLimiter, NetflowEndpointLimiter, OrionNPMWeb._NetflowLimiter
    {
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_LimiterID();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LimiterID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    }
    
    /// <summary>
    /// Same shape again; only the Guid and the first two interfaces differ from its siblings.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("BABC73A5-4CB9-4CC0-B8F2-69EBECD9529D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetflowGroupLimiterClass : _NetflowGroupLimiter, NetflowGroupLimiter, OrionNPMWeb._NetflowLimiter
    {
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_LimiterID();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LimiterID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    }
    
    /// <summary>
    /// Last of the six typed limiter classes, each implementing _NetflowLimiter alongside its own
    /// pair.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("6BF839E9-4FE9-4059-9ED7-537A8963E119")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetflowInterfaceLimiterClass : _NetflowInterfaceLimiter, NetflowInterfaceLimiter, OrionNPMWeb._NetflowLimiter
    {
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_LimiterID();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LimiterID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    }
    
    /// <summary>
    /// Implements only _NetflowLimiter and NetflowLimiter, without a more specific interface pair,
    /// and is the only limiter whose accessors carry DispIds.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("40DDF1F1-CBBD-4667-8FA6-825C70D164BE")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class NetflowLimiterClass : _NetflowLimiter, NetflowLimiter
    {
        
        /// <summary>
        /// The getter and setter share DispId 1745027076, so late-bound callers see a single
        /// LimiterID property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_LimiterID();
        
        /// <summary>
        /// Like the other setters, it takes the value by ref, and the COM side may write a
        /// different BSTR back into the caller's variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1745027076)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LimiterID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string p0);
    }
}
#pragma warning restore 1591
