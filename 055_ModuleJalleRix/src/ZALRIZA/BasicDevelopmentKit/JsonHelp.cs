using Newtonsoft.Json;

namespace ZALRIZA.BasicDevelopmentKit
{
    /// <summary>
    /// JSON 文本
    /// </summary>
    public static class JsonHelp
    {
        /// <summary>对象的 JSON 文本</summary>
        public static string Convert(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
