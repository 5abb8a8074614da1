using System;
using System.Windows;
using Unity;

namespace AlriVik.Infrastucture.Interface {
    /// <summary>
    /// 需要持久显示的区域的视图
    /// </summary>
    public interface IViewModel {
        IUnityContainer Container { get;}
        /// <summary>
        /// 视图名称
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// 工具区
        /// </summary>
        IVBar ToolBar { get; set; }
        /// <summary>
        /// 状态区
        /// </summary>
        FrameworkElement StatusBar { get; set; }
        /// <summary>
        /// 显示元素
        /// </summary>
        FrameworkElement View { get; set; }

        /// <summary>
        /// Combines the view model with its layout factor; CombinComplete is raised once the
        /// combining is done.
        /// </summary>
        IViewModelFactor VmFactor { get; set; }
        EventHandler<IViewModel> CombinComplete { get; set; }

    }
   
}
