/*
 * Grid whose edit form opens as a dialog on double-click or Enter and posts edits immediately,
 * with rows bound to the DataSource property of its DataContext.
 */
using DevExpress.Xpf.Grid;

namespace AlriVik.Frame.Controls.GridTable
{
    /// <summary>
    /// 动态表格
    /// </summary>
    public class GridDynamic : GridControlBase
    {

        public GridDynamic()
        {
            this.IView.EditFormPostMode = EditFormPostMode.Immediate;
            this.IView.EditFormShowMode = EditFormShowMode.Dialog;
            this.IView.ShowEditFormOnDoubleClick = true;
            this.IView.ShowEditFormOnEnterKey = true;

            this.SetBinding(ItemsSourceProperty,
                  new System.Windows.Data.Binding("DataSource"));

        }
    }
}
