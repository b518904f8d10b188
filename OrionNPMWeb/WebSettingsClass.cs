/*
 * Declares a managed wrapper for a COM coclass exposing settings: typed get/set pairs for flags,
 * integers and strings, plus RetrieveSetting and SaveSetting for named string values,
 * UpdateSettingsAction, and an accessor for the ASP Application object. Every member is extern, so
 * behaviour, storage and any persistence live in the COM component behind the class GUID.
 */
using System;
using System.Runtime.InteropServices;

namespace OrionNPMWeb
{
    /// <summary>
    /// Unlike the other coclasses here, these attributes carry no TypeLibType flag;
    /// ClassInterfaceType.None still routes calls through the implemented interfaces.
    /// </summary>
    [ComImport, Guid("3BCBC39D-2115-4600-A90F-B5C2BDEA5920"), ClassInterface(ClassInterfaceType.None)]
    public class WebSettingsClass : _WebSettings, WebSettings
    {
        /// <summary>
        /// Boolean properties have no MarshalAs attribute, so the interop layer applies its default
        /// bool conversion to both the return value and the by-reference setter argument.
        /// </summary>
        [DispId(1745027085)]
        public virtual extern bool get_AllowRightClick();
        [DispId(1745027085)]
        public virtual extern void set_AllowRightClick([In, Out] ref bool p0);

        [DispId(1745027082)]
        public virtual extern bool get_AdvancedCustomization();
        [DispId(1745027082)]
        public virtual extern void set_AdvancedCustomization([In, Out] ref bool p0);

        /// <summary>
        /// SessionTimeout and AutoRefresh are plain ints; the code states no unit or range, so any
        /// check on them happens in the COM component.
        /// </summary>
        [DispId(1745027080)]
        public virtual extern int get_SessionTimeout();
        [DispId(1745027080)]
        public virtual extern void set_SessionTimeout([In, Out] ref int p0);

        [DispId(1745027079)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_HelpServer();
        [DispId(1745027079)]
        public virtual extern void set_HelpServer([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);

        [DispId(1745027078)]
        public virtual extern int get_AutoRefresh();
        [DispId(1745027078)]
        public virtual extern void set_AutoRefresh([In, Out] ref int p0);

        [DispId(1745027076)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SiteLogo();
        [DispId(1745027076)]
        public virtual extern void set_SiteLogo([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);

        [DispId(1745027074)]
        public virtual extern bool get_FirstTime();
        [DispId(1745027074)]
        public virtual extern void set_FirstTime([In, Out] ref bool p0);

        [DispId(1745027073)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_StyleSheet();
        [DispId(1745027073)]
        public virtual extern void set_StyleSheet([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        /// <summary>
        /// Both arguments go in as BSTRs; which string comes back for an unknown setting is decided
        /// by the COM object, with Default passed to it as a separate argument.
        /// </summary>
        [DispId(1610809359)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string RetrieveSetting([In, MarshalAs(UnmanagedType.BStr)] string setting, [In, MarshalAs(UnmanagedType.BStr)] string Default);
        
        /// <summary>
        /// Takes the same kind of string key as RetrieveSetting; the value is passed as a BSTR and
        /// whatever storage it reaches is handled by the COM object.
        /// </summary>
        [DispId(1610809360)] 
        public virtual extern void SaveSetting([In, MarshalAs(UnmanagedType.BStr)] string setting, [In, MarshalAs(UnmanagedType.BStr)] string Value);

        [DispId(1610809362)]
        public virtual extern void UpdateSettingsAction();

        /// <summary>
        /// The return is marshalled as a COM interface, so the caller gets a runtime-callable
        /// wrapper over the ASP Application object rather than a managed copy.
        /// </summary>
        [DispId(1610809364)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ASPTypeLibrary.Application Application();
    }
}
