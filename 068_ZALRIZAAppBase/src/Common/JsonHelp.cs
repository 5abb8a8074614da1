/*
 * Converts objects to and from JSON with Json.NET through one shared settings object. Its resolver
 * leaves read-only properties such as Default out of the output. Null or empty text gives
 * default(T) without calling the parser.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 对象与json文本互转；空文本得到默认值。只写出可写的属性（只读的如 Default 每次新建对象，不存）
    /// </summary>
    public static class JsonHelp
    {
        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ContractResolver = new WritableResolver() };

        public static T Convert<T>(string json)
        {
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json, Settings);
        }

        public static string Convert(object obj)
        {
            return JsonConvert.SerializeObject(obj, Settings);
        }

        private class WritableResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                // The property stays in the contract but is never written out, so computed values
                // are not stored.
                if (!property.Writable) property.ShouldSerialize = o => false;
                return property;
            }
        }
    }
}
