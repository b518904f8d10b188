/*
 * Managed binding for a COM dual interface that caches network objects. LoadCache takes a list
 * string. LoadNodes and LoadInterfaces each take an optional WhereClause. GetNetObject returns one
 * entry by string id as an _OrionNPMObject, and Clear takes no arguments.
 */
namespace OrionNPMWeb
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComImport, Guid("14A79E6D-7CF8-4EC7-B316-E3822B8CA2A3"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _NetObjectCache
    {
        /// <summary>
        /// id is in/out by reference, so the caller needs a string variable, and its content may be
        /// changed by the lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030000)][return: MarshalAs(UnmanagedType.Interface)]
        _OrionNPMObject GetNetObject([In, Out, MarshalAs(UnmanagedType.BStr)] ref string id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030001)]
        void LoadCache([In, Out, MarshalAs(UnmanagedType.BStr)] ref string List);
        /// <summary>
        /// WhereClause defaults to an empty string when omitted. Like the LoadInterfaces filter, it
        /// is in/out by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        void LoadNodes([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string WhereClause);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)]
        void LoadInterfaces([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string WhereClause);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)]
        void Clear();
    }
}
