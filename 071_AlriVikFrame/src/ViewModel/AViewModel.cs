/*
 * Base for view models: Name, ToolBar, StatusBar and View each raise a change notification only
 * when the value actually changes, through Prism's SetProperty. The factory sets VmFactor and
 * invokes CombinComplete. Config starts as a fresh instance per view model, and Dispose does
 * nothing here, so subclasses override it to release what they hold.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using Prism.Mvvm;
using Unity;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// 视图模型基类
    /// </summary>
    public abstract class AViewModel : BindableBase, IViewModel, IDisposable
    {
        protected AViewModel(IUnityContainer Container)
        {
            this.Container = Container;
        }

        public IUnityContainer Container { get; }

        /// <summary>设置属性值并通知（属性由表达式给出）</summary>
        protected bool SetProperty<T>(ref T storage, T value, Expression<Func<T>> property)
        {
            // The expression body must be a direct member access such as () => Name; any other
            // expression shape fails the cast with InvalidCastException.
            return SetProperty(ref storage, value, ((MemberExpression)property.Body).Member.Name);
        }

        protected string _Name;
        public virtual string Name
        {
            get => _Name;
            set => SetProperty(ref _Name, value);
        }

        protected IVBar _toolBar;
        public virtual IVBar ToolBar
        {
            get => _toolBar;
            set => SetProperty(ref _toolBar, value);
        }

        protected FrameworkElement _StatusBar;
        public virtual FrameworkElement StatusBar
        {
            get => _StatusBar;
            set => SetProperty(ref _StatusBar, value);
        }

        protected FrameworkElement _View;
        public virtual FrameworkElement View
        {
            get => _View;
            set => SetProperty(ref _View, value);
        }

        public virtual IViewModelFactor VmFactor { get; set; }

        /// <summary>
        /// 视图配置，其ID标识本视图模型的消息订阅
        /// </summary>
        public virtual ViewModelConfig Config { get; set; } = new ViewModelConfig();

        public EventHandler<IViewModel> CombinComplete { get; set; }

        /// <summary>
        /// 释放视图模型占用的订阅等
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
