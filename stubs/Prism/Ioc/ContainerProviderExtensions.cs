// Stand-in for Prism.Ioc.IContainerProviderExtensions (Prism is not served): the generic resolve form.
namespace Prism.Ioc
{
    public static class ContainerProviderExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));
    }
}
