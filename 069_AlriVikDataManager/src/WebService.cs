/*
 * REST clients for server resources, each with a base URL made of the configured server address
 * and a path. WebService takes the path as a string and offers CRUD calls that are generic per
 * method. WebService<T> derives the path from the model's route attribute, gets a cache service
 * from the Unity container and binds the CRUD calls to T. Both register JsonHandler for JSON
 * content types. Each call resolves against BaseUrl, using an ID or a sub-path as the resource.
 */
using System;
using RestSharp;
using AlriVik.DataManager.Handler;
using AlriVik.Common.Config;
using Unity;
using System.Reflection;
using AlriVik.Common.Attribute;
using System.Threading.Tasks;
using AlriVik.Infrastucture.Interface;

namespace AlriVik.DataManager
{
    public class WebService : IWebService
    {
        public RestClient Client { get; set; }
        /// <summary>
        /// The parameterless constructor leaves BaseUrl and Client unset, so Client must be
        /// assigned before any call.
        /// </summary>
        public Uri BaseUrl;

        public Uri RouteUrl;
        public IUnityContainer Container { get; protected set; }

        protected bool EnableCache { get; set; }

        public ICacheService CacheService { get; set; }

        public WebService()
        {
        }
        public WebService(string uri)
        : this()
        {
            // For example, with server setting S and uri "orders", this gives "S/orders".
            BaseUrl = new Uri($"{AppSet.Instance.Server.URl}/{uri}");
            Client = new RestClient(BaseUrl);
            Client.AddHandler(new JsonHandler(), "application/json", "text/json");
        }

        public virtual Task<T> InsertAsync<T>(T entity) where T : new()
        {
            var request = new RestRequest();
            request.AddJsonBody(entity);
            return Client.PostAsync<T>(request);
        }

        public virtual Task<T> UpdateAsync<T>(T entity) where T : new()
        {
            // The ID is read by name, whatever its key type (IModel<int>, IModel<string> ...).
            var id = typeof(T).GetProperty("ID")?.GetValue(entity);
            // A missing or null ID stops the call before any request is built, naming the type in
            // the exception.
            if (id == null) throw new MissingMemberException(typeof(T).Name);
            // The ID becomes the relative resource, so the PUT targets BaseUrl/ID with the entity
            // as its JSON body.
            var request = entity.CreatePutRequest(id.ToString());
            return Client.PutAsync<T>(request);
        }

        public virtual Task<T> DeleteAsync<T>(string id) where T : new()
        {
            // The id string is appended to BaseUrl as the resource, and the response body is read
            // as T.
            return Client.DeleteAsync<T>(new RestRequest(id));
        }

        public virtual Task<T> GetID<T>(object id) where T : new()
        {
            return Client.GetAsync<T>(new RestRequest(id.ToString()));
        }

        public virtual Task<T> GetAsync<T>() where T : new()
        {
            return Client.GetAsync<T>(new RestRequest());
        }

        public virtual Task<T> GetAsync<T>(string uri, object parameter = null) where T : new()
        {
            var request = new RestRequest(uri);
            if (parameter != null)
            {
                request.AddObject(parameter);
            }
            return Client.GetAsync<T>(request);
        }

        public virtual Task<T> GetAsyncabc<T>(string uri, object parameter = null) where T : new()
        {
            var request = new RestRequest(uri);
            if (parameter != null)
            {
                request.AddObject(parameter);
            }
            return Client.GetAsync<T>(request);
        }
    }

    public class WebService<T> : WebService, IWebService<T> where T : new()
    {
        public WebService(IUnityContainer Container) : this(Container, typeof(T)) { }
        /// <summary>
        /// A null ModelType skips URL setup. Otherwise the type must carry RouteAttribute, or an
        /// ArgumentNullException naming the type is thrown.
        /// </summary>
        public WebService(IUnityContainer Container, Type ModelType)
        {

            this.Container = Container;
            // ICacheService must be registered in the container; AddCache stores results through
            // this property.
            CacheService = Container.Resolve<ICacheService>();
            if (ModelType != null)
            {
                var route = ModelType.GetCustomAttribute<RouteAttribute>() ?? throw new ArgumentNullException(ModelType.Name);
                // Lowercasing first means "Controller" in any case is matched. For example,
                // "api/[controller]" for type Order gives "api/order".
                var url = route.Template
                    .ToLower()
                    .Replace("[", "")
                    .Replace("]", "")
                    .Replace("controller", ModelType.Name.ToLower())
                    .ToLower();
                BaseUrl = new Uri($"{AppSet.Instance.Server.URl}/{url}");
                Client = new RestClient(BaseUrl);
                Client.AddHandler(new JsonHandler(), "application/json", "text/json");
            }
        }

        public virtual Task<T> InsertAsync(T entity)
        {
            var request = new RestRequest();
            request.AddJsonBody(entity);
            return Client.PostAsync<T>(request);
        }

        public virtual Task<T> UpdateAsync(T entity)
        {
            // T must implement IModel<int>; otherwise the as-cast yields null and reading ID
            // throws.
            var id = (entity as IModel<int>).ID;
            var request = entity.CreatePutRequest(id.ToString());
            return Client.PutAsync<T>(request);
        }

        public virtual Task<T> DeleteAsync(string id)
        {
            return Client.DeleteAsync<T>(new RestRequest(id));
        }

        public virtual Task<T> GetID(object id)
        {
            return Client.GetAsync<T>(new RestRequest(id.ToString()));
        }

        public virtual Task<T> GetAsync()
        {
            // An empty request targets BaseUrl itself.
            return Client.GetAsync<T>(new RestRequest());
        }

        public virtual Task<T> GetAsync(string uri, object parameter = null)
        {
            var request = new RestRequest(uri);
            if (parameter != null)
            {
                request.AddObject(parameter);
            }
            return Client.GetAsync<T>(request);
        }
    }
}
