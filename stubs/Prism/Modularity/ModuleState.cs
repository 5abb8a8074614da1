// Stand-in for Prism.Modularity.ModuleState (Prism is not served).
namespace Prism.Modularity
{
    public enum ModuleState
    {
        NotStarted,
        Initialized
    }
}
