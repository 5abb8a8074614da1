/*
 * Grid CRUD component. New rows come from the data view's CreateItem, and moving the focused row
 * goes through one GridIODRSort created on first use.
 */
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

        /// <summary>
        /// Sealed, so subclasses change new rows by overriding NewRow.
        /// </summary>
        protected sealed override RollbackItem NewItem() => NewRow();

        private GridIODRSort _gridIODRSort;
        /// <summary>焦点行的上移、下移</summary>
        public GridIODRSort GridIODRSort => _gridIODRSort ?? (_gridIODRSort = new GridIODRSort(Frame));

        /// <summary>将焦点行上移一位</summary>
        public void OdrdeUp() => GridIODRSort.Move(-1);

        /// <summary>将焦点行下移一位</summary>
        public void OdrdeDown() => GridIODRSort.Move(1);
    }
}
