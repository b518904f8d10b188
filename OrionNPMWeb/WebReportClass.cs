/*
 * Declares a managed wrapper for a COM coclass whose members have no bodies: each extern call is
 * forwarded by the runtime to the COM object created from the class GUID. Text settings are
 * exposed as get/set pairs next to the IsValid, SelectReport, Build, OutputReport and URL
 * operations. The class also implements the COM+ object-control interface, so the component
 * services runtime drives Activate, Deactivate and CanBePooled around each activation.
 */
using System;
using System.Runtime.InteropServices;

namespace OrionNPMWeb
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so calls go through the
    /// implemented interfaces; FCanCreate marks the coclass as one that COM clients may
    /// instantiate.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("5E9DCB73-6B76-4F28-9296-1F92221BF1D9"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class WebReportClass : _WebReport, WebReport, COMSVCSLib.ObjectControl
    {
        /// <summary>
        /// The getter and setter share one DispId, which is how a late-bound caller sees them as a
        /// single COM property; the other text properties follow the same pattern.
        /// </summary>
        [DispId(1745027084)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ReportName();
        /// <summary>
        /// The value is passed by reference as a BSTR marked In and Out, so the caller's variable
        /// holds whatever string the COM side leaves in it after the call.
        /// </summary>
        [DispId(1745027084)]
        public virtual extern void set_ReportName([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        [DispId(1745027083)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Title();
        [DispId(1745027083)]
        public virtual extern void set_Title([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        [DispId(1745027082)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SubTitle();
        [DispId(1745027082)]
        public virtual extern void set_SubTitle([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        [DispId(1745027081)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Footer();
        [DispId(1745027081)]
        public virtual extern void set_Footer([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
        
        [DispId(1745027079)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Filter();
        [DispId(1745027079)]
        public virtual extern void set_Filter([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);
      
        [DispId(1745027078)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ReportFolder();
        [DispId(1745027078)]
        public virtual extern void set_ReportFolder([In, Out, MarshalAs(UnmanagedType.BStr)] ref string p0);

        [DispId(1610809357)]
        public virtual extern bool IsValid();
        
        [DispId(1610809358)]
        public virtual extern void SelectReport();
        
        [DispId(1610809361)]
        public virtual extern void Build();
        
        [DispId(1610809367)]
        public virtual extern void OutputReport();
        
        /// <summary>
        /// Filter, Sort and DataFormat are marked optional for COM callers; the returned string is
        /// produced by the COM object, not in managed code.
        /// </summary>
        [DispId(1610809377)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string URL([Optional, In, MarshalAs(UnmanagedType.BStr)] string Filter,
                                        [Optional, In, MarshalAs(UnmanagedType.BStr)] string Sort,
                                        [Optional, In, MarshalAs(UnmanagedType.BStr)] string DataFormat);

        /// <summary>
        /// Activate, Deactivate and CanBePooled carry no DispId because they belong to the
        /// object-control interface, which the COM+ runtime calls on activation, on deactivation
        /// and to ask whether the instance may go back to the object pool.
        /// </summary>
        public virtual extern void Activate();

        public virtual extern void Deactivate();

        public virtual extern bool CanBePooled();
    }
}
