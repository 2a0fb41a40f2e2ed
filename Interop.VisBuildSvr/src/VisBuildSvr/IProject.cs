/*
 * Declares the managed view of a COM project object, so .NET code can call it through a
 * runtime-callable wrapper. No member has a managed body: the CLR forwards each call to the COM
 * object. Strings cross as BSTRs, and object results come back as wrapped COM interface pointers
 * (Application, ISteps, IMacros, IScripts). From a project a caller reaches the step collections
 * through the indexer, the macros and the scripts, and can load, create or save it and read its
 * modification flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VisBuildSvr
{
    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface of that IID. Members map
    /// to vtable slots in declaration order, so reordering, inserting or removing a member sends
    /// calls to the wrong native method.
    /// </summary>
    [ComImport()]
    [TypeLibType(4288)]
    [Guid("726EA792-A39C-49A8-8DB9-75DF0E7C8434")]

    public interface IProject
    {
        [DispId(1610743808)]
        Application Parent {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743808)]
            get;
        }
        [DispId(1610743809)]
        string Name {
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743809)]
            get;
        }
        /// <summary>
        /// The empty-string default for pwd is compiled into each caller, so a call that omits it
        /// still passes a BSTR argument to the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        void Load([In] [MarshalAs(UnmanagedType.BStr)] string filename, [In] [MarshalAs(UnmanagedType.BStr)] string pwd = "");
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        void New([In] bool addGroupStep = false);
        /// <summary>
        /// All three defaults are fixed into callers at their compile time. A bare Save() passes an
        /// empty filename, vbldSaveStatusUseDefault and false, and changing a default here has no
        /// effect until callers are rebuilt.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        void Save([In] [MarshalAs(UnmanagedType.BStr)] string filename = "", [In] ProjectStatusSaveOptionsEnum includeBuildStatus = ProjectStatusSaveOptionsEnum.vbldSaveStatusUseDefault, [In] bool includeExpandState = false);
        [DispId(1610743813)]
        bool IsModified
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743813)]
            get;
        }
        /// <summary>
        /// IndexerName makes this indexer appear to other .NET languages and reflection as a
        /// property called Steps. DispId 0 makes it the default member for late-bound callers. C#
        /// code reads it as project[type].
        /// </summary>
        [IndexerName("Steps")]
        [DispId(0)]
        ISteps this[[In] StepTypeEnum Type]
        {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(0)]
            get;
        }
        [DispId(1610743815)]
        IMacros Macros
        {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743815)]
            get;
        }
        [DispId(1610743816)]
        string Comments
        {
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743816)]
            get;
            // The setter shares DispId 1610743816 with the getter. IDispatch tells a read from a
            // write by the invoke flags, not by the id.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743816)]
            set;
        }

        [DispId(1610743818)]
        IScripts Scripts
        {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743818)]
            get;
        }
        [DispId(1610743819)]
        string Script
        {
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743819)]
            get;
        }
        [DispId(1610743820)]
        string Password
        {
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743820)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743820)]
            set;
        }

        [DispId(1610743822)]
        EncryptionLevelEnum Encryption
        {
            [TypeLibFunc(64)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743822)]
            get;
        }
        [DispId(1610743823)]
        StepTypeEnum EditStepType
        {
            [TypeLibFunc(64)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743823)]
            get;
            [TypeLibFunc(64)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743823)]
            set;
        }
        [DispId(1610743825)]
        int EditIndex
        {
            [TypeLibFunc(64)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743825)]
            get;
            [TypeLibFunc(64)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743825)]
            set;
        }
        /// <summary>
        /// Name and Type must both be given. When maxIndent is omitted, the caller passes -1, and
        /// the int result comes straight from the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743827)]
        int FindStep([In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] StepTypeEnum Type, [In] int maxIndent = -1);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743828)]
        bool ModifiesEnvironment();
    }
}
