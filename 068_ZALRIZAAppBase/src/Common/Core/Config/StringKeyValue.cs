/*
 * Two simple holders, one with an integer key and one with a string key, used for the selection
 * lists MetadataManager builds.
 */
namespace ZALRIZA.AppBase.Common.Core.Config
{
    public class IntKeyValue
    {
        public int Key { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }
    public class StringKeyValue
    {
        public string Key { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
    }
}
