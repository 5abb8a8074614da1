/*
 * Declares the data service behind a view. The untyped part holds the container, the linked view
 * model and view creation. The typed part adds a web service, a data source, a filter, create,
 * update, remove and a typed Get by URI.
 */
using System.Collections.Generic;
using System.Windows;
using Unity;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 数据服务
    /// </summary>
    public interface IDataService
    {
        IUnityContainer Container { get; }
        IViewModel ViewModel { get; set; }
        FrameworkElement CreateView();
    }

    /// <summary>
    /// T的数据服务
    /// </summary>
    public interface IDataService<T> : IDataService where T : IModel, new()
    {
        IWebService<T> WebService { get; }
        ICollection<T> DataSource { get; set; }
        SourceFilter<T> IFilter { get; set; }
        void Create(EditValue<T> value);
        void Create(ICollection<T> value);
        void Update(EditValue<T> value);
        void Remove(T value);
        T0 Get<T0>(string uri, object parm) where T0 : new();
    }
}
