/*
 * Resolves the view model from its container, passing a data service when one is registered. It
 * then sets the view's DataContext to the view model and runs the caller's callback and
 * CombinComplete. Combin must run before ShowRegionView, which adds View to the region named by
 * the view model or view.
 */
using System;
using System.Windows;
using Prism.Regions;
using Unity;
using Unity.Resolution;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame
{
    /// <summary>
    /// 视图模型工厂：由容器取IViewModel（有注册的数据服务时一并传入），组合其视图
    /// </summary>
    public class ViewModelFactory : IViewModelFactor
    {
        public ViewModelFactory(IUnityContainer Container)
        {
            this.Container = Container;
        }

        public IUnityContainer Container { get; }

        public string Name => ViewModel?.Name;

        public IViewModel ViewModel { get; set; }

        public FrameworkElement View { get; set; }

        protected IDataService DataService { get; set; }

        /// <summary> 组合视图模型与视图，完成后执行action与CombinComplete </summary>
        public virtual IViewModelFactor Combin<T>(Action<T> action = null)
        {
            ResolveViewModel();
            return CombinView(action);
        }

        /// <summary> 视图模型的视图以其为DataContext，完成后执行action与CombinComplete </summary>
        protected IViewModelFactor CombinView<T>(Action<T> action)
        {
            // Set first so that the callback and CombinComplete can reach this factory through the
            // view model.
            ViewModel.VmFactor = this;
            View = ViewModel.View;
            if (View != null) View.DataContext = ViewModel;
            doActionCombinComplete(action);
            return this;
        }

        /// <summary> 把视图加入视图模型（或视图）所指定的区域 </summary>
        public virtual IViewModelFactor ShowRegionView<T>(Action<T> showBefore = null, Action<T> showAfter = null)
        {
            // When the view model is not a T, vm is default(T), and both callbacks still run with
            // it.
            var vm = ViewModel is T t ? t : default(T);
            showBefore?.Invoke(vm);
            // The view model's region name takes precedence over the view's.
            var regionName = (ViewModel as IViewRegionRegistration ?? View as IViewRegionRegistration)?.RegionName;
            Container.Resolve<IRegionManager>().AddToRegion(regionName, View);
            showAfter?.Invoke(vm);
            return this;
        }

        /// <summary> 由容器取视图模型（有注册的数据服务时一并传入） </summary>
        protected void ResolveViewModel()
        {
            if (Container.IsRegistered<IDataService>())
            {
                DataService = Container.Resolve<IDataService>();
                // Unity matches these overrides to constructor parameters named Container and
                // DataService; afterwards the data service gets the view model, which did not
                // exist earlier.
                ViewModel = Container.Resolve<IViewModel>(new ParameterOverride("Container", Container), new ParameterOverride("DataService", DataService));
                DataService.ViewModel = ViewModel;
            }
            else
            {
                ViewModel = Container.Resolve<IViewModel>();
            }
        }

        protected void doActionCombinComplete<T>(Action<T> action)
        {
            if (action != null && ViewModel is T t) action(t);
            ViewModel.CombinComplete?.Invoke(this, ViewModel);
        }
    }
}
