/*
 * Declares COM interfaces through which a custom action receives the builder and a step, reads the
 * step's properties by name and returns a status.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VisBuildSvr
{
    public interface IStep
    {
        /// <summary>
        /// The result comes back as a COM VARIANT, so any property type arrives boxed in object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
        object get_Property([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    public interface ISteps
    {
    }

    public interface ICustomAction
    {
        StepStatusEnum BuildStep([In, MarshalAs(UnmanagedType.Interface)] Builder Builder, [In, MarshalAs(UnmanagedType.Interface)] IStep step);
    }
}
