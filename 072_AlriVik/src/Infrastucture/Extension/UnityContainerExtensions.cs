using System.Linq;
using System.Reflection;
using Unity;
using Unity.Resolution;

namespace AlriVik.Infrastucture.Extension
{
    public static class UnityContainerExtensions
    {
        /// <summary>
        /// Extension method to simplify (a->so, more discoverable) calls to UnityContainer.Resolve which
        /// takes Anonymous parameterOverrides which are (in the implementation below converted to) a parameter
        /// overrides array to allow simple one-liner calls to Resolve where required.
        /// </summary>
        public static T Resolve<T>(this IUnityContainer container, object parameterOverrides)
        {
            // Each public instance property of the anonymous object becomes a ParameterOverride
            // matched by name, so property names must equal the constructor parameter names.
            var overrides = from p in parameterOverrides.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                            select new ParameterOverride(p.Name, p.GetValue(parameterOverrides, null)) as ResolverOverride;
            // A null name resolves the default, unnamed registration.
            return container.Resolve<T>(null, overrides.ToArray());
        }
    }
}
