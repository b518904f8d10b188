/*
 * Declares the managed view of a COM dual interface for a collection of menu bars, so .NET code
 * calls into the native component rather than implementing it. Each call goes straight to COM
 * through the runtime callable wrapper. The DispId identifies a member to late-bound callers.
 * Declaration order fixes the vtable slot used by early-bound calls, so members must not be
 * reordered, inserted or removed. Strings cross as BSTRs and object parameters as VARIANTs. The
 * creation and lookup methods return MenuItem objects, which the _MenuItem and _MenuItems
 * interfaces then work on.
 */
namespace OrionNPMWeb
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;

    [ComImport, Guid("0067469C-E331-41AB-A340-CE8462CFB63F"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _MenuBars : IEnumerable
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030002)]
        void Clear();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030003)]
        void Remove([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Key);
        /// <summary>
        /// DispId -4 is the standard COM enumerator member. The custom marshaler adapts the
        /// returned IEnumVARIANT to an IEnumerator, which is what lets a C# foreach walk the
        /// collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(TypeLibFuncFlags.FHidden)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030006)]
        void Refresh();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030007)]
        void BuildMenuItemOptions();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030008)]
        void EditCustomMenuItemAction();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030009)][return: MarshalAs(UnmanagedType.BStr)]
        string GetMenuBarSelectionHTML([In, Out, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] ref string SelectedMenuName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000A)][return: MarshalAs(UnmanagedType.Interface)]
        MenuItem NewMenuItem([In, MarshalAs(UnmanagedType.BStr)] string MenuTitle, [In, MarshalAs(UnmanagedType.BStr)] string link, [In, Optional, DefaultParameterValue(false)] bool System, [In, Optional, DefaultParameterValue(false)] bool NewWindow, [In, Optional, MarshalAs(UnmanagedType.BStr)] string Description);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000B)][return: MarshalAs(UnmanagedType.Interface)]
        MenuItem GetMenuItemByID([In] int MenuItemID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000C)][return: MarshalAs(UnmanagedType.Interface)]
        MenuItem GetMenuItemByTitle([In, MarshalAs(UnmanagedType.BStr)] string MenuTitle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003000D)][return: MarshalAs(UnmanagedType.Interface)]
        MenuItem GetMenuItemByLink([In, MarshalAs(UnmanagedType.BStr)] string link, [In, Optional, MarshalAs(UnmanagedType.BStr)] string MenuTitle);
    }
}
