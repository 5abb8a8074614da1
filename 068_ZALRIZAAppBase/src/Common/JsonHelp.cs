using Newtonsoft.Json;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 对象与json文本互转；空文本得到默认值
    /// </summary>
    public static class JsonHelp
    {
        public static T Convert<T>(string json)
        {
            return string.IsNullOrEmpty(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
        }

        public static string Convert(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }
    }
}
