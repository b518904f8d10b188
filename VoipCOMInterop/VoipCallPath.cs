/*
 * Exposes a VoIP call path between two sites to COM callers through the _OrionNPMObject interface.
 * Setting NetObjectID uppercases the key, requires the "VCP:" prefix and passes the key to
 * CallPath, whose source and destination sites feed GetProperty, Name and Title. Name joins the
 * two site names as "source->destination", and both Title and the NAME property return it. A
 * static log records rejected keys before the setter rethrows them.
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
    /// AutoDual gives COM a dual interface built from the public members; the ProgId and Guid
    /// identify this class at registration.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ProgId("VoipCOMInterop.VoipCallPath")]
    [Guid("A8A03E2E-BA16-45db-8C58-922FF59AB386")]
    public class VoipCallPath
        : _OrionNPMObject
    {
        /// <summary>
        /// The key is checked after uppercasing, so "vcp:..." keys are accepted as well.
        /// </summary>
        private const string prefix = "VCP:";
        private string _netObjectKey;
        private CallPath _callPath;

        private static ValteMex.Logging.Log log = new ValteMex.Logging.Log();

        public VoipCallPath()
        {
            // Logging is configured from a file beside this DLL, e.g. Foo.dll reads
            // Foo.dll.config, on each construction.
            string dllPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            ValteMex.Logging.Log.Configure(dllPath + ".config");
        }

        #region _OrionNPMObject Members

        public string NetObjectID
        {
            get { return _netObjectKey; }
            set
            {
                // A null key throws NullReferenceException before the prefix test.
                value = value.ToUpperInvariant();
                if (value.StartsWith(VoipCallPath.prefix))
                {
                    try
                    {
                        // The key is assigned only after the CallPath constructor returns, so a
                        // failed set keeps the earlier path.
                        _callPath = new CallPath(value);
                        _netObjectKey = value;
                    }
                    catch (Exception e)
                    {
                        log.Error("Failure parsing VoipCallPath key: " + value, e);
                        // The logged text names the rejected key, while the thrown message stays
                        // generic and carries the cause as its inner exception.
                        throw new ArgumentException("Failure parsing NetObject key.", e);
                    }
                }
                else
                {
                    throw new ArgumentException(
                        string.Format("Cannot construct a VoipCallPath from a key that does not begin with \"{0}\".",
                            VoipCallPath.prefix));
                }
            }
        }

        public string DeviceType()
        {
            return "VoIP Call Path";
        }

        public string GetProperty([In][MarshalAs(UnmanagedType.BStr)] string Property,
            [In][MarshalAs(UnmanagedType.VariantBool)] bool Cooked = true,
            [In][MarshalAs(UnmanagedType.VariantBool)] bool HTML = true)
        {
            // Matching ignores case, and a null Property throws NullReferenceException.
            switch (Property.ToUpperInvariant())
            {
                case "SOURCESITEID":
                    // Site IDs come from the VoipSite of each end; these and the name need _callPath
                    // set through NetObjectID first.
                    return _callPath.SourceSite.VoipSite.ID.ToString();
                case "DESTSITEID":
                    return _callPath.DestSite.VoipSite.ID.ToString();
                case "SAMPLESIZE":
                    return string.Empty;
                case "NAME":
                    return Name;
                default:
                    // Unknown names return a message instead of throwing, e.g. "Foo" gives
                    // "Unknown property Foo".
                    return string.Format("Unknown property {0}", Property);
            }
        }

        public string Key
        {
            get { return _netObjectKey; }
        }

        public string Name
        {
            get
            {
                // With a source site named "A" and a destination site named "B", this gives
                // "A->B".
                return string.Format("{0}->{1}", _callPath.SourceSite.Name, _callPath.DestSite.Name);
            }
        }

        public string ObjectType
        {
            get { return "VoIP Call Path"; }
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
            // Title repeats the "source->destination" name, so it needs NetObjectID to be set
            // first.
            get { return Name; }
        }

        #endregion
    }
}
