/*
 * Wraps one data row; ItemValue returns that row as a requested type.
 */
namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 包装一条数据的行视图模型
    /// </summary>
    public interface IItemViewModel
    {
        object Value { get; set; }
        T ItemValue<T>();
    }
}
