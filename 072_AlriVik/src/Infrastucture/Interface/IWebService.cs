using System.Threading.Tasks;
using Unity;

namespace AlriVik.Infrastucture.Interface
{
    /// <summary>
    /// Data service whose resource address is derived from the model type T.
    /// </summary>
    public interface IWebService
    {
        IUnityContainer Container { get; }
        /// <summary>
        /// 注入内存缓存服务
        /// </summary>
        ICacheService CacheService { get; set; }

        /// <summary>
        /// 插入对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        Task<T> InsertAsync<T>(T entity) where T : new();
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="entity"></param>
        /// <returns></returns>
        Task<T> UpdateAsync<T>(T entity) where T : new();
        /// <summary>
        /// 删除对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        Task<T> DeleteAsync<T>(string id) where T : new();

        /// <summary>
        /// Gets a single object by id; unlike DeleteAsync, the id is not limited to a string.
        /// </summary>
        Task<T> GetID<T>(object id) where T : new();
        /// <summary>
        /// 获得所有对象,再通过类型T反推webapi資源地址
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        Task<T> GetAsync<T>() where T : new();
        /// <summary>
        /// 获得所有对象,再通过类型T反推webapi資源地址
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        Task<T> GetAsync<T>(string uri,object parameter=null) where T : new();

    }
    /// <summary>
    /// Fixes the model type once, so calls need no type argument.
    /// </summary>
    public interface IWebService<T> : IWebService where T : new()
    {
        /// <summary>
        /// 插入对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        Task<T> InsertAsync(T entity);
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        Task<T> UpdateAsync(T entity);
        /// <summary>
        /// 删除对象
        /// </summary>
        /// <returns></returns>
        Task<T> DeleteAsync(string id);
        /// <summary>
        /// 按ID获得对象,再通过类型T反推webapi資源地址
        /// </summary>
        /// <returns></returns>
        Task<T> GetID(object id);
        /// <summary>
        /// 获得所有对象,再通过类型T反推webapi資源地址
        /// </summary>
        /// <returns></returns>
        Task<T> GetAsync();
        /// <summary>
        /// 获得所有对象,再通过类型T反推webapi資源地址
        /// </summary>
        /// <returns></returns>
        Task<T> GetAsync(string uri, object parameter = null);
    }
    /// <summary>
    /// ICacheService服务，缓存策略实现的接口
    /// </summary>
    public interface ICacheService
    {
        /// <summary>
        /// Key-based cache; Add without a key implies a key derived from the value or its type.
        /// </summary>
        T Get<T>(string key);
        void Add<T>(string key, object val);
        void Add<T>(object val);
    }
}
