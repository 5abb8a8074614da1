// Stand-in for Prism.Unity.PrismIocExtensions (Prism is not served): reaches the Unity container behind Prism's container.
using Prism.Ioc;
using Unity;

namespace Prism.Unity
{
    public static class PrismIocExtensions
    {
        public static IUnityContainer GetContainer(this IContainerProvider containerProvider) => ((UnityContainerExtension)containerProvider).Instance;

        public static IUnityContainer GetContainer(this IContainerRegistry containerRegistry) => ((UnityContainerExtension)containerRegistry).Instance;
    }
}
