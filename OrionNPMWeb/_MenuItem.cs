/*
 * Managed binding for the COM dual interface of a single menu item. Each property is exposed as a
 * get_/set_ method pair sharing one DispId, which is how COM joins a property get and its put into
 * one member. Setters take their value by reference with In and Out, so the component may write
 * back into the caller's variable. Declaration order fixes vtable slots and must be kept.
 */
namespace OrionNPMWeb
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComImport, Guid("29675F7B-1D5C-4714-ADF9-73F72CB59E7E"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _MenuItem
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        void Delete();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030004)][return: MarshalAs(UnmanagedType.BStr)]
        string get_Title();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030004)]
        void set_Title([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030003)][return: MarshalAs(UnmanagedType.BStr)]
        string get_link();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030003)]
        void set_link([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        /// <summary>
        /// Unlike the bool NewWindow argument of _MenuBars.NewMenuItem, this property is typed as a
        /// VARIANT. Reading it yields an object that must be converted, and setting it needs a
        /// boxed value in a variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030002)][return: MarshalAs(UnmanagedType.Struct)]
        object get_NewWindow();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030002)]
        void set_NewWindow([In, Out, MarshalAs(UnmanagedType.Struct)] ref object p0);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030001)][return: MarshalAs(UnmanagedType.BStr)]
        string get_Description();
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030001)]
        void set_Description([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        void Sync();
    }
}
