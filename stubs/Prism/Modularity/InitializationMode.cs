// Stand-in for Prism.Modularity.InitializationMode (Prism is not served).
namespace Prism.Modularity
{
    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }
}
