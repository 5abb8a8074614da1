using System;
using System.Windows;
using Unity;
using Unity.Lifetime;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame
{
    /// <summary>
    /// Builds view models through a factory: each Factor call works in its own child container, where the factory's
    /// registrations (view model, view, toolbar, data service) are made before Combin resolves them.
    /// </summary>
    public static class ViewModelFactorExtensions
    {
        /// <summary>注册视图所用的名称</summary>
        public const string ViewName = "View";

        /// <summary>
        /// With the factory TFactory (TViewModel registered as the view model) runs the action, which registers and
        /// combines; returns the combined view model.
        /// </summary>
        public static TViewModel Factor<TFactory, TViewModel>(this IUnityContainer Container, Action<TFactory> action)
            where TFactory : IViewModelFactor
            where TViewModel : class, IViewModel
        {
            var child = Container.CreateChildContainer();
            child.RegisterType<IViewModel, TViewModel>();
            var factory = child.Resolve<TFactory>();
            action(factory);
            return factory.ViewModel as TViewModel;
        }

        /// <summary>
        /// A factory of type TFactory on its own child container, after the action has run on it.
        /// </summary>
        public static TFactory Factor<TFactory>(this IUnityContainer Container, Action<TFactory> action)
            where TFactory : IViewModelFactor
        {
            var factory = Container.CreateChildContainer().Resolve<TFactory>();
            action(factory);
            return factory;
        }

        /// <summary>
        /// The view model TViewModel combined by the plain factory after the action has run on it.
        /// </summary>
        public static TViewModel Factor<TViewModel>(this IUnityContainer Container, Action<ViewModelFactory> action)
            where TViewModel : class, IViewModel
        {
            return Factor<ViewModelFactory, TViewModel>(Container, action);
        }

        /// <summary>组合（不带回调）</summary>
        public static IViewModelFactor Combin(this IViewModelFactor factor) => factor.Combin<object>();

        /// <summary>注册视图模型</summary>
        public static IViewModelFactor Register<TViewModel>(this IViewModelFactor factor) where TViewModel : IViewModel
        {
            factor.Container.RegisterType<IViewModel, TViewModel>();
            return factor;
        }

        /// <summary>注册视图与视图模型</summary>
        public static IViewModelFactor Register<TView, TViewModel>(this IViewModelFactor factor)
            where TView : FrameworkElement
            where TViewModel : IViewModel
        {
            return factor.RegisterView<TView>().Register<TViewModel>();
        }

        /// <summary>注册视图</summary>
        public static IViewModelFactor RegisterView<TView>(this IViewModelFactor factor) where TView : FrameworkElement
        {
            factor.Container.RegisterType<FrameworkElement, TView>(ViewName);
            return factor;
        }

        /// <summary>注册工具条（同一工厂中只有一个实例）</summary>
        public static IViewModelFactor RToolBar<BAR>(this IViewModelFactor factor) where BAR : IVBar
        {
            factor.Container.RegisterType<IVBar, BAR>(new ContainerControlledLifetimeManager());
            return factor;
        }

        /// <summary>注册数据服务</summary>
        public static IViewModelFactor RegisterDataService<Ds>(this IViewModelFactor factor) where Ds : IDataService
        {
            factor.Container.RegisterType<IDataService, Ds>(new ContainerControlledLifetimeManager());
            return factor;
        }
    }
}
