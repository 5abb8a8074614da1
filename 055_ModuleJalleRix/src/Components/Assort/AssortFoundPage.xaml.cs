/*
 * Shows a read-only tree of assortment categories next to a grid of assortments and a grid of
 * their details, all filled from VModal.DbFoundAdv. Selecting a tree node narrows the assortment
 * grid to that node's items and selects the first one. That selection in turn loads its details,
 * and a double-click on an assortment row passes the chosen data to the view model.
 */
namespace Module.JalleRix.Components.Assort
{
    using System.Windows.Controls;
    using ZALRIZA.AppBase.Model.FoundAdv;
    using AlriVik.Frame.Controls;
    using System.Linq;

    /// <summary>
    /// Interaction logic for AssortFoundPage.xaml
    /// </summary>
    public partial class AssortFoundPage : UserControl
    {
        /// <summary>
        /// Null until the DataContext is an AssortFoundPageViewModel, and the handlers below use it
        /// without a check.
        /// </summary>
        public AssortFoundPageViewModel VModal
        {
            get
            {
                return DataContext as AssortFoundPageViewModel;
            }
        }

        public AssortFoundPage()
        {
            InitializeComponent();

            // The tree builds its hierarchy by matching each row's PID to another row's ID.
            TreeViewEx Tview = TreeUAssort.View as TreeViewEx;
            Tview.KeyFieldName = nameof(UAssortTree.ID);
            Tview.ParentFieldName = nameof(UAssortTree.PID);
            Tview.AutoExpandAllNodes = true;
            Tview.AllowEditing = false;

            (this.GridUAssort.View as TableViewEx).AllowEditing = false;
            (this.GridUAssortDetail.View as TableViewEx).AllowEditing = false;

            this.TreeUAssort.SelectedItemChanged += (s, e) =>
            {
                var _Item = TreeUAssort.SelectedItem as UAssortTree;
                if (_Item == null)
                {
                    return;
                }
                VModal.UAssortSource = VModal.DbFoundAdv.UAssort.Where(m => m.FAssortTreeID == _Item.ID).ToList();
                // Setting the grid's SelectedItem fires the grid handler below, which loads that
                // item's details.
                if (VModal.UAssortSource.Count > 0)
                {
                    this.GridUAssort.SelectedItem = VModal.UAssortSource[0];
                }
                else
                {
                    // With no match, the detail grid is cleared and the assortment grid falls back
                    // to every assortment.
                    VModal.UAssortDetailSource = null;
                    VModal.UAssortSource = VModal.DbFoundAdv.UAssort.ToList();
                }
            };

            this.GridUAssort.SelectedItemChanged += (s, e) =>
            {
                var _Item = GridUAssort.SelectedItem as UAssort;
                if (_Item == null)
                {
                    return;
                }
                // Details are attached to the item, sorted by UDetailCode, before the joined
                // detail rows are built from it.
                _Item.UAssortDetail = VModal.DbFoundAdv.UAssortDetail.Where(m => m.FAssortUCode == _Item.UCode).OrderBy(m=>m.UDetailCode).ToList();

                VModal.UAssortDetailSource = VModal.DbFoundAdv.JoinUAssortDetail(_Item).ToList();
            };

            this.GridUAssort.ViewTable.RowDoubleClick += (s, e) =>
            {
                VModal.DoDoubleClick(s, VModal.GetChroseData());
            };
        }
    }
}
