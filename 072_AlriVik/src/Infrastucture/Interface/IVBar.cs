/*
 * Contract for a named toolbar unit bound to a view model. It holds a bar element, an observable
 * item list and a container, plus two generic methods that take a callback on an IVBar type.
 */
using DevExpress.Xpf.Bars;
using System.Collections.ObjectModel;
using System.Windows;
using Unity;
namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// 组合模式，组合视图（IViewModelProjection.ToolBar）的工具栏单元;
    /// </summary>
    public interface IVBar
    {
        string Name { get; set; }
        IViewModel ViewModel { get; set; }
        FrameworkElement Bar { get; set; }
        ObservableCollection<IBarItem> Items { get; }
        IUnityContainer Container { get; }
        T Do<T>(System.Action<T> Action) where T : class, IVBar;
        T DoF<T>(System.Func<T, T> Action) where T : class, IVBar;

    }

}
