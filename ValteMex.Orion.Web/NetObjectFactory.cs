using System;
using System.Collections.Generic;
using ValteMex.Logging;
using System.Reflection;
using System.Xml;

namespace ValteMex.Orion.Web
{
    /// <summary>
    /// Creates instances of NetObjects.
    /// This methods on this class are static.
    /// </summary>
    public static class NetObjectFactory
    {
        #region Private Members

        /// <summary>
        /// Our logger instance.
        /// </summary>
        private static Log myLog = new Log();

        /// <summary>
        /// Name of the method to call to obtain all objects 
        /// </summary>
        private const string GET_ALL_OBJECTS_METHOD_NAME = "GetAllObjects";
        /// <summary>
        /// Optional static method taking a Limitation; types without it get no preview object.
        /// </summary>
        private const string GET_PREVIEW_OBJECT_METHOD_NAME = "GetPreviewObject";

        /// <summary>
        /// A Dictionary containing all the NetObject prefix that we currently handle.
        /// That is, for each NetObject prefix given, this Dictionary maps the prefix to
        /// the information for the corresponding NetObject implementation.
        /// </summary>
        private static Dictionary<string, NetObjectInfo> _prefixToNetObjectInfo = new Dictionary<string, NetObjectInfo>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// A Dictionary containing all the NetObject prefix that we currently handle.
        /// That is, for each NetObject type, this Dictionary maps the type to its information.
        /// </summary>
        private static Dictionary<Type, NetObjectInfo> _typeToNetObjectInfo = new Dictionary<Type, NetObjectInfo>();

        /// <summary>
        /// A structure to hold information about the NetObjects that we can instantiate.
        /// </summary>
        private struct NetObjectInfo
        {
            /// <summary>The name of the module that defines the NetObject prefix.</summary>
            public string moduleName;
            /// <summary>The view type associated with this NetObject</summary>
            public string viewType;
            /// <summary>
            /// The friendly name of the object. This string is appended to all links that apply to all instances of this type.
            /// </summary>
            public string friendlyName;
            /// <summary>Type For the implementing NetObject.</summary>
            public Type netObjectType;
            /// <summary>A constructor taking a single string to the NetObject implementation</summary>
            public ConstructorInfo constructor;
            /// <summary>
            /// Method to obtain a list of all objects of this type.  
            /// The list returned must be an IEnumerable&lt;NetObject>
            /// </summary>
            public MethodInfo getAllObjectsMethod;
            /// <summary>
            /// Method taking a Limitation to obtain a preview object of this type.
            /// </summary>
            public MethodInfo getPreviewObjectMethod;
        }

        #endregion

        /// <summary>
        /// Creates and returns a new instance of a NetObject.
        /// </summary>
        /// <param name="netObjectId">
        /// A string that corresponds to a prefix for a type of NetObject (for example 
        /// "N" for Node) followed by a colon followed by the ID of the NetObject 
        /// for example, "N:11" for the node with node id 11.
        /// </param>
        /// <returns>The newly created instance of the NetObject.</returns>
        /// <remarks>
        /// This method assumes that the given NetObject is within the current view limitations; 
        /// all methods in this class that return net objects filter based on current limitations.
        /// </remarks>
        public static NetObject Create(String netObjectId)
        {
            // Throws InvalidOperationException for an unregistered prefix.
            NetObjectInfo info = GetInfoForNetObject(netObjectId);

            // Create a new instance of the net object using the constructor stored in its info
            Object returnValue = null;
            try
            {
                returnValue = info.constructor.Invoke(new object[] { netObjectId });
            }
            catch (TargetInvocationException ex)
            {
                // An IndexOutOfRangeException from the constructor is rethrown unwrapped so
                // callers can catch it directly; other failures keep the reflection wrapper.
                IndexOutOfRangeException indexOut = ex.InnerException as IndexOutOfRangeException;
                if (indexOut != null)
                {
                    throw indexOut;
                }
                else
                {
                    throw;
                }
            }

            NetObject retVal = (NetObject)returnValue;
            // The id is set after construction, so it always equals the id passed in.
            retVal.NetObjectID = netObjectId;
            
            // Objects outside the current user's limitations raise AccountLimitationException
            // instead of being returned.
            if (!Limitation.CheckCurrentLimitations(retVal))
            {
                throw new AccountLimitationException(string.Format("You are not permitted to view net object {0}.", retVal.NetObjectID));
            }
            else
            {
                return retVal;
            }
        }

        /// <summary>
        /// Given a netObjectId, return the view type.
        /// </summary>
        /// <param name="netObjectId"></param>
        /// <returns></returns>
        public static String GetViewTypeForNetObject(String netObjectId)
        {
            NetObjectInfo info = GetInfoForNetObject(netObjectId);

            return info.viewType;
        }

        /// <summary>
        /// Given a type of object, this will return the friendly name for that type.
        /// </summary>
        /// <param name="netObjectType">The object type for the friendly name.</param>
        /// <returns>The friendly name for the type.</returns>
        public static String GetFriendlyNameForNetObjectType(Type netObjectType)
        {
        	// The indexer throws KeyNotFoundException for a type that was never registered.
        	NetObjectInfo info = _typeToNetObjectInfo[netObjectType];
				
        	return info.friendlyName;
        }

        /// <summary>
        /// Returns all of the NetObjects of the given type.
        /// </summary>
        /// <param name="netObjectType">Type for NetObject</param>
        /// <returns>a list of all NetObjects of the type, or null if the type is unknown</returns>
        /// <remarks>
        /// The list returned is filtered for limitations based on the current limitations.
        /// </remarks>
        public static IEnumerable<NetObject> GetAllObjects(Type netObjectType)
        {
            if (_typeToNetObjectInfo.ContainsKey(netObjectType))
            {
                NetObjectInfo info = _typeToNetObjectInfo[netObjectType];
                // The method is invoked as static with no arguments and must return an
                // IEnumerable<NetObject>; it is copied to a list before filtering.
                List<NetObject> netObjects = new List<NetObject>((IEnumerable<NetObject>)info.getAllObjectsMethod.Invoke(null, null));
                return Limitation.Filter(netObjects);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a NetObject for a preview.  This is the same as simply calling Create, except 
        /// for the Account Limitations will not apply.  This is primarily useful for being able
        /// to obtain a preview object for a particular NetObject that the user has selected to add
        /// to a view, for example the current Node.
        /// </summary>
        /// <param name="netObjectType"></param>
        /// <param name="viewLim"></param>
        /// <returns></returns>
        public static NetObject GetPreviewObjectByType(Type netObjectType, Limitation viewLim)
        {
            // Returns null when the type is unknown or has no preview method; no limitation check
            // is applied.
            NetObject retVal = null;
            if (_typeToNetObjectInfo.ContainsKey(netObjectType))
            {
                NetObjectInfo info = _typeToNetObjectInfo[netObjectType];
                if (null != info.getPreviewObjectMethod)
                {
                    retVal = (NetObject)info.getPreviewObjectMethod.Invoke(null, new object[] { viewLim });
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the information for the given NetObject type.  This info tells us which object 
        /// to instantiate for the given NetObject type.
        /// </summary>
        /// <param name="netObjectId"></param>
        /// <returns></returns>
        private static NetObjectInfo GetInfoForNetObject(String netObjectId)
        {
            // Only the part before the first colon is used, so "n:11" and "N:11" both look up
            // prefix "N".
            string[] netObjectComponents = netObjectId.Split(new Char[] { ':' });
            string objectPrefix = netObjectComponents[0];

            NetObjectInfo retVal;
            // Prefixes are matched without regard to case.
            if (_prefixToNetObjectInfo.TryGetValue(objectPrefix.ToUpperInvariant(), out retVal))
            {
                return retVal;
            }
            else
            {
                throw new InvalidOperationException(String.Format("Unknown net object prefix: \"{0}\"", objectPrefix));
            }
        }

        /// <summary>
        /// Used internally to initialize this class with what's in the given configuration file.
        /// </summary>
        /// <param name="moduleName">Name of the module to initialize</param>
        /// <param name="doc">XmlDocument loaded from the modules web.config file.</param>
        internal static void InitializeModule(string moduleName, XmlDocument doc)
        {
            try
            {
                XmlNode netObjectTypes = doc.SelectSingleNode("configuration/netObjectTypes");
                if (netObjectTypes != null)
                {
                    foreach (XmlNode netObjectType in netObjectTypes.SelectNodes("netObject"))
                    {
                        // A bad entry, such as a missing attribute or unloadable type, is logged
                        // and skipped so the remaining entries still register.
                        try
                        {
                            string className = netObjectType.Attributes["type"].Value;
                            string prefix = netObjectType.Attributes["prefix"].Value;
                            string viewType = netObjectType.Attributes["viewType"].Value;
                            string friendlyName = netObjectType.Attributes["friendlyName"].Value;

                            myLog.InfoFormat("Found net object type \"{0}\" with prefix \"{1}\" and view type \"{2}\".", className, prefix, viewType);

                            // The first module to register a prefix wins; later duplicates are
                            // logged and ignored.
                            if (!_prefixToNetObjectInfo.ContainsKey(prefix))
                            {
                                NetObjectInfo info = new NetObjectInfo();
                                info.moduleName = moduleName;
                                info.viewType = viewType;
                                // Type.GetType returns null for an unresolvable name; the next
                                // line then throws and the entry is skipped.
                                info.netObjectType = Type.GetType(className);
                                info.friendlyName = friendlyName;
                                info.constructor = info.netObjectType.GetConstructor(new Type[] { typeof(string) });
                                info.getAllObjectsMethod = info.netObjectType.GetMethod(GET_ALL_OBJECTS_METHOD_NAME, BindingFlags.Public | BindingFlags.Static);
                                info.getPreviewObjectMethod = info.netObjectType.GetMethod(GET_PREVIEW_OBJECT_METHOD_NAME, BindingFlags.Public | BindingFlags.Static, null, new Type[] { typeof(Limitation) }, null);

                                if (null == info.constructor)
                                {
                                    myLog.WarnFormat("Net object type \"{0}\" with prefix \"{1}\" defined in module \"{2}\" does not have a constructor that takes a single string.", info.netObjectType.Name, prefix, moduleName);
                                }
                                else if (null == info.getAllObjectsMethod)
                                {
                                    myLog.WarnFormat("Net object type \"{0}\" with prefix \"{1}\" defined in module \"{2}\" does not have a static method called 'GetAllObjects'.", info.netObjectType.Name, prefix, moduleName);
                                }
                                else
                                {
                                    // Both maps are filled only when the string constructor and
                                    // GetAllObjects exist, so every stored entry can be created
                                    // and listed.
                                    _prefixToNetObjectInfo[prefix] = info;
                                    _typeToNetObjectInfo[info.netObjectType] = info;
                                }
                            }
                            else
                            {
                                myLog.WarnFormat("Ignoring duplicate net object type \"{0}\" defined in module \"{1}\", originally defined in module \"{2}\"", prefix, moduleName, _prefixToNetObjectInfo[prefix].moduleName);
                            }
                        }
                        catch (Exception ex)
                        {
                            myLog.ErrorFormat("Problem parsing net object type specification.\n\tType Specification: {0}\n\tError: {1}", netObjectType.OuterXml, ex.Message);
                        }
                    }
                }
                else
                {
                    myLog.DebugFormat("No view types found for module {0}.", moduleName);
                }
            }
            catch (Exception ex)
            {
                myLog.WarnFormat("Failure locating viewTypes for for module {0}: {1}", moduleName, ex.Message);
            }
        }
    }
}
