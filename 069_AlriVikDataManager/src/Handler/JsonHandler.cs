/*
 * A RestSharp serializer and deserializer built on Newtonsoft.Json. Both directions share one
 * settings object, which ignores reference loops by default and can be changed through the
 * constructor callback.
 */
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;
using System;

namespace AlriVik.DataManager.Handler
{
    public class JsonHandler : IDeserializer, ISerializer
    {

        /// <summary>
        /// Passing null keeps the default settings, because the callback is only invoked when
        /// present.
        /// </summary>
        public JsonHandler() : this(null) { }
        public JsonSerializerSettings Settings { get; set; }

        public string RootElement { set; get; }

        public string Namespace { set; get; }

        public string DateFormat { set; get; }

        public string ContentType { get; set; } = "application/json";

        public JsonHandler(Action<JsonSerializerSettings> action)
        {
            Settings = new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            };
            action?.Invoke(Settings);
        }

        public T Deserialize<T>(IRestResponse response)
        {
            var statusCode = response.StatusCode;

            // The body is parsed with the same settings that Serialize uses.
            return JsonConvert.DeserializeObject<T>(response.Content, Settings);
        }

        public string Serialize(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }
    }
}
