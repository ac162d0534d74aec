/*
 * A named component with initialize, process and shutdown entry points.
 */
namespace Nordafen.Common.Utility
{
    public interface IModule
    {
        string Name { get; }

        void Initialize();

        void Process();

        void Shutdown();
    }
}
