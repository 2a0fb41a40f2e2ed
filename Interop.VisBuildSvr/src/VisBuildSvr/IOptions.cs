/*
 * Declares the options object through which build settings are read, written, loaded and saved.
 * IOptions is a ComImport interface with no InterfaceType, so it is dual and its member order
 * fixes vtable slots. Each property's accessors repeat the property's DispId. Parent, Name and
 * IsModified are read-only. Load, Save, FindAssociatedExe and MSBuildExe are methods, and the
 * remaining members are get/set pairs over bool, int, string and LogLevelEnum values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VisBuildSvr
{
    /// <summary>
    /// ComImport binds this declaration to the interface GUID below, so a cast of a COM object to
    /// IOptions queries it for that interface.
    /// </summary>
    [ComImport]
    [Guid("5F697987-0295-4077-B70D-D0CC1DFAB189")]
    [TypeLibType(0x10C0)]
    public interface IOptions
    {
        /// <summary>
        /// Read-only property that returns an Application interface pointer, through which
        /// ExpandMacros and the application events can be reached.
        /// </summary>
        [DispId(1610743808)]
        Application Parent
        {
            // InternalCall with MethodCodeType.Runtime means the runtime forwards each accessor to
            // the COM object instead of running managed code.
            [DispId(1610743808)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Load and Save both default filename to an empty string when it is omitted, and pass it
        /// as a BSTR.
        /// </summary>
        [DispId(1610743809)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string filename = "");

        [DispId(1610743810)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void Save([In, MarshalAs(UnmanagedType.BStr)] string filename = "");

        /// <summary>
        /// DispIds go up by two after each read-write property and by one after a read-only member
        /// or method. For example, EnvVarsInSystemMacros is 1610743811 and DelTempMacrosAfterBuild
        /// is 1610743813, while Name is 1610743843 and LogBuildRuleEval is 1610743844. A new member
        /// must not reuse an id assigned here.
        /// </summary>
        [DispId(1610743811)]
        bool EnvVarsInSystemMacros
        {
            // Both get and set carry the property's own DispId, so all three must be changed
            // together.
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // [param: In] passes the setter's value to the COM object only, and nothing is copied
            // back into it.
            [param: In]
            [DispId(1610743811)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Boolean options marshal as VARIANT_BOOL, the default for bool in COM interface members.
        /// </summary>
        [DispId(1610743813)]
        bool DelTempMacrosAfterBuild
        {
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743813)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743815)]
        bool CaseSensitiveBuildRuleComparisons
        {
            [DispId(1610743815)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743815)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743817)]
        bool NestBuildRules
        {
            [DispId(1610743817)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743817)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743819)]
        bool NestIncludeInBuild
        {
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743819)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743821)]
        bool ReevaluateAllBuildRules
        {
            [DispId(1610743821)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743821)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// String options marshal as BSTR in both directions: the getter returns a BSTR converted
        /// to string, and the setter converts the string to a BSTR.
        /// </summary>
        [DispId(1610743823)]
        string LogFilename
        {
            [DispId(1610743823)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610743823)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743825)]
        bool DelLogFileOnBuild
        {
            [DispId(1610743825)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743825)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743827)]
        string LogFormat
        {
            [DispId(1610743827)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610743827)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743829)]
        string DefaultScriptEngine
        {
            [DispId(1610743829)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1610743829)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743831)]
        bool HidePasswordPropertyValues
        {
            [DispId(1610743831)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743831)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743833)]
        bool EncryptPasswordProperties
        {
            [DispId(1610743833)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743833)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743835)]
        bool StripLogLinefeedChar
        {
            [DispId(1610743835)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743835)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743837)]
        bool PersistBuildStatus
        {
            [DispId(1610743837)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743837)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743839)]
        bool LogDefaultStepProperty
        {
            [DispId(1610743839)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743839)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743841)]
        bool SetProjectDirectory
        {
            [DispId(1610743841)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743841)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Name has no setter, which is why the next DispId is only one higher.
        /// </summary>
        [DispId(1610743843)]
        string Name
        {
            [DispId(1610743843)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(1610743844)]
        bool LogBuildRuleEval
        {
            [DispId(1610743844)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743844)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743846)]
        bool WriteBOM
        {
            [DispId(1610743846)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743846)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743848)]
        bool DelTempMacrosOnRebuild
        {
            [DispId(1610743848)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743848)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Declared as a plain int with no range stated here. The next four integer options are
        /// declared the same way.
        /// </summary>
        [DispId(1610743850)]
        int RunProgramRedirInputChunkSize
        {
            [DispId(1610743850)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743850)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743852)]
        int RunProgramOutputBufferSize
        {
            [DispId(1610743852)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743852)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743854)]
        int MaxStepOutputLength
        {
            [DispId(1610743854)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743854)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743856)]
        int RunProgramOutputWaitTimeout
        {
            [DispId(1610743856)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743856)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743858)]
        int RunProgramInputWaitTimeout
        {
            [DispId(1610743858)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743858)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743860)]
        bool AlwaysShowGUIApps
        {
            [DispId(1610743860)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743860)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Read-only flag with no setter on this interface.
        /// </summary>
        [DispId(1610743862)]
        bool IsModified
        {
            [DispId(1610743862)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Takes a file extension and a verb, which defaults to an empty string, and returns a BSTR
        /// converted to string.
        /// </summary>
        [DispId(1610743863)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindAssociatedExe([In, MarshalAs(UnmanagedType.BStr)] string ext, [In, MarshalAs(UnmanagedType.BStr)] string verb = "");

        /// <summary>
        /// FHidden hides this method from type-library browsers, but it is still callable through
        /// this interface. It takes no arguments and returns a string.
        /// </summary>
        [DispId(1610743864)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string MSBuildExe();

        [DispId(1610743865)]
        bool ConvertOutputDoubleQuotes
        {
            [DispId(1610743865)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743865)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743867)]
        bool EscapeSpecialCharactersInOutput
        {
            [DispId(1610743867)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743867)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743869)]
        bool EchoChainedConsoleOutput
        {
            [DispId(1610743869)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743869)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743871)]
        bool EnableEventErrorLogging
        {
            [DispId(1610743871)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743871)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743873)]
        bool PreventDuplicateEventLog
        {
            [DispId(1610743873)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743873)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Typed int, unlike the neighbouring TextLog booleans, so it holds a number rather than an
        /// on/off flag.
        /// </summary>
        [DispId(1610743875)]
        int TextLogStepEvents
        {
            [DispId(1610743875)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743875)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743877)]
        bool TextLogSkippedSteps
        {
            [DispId(1610743877)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743877)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// Typed with LogLevelEnum, whose named values run from 0 to 2. Other integers cast to the
        /// enum still marshal as their number.
        /// </summary>
        [DispId(1610743879)]
        LogLevelEnum LogLevel
        {
            [DispId(1610743879)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743879)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        [DispId(1610743881)]
        bool LogAllFailureStepOutput
        {
            [DispId(1610743881)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743881)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }

        /// <summary>
        /// This is the last member, and its DispId 1610743883 is the highest assigned in this
        /// interface.
        /// </summary>
        [DispId(1610743883)]
        bool TextLogStepNumbering
        {
            [DispId(1610743883)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            [param: In]
            [DispId(1610743883)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            set;
        }
    }
}
