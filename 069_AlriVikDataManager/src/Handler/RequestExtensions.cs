/*
 * Helpers that build and run RestSharp requests. Request factories put input in the query for GET
 * and in a JSON body otherwise. Executors force the HTTP verb, a result reader parses response
 * content with Newtonsoft.Json, and a resolver fills a resource template from an object's
 * properties.
 */
using System;
using System.Threading.Tasks;
using RestSharp;
using Newtonsoft.Json;
using AlriVik.Common.Attribute;
using System.Reflection;

namespace AlriVik.DataManager.Handler {
    public static class RequestExtensions{

        public static RestRequest CreateRequest(string resource = null, Method method = Method.GET, object input = null)
        {
            var request = new RestRequest(resource, method)
            {
                JsonSerializer = new JsonHandler()
            };
            if (input != null)
            {
                // For GET, AddObject turns the input's public properties into request parameters;
                // any other verb sends the input as a JSON body through the JsonHandler set above.
                if (method == Method.GET)
                {
                    request.AddObject(input);

                }
                else {
                    request.AddJsonBody(input);
                }
            }

            return request;
        }
        public static RestRequest CreateRequest(this object input, string resource = null, Method method = Method.GET)
        {
            return CreateRequest(resource, method, input);
        }

        public static RestRequest CreatePutRequest(this object input, string resource = null)
        {
            return CreateRequest(resource, Method.PUT, input);
        }

        public static RestRequest CreatePostRequest(this object input, string resource = null)
        {
            return CreateRequest(resource, Method.POST, input);
        }

        /// <summary>
        /// The method is overwritten before sending, so a request built as GET or POST goes out as
        /// PUT.
        /// </summary>
        public static async Task<IRestResponse> PutAsync(this RestRequest restRequest, RestClient restClient)
        {
            restRequest.Method = Method.PUT;
            return await restClient.ExecuteTaskAsync(restRequest);
        }

        public static async Task<IRestResponse> DeleteAsync(this RestRequest restRequest, RestClient restClient)
        {
            restRequest.Method = Method.DELETE;
            return await restClient.ExecuteTaskAsync(restRequest);
        }
        /// <summary>
        /// Starts from an empty GET request with no resource, lets the callback configure it, then
        /// runs it against the client's base URL.
        /// </summary>
        public static async Task<IRestResponse> ExcuteAsync(this RestClient restClient, Action<RestRequest> request = null)
        {
            var restRequest = CreateRequest();
            request?.Invoke(restRequest);
            return await restClient.ExecuteTaskAsync(restRequest);
        }
        public static async Task<R> ExcuteWithResultAsync<R>(this RestRequest restRequest, RestClient restClient, Action<IRestResponse> responseHandler = null)
        {
            var response = await restClient.ExecuteTaskAsync(restRequest);
            responseHandler?.Invoke(response);
            return await GetResultAsync<R>(response);
        }
        public static async Task<R> GetResultAsync<R>(this IRestResponse response)
        {

            // Runs on a thread-pool task and uses default Newtonsoft settings, not the JsonHandler
            // settings.
            return await Task.Run(() =>
                 {
                     return JsonConvert.DeserializeObject<R>(response.Content);
                 });
        }

        public static string ObjToResource(this RestClient restClient, object o)
        {
            var type = o.GetType();

            var resource = o.GetType().GetCustomAttribute<RestResourceAttribute>()?.Resouce;
            // Substitution happens only for a non-empty template containing a brace; a type
            // without the attribute yields null.
            if (!string.IsNullOrEmpty(resource) && resource.Contains("{"))
            {
                var props = type.GetProperties();
                foreach (var prop in props)
                {
                    // For example, template "orders/{ID}" with ID = 7 gives "orders/7"; a null
                    // property value removes its placeholder.
                    resource = resource.Replace("{" + prop.Name + "}", prop.GetValue(o)?.ToString());
                }
            }

            return resource;
        }

    }
}
