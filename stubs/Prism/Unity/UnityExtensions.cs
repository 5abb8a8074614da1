// Stand-in for Prism.Unity.UnityExtensions (Prism is not served): resolve only what is registered.
using Unity;

namespace Prism.Unity
{
    public static class UnityExtensions
    {
        /// <summary>The registered T, or default when T is not registered.</summary>
        public static T TryResolve<T>(this IUnityContainer container) => container.IsRegistered<T>() ? container.Resolve<T>() : default(T);
    }
}
