/*
 * Exposes a VoIP call manager to COM callers through the _OrionNPMObject interface. A caller must
 * set NetObjectID first: the key is uppercased, must start with "VCCM:", and is handed to
 * CallManager, whose instance then supplies NodeID and Name. Until that setter succeeds,
 * _callManager is null, so Name, Title and the NODEID and NAME properties throw
 * NullReferenceException, while Key and NetObjectID return null.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using OrionNPMWeb;
using ValteMex.Logging;
using ValteMex.Orion.NPM.Web;
using ValteMex.Orion.Web;
using ValteMex.Orion.Voip.Web;

namespace VoipCOMInterop
{
    /// <summary>
    /// AutoDual makes COM generate a dual interface from the public members, so both late-bound and
    /// early-bound clients can call them; the ProgId and Guid fix the identity used at
    /// registration.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("VoipCOMInterop.VoipCallManager")]
    [Guid("265740D5-CAF3-406d-B084-1753238F7EBD")]
    public class VoipCallManager
        : _OrionNPMObject
    {
        /// <summary>
        /// The key is compared after uppercasing, so a key such as "vccm:7" also passes; the prefix
        /// has to stay uppercase for that match to work.
        /// </summary>
        private const string prefix = "VCCM:";
        private string _netObjectKey;
        private CallManager _callManager;

        /// <summary>
        /// This logger is shared by all instances, while the constructor reruns Configure on every
        /// construction.
        /// </summary>
        private static ValteMex.Logging.Log log = new ValteMex.Logging.Log();

        public VoipCallManager()
        {
            // The config path is the DLL path plus ".config", e.g. Foo.dll reads Foo.dll.config.
            string dllPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            ValteMex.Logging.Log.Configure(dllPath + ".config");
        }

        #region _OrionNPMObject Members

        public string NetObjectID
        {
            get { return _netObjectKey; }
            set
            {
                // A null key throws NullReferenceException here, before the prefix check.
                value = value.ToUpperInvariant();
                if (value.StartsWith(VoipCallManager.prefix))
                {
                    try
                    {
                        // The key is stored only after the CallManager constructor returns, so a
                        // failed set keeps the earlier key and object.
                        _callManager = new CallManager(value);
                        _netObjectKey = value;
                    }
                    catch (Exception e)
                    {
                        log.Error("Failure parsing VoipCallManager key: " + value, e);
                        // The original exception is kept as the inner exception, so the COM caller
                        // gets an argument error with the cause attached.
                        throw new ArgumentException("Failure parsing VoipCallManager key.", e);
                    }
                }
                else
                {
                    throw new ArgumentException(
                        string.Format("Cannot construct a VoipCallManager from a key that does not begin with \"{0}\".",
                            VoipCallManager.prefix));
                }
            }
        }

        public string DeviceType()
        {
            return "VoIP CallManager";
        }

        public string GetProperty([In][MarshalAs(UnmanagedType.BStr)] string Property,
            [In][MarshalAs(UnmanagedType.VariantBool)] bool Cooked = true,
            [In][MarshalAs(UnmanagedType.VariantBool)] bool HTML = true)
        {
            // Names are matched without regard to case, and a null Property throws
            // NullReferenceException.
            switch (Property.ToUpperInvariant())
            {
                case "NODEID":
                    return _callManager.NodeID.ToString();
                case "SAMPLESIZE":
                    return string.Empty;
                case "NAME":
                    return _callManager.Name;
                default:
                    // Unknown names return text rather than throwing, with the caller's casing,
                    // e.g. "foo" gives "Unknown property foo".
                    return string.Format("Unknown property {0}", Property);
            }
        }

        public string Key
        {
            get { return _netObjectKey; }
        }

        public string Name
        {
            get { return _callManager.Name; }
        }

        public string ObjectType
        {
            get { return "VoIP CallManager"; }
        }

        public string ParseMacro(ref string Macro)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Refresh()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SetupGauge(ref Gauge Gauge)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string Title
        {
            // Title is the CallManager name, so it has the same precondition as Name.
            get { return Name; }
        }

        #endregion
    }
}
