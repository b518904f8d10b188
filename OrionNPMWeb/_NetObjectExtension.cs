/*
 * Managed binding for a single-member COM dual interface whose GetProperty returns a string for a
 * named property. Property, Cooked and HTML all go by reference, and both flags default to true.
 * The component may write back into any of the caller's variables, so literals cannot be passed
 * for them.
 */
namespace OrionNPMWeb
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComImport, Guid("F12626BD-5C96-4FC2-8935-8C238F83EF23"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _NetObjectExtension
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)][return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty([In, Out, MarshalAs(UnmanagedType.BStr)] ref string Property, [In, Out, Optional, DefaultParameterValue(true)] ref bool Cooked, [In, Out, Optional, DefaultParameterValue(true)] ref bool HTML);
    }
}
