/*
 * Declares the managed view of a single COM script object, whose Parent leads back to its IScripts
 * collection. Value is both the .NET DefaultMember and the COM default member (DispId 0), so
 * late-bound callers that use the object as a value read or write this string. Type and Language
 * are read-only.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VisBuildSvr
{
    [ComImport()]
    [DefaultMember("Value")]
    [TypeLibType(4288)]
    [Guid("E757DB9F-5639-4D0E-920E-F696283BA815")]

    public interface IScript
    {
        [DispId(1610743808)]
        IScripts Parent {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743808)]
            get;
        }
        [DispId(1610743809)]
        ScriptTypeEnum Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743809)]
            get;
        }
        [DispId(1610743810)]
        string Language
        {
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743810)]
            get;
        }
        [DispId(0)]
        string Value
        {
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(0)]
            get;
            // Value is the only member of this interface that can be written; Parent, Type and
            // Language have getters only.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(0)]
            set;
        }

    }
}
