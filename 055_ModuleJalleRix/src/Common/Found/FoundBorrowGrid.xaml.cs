/*
 * Lets the user map each detail row of a borrowed foundation ration onto a material code, and
 * shows the mapped material beside it. Rows are UFoundationTreeRationDetailMap wrappers, and the
 * chosen code sits in DetailCodeMap. RationDetailMapDIC holds a static dictionary of mappings
 * keyed by UDetailCode. It is loaded from the project database on first use and written back
 * through Save. FoundBorrowGrid wires its handlers in the constructor but needs Init after its
 * DataContext is set, because the remove buttons, the lookup source and the unbound columns all
 * read the view model.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.LookUp;
using System.Windows.Controls;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Controls;
using AlriVik.Frame.GridTable;

namespace Module.JalleRix.Common.Found
{
    public class UFoundationTreeRationDetailMap
    {
        UFoundationTreeRationDetail _origin;
        /// <summary>
        /// Copies code, name and unit from the source row. DetailCodeMap starts null, so the cell
        /// counts as unmapped until a code is assigned.
        /// </summary>
        public UFoundationTreeRationDetailMap(UFoundationTreeRationDetail row)
        {
            _origin = row;
            this.UDetailCode = row.UDetailCode;
            this.Name = row.Name;
            this.Unit = row.Unit;
        }
        public string Name { get; set; }
        public string UDetailCode { get; set; }
        public string Unit { get; set; }
        public string DetailCodeMap { get; set; }
    }

    public class RationDetailMapDIC : System.Collections.Generic.Dictionary<string, string>
    {
        /// <summary>
        /// Runs once, before the first use of any static member, so RDMap is already filled from
        /// ProjectBase.Instance.DbProject when the grid first reads it.
        /// </summary>
        static RationDetailMapDIC()
        {
            Load(ProjectBase.Instance.DbProject);
        }
        public static RationDetailMapDIC RDMap { get; private set; }

        public static void Save(DbProject dbProject)
        {
            // Stores the current dictionary under the type name, which is the same key Load reads.
            dbProject.SaveConfig(RDMap, nameof(RationDetailMapDIC));
        }
        public static RationDetailMapDIC Load(DbProject dbProject)
        {
            // The null-coalescing fallback means RDMap holds an empty dictionary rather than null
            // when no config was stored.
            RDMap = dbProject.LoadConfig<RationDetailMapDIC>(nameof(RationDetailMapDIC)) ?? new RationDetailMapDIC();

            return RDMap;
        }
    }
    /// <summary>
    /// FoundBorrowGrid.xaml 的交互逻辑
    /// </summary>
    public partial class FoundBorrowGrid : UserControl
    {

        FoundBorrowGridViewModel contex;
        /// <summary>
        /// Looks the settings up again on each access, and yields null if the column's editor
        /// settings are not a ZYLookUpEditSettings.
        /// </summary>
        ZYLookUpEditSettings _lookEdit => (this._Grid.Columns["DetailCodeMap"]).EditSettings as ZYLookUpEditSettings;
        UFoundationTreeRationDetailMap focused => this._Grid.CurrentItem as UFoundationTreeRationDetailMap;
        public FoundBorrowGrid()
        {
            InitializeComponent();

            this._Grid.CustomUnboundColumnData += Grid_CustomUnboundColumnData;
            // When the lookup popup opens, its inner grid is narrowed to entries whose MMMSA
            // equals the current row's category from CommonUnit.GetRowMMMSA. The row's name is
            // pre-filled as the search text.
            this._lookEdit.EditorPopupOpened += (s, e) =>
            {
                if (s is LookUpEdit edit)
                {
                    var grid = edit.GetGridControl();
                    if (grid != null)
                    {
                        var rd = this._Grid.CurrentItem as UFoundationTreeRationDetailMap;
                        var mmmsa = CommonUnit.GetRowMMMSA(rd.UDetailCode);
                        grid.FilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse("MMMSA=" + ((int)mmmsa).ToString());
                        grid.View.SearchString = rd.Name;
                    }
                }

            };

            // Removing the row itself is left to the view model, and contex stays null until Init
            // runs.
            this._btnRemItem.ItemClick += (s, e) =>
            {
                if (this.focused == null)
                    return;

                contex.RemoveAction(focused);

            };

            this._btnRemMap.ItemClick += (s, e) =>
            {
                if (this.focused == null)
                    return;

                // Only the in-memory dictionary changes here, and persisting it needs
                // RationDetailMapDIC.Save. Clearing DetailCodeMap and refreshing lets the red
                // empty-cell format and the unbound mapped columns update.
                if (RationDetailMapDIC.RDMap.ContainsKey(focused.UDetailCode))
                {
                    RationDetailMapDIC.RDMap.Remove(focused.UDetailCode);
                }
                focused.DetailCodeMap = null;

                this._Grid.RefreshData();
            };

            this._btnRemMapAlls.ItemClick += (s, e) =>
            {
                // Does the same as removing one mapping, applied to every row in the view model's
                // FoundDetails.
                foreach (var item in contex.FoundDetails)
                {
                    if (RationDetailMapDIC.RDMap.ContainsKey(item.UDetailCode))
                    {
                        RationDetailMapDIC.RDMap.Remove(item.UDetailCode);
                    }
                    item.DetailCodeMap = null;
                }

                this._Grid.RefreshData();
            };


            // Colours only the DetailCodeMap cell red (ApplyToRow is false) while it is null or
            // empty, marking rows that still have no mapping.
            GridFormatCondition formatCond1 = new GridFormatCondition("没有替换项")
            {
                Expression = "IsNullOrEmpty([DetailCodeMap])",
                FieldName = "DetailCodeMap",
                Format = new DevExpress.Xpf.Core.ConditionalFormatting.Format()
                {
                    Background = System.Windows.Media.Brushes.Red
                },
                ApplyToRow = false,
                IsEnabled = true,
                ValueRule = DevExpress.Xpf.Core.ConditionalFormatting.ConditionRule.Expression
            };
            (this._Grid.View as ITableView).FormatConditions.Add(formatCond1);
        }


        public FoundBorrowGrid Init()
        {
            // Must run after DataContext is set to a FoundBorrowGridViewModel, because the lookup
            // list comes from its AllRcj.
            this.contex = this.DataContext as FoundBorrowGridViewModel;
            this._lookEdit.ItemsSource = contex.AllRcj;
            return this;
        }




        private void Grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // The event supplies a list source index, so it is turned into a row handle before the
            // row is fetched.
            var listindex = this._Grid.GetRowHandleByListIndex(e.ListSourceRowIndex);
            var row = this._Grid.GetRow(listindex) as UFoundationTreeRationDetailMap;
            // Resolves the mapped code to a material. With no match, the unbound cells keep their
            // empty value.
            var rcj = this.contex.query_rcj_masters(row.DetailCodeMap);

            if (rcj == null)
                return;

            // Only reads are served, so edits to NameMap, UnitMap or PriceMap are not written
            // anywhere.
            if (e.IsGetData)
                switch (e.Column.FieldName)
                {
                    case "NameMap":
                        e.Value = rcj.Name;
                        break;
                    case "UnitMap":
                        e.Value = rcj.Unit;
                        break;
                    case "PriceMap":
                        e.Value = rcj.Price;
                        break;
                }
        }
    }
}
