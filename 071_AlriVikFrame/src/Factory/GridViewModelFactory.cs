/*
 * Combines a grid view model with its view and links it to its own data service. When the view
 * model is a grid that exposes an IDataService, the factory keeps that service and points it back
 * at the view model before combining the view.
 */
using System;
using Unity;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame
{
    /// <summary>
    /// 表格视图模型工厂：表格视图模型自带的数据服务与其互相关联
    /// </summary>
    public class GridViewModelFactory : ViewModelFactory
    {
        public GridViewModelFactory(IUnityContainer Container) : base(Container) { }

        public override IViewModelFactor Combin<T>(Action<T> action = null)
        {
            ResolveViewModel();
            if (ViewModel is IGridViewModel grid && grid.GetDataService() is IDataService ds)
            {
                DataService = ds;
                ds.ViewModel = ViewModel;
            }
            return CombinView(action);
        }
    }
}
