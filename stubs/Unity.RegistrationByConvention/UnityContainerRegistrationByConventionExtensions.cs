// Stand-in for Unity.RegistrationByConvention's RegisterTypes extension (Unity extension package, not served); the registering is handed to Unity.
using System;
using System.Collections.Generic;
using Unity.Lifetime;

namespace Unity.RegistrationByConvention
{
    public static class UnityContainerRegistrationByConventionExtensions
    {
        /// <summary>
        /// Registers each type under the name getName gives (null: default) with the lifetime manager
        /// getLifetimeManager gives (null: transient), and maps each of its getFromTypes to it, so that
        /// all those mappings resolve through the type's one registration (one lifetime).
        /// </summary>
        public static IUnityContainer RegisterTypes(this IUnityContainer container, IEnumerable<Type> types,
            Func<Type, IEnumerable<Type>> getFromTypes = null, Func<Type, string> getName = null,
            Func<Type, LifetimeManager> getLifetimeManager = null)
        {
            foreach (var type in types)
            {
                var name = getName?.Invoke(type);
                var lifetime = getLifetimeManager?.Invoke(type);
                if (lifetime is ITypeLifetimeManager typeLifetime)
                    container.RegisterType(type, type, name, typeLifetime);
                else
                    container.RegisterType(type, type, name);
                if (getFromTypes == null) continue;
                foreach (var from in getFromTypes(type))
                {
                    if (from == type) continue;
                    container.RegisterType(from, type, name);
                }
            }
            return container;
        }
    }
}
