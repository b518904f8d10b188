/*
 * Gives C# names to the COM types of a type library. An interface marked ComImport with a GUID and
 * a CoClass attribute can be written as new Node() and gets the coclass created through COM, typed
 * as that interface. One with a GUID but no CoClass cannot be constructed and must come back from
 * another COM call. The interfaces at the end carry no ComImport or GUID, so the runtime treats
 * them as ordinary managed interfaces, not COM ones.
 */
using System.Runtime.InteropServices;

namespace OrionNPMWeb
{
    /// <summary>
    /// Coclass interfaces of the type library: each is its default interface under the class's
    /// name, with the default interface's GUID.
    /// </summary>
    [ComImport, Guid("C41B3DDC-2689-4C70-BF0F-811B8E07E2F5"), CoClass(typeof(NetFlowNetObjectClass))]
    public interface NetFlowNetObject : _NetFlowNetObject { }

    /// <summary>
    /// With CoClass, new NetObjectCache() creates NetObjectCacheClass and casts it to this
    /// interface. That cast is a QueryInterface for this GUID, so the GUID must match the default
    /// interface's IID.
    /// </summary>
    [ComImport, Guid("14A79E6D-7CF8-4EC7-B316-E3822B8CA2A3"), CoClass(typeof(NetObjectCacheClass))]
    public interface NetObjectCache : _NetObjectCache { }

    /// <summary>
    /// There is no CoClass here, so an instance can only be obtained from another COM call and cast
    /// to this interface.
    /// </summary>
    [ComImport, Guid("F12626BD-5C96-4FC2-8935-8C238F83EF23")]
    public interface NetObjectExtension : _NetObjectExtension { }

    [ComImport, Guid("D6AA949E-6B7D-4FBE-80EB-8458F1FD2C40")]
    public interface NetObjectExtensions : _NetObjectExtensions { }

    [ComImport, Guid("C86177E2-5FF0-452C-950A-D3761B49FF44")]
    public interface NetObjectTypes : _NetObjectTypes { }

    [ComImport, Guid("7B32EF68-590A-448D-BB4F-B8E6D7E50562")]
    public interface NetflowLimiter : _NetflowLimiter { }

    [ComImport, Guid("51C8A508-CB1B-422D-B8F7-F776A75E8688"), CoClass(typeof(NetflowLimitersClass))]
    public interface NetflowLimiters : _NetflowLimiters { }

    [ComImport, Guid("00720383-6E36-4B09-AB9C-6C3B55EFD92C"), CoClass(typeof(NetworkMapClass))]
    public interface NetworkMap : _NetworkMap { }

    [ComImport, Guid("675F3BBE-AB61-45F9-9E1D-027890240D6A"), CoClass(typeof(NetworkServiceClass))]
    public interface NetworkService : _NetworkService { }

    [ComImport, Guid("254E81B8-B3DB-4526-A8C3-2C8DEF8DA3AD"), CoClass(typeof(NodeClass))]
    public interface Node : _Node { }

    [ComImport, Guid("46E554BF-45A9-464F-B20A-16A467567E76"), CoClass(typeof(NodeAvailabilityClass))]
    public interface NodeAvailability : _NodeAvailability { }

    [ComImport, Guid("1F4768B6-856D-4AF7-BDB4-5C4FEC109E2B"), CoClass(typeof(NodesClass))]
    public interface Nodes : _Nodes { }

    [ComImport, Guid("682A1296-F1B3-4189-BC5F-74ED54195B97"), CoClass(typeof(OrionNPMObjectClass))]
    public interface OrionNPMObject : _OrionNPMObject { }

    [ComImport, Guid("29675F7B-1D5C-4714-ADF9-73F72CB59E7E")]
    public interface MenuItem : _MenuItem { }

    /// <summary>
    /// Interfaces declared by name only, without GUIDs or members, as the classes and the
    /// interfaces above use them.
    /// </summary>
    public interface Gauge { }
    /// <summary>
    /// These have no members, so they only give types to the declarations that use them.
    /// </summary>
    public interface Account { }
    /// <summary>
    /// Each pair has the same shape as the ones above, with the underscore name as the base, but
    /// there is nothing on either to call.
    /// </summary>
    public interface _NetflowAppLimiter { }
    public interface NetflowAppLimiter : _NetflowAppLimiter { }
    public interface _NetflowCountryLimiter { }
    public interface NetflowCountryLimiter : _NetflowCountryLimiter { }
    public interface _NetflowDomainLimiter { }
    public interface NetflowDomainLimiter : _NetflowDomainLimiter { }
    public interface _NetflowEndpointLimiter { }
    public interface NetflowEndpointLimiter : _NetflowEndpointLimiter { }
    public interface _NetflowGroupLimiter { }
    public interface NetflowGroupLimiter : _NetflowGroupLimiter { }
    public interface _NetflowInterfaceLimiter { }
    public interface NetflowInterfaceLimiter : _NetflowInterfaceLimiter { }
    public interface _NetflowNodeLimiter { }
    public interface NetflowNodeLimiter : _NetflowNodeLimiter { }
    public interface _NetflowProtocolLimiter { }
    public interface NetflowProtocolLimiter : _NetflowProtocolLimiter { }
    public interface _WebReport { }
    public interface WebReport : _WebReport { }
    public interface _WebSettings { }
    public interface WebSettings : _WebSettings { }
    public interface _WirelessClient { }
    public interface WirelessClient : _WirelessClient { }
    public interface _WirelessSession { }
    public interface WirelessSession : _WirelessSession { }
}
