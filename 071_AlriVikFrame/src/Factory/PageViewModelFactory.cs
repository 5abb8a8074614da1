/*
 * Builds a view model the way the plain factory does. If the view model has no view of its own and
 * a view is registered under the shared view name, it resolves that view before the two are bound
 * together.
 */
using System;
using System.Windows;
using Unity;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame
{
    /// <summary>
    /// 页面视图模型工厂：视图模型没有视图时，用注册的视图（RegisterView）并以视图模型为其DataContext
    /// </summary>
    public class PageViewModelFactory : ViewModelFactory
    {
        public PageViewModelFactory(IUnityContainer Container) : base(Container) { }

        public override IViewModelFactor Combin<T>(Action<T> action = null)
        {
            ResolveViewModel();
            if (ViewModel.View == null && Container.IsRegistered<FrameworkElement>(ViewModelFactorExtensions.ViewName))
                ViewModel.View = Container.Resolve<FrameworkElement>(ViewModelFactorExtensions.ViewName);
            return CombinView(action);
        }
    }
}
