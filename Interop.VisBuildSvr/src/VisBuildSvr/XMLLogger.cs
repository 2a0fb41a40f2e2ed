/*
 * Declares COM interop types: an enum with fixed values 0 to 3, two empty interfaces, and
 * XMLLoggerClass, a ComImport class whose methods have no managed bodies. The stub server and the
 * tests pass XMLLoggerClass to Marshal.GetTypedObjectForIUnknown, so a managed connection point
 * comes back wrapped as a COM object.
 */
namespace VisBuildSvr
{

    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The UndefMacroTreatmentEnum enumeration.
    /// </summary>
    [Guid("1BE8B36E-0033-4731-9AD0-C79E79FF1166")]
    public enum UndefMacroTreatmentEnum
    {
        vbldUndefPrompt = 0,
        vbldUndefEmpty = 1,
        vbldUndefError = 2,
        vbldUndefLeave = 3,
    }

    public interface ILogger
    {
    }

    public interface XMLLogger
    {
    }

    /// <summary>
    /// XMLLoggerClass wrapper class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport(), Guid("E792115D-5555-415A-9551-2DAFE749F217"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class XMLLoggerClass : ILogger, XMLLogger
    {
        /// <summary>
        /// Extern with InternalCall leaves the body to the runtime's COM call, and both arguments
        /// are marshalled as interface pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Initialize([In(), MarshalAs(UnmanagedType.Interface)] Builder Builder, [In(), MarshalAs(UnmanagedType.Interface)] Application appobj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Dispose();
    }
}
