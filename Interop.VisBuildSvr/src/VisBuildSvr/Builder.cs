/*
 * Declares the build engine's COM class together with the types its members exchange. BuilderClass
 * is created from its class GUID, and the runtime forwards each of its extern members to the COM
 * object. BuilderEvents is the dispatch sink that object calls back, and BuilderEvents_Event maps
 * those callbacks onto the .NET events that BuilderClass exposes. The enums name integer codes
 * passed across the boundary. IBuilder and Builder group a subset of BuilderClass members with its
 * events, and IActionLoader is a separate interface returning action descriptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VisBuildSvr
{
    [ComVisible(false)]
    public delegate void BuilderEvents_BuildDoneEventHandler([In] BuildCompletionStatusEnum Status);

    [ComVisible(false)]
    public delegate void BuilderEvents_BuildMessageEventHandler([In, MarshalAs(UnmanagedType.BStr)] string message, [In] LogLevelEnum level);

    [ComVisible(false)]
    public delegate void BuilderEvents_BuildStartingEventHandler();

    [ComVisible(false)]
    public delegate void BuilderEvents_StepDoneEventHandler([In, MarshalAs(UnmanagedType.Interface)] IStep step);

    [ComVisible(false)]
    public delegate void BuilderEvents_StepStartedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IStep step);

    /// <summary>
    /// skip is [In, Out], so a value a handler assigns to it is copied back to whoever raised
    /// StepStarting.
    /// </summary>
    [ComVisible(false)]
    public delegate void BuilderEvents_StepStartingEventHandler([In, MarshalAs(UnmanagedType.Interface)] IStep step, [In, Out] ref bool skip);

    /// <summary>
    /// This enum has no named members, so a status handed to BuildDone or returned by SyncBuild is
    /// just its int value and must be read by casting.
    /// </summary>
    public enum BuildCompletionStatusEnum
    {
    }

    /// <summary>
    /// This enum is also memberless, so callers of StartEx and StartEx2 must supply the launch type
    /// as a cast integer.
    /// </summary>
    public enum BuildLaunchTypeEnum
    {
    }

    /// <summary>
    /// The members take the implicit values 0 to 3 in declaration order, with vbldFailStop as 0.
    /// Reordering them changes the numbers that cross COM.
    /// </summary>
    [Guid("64C9CE3D-660D-4BA8-9E59-AAE9C62DFBEC")]
    public enum ContinueFailureEnum
    {
        vbldFailStop,
        vbldFailContinue,
        vbldFailExit,
        vbldFailCount
    }

    /// <summary>
    /// FHidden keeps this enum out of type-library browsers. Its values run from 0
    /// (vbldEncryptionNone) to 2 (vbldEncryptionUserPwd).
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [Guid("4B6F54BE-BCDC-4B2E-BC33-00CE27FAA284")]
    public enum EncryptionLevelEnum
    {
        vbldEncryptionNone,
        vbldEncryptionSimple,
        vbldEncryptionUserPwd
    }

    /// <summary>
    /// vbldExpandSuccess is 0, and the four failure kinds follow as 1 through 4.
    /// </summary>
    [Guid("5C618E4F-531A-409B-828C-4BA602335E81")]
    public enum ExpandMacroResultEnum
    {
        vbldExpandSuccess,
        vbldExpandParseError,
        vbldExpandRecurseLimit,
        vbldExpandUnknownMacro,
        vbldExpandValueError
    }

    /// <summary>
    /// The values are llInformation 0, llError 1 and vbldLogLevelDetailed 2. LogMessage2 uses 2 as
    /// its default level, and IOptions.LogLevel is typed with this enum.
    /// </summary>
    public enum LogLevelEnum
    {
        llInformation,
        llError,
        vbldLogLevelDetailed
    }

    /// <summary>
    /// vbldOutputStdout is 0 and is the default OutputFrom for each of the four RunProgram
    /// variants.
    /// </summary>
    public enum OutputLocEnum
    {
        vbldOutputStdout
    }

    public enum ProjectStatusSaveOptionsEnum
    {
        vbldSaveStatusUseDefault
    }

    /// <summary>
    /// The single member is 0, which is the default redirInput for RunProgramEx and RunProgramEx2.
    /// </summary>
    public enum RedirectInputEnum
    {
        vbldRedirInputNone
    }

    /// <summary>
    /// vbldStepStatSucceeded aliases seSuccess, so both are 0 and compare equal, and a switch
    /// cannot list them as separate cases.
    /// </summary>
    public enum StepStatusEnum
    {
        seSuccess,
        seFailed,
        seInProgress,
        vbldStepStatSucceeded = seSuccess
    }

    /// <summary>
    /// This enum is memberless. Start, StartEx and StartEx2 default startType to
    /// (StepTypeEnum)(-1), a value no name covers.
    /// </summary>
    public enum StepTypeEnum
    {
    }

    /// <summary>
    /// IBuilder is not a ComImport interface. It gathers App, LogMessageEx and LogMessage2 so that
    /// BuilderClass can be used through this narrower type. The DispIds on its two methods equal
    /// those on the matching BuilderClass members and should stay in step with them.
    /// </summary>
    public interface IBuilder
    {
        Application App
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// Returns a StepStatusEnum, and appendCrLf is true when omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007001d)]
        StepStatusEnum LogMessageEx([In] StepStatusEnum Status, [In, MarshalAs(UnmanagedType.BStr)] string message, [In, Optional, DefaultParameterValue(true)] bool appendCrLf);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007001e)]
        StepStatusEnum LogMessage2([In, MarshalAs(UnmanagedType.BStr)] string message, [In, Optional, DefaultParameterValue(LogLevelEnum.vbldLogLevelDetailed)] LogLevelEnum level, [In, Optional, DefaultParameterValue(StepStatusEnum.vbldStepStatSucceeded)] StepStatusEnum Status, [In, Optional, DefaultParameterValue(true)] bool appendCrLf);
    }

    /// <summary>
    /// Builder combines IBuilder with the builder events so that one reference type covers both,
    /// and it adds no members of its own.
    /// </summary>
    public interface Builder : IBuilder, BuilderEvents_Event
    {
    }

    /// <summary>
    /// The GUID is the class id used when new creates a BuilderClass, and FCanCreate marks the
    /// class as creatable. ComSourceInterfaces names BuilderEvents as the outgoing interface, using
    /// a null-separated list ended by a double null. ClassInterfaceType.None means no class
    /// interface is generated.
    /// </summary>
    [ComImport, Guid("26B25AB0-6CCF-4D05-BE19-ACB779EFE2FC"), ComSourceInterfaces("VisBuildSvr.BuilderEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class BuilderClass : IBuilder, Builder, BuilderEvents_Event
    {
        /// <summary>
        /// Every member of this class is extern with MethodCodeType.Runtime. The CLR supplies each
        /// body by forwarding the call to the COM object, so none can be given C# code here.
        /// </summary>
        public virtual extern Application App { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        /// <summary>
        /// Each event fires when the COM object calls the matching BuilderEvents method, and
        /// subscribing hooks a sink up through the runtime.
        /// </summary>
        public virtual extern event BuilderEvents_BuildStartingEventHandler BuildStarting;
        public virtual extern event BuilderEvents_BuildDoneEventHandler BuildDone;
        public virtual extern event BuilderEvents_StepStartingEventHandler StepStarting;
        public virtual extern event BuilderEvents_StepStartedEventHandler StepStarted;
        public virtual extern event BuilderEvents_StepDoneEventHandler StepDone;
        public virtual extern event BuilderEvents_BuildMessageEventHandler BuildMessage;
        /// <summary>
        /// FHidden hides this method from type-library browsers, and it returns a raw int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070000), TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern int EvaluateStack();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070002)]
        public virtual extern bool RegisterKey([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string key);
        /// <summary>
        /// appobj defaults to null, so Initialize() can be called without passing an Application.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070003)]
        public virtual extern void Initialize([In, MarshalAs(UnmanagedType.Interface)] Application appobj = null);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070004)]
        public virtual extern void Uninitialize();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070006)]
        public virtual extern void ResetBuildStatus();
        /// <summary>
        /// Returns a BuildCompletionStatusEnum, which has no named values, so the result is read as
        /// its integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070007)]
        public virtual extern BuildCompletionStatusEnum SyncBuild();
        /// <summary>
        /// Every argument has a default: flowThreadIdentity is false, the three identity strings
        /// are empty, and the last two flags are true. Calling SyncBuildEx() passes exactly those
        /// values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070008)]
        public virtual extern BuildCompletionStatusEnum SyncBuildEx([In, Optional, DefaultParameterValue(false)] bool flowThreadIdentity, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string processIdentityUserName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string processIdentityDomain, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string processIdentityPassword, [In, Optional, DefaultParameterValue(true)] bool logonNetCredentialsOnly, [In, Optional, DefaultParameterValue(true)] bool useInteractiveWinstaDesktop);
        /// <summary>
        /// Called with no arguments, this passes startType -1 (a cast, since StepTypeEnum has no
        /// names), startIndex -1 and countl 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070009)]
        public virtual extern void Start([In, Optional, DefaultParameterValue((StepTypeEnum)(-1))] StepTypeEnum startType, [In, Optional, DefaultParameterValue(-1)] int startIndex, [In, Optional, DefaultParameterValue(0)] int countl);
        /// <summary>
        /// selSteps is marshalled as a VARIANT because UnmanagedType.Struct is applied to object.
        /// When it is left out, C# passes Type.Missing, which COM receives as a missing-parameter
        /// VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007000a)]
        public virtual extern void StartEx([In] BuildLaunchTypeEnum launchTyp, [In, Optional, DefaultParameterValue((StepTypeEnum)(-1))] StepTypeEnum startType, [In, Optional, DefaultParameterValue(-1)] int startIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object selSteps);
        /// <summary>
        /// Inserts the same identity arguments and defaults as SyncBuildEx between launchTyp and
        /// startType, so startType, startIndex and selSteps move back by six positions relative to
        /// StartEx.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007000b)]
        public virtual extern void StartEx2([In] BuildLaunchTypeEnum launchTyp, [In, Optional, DefaultParameterValue(false)] bool flowThreadIdentity, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string processIdentityUserName, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string processIdentityDomain, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string processIdentityPassword, [In, Optional, DefaultParameterValue(true)] bool logonNetCredentialsOnly, [In, Optional, DefaultParameterValue(true)] bool useInteractiveWinstaDesktop, [In, Optional, DefaultParameterValue((StepTypeEnum)(-1))] StepTypeEnum startType, [In, Optional, DefaultParameterValue(-1)] int startIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object selSteps);
        /// <summary>
        /// Stop, Pause and Resume each report their outcome as a bool. Resume also takes
        /// isDebugging, which defaults to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007000c)]
        public virtual extern bool Stop();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007000d)]
        public virtual extern bool Pause();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007000e)]
        public virtual extern bool Resume([In, Optional, DefaultParameterValue(false)] bool isDebugging);
        /// <summary>
        /// ExitCode is an [In, Out] int defaulting to 0, so it is marshalled both ways.
        /// SuccessCodes is a string whose default is "0", not an integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070017)]
        public virtual extern StepStatusEnum RunProgram([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.BStr)] string StartIn, [In, Out, Optional, DefaultParameterValue(0)] ref int ExitCode, [In, Optional, DefaultParameterValue(OutputLocEnum.vbldOutputStdout)] OutputLocEnum OutputFrom, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, Optional(), DefaultParameterValue(false)] bool DelOutputFile, [In, Optional(), DefaultParameterValue(false)] bool Window, [In, Optional(), DefaultParameterValue(true)] bool Wait, [In, Optional, DefaultParameterValue("0"), MarshalAs(UnmanagedType.BStr)] string SuccessCodes);
        /// <summary>
        /// Identical to RunProgram except that PwdCommand (default empty) and useWaitProperty
        /// (default true) are inserted after StartIn. Every later positional argument therefore
        /// moves two places to the right.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070018)]
        public virtual extern StepStatusEnum RunProgram2([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, MarshalAs(UnmanagedType.BStr)] string StartIn, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string PwdCommand, [In, Optional, DefaultParameterValue(true)] bool useWaitProperty, [In, Out, Optional, DefaultParameterValue(0)] ref int ExitCode, [In, Optional, DefaultParameterValue(OutputLocEnum.vbldOutputStdout)] OutputLocEnum OutputFrom, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, Optional(), DefaultParameterValue(false)] bool DelOutputFile, [In, Optional(), DefaultParameterValue(false)] bool Window, [In, Optional(), DefaultParameterValue(true)] bool Wait, [In, Optional, DefaultParameterValue("0"), MarshalAs(UnmanagedType.BStr)] string SuccessCodes);
        /// <summary>
        /// ExitCode and Output are ref object marshalled as VARIANTs, so they can hold any variant
        /// type, and both default to 0. StartIn is optional here, unlike in RunProgram. logOutput
        /// defaults to true and returnOutput to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070019)]
        public virtual extern StepStatusEnum RunProgramEx([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string StartIn, [In, Out, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] ref object ExitCode, [In, Optional, DefaultParameterValue(OutputLocEnum.vbldOutputStdout)] OutputLocEnum OutputFrom, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, Optional, DefaultParameterValue(false)] bool DelOutputFile, [In, Optional, DefaultParameterValue(false)] bool Window, [In, Optional, DefaultParameterValue(true)] bool Wait, [In, Optional, DefaultParameterValue("0"), MarshalAs(UnmanagedType.BStr)] string SuccessCodes, [In, Optional, DefaultParameterValue(RedirectInputEnum.vbldRedirInputNone)] RedirectInputEnum redirInput, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string redirInputVal, [In, Optional, DefaultParameterValue(true)] bool logOutput, [In, Optional, DefaultParameterValue(false)] bool returnOutput, [In, Out, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] ref object Output);
        /// <summary>
        /// Extends RunProgramEx by adding PwdCommand and useWaitProperty after StartIn, in the same
        /// way RunProgram2 extends RunProgram.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007001a)]
        public virtual extern StepStatusEnum RunProgramEx2([In, MarshalAs(UnmanagedType.BStr)] string Command, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string StartIn, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string PwdCommand, [In, Optional, DefaultParameterValue(true)] bool useWaitProperty, [In, Out, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] ref object ExitCode, [In, Optional, DefaultParameterValue(OutputLocEnum.vbldOutputStdout)] OutputLocEnum OutputFrom, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string OutputFile, [In, Optional, DefaultParameterValue(false)] bool DelOutputFile, [In, Optional, DefaultParameterValue(false)] bool Window, [In, Optional, DefaultParameterValue(true)] bool Wait, [In, Optional, DefaultParameterValue("0"), MarshalAs(UnmanagedType.BStr)] string SuccessCodes, [In, Optional, DefaultParameterValue(RedirectInputEnum.vbldRedirInputNone)] RedirectInputEnum redirInput, [In, Optional, DefaultParameterValue(""), MarshalAs(UnmanagedType.BStr)] string redirInputVal, [In, Optional, DefaultParameterValue(true)] bool logOutput, [In, Optional, DefaultParameterValue(false)] bool returnOutput, [In, Out, Optional, DefaultParameterValue(0), MarshalAs(UnmanagedType.Struct)] ref object Output);
        /// <summary>
        /// Reports success as a bool and writes the expansion into the ref Output string, with
        /// evalScript defaulting to true. Unlike Application.ExpandMacros, it takes a Name as well
        /// as the value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007001b)]
        public virtual extern bool ExpandMacros([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string val, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string Output, [In, Optional, DefaultParameterValue(true)] bool evalScript);
        /// <summary>
        /// Returns nothing. LogMessageEx and LogMessage2 below add a StepStatusEnum result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007001c)]
        public virtual extern void LogMessage([In, MarshalAs(UnmanagedType.BStr)] string message, [In, Optional, DefaultParameterValue(true)] bool appendCrLf);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007001d)]
        public virtual extern StepStatusEnum LogMessageEx([In] StepStatusEnum Status, [In, MarshalAs(UnmanagedType.BStr)] string message, [In, Optional, DefaultParameterValue(true)] bool appendCrLf);
        /// <summary>
        /// Omitted arguments give level 2 (vbldLogLevelDetailed), Status 0 (vbldStepStatSucceeded)
        /// and appendCrLf true.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007001e)]
        public virtual extern StepStatusEnum LogMessage2([In, MarshalAs(UnmanagedType.BStr)] string message, [In, Optional, DefaultParameterValue(LogLevelEnum.vbldLogLevelDetailed)] LogLevelEnum level, [In, Optional, DefaultParameterValue(StepStatusEnum.vbldStepStatSucceeded)] StepStatusEnum Status, [In, Optional, DefaultParameterValue(true)] bool appendCrLf);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070021)]
        public virtual extern void LogFileContents([In, MarshalAs(UnmanagedType.BStr)] string filename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070022)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetFileContents([In, MarshalAs(UnmanagedType.BStr)] string filename);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070026)]
        public virtual extern void Echo([In, MarshalAs(UnmanagedType.BStr)] string arg);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070027)]
        public virtual extern void Sleep([In] int milliseconds);
        /// <summary>
        /// The new object comes back through an IUnknown pointer typed as plain object, and callers
        /// cast it to the interface they need.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60070028)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string progID);
        /// <summary>
        /// Returns a 16-bit integer rather than a bool, and forDisplay defaults to false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6007002b)]
        public virtual extern short EvaluateRule([In, MarshalAs(UnmanagedType.Interface)] IStep step, [In, Optional, DefaultParameterValue(false)] bool forDisplay);
    }

    /// <summary>
    /// This is the outgoing interface named in BuilderClass's ComSourceInterfaces. Because it is
    /// IDispatch-only, callbacks match these methods by DispIds 1 to 6, not by member order.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("3774F1AE-96E3-411C-B40B-856903F720D4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface BuilderEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
        void BuildStarting();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
        void BuildDone([In] BuildCompletionStatusEnum Status);
        /// <summary>
        /// skip travels both in and out, matching the ref bool in
        /// BuilderEvents_StepStartingEventHandler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
        void StepStarting([In, MarshalAs(UnmanagedType.Interface)] IStep step, [In, Out] ref bool skip);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
        void StepStarted([In, MarshalAs(UnmanagedType.Interface)] IStep step);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
        void StepDone([In, MarshalAs(UnmanagedType.Interface)] IStep step);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
        void BuildMessage([In, MarshalAs(UnmanagedType.BStr)] string message, [In] LogLevelEnum level);
    }

    /// <summary>
    /// Adding a handler here goes through the provider type named in ComEventInterface, which
    /// connects to the BuilderEvents source. The six events pair one to one with the six sink
    /// methods.
    /// </summary>
    [ComEventInterface(typeof(BuilderEvents), typeof(BuilderEvents_EventProvider)), ComVisible(false)]
    public interface BuilderEvents_Event
    {
        event BuilderEvents_BuildStartingEventHandler BuildStarting;
        event BuilderEvents_BuildDoneEventHandler BuildDone;
        event BuilderEvents_StepStartingEventHandler StepStarting;
        event BuilderEvents_StepStartedEventHandler StepStarted;
        event BuilderEvents_StepDoneEventHandler StepDone;
        event BuilderEvents_BuildMessageEventHandler BuildMessage;
    }

    /// <summary>
    /// No InterfaceType is given, so the runtime treats this interface as dual, and member order
    /// here sets its vtable slots. Reordering or inserting members shifts those slots.
    /// </summary>
    [ComImport, TypeLibType(4496), Guid("7461F7EB-95FD-4170-BF4B-BA84EBA67A56")]
    public interface IActionLoader
    {
        /// <summary>
        /// Returned as System.Array, the managed form of a SAFEARRAY. This declaration does not fix
        /// the element type.
        /// </summary>
        [DispId(0x60070000)]
        Array XMLActionNames
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// SpecialName marks get_XMLAction as the accessor of an indexed property that C# cannot
        /// declare, so it is called as an ordinary method taking Name. isBMP and imageBlob are out
        /// values set by the call.
        /// </summary>
        [DispId(0x60070001)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        string get_XMLAction([In, MarshalAs(UnmanagedType.BStr)] string Name, out bool isBMP, out int imageBlob);
        /// <summary>
        /// Follows the same accessor pattern keyed by Name, with three out results. Unlike the two
        /// members above, it carries no DispId.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        string get_SysAction([In, MarshalAs(UnmanagedType.BStr)] string Name, out bool isXML, out bool runsProgram, [MarshalAs(UnmanagedType.BStr)] out string defProp);
    }
}
