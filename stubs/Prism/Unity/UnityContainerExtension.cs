// Stand-in for Prism.Unity.UnityContainerExtension (Prism is not served): Prism's container calls handed on to the Unity package.
using System;
using Prism.Ioc;
using Unity;
using Unity.Lifetime;

namespace Prism.Unity
{
    public class UnityContainerExtension : IContainerExtension
    {
        public UnityContainerExtension() : this(new UnityContainer())
        {
        }

        public UnityContainerExtension(IUnityContainer container)
        {
            Instance = container;
        }

        public IUnityContainer Instance { get; }

        public void FinalizeExtension()
        {
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            Instance.RegisterInstance(type, instance);
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Instance.RegisterType(from, to, new ContainerControlledLifetimeManager());
            return this;
        }

        public IContainerRegistry Register(Type from, Type to)
        {
            Instance.RegisterType(from, to);
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            Instance.RegisterType(from, to, name);
            return this;
        }

        public bool IsRegistered(Type type) => Instance.IsRegistered(type);

        public object Resolve(Type type) => Instance.Resolve(type);
    }
}
