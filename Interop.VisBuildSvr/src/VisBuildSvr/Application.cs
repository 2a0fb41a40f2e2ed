/*
 * Declares the application object's COM surface and the event contract it raises. The server calls
 * ApplicationEvents through IDispatch. ApplicationEvents_Event re-exposes those six calls as .NET
 * events, with delegate signatures that mirror the sink methods one for one. Application inherits
 * those events, so a single reference gives both ExpandMacros and the events. The PromptMacroValue
 * and PromptPassword handlers receive ref arguments, so values they assign flow back to the
 * caller.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VisBuildSvr
{
    [ComVisible(false)]
    public delegate void ApplicationEvents_ProjectModifiedEventHandler();

    /// <summary>
    /// Both cancel and value are [In, Out], so a handler reads what the caller passed and its
    /// assignments are copied back when it returns.
    /// </summary>
    [ComVisible(false)]
    public delegate void ApplicationEvents_PromptMacroValueEventHandler([In, MarshalAs(UnmanagedType.BStr)] string name, [In, Out] ref bool cancel, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);

    [ComVisible(false)]
    public delegate void ApplicationEvents_MacroModifiedEventHandler([In, MarshalAs(UnmanagedType.Interface)] IMacro macro, [In] ModificationTypeEnum modification);

    [ComVisible(false)]
    public delegate void ApplicationEvents_ProjectSavedEventHandler();

    [ComVisible(false)]
    public delegate void ApplicationEvents_GlobalSubroutineStepsLoadedEventHandler();

    [ComVisible(false)]
    public delegate void ApplicationEvents_PromptPasswordEventHandler([In, Out, MarshalAs(UnmanagedType.BStr)] ref string password);

    /// <summary>
    /// This enum declares no named members, so values arrive as the underlying int and can only be
    /// inspected through explicit casts; ScriptTypeEnum below is the same.
    /// </summary>
    public enum ModificationTypeEnum
    {
    }

    public enum ScriptTypeEnum
    {
    }

    public interface Application : ApplicationEvents_Event
    {
        /// <summary>
        /// The expanded text comes back as a BSTR converted to a string. Unlike
        /// BuilderClass.ExpandMacros, there is no success flag and no separate output argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExpandMacros([In, MarshalAs(UnmanagedType.BStr)] string val);
    }

    /// <summary>
    /// This is a dispatch-only sink, so the server reaches these methods through IDispatch rather
    /// than vtable slots, and their order here does not fix a binary layout.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("0A3F4899-8D96-49CD-9AF6-F94685C2BDD9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ApplicationEvents
    {
        /// <summary>
        /// PreserveSig stops the runtime from turning a failure HRESULT from these sink calls into
        /// an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
        void ProjectModified();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
        void PromptMacroValue([In, MarshalAs(UnmanagedType.BStr)] string name, [In, Out] ref bool cancel, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string value);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
        void MacroModified([In, MarshalAs(UnmanagedType.Interface)] IMacro macro, [In] ModificationTypeEnum modification);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
        void ProjectSaved();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
        void GlobalSubroutineStepsLoaded();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType = MethodCodeType.Runtime)]
        void PromptPassword([In, Out, MarshalAs(UnmanagedType.BStr)] ref string password);
    }

    /// <summary>
    /// Adding or removing a handler on these events goes through the provider type named in
    /// ComEventInterface, which connects it to the ApplicationEvents source.
    /// </summary>
    [ComEventInterface(typeof(ApplicationEvents), typeof(ApplicationEvents_EventProvider)), ComVisible(false)]
    public interface ApplicationEvents_Event
    {
        event ApplicationEvents_ProjectModifiedEventHandler ProjectModified;
        event ApplicationEvents_PromptMacroValueEventHandler PromptMacroValue;
        event ApplicationEvents_MacroModifiedEventHandler MacroModified;
        event ApplicationEvents_ProjectSavedEventHandler ProjectSaved;
        event ApplicationEvents_GlobalSubroutineStepsLoadedEventHandler GlobalSubroutineStepsLoaded;
        event ApplicationEvents_PromptPasswordEventHandler PromptPassword;
    }
}
