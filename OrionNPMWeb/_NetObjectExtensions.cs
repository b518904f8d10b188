/*
 * Managed binding for an enumerable COM collection of extensions. Entries can be removed by a
 * VARIANT key. Its GetProperty looks a value up by Group and Property and returns it as a VARIANT,
 * so callers receive an object rather than a string. Member order fixes vtable slots, as in the
 * other bindings.
 */
namespace OrionNPMWeb
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComImport, TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("D6AA949E-6B7D-4FBE-80EB-8458F1FD2C40")]
    public interface _NetObjectExtensions : IEnumerable
    {
        /// <summary>
        /// Key is a VARIANT by reference, so it must be a variable and may be rewritten by the
        /// component.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        void Remove([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Key);
        /// <summary>
        /// DispId -4 marks the COM enumerator, and the marshaler adapts IEnumVARIANT so foreach
        /// works.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// Unlike _NetObjectExtension.GetProperty, the result arrives as an object and must be
        /// converted by the caller. All four arguments are by reference, and the two flags default
        /// to true when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)][return: MarshalAs(UnmanagedType.Struct)]
        object GetProperty([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Group, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Property, [In, Out, Optional, DefaultParameterValue(true)] ref bool Cooked, [In, Out, Optional, DefaultParameterValue(true)] ref bool HTML);
    }
}
