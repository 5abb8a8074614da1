using DevExpress.Xpf.Core;
using System;
using System.Windows;
using Unity;

namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// 处理竖排显示逻辑 
    /// </summary>
    public interface IViewModelFactor
    {
        /// <summary>
        /// 视图项名称
        /// </summary>
        string Name { get; }

        /// <summary>
        /// 组合器
        /// </summary>
        IViewModel ViewModel { get; set; }
        FrameworkElement View { get; set; }

        /// <summary>
        /// Container used to resolve the views that are combined into the layout.
        /// </summary>
        IUnityContainer Container { get; }
        /// <summary>
        /// 组合视图项
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="action">回调方法</param>
        /// <returns></returns>
        IViewModelFactor Combin<T>(Action<T> action = null);

        /// <summary>
        /// 显示窗体时，开始执行。
        /// 1. 视图区域的命名 
        /// 2. 要显示的视图，Activite注册的视图被显示 
        /// 3. 显示前的操作。
        /// </summary>
        IViewModelFactor ShowRegionView<T>(Action<T> showBefore = null, Action<T> showAfter = null);

    }
    /// <summary>
    /// 区域注册的类型
    /// </summary>
    public interface IViewRegionRegistration
    {

        /// <summary>
        /// 区域类型（Dock名） 例如LeftContentRegion
        /// </summary>
        string RegionName { get; }

    }
}
