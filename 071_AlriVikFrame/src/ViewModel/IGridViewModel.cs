/*
 * Lets callers fetch a grid view model's data service untyped, as object.
 */
namespace AlriVik.Frame.ViewModel
{
    /// <summary>
    /// 表格视图模型，可取其数据服务
    /// </summary>
    public interface IGridViewModel
    {
        object GetDataService();
    }
}
