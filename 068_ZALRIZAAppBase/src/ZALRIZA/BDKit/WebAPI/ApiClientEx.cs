/*
 * Calls server endpoints through an ApiClient and reads JSON replies. Get turns the public
 * properties of a parameter object into an escaped query string, and Post sends the body
 * serialized as UTF-8 JSON. Both pass the response to Read, which throws on a non-success status
 * and deserializes the text into T.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace ZALRIZA.BDKit.WebAPI
{
    /// <summary>
    /// 接口调用：参数对象的属性作为查询串，请求与结果为json
    /// </summary>
    public static class ApiClientEx
    {
        public static async Task<T> Get<T>(ApiClient api, object parameter, string path)
        {
            // The parameter new { id = 5, name = "a b" } gives "?id=5&name=a%20b"; a null property
            // value becomes an empty value.
            var query = parameter == null ? "" : "?" + string.Join("&", parameter.GetType().GetProperties()
                .Select(p => Uri.EscapeDataString(p.Name) + "=" + Uri.EscapeDataString(p.GetValue(parameter)?.ToString() ?? "")));
            var response = await api.Http.GetAsync(api.Uri(path) + query).ConfigureAwait(false);
            return await Read<T>(response).ConfigureAwait(false);
        }

        public static async Task<T> Post<T>(ApiClient api, object body, string path)
        {
            var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
            var response = await api.Http.PostAsync(api.Uri(path), content).ConfigureAwait(false);
            return await Read<T>(response).ConfigureAwait(false);
        }

        private static async Task<T> Read<T>(HttpResponseMessage response)
        {
            response.EnsureSuccessStatusCode();
            var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            // An empty body yields default(T) rather than a deserialization error.
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }
    }
}
