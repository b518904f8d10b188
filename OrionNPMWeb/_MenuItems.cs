/*
 * Managed binding for a COM dual interface holding the items of one menu, addressed through the
 * MenuName property. Items are added by numeric ID or by title, and each add returns the added
 * MenuItem. Items can be removed by a VARIANT key, moved by ID with ShiftMenuItemUp and
 * ShiftMenuItemDown, and enumerated. Member order fixes vtable slots, as in the other interfaces
 * here.
 */
namespace OrionNPMWeb
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComImport, Guid("1BCD8EE6-C9B7-41FD-93A0-27BE050EB5D0"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _MenuItems : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030001)][return: MarshalAs(UnmanagedType.BStr)]
        string get_MenuName();
        /// <summary>
        /// The getter and setter share one DispId, so COM treats them as a single MenuName
        /// property. The new name is passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x68030001)]
        void set_MenuName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)][return: MarshalAs(UnmanagedType.Interface)]
        MenuItem AddMenuItemByID([In] int MenuItemID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030004)][return: MarshalAs(UnmanagedType.Interface)]
        MenuItem AddMenuItemByTitle([In, MarshalAs(UnmanagedType.BStr)] string MenuItemTitle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030005)]
        void Clear();
        /// <summary>
        /// Key goes by reference as a VARIANT, so the caller passes an object variable, not a
        /// literal, and may see it rewritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)]
        void Remove([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Key);
        /// <summary>
        /// DispId -4 marks the COM enumerator, and the marshaler turns IEnumVARIANT into
        /// IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)]
        void Refresh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000A)]
        void Sync();
        /// <summary>
        /// MenuItemID is by reference, so the component may write a value back into the caller's
        /// int. ShiftMenuItemDown takes it the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000B)]
        void ShiftMenuItemUp([In, Out] ref int MenuItemID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000C)]
        void ShiftMenuItemDown([In, Out] ref int MenuItemID);
    }
}
