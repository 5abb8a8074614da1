using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    /// <summary>
    /// 表格的增删改
    /// </summary>
    public class GridCRUD : CRUDBase
    {
        /// <summary>新行：数据类型的新实例</summary>
        protected virtual RollbackItem NewRow() => DataView.CreateItem();

        protected sealed override RollbackItem NewItem() => NewRow();
    }
}
