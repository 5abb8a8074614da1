/*
 * Grid that, when constructed, attaches a tabbed detail section to each row. One tab holds a
 * nested grid bound to the row's Orders property with its group panel hidden, and the other shows
 * the EmployeeNotes template.
 */
using DevExpress.Xpf.Grid;
using System.Windows;

namespace AlriVik.Frame.Controls.GridTable
{
    /// <summary>
    /// 主从数据
    /// </summary>
    public class GridMasterDetail : GridControlBase
    {

        public GridMasterDetail()
        {
            this.AddDetailsToGrid(this);

        }

        #region Data Details

        void AddDetailsToGrid(GridControl grid)
        {

            DataControlDetailDescriptor orders = new DataControlDetailDescriptor();
            orders.ItemsSourcePath = "Orders";

            GridControl detail = new GridControl();
            orders.DataControl = detail;
            detail.View.DetailHeaderContent = "Orders";
            ((TableView)detail.View).ShowGroupPanel = false;


            ContentDetailDescriptor notes = new ContentDetailDescriptor();
            // FindResource runs in the constructor, before the grid has a parent, so the template
            // must come from the control's own or application resources; WPF throws if it is not
            // found.
            notes.ContentTemplate = (DataTemplate)FindResource("EmployeeNotes");
            notes.HeaderContent = "Notes";

            TabViewDetailDescriptor details = new TabViewDetailDescriptor();
            details.DetailDescriptors.Add(orders);
            details.DetailDescriptors.Add(notes);
            grid.DetailDescriptor = details;
        }
        #endregion
    }
}
