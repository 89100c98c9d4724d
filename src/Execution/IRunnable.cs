/*
 * Minimal contract for an object whose work runs through a parameterless Run.
 */
namespace Execution
{
    internal interface IRunnable
    {
        void Run();
    }
}
