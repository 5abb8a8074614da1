using System;
using System.Windows;
using System.Windows.Controls;
using AlriVik.Frame.Controls.Page;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using Unity;

namespace AlriVik.Frame
{
    /// <summary>
    /// 左右页面视图模型工厂：注册页面视图模型与其左边导航栏视图模型，显示时先组合；
    /// 注册了工具条（RToolBar）时，工具条交给页面视图模型，并放在页面之上
    /// </summary>
    public class PageRightLeftViewModelFactory : PageViewModelFactory
    {
        public PageRightLeftViewModelFactory(IUnityContainer Container) : base(Container) { }

        /// <summary>注册页面视图模型与左边导航栏视图模型（页面构造时取导航栏）</summary>
        public IViewModelFactor Register<TPage, TLeftBar>()
            where TPage : PageRightLeftViewModel
            where TLeftBar : AViewModel
        {
            Container.RegisterType<AViewModel, TLeftBar>(PageRightLeftViewModel.LeftBarName);
            Container.RegisterType<IViewModel, TPage>();
            return this;
        }

        /// <summary>
        /// As 068's ToolBarInPageViewModelFactory: the page view model gets the toolbar registered with RToolBar before
        /// the combination completes, and the bar stands in the auto-height row 0 of a grid whose row 1 holds the page;
        /// the grid is what the factory shows.
        /// </summary>
        public override IViewModelFactor Combin<T>(Action<T> action = null)
        {
            if (!Container.IsRegistered<IVBar>()) return base.Combin(action);
            ResolveViewModel();
            ViewModel.ToolBar = Container.Resolve<IVBar>();
            CombinView(action);
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            ViewModel.ToolBar.Bar?.SetValue(Grid.RowProperty, 0);
            View?.SetValue(Grid.RowProperty, 1);
            if (ViewModel.ToolBar.Bar != null) grid.Children.Add(ViewModel.ToolBar.Bar);
            if (View != null) grid.Children.Add(View);
            grid.DataContext = ViewModel;
            View = grid;
            return this;
        }

        /// <summary>未组合时先组合，再把视图加入页面所指定的区域</summary>
        public override IViewModelFactor ShowRegionView<T>(Action<T> showBefore = null, Action<T> showAfter = null)
        {
            if (ViewModel == null) Combin<object>();
            return base.ShowRegionView(showBefore, showAfter);
        }
    }
}
