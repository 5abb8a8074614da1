/*
 * Abstract Prism module that keeps the Unity container it was built with. Subclasses supply type
 * registration, initialization and an Entrance method that takes an untyped parameter.
 */
using Prism.Ioc;
using Prism.Modularity;
using Unity;

namespace AlriVik.Frame
{
    /// <summary>
    /// 模块基类：持有容器，Entrance为模块入口
    /// </summary>
    public abstract class ModuleBase : IModule
    {
        protected ModuleBase(IUnityContainer Container)
        {
            this.Container = Container;
        }

        public IUnityContainer Container { get; }

        public abstract void RegisterTypes(IContainerRegistry containerRegistry);

        public abstract void OnInitialized(IContainerProvider containerProvider);

        /// <summary> 模块入口 </summary>
        public abstract void Entrance(object param);
    }
}
