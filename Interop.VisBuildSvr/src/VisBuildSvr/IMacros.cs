/*
 * Declares the memberless IMacros and IMacro; ApplicationEvents.MacroModified passes an IMacro.
 */
namespace VisBuildSvr
{
    public interface IMacros
    {
    }

    public interface IMacro
    {
    }
}
