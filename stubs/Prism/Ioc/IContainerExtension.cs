// Stand-in for Prism.Ioc.IContainerExtension (Prism is not served): a container that both registers and resolves.
namespace Prism.Ioc
{
    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
        void FinalizeExtension();
    }
}
