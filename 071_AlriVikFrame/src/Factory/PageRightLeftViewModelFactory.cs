using System;
using AlriVik.Frame.Controls.Page;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using Unity;

namespace AlriVik.Frame
{
    /// <summary>
    /// 左右页面视图模型工厂：注册页面视图模型与其左边导航栏视图模型，显示时先组合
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

        /// <summary>未组合时先组合，再把视图加入页面所指定的区域</summary>
        public override IViewModelFactor ShowRegionView<T>(Action<T> showBefore = null, Action<T> showAfter = null)
        {
            if (ViewModel == null) Combin<object>();
            return base.ShowRegionView(showBefore, showAfter);
        }
    }
}
