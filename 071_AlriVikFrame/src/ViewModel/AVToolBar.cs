/*
 * Base for toolbar view models: it keeps its container, raises change notification for Name, and
 * leaves the bar element and its items to subclasses. Do and DoF let a caller act on the toolbar
 * only when it is of a given toolbar type, so chained calls pass quietly over other types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using DevExpress.Xpf.Bars;
using Prism.Mvvm;
using Unity;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// 工具条视图模型基类
    /// </summary>
    public abstract class AVToolBar : BindableBase, IVBar
    {
        protected AVToolBar(IUnityContainer Container)
        {
            this.Container = Container;
        }

        public IUnityContainer Container { get; }

        protected string _Name;
        public virtual string Name
        {
            get => _Name;
            set => SetProperty(ref _Name, value);
        }

        public virtual IViewModel ViewModel { get; set; }

        public abstract FrameworkElement Bar { get; set; }

        public abstract ObservableCollection<IBarItem> Items { get; }

        protected Dictionary<string, IBarItemfAttribute> _DicBarItemAttribute;

        /// <summary> 按字段名索引的菜单 </summary>
        public virtual Dictionary<string, IBarItemfAttribute> DicBarItemAttribute => _DicBarItemAttribute;

        /// <summary> 当本工具条是T时执行Action，返回T（否则为null） </summary>
        public T Do<T>(Action<T> Action) where T : class, IVBar
        {
            // The as cast gives null instead of throwing when this toolbar is another type, so
            // Action is not run and null is returned.
            var it = this as T;
            if (it != null) Action(it);
            return it;
        }

        /// <summary> 当本工具条是T时返回Action的结果（否则为null） </summary>
        public T DoF<T>(Func<T, T> Action) where T : class, IVBar
        {
            var it = this as T;
            return it == null ? null : Action(it);
        }
    }
}
