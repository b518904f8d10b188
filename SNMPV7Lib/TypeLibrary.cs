#pragma warning disable 1591

using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace SNMPV7Lib
{
    /// <summary>
    /// NextSNMP V7 <see cref="SNMP"/> Object.<br/>
    /// This object is used to initiate queries and receive replies from managed SNMP devices<br/>
    /// Multiple outstanding queries are supported.  If the System does not support simultaneous queries
    /// then each query will be serviced in turn.  Master timeouts and Max Retry levels are settable from
    /// <see cref="SNMPRequest"/> object passed to <see cref="Query"/> method.  As well, the <see cref="SNMPRequest"/> object
    /// retrieves the response to a <see cref="Query"/>
    /// </summary>
    [Guid("BCEB4623-C34A-4A99-A5D5-510F9CD5E8A9")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface ISNMP
    {
        /// <summary>
        /// Initiate an SNMP query to communicate with a managed SNMP device<br/>
        /// Capable of supporting multiple simultaneous queries.<br/>
        /// </summary>
        /// <param name="SNMPRequest">Instance of <see cref="SNMPRequest"/> object.<br/>
        /// Pass <i>null</i> (<i>default</i>) if only performing Trap Background mode.<br/>
        /// <br/>
        /// Although it is sometimes legal to perform the following, exceptions can result:<br/>
        /// a) Simultaneous Queries passed the <b>same</b> instance of an <see cref="SNMPRequest"/> object
        /// during asynchronous operation. <i>- OR -</i><br/>
        /// b) Sequential Queries passed the <b>same</b> instance of an <see cref="SNMPRequest"/> object
        /// while in old synchronous operation in which any prior query completion was required.
        /// </param>
        /// <param name="PrefillWithDefaultSettings">
        /// <i>ByVal</i> Default = <i>True</i>.<br/>
        /// Pre-fills the <b>nested <see cref="OIDs"/> collection</b> as well the <b>V3Privacy Password</b><br/>
        /// with the values from your <b>previous</b> <see cref="OIDs"/> object and/or Password if found.
        /// <b><u>Always pass <i>False</i> if <i>Query</i> is</u> not <i>Stateful</i>.</b>
        /// </param>
        /// <returns>
        /// <i>True</i> if query initiated.<br/>
        /// <i>False</i> if input parameters are invalid or some other internal error occurred.
        /// </returns>
        /// <exception cref="Exception">-2147221228 Thrown if query can not be initiated.</exception>
        [DispId(1)]
        bool Query([In, Out, MarshalAs(UnmanagedType.Interface), Optional, DefaultParameterValue(null)]SNMPRequest SNMPRequest,
                   [In, Optional, DefaultParameterValue(true)] bool PrefillWithDefaultSettings);

        /// <summary>
        /// Cancels all currently pending queries in all objects of any flavor.
        /// </summary>
        [DispId(2)]
        void Cancel();

        /// <summary>
        /// To access <see cref="Version"/>, <see cref="DebugMode"/> and fixed string <see cref="Description"/>
        /// </summary>
        [DispId(6)]
        void About();

        /// <summary>
        /// Blocks IO, waits for all outstanding queries to resolve and then returns.
        /// </summary>
        /// <param name="ReturnWhenRequestsEqualTo">
        /// If the parameter is provided, it causes the function to return when the number of
        /// queries in progress equals the specified value.  Therefore, in addition to
        /// <paramref name="TimeoutMS"/>, this is another mechanism to break out.
        /// This value can be used to see if the initiation of the preceding query returned
        /// immediately (timed out) or is still in progress.
        /// </param>
        /// <param name="TimeoutMS">
        /// <b>IF</b> the parameter is provided, this function returns when <b>either</b> all outstanding
        /// queries have resolved(normal operation) <i>or</i> when <paramref name="TimeoutMS"/> msecs
        /// have passed without receiving any query complete notification (timeout)
        /// </param>
        /// <exception cref="Exception">-2147221228 Thrown if request is already running.</exception>
        [DispId(8)]
        void WaitForAllRequests(
            [Optional, In, DefaultParameterValue(0)] int ReturnWhenRequestsEqualTo,
            [Optional, In, DefaultParameterValue(0)] int TimeoutMS);

        /// <summary>
        /// Retrieves the local address of the machine running this COM Object.<br/>
        /// </summary>
        /// <returns>The Local Address in DOT notation</returns>
        /// <exception cref="Exception">-2147221228 Thrown if Winsock can not be started.</exception>
        /// <exception cref="Exception">-2147221228 Thrown if Hostname can not be determined.</exception>
        /// <exception cref="Exception">-2147221228 Thrown if Address can not be determined.</exception>
        [DispId(9)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetLocalHostAddress();

        /// <summary>
        /// Retrieves the local hostname of the machine running this COM Object.<br/>
        /// </summary>
        /// <returns>The Local Hostname</returns>
        /// <exception cref="Exception">-2147221228 Thrown if Winsock can not be started.</exception>
        /// <exception cref="Exception">-2147221228 Thrown if Hostname can not be determined.</exception>
        /// <exception cref="Exception">-2147221228 Thrown if Address can not be determined.</exception>
        [DispId(10)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetLocalHostname();

        /// <summary>
        /// Using a hostname (or IP Address), find the IP Address for this host.
        /// </summary>
        /// <param name="Hostname">Hostname or IP Address to determine address for.</param>
        /// <returns>An IP Address in DOT format</returns>
        /// <exception cref="Exception">-2147221228 Thrown if Winsocks can not be started.</exception>
        [DispId(11)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string LookupAddress([In, MarshalAs(UnmanagedType.BStr)] string Hostname);

        /// <summary>
        /// Lookups the given hostname or DOT address; this uses DNS if a name or reverse DNS if an Address.
        /// </summary>
        /// <param name="Address">Hostname or DOT address to look hostname up for</param>
        /// <returns>Hostname or canocial address of device</returns>
        /// <exception cref="Exception">-2147221228 Thrown if Winsocks can not be started.</exception>
        [DispId(12)]
        [return:MarshalAs(UnmanagedType.BStr)]
        string LookupHostname([In, MarshalAs(UnmanagedType.BStr)] string Address);
    }

    /// <summary>
    /// Callback (<see cref="_ISNMPEvents"/> eventing interface) for <see cref="SNMP"/> <b>Reply event</b>
    /// from <b>nested <see cref="SNMPRequest"/></b> object to gain access to <b>nested <see cref="OIDs"/> collection</b>
    /// (and any nested <see cref="OID"/> objects in that nested colleciton).
    /// </summary>
    [Guid("1D774D2E-3ADD-4C19-BF13-8034927A3DB4")]
    [TypeLibType(4160)]
    [ComImport()]
    public interface ISNMPReply
    {
        /// <summary>
        /// Called when a query initiated through <see cref="ISNMP.Query"/> completes.<br/><br/>
        ///
        /// You can obtain the completion response object from <see cref="SNMPRequest"/> <c>SNMPRequest</c>
        /// by retrieving its <see cref="OID"/>s collection.<br/>
        /// </summary>
        /// <param name="Response">
        /// Reference to completed <b>nested <see cref="SNMPRequest"/></b>.
        /// </param>
        [DispId(1)]
        void Reply([In, MarshalAs(UnmanagedType.Interface)]SNMPRequest Response);
    }

    /// <summary>
    /// Received as <seealso cref="OIDs"/> collection within
    /// <seealso cref="SNMPRequest"/> to <seealso cref="_ISNMPEvents.Reply"/>
    /// </summary>
    [Guid("F4AC2A8E-8F22-4F34-A873-D329118086B1")]
    [TypeLibType(4160)]
    [ComConversionLoss]
    [DefaultMember("Item")]
    [ComImport]
    public interface IOIDs
    {
        /// <summary>
        /// Provides default "property" to <seealso cref="OID"/> collection.<br/>
        /// </summary>
        /// <param name="ZeroBasedIndex">1 .. <c>SNMPRequest.OIDs.Count</c></param>
        /// <returns>An <seealso cref="OID"/> object to obtain the SNMP Response.</returns>
        /// <exception cref="Exception">-2147221228 Thrown if <paramref name="ZeroBasedIndex"/> is out of range.</exception>
        [DispId(0)]
        [return:MarshalAs(UnmanagedType.Interface)]
        OID Item([In]int ZeroBasedIndex);

        /// <summary>
        /// Adds another <seealso cref="OID"/> to this collection.
        /// </summary>
        /// <param name="OIDToAdd">
        /// <seealso cref="OID"/> that you want to add to this <seealso cref="OIDs"/> collection.
        /// </param>
        /// <exception cref="Exception">-2147221228 Thrown if <paramref name="OIDToAdd"/> is <i>null</i>.</exception>
        [DispId(2)]
        void AddOID([In, MarshalAs(UnmanagedType.Interface)]OID OIDToAdd);

        /// <summary>
        /// Clear contents of <seealso cref="OIDs"/> collection and prepare it for reuse.
        /// </summary>
        [DispId(3)]
        void Clear();

        /// <summary>
        /// Adds a new <seealso cref="OID"/> object to <seealso cref="OIDs"/> collection.
        /// </summary>
        /// <param name="OID">
        /// This is the dot object identifier to be retrieved
        /// </param>
        /// <param name="Value">
        /// Only used in <seealso cref="_VAL_TYPES.OID_TYPE_INTEGER"/>
        /// contains stringized number
        /// </param>
        /// <param name="ValueType">
        /// This is the type of the value to be obtained from the managed device<br/>
        /// The device will be queried for this type <u>only if the <seealso cref="SNMPRequest.QueryType"/>
        /// has been set to <seealso cref="SWQueryTypeEnum.eqtGetNext"/>, <seealso cref="SWQueryTypeEnum.eqtSet"/>,
        /// <seealso cref="SWQueryTypeEnum.eqtWalk"/> or <seealso cref="SWQueryTypeEnum.eqtGetBulk"/></u>.<br/>
        /// If the <seealso cref="SNMPRequest.QueryType"/> is <seealso cref="SWQueryTypeEnum.eqtGetNext"/>,
        /// <seealso cref="SWQueryTypeEnum.eqtWalk"/> or <seealso cref="SWQueryTypeEnum.eqtGetBulk"/>
        /// this should be left at the default of <seealso cref="_VAL_TYPES.OID_TYPE_NULL"/><br/>
        /// <b>NOTE</b> that if the setting is <u><seealso cref="SWQueryTypeEnum.eqtSet"/></u>
        /// and this is set to <seealso cref="_VAL_TYPES.OID_TYPE_NULL"/>
        /// the device will be queried for the existing type for this object identifier (kind of expensive).
        /// </param>
        /// <exception cref="Exception">-2147221228 Thrown if <paramref name="OID"/> parameter is
        /// invalid or convertable to <see cref="_VAL_TYPES.OID_TYPE_INTEGER"/>.</exception>
        [DispId(4)]
        void Add([In, MarshalAs(UnmanagedType.BStr)]string OID,
                 [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)]string Value,
                 [In, Optional, DefaultParameterValue(_VAL_TYPES.OID_TYPE_NULL)]_VAL_TYPES ValueType);
    }

    /// <summary>
    /// Handle to an SNMP V3 session.
    /// </summary>
    [TypeLibType(4160)]
    [ComConversionLoss]
    [Guid("1BF95B1F-0375-46E1-8235-71565D96AFDD")]
    [ComImport]
    public interface IV3SessionHandle
    {
        /// <summary>
        /// Resets the internal v3 session state of the Agent.  This is done by performing a
        /// discovery operation.
        /// </summary>
        [DispId(20)]
        void ResetState();
    }

    /// <summary>
    /// Eventing interface of <see cref="SNMP"/>.
    /// </summary>
    [Guid("611D7480-3806-48CD-BFDB-B24BA6CB43BD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface _ISNMPEvents
    {
        /// <summary>
        /// Raised when a query completes.
        /// </summary>
        /// <param name="Response">The completed <see cref="SNMPRequest"/>.</param>
        [DispId(1)]
        void Reply([In, MarshalAs(UnmanagedType.Interface)]SNMPRequest Response);
    }

    /// <summary>
    /// Handler for the <see cref="_ISNMPEvents.Reply"/> event.
    /// </summary>
    /// <param name="Response">The completed <see cref="SNMPRequest"/>.</param>
    [ComVisible(false)]
    public delegate void _ISNMPEvents_ReplyEventHandler([In, MarshalAs(UnmanagedType.Interface)]SNMPRequest Response);
}

namespace SNMPV7Lib
{
    /// <summary>
    /// OIDs Collection
    /// Used to get result(s) from any type of query <i>(except <u>Traps)</u></i>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [DefaultMember("Item")]
    [ComConversionLoss]
    [Guid("10E6A3BF-8E38-4D34-8475-402CA65A4170")]
    [ComImport]
    public class OIDsClass : IOIDs, OIDs
    {
        /// <summary>
        /// Provides default "property" to OID collection.
        /// </summary>
        /// <param name="ZeroBasedIndex">1 .. <c>SNMPRequest.OIDs.Count</c></param>
        /// <returns>An <seealso cref="OID"/> object to obtain the SNMP Response.</returns>
        /// <exception cref="Exception">-2147221228 Thrown if <paramref name="ZeroBasedIndex"/> is out of range.</exception>
        [DispId(0)]
        [return:MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern OID Item([In]int ZeroBasedIndex);

        /// <summary>
        /// Adds another OID to this collection.
        /// </summary>
        /// <param name="OIDToAdd">
        /// OID that you want to add to this OID collection.
        /// </param>
        /// <exception cref="Exception">-2147221228 Thrown if <paramref name="OIDToAdd"/> is <i>null</i>.</exception>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddOID([In, MarshalAs(UnmanagedType.Interface)]OID OIDToAdd);

        /// <summary>
        /// Clear contents of OIDs collection and prepare it for reuse.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Clear();

        /// <summary>
        /// Adds a new OID object to OIDs collection.
        /// </summary>
        /// <param name="OID">
        /// This is the dot object identifier to be retrieved
        /// </param>
        /// <param name="Value">
        /// Only used in <seealso cref="_VAL_TYPES.OID_TYPE_INTEGER"/>
        /// contains stringized number
        /// </param>
        /// <param name="ValueType">
        /// This is the type of the value to be obtained from the managed device<br/>
        /// The device will be queried for this type <u>only if the <seealso cref="SNMPRequest.QueryType"/>
        /// has been set to <seealso cref="SWQueryTypeEnum.eqtGetNext"/>, <seealso cref="SWQueryTypeEnum.eqtSet"/>,
        /// <seealso cref="SWQueryTypeEnum.eqtWalk"/> or <seealso cref="SWQueryTypeEnum.eqtGetBulk"/></u>.<br/>
        /// If the <seealso cref="SNMPRequest.QueryType"/> is <seealso cref="SWQueryTypeEnum.eqtGetNext"/>,
        /// <seealso cref="SWQueryTypeEnum.eqtWalk"/> or <seealso cref="SWQueryTypeEnum.eqtGetBulk"/>
        /// this should be left at the default of <seealso cref="_VAL_TYPES.OID_TYPE_NULL"/><br/>
        /// <b>NOTE</b> that if the setting is <u><seealso cref="SWQueryTypeEnum.eqtSet"/></u>
        /// and this is set to <seealso cref="_VAL_TYPES.OID_TYPE_NULL"/>
        /// the device will be queried for the existing type for this object identifier (kind of expensive).
        /// </param>
        /// <exception cref="Exception">-2147221228 Thrown if <paramref name="OID"/> parameter is invalid or convertable to <see cref="_VAL_TYPES.OID_TYPE_INTEGER"/>.</exception>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.BStr)]string OID,
                                       [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)]string Value,
                                       [In, Optional, DefaultParameterValue(_VAL_TYPES.OID_TYPE_NULL)]_VAL_TYPES ValueType);
    }
}

namespace SNMPV7Lib
{
    /// <summary>
    /// Coclass wrapper for the native SNMP object. Every member is extern, so the runtime forwards
    /// each call to the COM object and no behaviour is implemented in managed code.
    /// ComSourceInterfaces takes a list of interface names separated by null characters, and the
    /// trailing nulls end that list.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A762A8AA-6BCB-4192-A056-345AB38B5A83")]
    [ComSourceInterfaces("SNMPV7Lib._ISNMPEvents\0\0")]
    [TypeLibType(2)]
    public class SNMPClass : ISNMP, SNMP, _ISNMPEvents_Event
    {
        /// <summary>
        /// <see cref="ISNMP.Query"/>
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool Query([In, Out, MarshalAs(UnmanagedType.Interface), Optional, DefaultParameterValue(null)]SNMPRequest SNMPRequest,
                                         [In, Optional, DefaultParameterValue(true)] bool PrefillWithDefaultSettings);

        /// <summary>
        /// <see cref="ISNMP.Cancel"/>
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Cancel();

        /// <summary>
        /// <see cref="ISNMP.About"/>
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void About();

        /// <summary>
        /// <see cref="ISNMP.WaitForAllRequests(int, int)"/>
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void WaitForAllRequests([Optional, In, DefaultParameterValue(0)] int ReturnWhenRequestsEqualTo,
                                                      [Optional, In, DefaultParameterValue(0)] int TimeoutMS);

        /// <summary>
        /// <see cref="ISNMP.GetLocalHostAddress"/>
        /// </summary>
        [DispId(9)]
        [return:MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetLocalHostAddress();

        /// <summary>
        /// <see cref="ISNMP.GetLocalHostname"/>
        /// </summary>
        [DispId(10)]
        [return:MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string GetLocalHostname();

        /// <summary>
        /// <see cref="ISNMP.LookupAddress"/>
        /// </summary>
        [DispId(11)]
        [return:MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string LookupAddress([In, MarshalAs(UnmanagedType.BStr)] string Hostname);

        /// <summary>
        /// <see cref="ISNMP.LookupHostname"/>
        /// </summary>
        [DispId(12)]
        [return:MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern string LookupHostname([In, MarshalAs(UnmanagedType.BStr)] string Address);
    }
}

namespace SNMPV7Lib
{
    /// <see cref="ISNMPReply"/>
    [TypeLibType(2)]
    [Guid("BCFC60D4-6C4A-4DC2-B4A5-E2C57354E1A9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class SNMPReplyClass : ISNMPReply, SNMPReply
    {
        /// <see cref="ISNMPReply.Reply"/>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Reply([In, MarshalAs(UnmanagedType.Interface)] SNMPRequest Response);
    }

    /// <seealso cref="V3SessionHandle" />
    /// <seealso cref="IV3SessionHandle" />
    [TypeLibType(2)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComConversionLoss]
    [Guid("FBB351BA-A53F-4CC3-BF5A-94F38289CBFE")]
    [ComImport]
    public class V3SessionHandleClass : IV3SessionHandle, V3SessionHandle
    {
        /// <seealso cref="IV3SessionHandle.ResetState()" />
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetState();
    }
}

namespace SNMPV7Lib
{
    /// <summary>
    /// Supported object types for object identifiers (OIDs).
    /// </summary>
    public enum _VAL_TYPES
    {
        /// <summary>
        /// OID_TYPE_NONE (0) is a different value from OID_TYPE_NULL (5). OID_TYPE_NULL, not this
        /// one, is the default ValueType in IOIDs.Add.
        /// </summary>
        OID_TYPE_NONE = 0,
        /// <summary>
        /// BOOLEAN and INTEGER share the value 2, so a value read back cannot tell them apart, and
        /// converting 2 to a name may give either one.
        /// </summary>
        OID_TYPE_BOOLEAN = 2,
        OID_TYPE_INTEGER = 2,
        OID_TYPE_BIT_STRING = 3,
        OID_TYPE_STRING = 4,
        /// <summary>
        /// This is the default ValueType for IOIDs.Add. With a Set query it makes the device be
        /// asked for the existing type first.
        /// </summary>
        OID_TYPE_NULL = 5,
        OID_TYPE_OID = 6,
        OID_TYPE_IP = 64,
        OID_TYPE_COUNTER32 = 65,
        OID_TYPE_GAUGE32 = 66,
        OID_TYPE_TIMETICKS = 67,
        OID_TYPE_OPAQUE = 68,
        OID_TYPE_COUNTER64 = 70,
        OID_TYPE_UNSIGNED32 = 71,
        OID_TYPE_NOSUCHOBJECT = 128,
        OID_TYPE_NOSUCHINSTANCE = 129,
        OID_TYPE_ENDOFMIBVIEW = 130,
    }

    /// <summary>
    /// Supported SNMP V3 private transport options.
    /// </summary>
    public enum SWPrivEnum
    {
        /// <summary>
        /// No Privacy Needed
        /// </summary>
        Priv_None = 0, // Specify Privacy Protocol
        /// <summary>
        /// DES, the NIST Data Encryption Standard
        /// </summary>
        Priv_DES,
        /// <summary>
        /// NIST newer Standard
        /// </summary>
        Priv_AES
    }

    /// <summary>
    /// Supported message security options for SNMP V3 messages.
    /// </summary>
    public enum SWv3OptionEnum
    {
        /// <summary>
        /// No authentication and no encryption.
        /// </summary>
        noAuthNoPriv = 0,

        /// <summary>
        /// Authorization is this typical.  Query returns new transport keys
        /// </summary>
        authNoPriv,

        /// <summary>
        /// Authorization with encryption.<br/>
        /// Note that any DEFINED Indexed Operations must be restarted whenever the engine
        /// ID changes or privacy password changes. Encryption will not be functional
        /// if the engine ID or privacy password are in error.
        /// </summary>
        authPriv = 3
    }
}

namespace SNMPV7Lib
{
    /// <summary>
    /// <seealso cref="SNMPRequest.V3SessionUpdated"/> state values; in general only
    /// <seealso cref="StateDiscoveryComplete"/> and <seealso cref="StateDiscoveryFailed"/>
    /// are expected to be seen, others are used internally in the coclass.
    /// </summary>
    public enum SWSessionState
    {
        /// <summary>
        /// indicates something is going to happen with engine we don't know
        /// about yet; internally when we detect it, it means we're about to send
        /// out discovery packets for the query
        /// </summary>
        StateInit = 0,
        /// <summary>
        /// indicates something weird has happened with authentication with engine ID
        /// getting ready to send out a sync packet to try to get things cleaned up
        /// </summary>
        StateInit2,
        /// <summary>
        /// indicates that we have received a Discovery Report (got an engineID which we can query with)
        /// </summary>
        StateDiscoveryComplete,
        /// <summary>
        /// If everything else fails use this particular state
        /// </summary>
        StateDiscoveryFailed,
    }

    /// <summary>
    /// Supported algorithms for the authentication of query secruity for SNMP V3 messages.
    /// </summary>
    public enum SWAuthEnum
    {
        /// <summary>
        /// No authentication; querying without any authorization or encryption implies
        /// no need to obtain the engine ID.
        /// </summary>
        Auth_None = 0, // Specify Authorization Type
        /// <summary>
        /// Indicates message authentication using Message-Digest Algorithm <a href="http://tools.ietf.org/html/rfc1321">rfc1321: MD5</a><br/>
        /// Note that MD5 <b>has been shown to be broken</b> but is supported for backwards
        /// compatibility with agents which do not implent a more current security standard.<br/>
        /// <b>Not FIPS Compliant</b>
        /// </summary>
        Auth_MD5,
        /// <summary>
        /// Indicates use of SHA is the message authentication method<br/>
        /// <b>FIPS Compliant!</b>
        /// </summary>
        Auth_SHA1
    }

    /// <summary>
    /// SNMP <b>Query</b> types
    /// </summary>
    public enum SWQueryTypeEnum
    {
        /// <summary>
        /// Query is an SNMP Get query
        /// </summary>
        eqtGet,
        /// <summary>
        /// Query is an SNMP GetNext query
        /// </summary>
        eqtGetNext,
        /// <summary>
        /// Query is an SNMP Set query
        /// </summary>
        eqtSet,
        /// <summary>
        /// Query is an SNMP Walk query
        /// </summary>
        eqtWalk,
        /// <summary>
        /// Query is an SNMP GetBulk query
        /// </summary>
        eqtGetBulk,
        /// <summary>
        /// Query is a Trap query
        /// </summary>
        eqtTrap,
        /// <summary>
        /// Query is a Discovery Query
        /// </summary>
        eqtDiscovery
    }
}

namespace SNMPV7Lib
{
    /// <summary>
    /// Indirect delegate from <see cref="_ISNMPEvents_Event.Reply"/> in COM to <see cref="SNMP.Reply"/> eventing mode
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ISNMPEvents_SinkHelper : _ISNMPEvents
    {
        /// <summary>
        /// Hidden Indirect delegate to Eventing Mode <see cref="SNMP.Reply"/>
        /// </summary>
        public _ISNMPEvents_ReplyEventHandler m_ReplyDelegate;

        /// <summary>
        /// Cookie referring to this helper object which identifies us on COM connection points.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Hidden Indirect delegate to Eventing Mode <see cref="SNMP.Reply"/>
        /// </summary>
        /// <param name="Response"><see cref="SNMPRequest"/> which was just completed</param>
        public void Reply(SNMPRequest Response)
        {
            // The connection point is advised before the delegate is stored (see add_Reply), so a
            // Reply that arrives in that gap finds a null delegate and must be dropped here rather
            // than throw.
            if (m_ReplyDelegate != null)
            {
                // This invokes every handler combined into the delegate. An exception thrown by a
                // handler leaves this callback and reaches the COM caller as a failed call.
                m_ReplyDelegate(Response);
            }
        }

        /// <summary>
        /// Internal constructor to hide this object as much as possible.
        /// </summary>
        internal _ISNMPEvents_SinkHelper()
        {
            // Zero and null mark a helper that has not been advised yet; add_Reply fills in both
            // once Advise has returned.
            m_dwCookie = 0;
            m_ReplyDelegate = null;
        }
    }

    /// <summary>
    /// Connection point based eventing for <see cref="_ISNMPEvents_Event"/>
    /// </summary>
    internal sealed partial class _ISNMPEvents_EventProvider : _ISNMPEvents_Event, IDisposable
    {
        /// <summary>
        /// CP Container which this object lives
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// List of wrappers which call the delegates
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// CP Helper above for _ISNMPEvents
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Initialization for <see cref="_ISNMPEvents_EventProvider"/> eventing wrapper.
        /// </summary>
        private void Init()
        {
            // We'll need an IConnectionPoint Reference to Manage connections on…
            IConnectionPoint CP = null;

            // The 16-byte array identifies the outgoing interface whose connection point is looked
            // up, and the Guid constructor throws unless the array has exactly 16 bytes. If the
            // container has no point for this value, FindConnectionPoint throws and
            // m_ConnectionPoint stays null, so the next add_Reply runs Init again.
            Guid IID_ISNMPEvents = new Guid(new byte[]{
                                                         0x80, 0x74, 0x1d,
                                                         0x61, 0x06, 0x38,
                                                         0xcd, 0x48, 0xbf,
                                                         0xdb, 0xb2, 0x4b,
                                                         0xa6, 0xcb, 0x43, 0xbd});

            // Connection Point is identified by IID
            // Get that based on the above Custom Type
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_ISNMPEvents, out CP);

            // And store it for later when we'll need it :-)
            m_ConnectionPoint = CP;

            // This is where we'll keep our event helpers
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Adds method and <see cref="IConnectionPoint"/> advise to stick it on <see cref="SNMP"/>-><br/>
        /// <seealso cref="_ISNMPEvents.Reply"/>
        /// </summary>
        /// <param name="EventSink">Delegate which will be connected to event handler.</param>
        public void add_Reply(_ISNMPEvents_ReplyEventHandler EventSink)
        {
            // add_Reply and remove_Reply take the same lock, so Init runs at most once per
            // connection, and the helper list and connection point always change together.
            lock(this)
            {
                // The first subscriber, or the first one after the last was removed, looks up the
                // connection point and creates the helper list.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // Each add gets its own helper, Advise call and cookie. Adding the same delegate
                // twice therefore registers two sinks, and each completed query invokes the
                // handler twice.
                _ISNMPEvents_SinkHelper ESH = new _ISNMPEvents_SinkHelper();

                int cookie = 0;

                // Advise hands the helper to the native object and may throw a COMException. If it
                // does, nothing is added to the list, but the connection point from Init is kept
                // for the next attempt.
                m_ConnectionPoint.Advise(ESH, out cookie);
                // The cookie is the only handle Unadvise accepts for this sink, so it is stored on
                // the helper for remove_Reply to find.
                ESH.m_dwCookie = cookie;
                // From here on, Reply forwards notifications to the handler; before this point
                // they are ignored.
                ESH.m_ReplyDelegate = EventSink;
                // The list is the only managed record of this helper and its cookie. Without it,
                // remove_Reply could not unadvise the helper.
                m_aEventSinkHelpers.Add(ESH);
            }
        }

        /// <summary>
        /// Remove support for event handling for <see cref="SNMP"/>-><br/>
        /// <seealso cref="_ISNMPEvents.Reply"/>
        /// </summary>
        /// <param name="EventSink">Delegate, which will be disconnected too</param>
        public void remove_Reply(_ISNMPEvents_ReplyEventHandler EventSink)
        {
            // This uses the same lock as add_Reply, so a removal cannot interleave with an Init or
            // Advise in progress.
            lock (this)
            {
                // The list is null before the first add and after the last remove, so removing a
                // handler then does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // The count before removal is kept so the check below can tell whether the
                    // list has just become empty.
                    int i = m_aEventSinkHelpers.Count;

                    /* Find It & Kill It! */
                    for (int n = 0; n < i; n ++)
                    {
                        _ISNMPEvents_SinkHelper ESH = (_ISNMPEvents_SinkHelper)m_aEventSinkHelpers[n];
                        if (ESH.m_ReplyDelegate != null)
                        {
                            // Delegate.Equals compares the target and method rather than the
                            // instance, so a new delegate built from the same method and object
                            // still removes the handler that was added earlier.
                            if (ESH.m_ReplyDelegate.Equals(EventSink))
                            {
                                // The helper is removed from the list before its cookie is used
                                // below.
                                m_aEventSinkHelpers.RemoveAt(n);

                                // The cookie comes from the matching Advise in add_Reply; after
                                // this the native object no longer calls this helper.
                                m_ConnectionPoint.Unadvise(ESH.m_dwCookie);

                                // i holds the count taken before RemoveAt, so i <= 1 means the
                                // helper just removed was the last one and the list is now empty.
                                if (i <= 1)
                                {
                                    // This releases the runtime wrapper's reference to the
                                    // connection point once no sinks remain. Clearing the field
                                    // lets add_Reply call Init again later, while the container
                                    // reference from the constructor is kept.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // A null list makes later removes no-ops until the next
                                    // add_Reply runs Init and creates a new list.
                                    m_aEventSinkHelpers = null;
                                }

                                // Only the first matching helper is removed per call, so a
                                // delegate added twice needs two removes. The loop must also stop
                                // here because RemoveAt has shifted the later items down and i no
                                // longer equals the list count.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the event provider for the given COM object.
        /// </summary>
        public _ISNMPEvents_EventProvider(Object RCW)
        {
            // Casting the wrapper performs an interface query, so an object without
            // IConnectionPointContainer fails here with InvalidCastException, before any handler
            // is subscribed.
            this.m_ConnectionPointContainer = (IConnectionPointContainer)RCW;
        }

        /// <summary>
        /// Just to finish off ;-)
        /// </summary>
        public void Dispose()
        {
            Unadvise();
            // Once cleanup has run here, the garbage collector is told not to run the finalizer
            // for this object again.
            System.GC.SuppressFinalize(this);
        }
    }
}
