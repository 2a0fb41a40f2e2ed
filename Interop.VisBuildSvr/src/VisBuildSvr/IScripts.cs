/*
 * Declares the managed view of a COM collection of script objects indexed by a language string,
 * with load, save, add, remove, clear and a modification flag. Entries come back as IScript
 * wrappers from Add or the indexer. foreach works because GetEnumerator is bound to the COM
 * enumerator. Its Parent is typed as Application, not as the IProject that exposes it.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VisBuildSvr
{
    [ComImport()]
    [TypeLibType(4288)]
    [Guid("42BC1D8A-A426-4EA0-B160-9C585E62C541")]

    public interface IScripts : IEnumerable
    {
        [DispId(1610743808)]
        Application Parent {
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
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743810)]
        void Load([In] [MarshalAs(UnmanagedType.BStr)] string filename = "", [In] bool Clear = true);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743811)]
        void Save([In] [MarshalAs(UnmanagedType.BStr)] string filename = "");
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743812)]
        IScript Add([In] [MarshalAs(UnmanagedType.BStr)] string Language, [In] [MarshalAs(UnmanagedType.BStr)] string code = "");
        /// <summary>
        /// In a COM interface, bool marshals by default as a VARIANT_BOOL, which the wrapper turns
        /// back into a .NET bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743813)]
        bool Remove([In] [MarshalAs(UnmanagedType.BStr)] string Language);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [DispId(1610743814)]
        void Clear();
        /// <summary>
        /// DispId 0 makes lookup by language the default member for late-bound callers. With no
        /// IndexerName, other .NET languages see this indexer as Item.
        /// </summary>
        [DispId(0)]
        IScript this[[In] [MarshalAs(UnmanagedType.BStr)] string Language]
        {
            [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(0)]
            get;
        }
        [DispId(1610743816)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743816)]
            get;
        }
        /// <summary>
        /// This is redeclared with new because inherited IEnumerable members take no slot in a COM
        /// interface's layout. That gives it its own vtable slot and DispId -4, the standard
        /// new-enum id. The custom marshaler wraps the returned COM IEnumVARIANT as a .NET
        /// IEnumerator, so foreach walks the COM collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(-4)]
        new IEnumerator GetEnumerator();
        [DispId(1610743818)]
        bool IsModified
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [DispId(1610743818)]
            get;
        }
        [DispId(1610743819)]
        string Name {
            [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(1610743819)]
            get;
        }

    }
}
