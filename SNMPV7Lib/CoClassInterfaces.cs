using System.Runtime.InteropServices;

namespace SNMPV7Lib
{
    /// <summary>
    /// Coclass interfaces of the type library: each is its default interface under the class's
    /// name, with the default interface's GUID.
    /// </summary>
    [ComImport, Guid("BCEB4623-C34A-4A99-A5D5-510F9CD5E8A9"), CoClass(typeof(SNMPClass))]
    public interface SNMP : ISNMP, _ISNMPEvents_Event { }

    [ComImport, Guid("F4AC2A8E-8F22-4F34-A873-D329118086B1"), CoClass(typeof(OIDsClass))]
    public interface OIDs : IOIDs { }

    [ComImport, Guid("1D774D2E-3ADD-4C19-BF13-8034927A3DB4"), CoClass(typeof(SNMPReplyClass))]
    public interface SNMPReply : ISNMPReply { }

    [ComImport, Guid("1BF95B1F-0375-46E1-8235-71565D96AFDD"), CoClass(typeof(V3SessionHandleClass))]
    public interface V3SessionHandle : IV3SessionHandle { }

    /// <summary>Declared by name only, without GUIDs or members.</summary>
    public interface SNMPRequest { }
    public interface OID { }

    /// <summary>
    /// Event interface of <see cref="SNMP"/>. It declares no members: SNMPClass is a ComImport
    /// class and the event provider adds and removes handlers through plain methods.
    /// </summary>
    [ComEventInterface(typeof(_ISNMPEvents), typeof(_ISNMPEvents_EventProvider))]
    public interface _ISNMPEvents_Event { }

    internal sealed partial class _ISNMPEvents_EventProvider
    {
        ~_ISNMPEvents_EventProvider()
        {
            Unadvise();
        }

        /// <summary>Disconnects every sink and releases the connection point.</summary>
        private void Unadvise()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    return;
                foreach (_ISNMPEvents_SinkHelper ESH in m_aEventSinkHelpers)
                    m_ConnectionPoint.Unadvise(ESH.m_dwCookie);
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
