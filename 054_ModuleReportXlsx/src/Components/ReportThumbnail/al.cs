/*
 * Wraps one value of any type, fixed at construction and only read afterwards.
 */
namespace Module.ReportXlsx.Components.ReportThumbnail
{
    /// <summary>
    /// 请求参数：一个查询值（随请求以其属性发送）
    /// </summary>
    public class al<T>
    {
        public al(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
