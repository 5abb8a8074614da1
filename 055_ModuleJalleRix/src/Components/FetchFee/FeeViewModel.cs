/*
 * Drives an editable fee grid whose columns are built at runtime. The grid template's columns are
 * combined with one unbound decimal column per FeeTemplateMid entry, ordered by ODR and inserted
 * from position 2. Each unbound cell reads the Ratio of the FeeItem whose Fee_ID matches the row's
 * Fee and whose FreeBase equals the column's field code, and shows 0 when there is none. Edits to
 * those columns are recorded in _CurrentEdit by both the cell validation handler and the unbound
 * set-data path. ComponentInit rebuilds the data and columns through Generate, wires the grid
 * events, then loads the project config and template deployments.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Grid;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.DbCore;
using DevExpress.Xpf.Editors.Settings;
using AlriVik.Frame.Common;
using AlriVik.Infrastucture.Common;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase.Common.Calculate;
using System.Collections.Concurrent;
using System.Linq.Expressions;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeViewModel : FrameGridViewModel<Fee>
    {
        /// <summary>
        /// Backing field; assigning it directly skips the TemDeployOptions refresh that the
        /// property setter performs.
        /// </summary>
        public FeeTemDeploy _TemDeployMaster;
        public DbProject dbProject => DataView.DbBase as DbProject;


        private GridDataCore<Fee> _DataCore => this.GetComponent<GridDataCore<Fee>>();
        public ProjectConfig PConfig { get; set; }
        public ProjectInfo PInfo { get; set; }

        /// <summary>
        /// 记录当前编辑
        /// </summary>
        public CurrentEdit _CurrentEdit { get; private set; }
        public FeeTemDeploy TemDeployMaster { get => _TemDeployMaster; 
            set
            {
                this.SetProperty(ref _TemDeployMaster, value);
                // The value must be non-null because value.ID is read to filter deployments by
                // FAC_Template_Type.
                TemDeployOptions = DbFactorSetting
                    .Instance
                    .FeeTemDeploy
                    .Where(m => m.FAC_Template_Type == value.ID)
                    .ToList();

            } 
        }

        /// <summary>
        /// 此字段是否为费率配置 
        /// </summary>
        /// <param name="fieldCode"></param>
        /// <param name="ftm"></param>
        /// <returns></returns>
        public bool FiledInFeeTemplateMid(string fieldCode, out FeeTemplateMid ftm)
        {
            // Cleared first so the out value is null on the early false return.
            ftm = null;
            if (string.IsNullOrEmpty(fieldCode))
            {
                return false;
            }
            // If several entries share the DIC_Code, the first one in the cache wins.
            ftm = DataView.dbCache.Items<FeeTemplateMid>()
                .FirstOrDefault(m => m.DIC_Code == fieldCode);
            return ftm!=null;
        }
        public List<FeeTemDeploy> TemDeployOptions { get; set; }
        public FeeViewModel(DbDataCore dataView) : base(dataView)
        {
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            Generate();
            this.GridControl.CustomUnboundColumnData += Grid_CustomUnboundColumnData;
            this.TableViewEx.ValidateCell += (s, e) => {
                // The cast requires a boxed decimal cell value. A non-template column sets
                // _CurrentEdit to null, so each validated cell replaces the last recorded edit,
                // and OldValue stays unset here.
                this._CurrentEdit = FiledInFeeTemplateMid(e.Column.FieldName, out var ftm) ?
                           new CurrentEdit() { FieldName = e.Column.FieldName, NewValue = (decimal)e.Value } : null;
            };

            PConfig = dbProject.PConfig;
            PInfo = dbProject.PInfo;
            // First throws if no deployment has the configured ID. Setting the property already
            // fills TemDeployOptions, and the next statement rebuilds the same list.
            TemDeployMaster = DbFactorSetting.Instance.FeeTemDeploy.First(m => m.ID == PConfig.TemDeployMaster);

            TemDeployOptions =DbFactorSetting
                .Instance.FeeTemDeploy.Where(m=>m.FAC_Template_Type==TemDeployMaster.ID).ToList();
        }

        private void Grid_CustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
        {
            // The list index is converted to a row handle so GetRow returns the RollbackItem that
            // wraps the Fee.
            int rH = GridControl.GetRowHandleByListIndex(e.ListSourceRowIndex);
            var fee = ((RollbackItem)GridControl.GetRow(rH)).Value as Fee;
            var rate_dic = DataView.dbCache.Items<FeeTemplateMid>()
                .FirstOrDefault(m => m.DIC_Code == e.Column.FieldName);
            if (rate_dic is null)//不需要取费
                return;
            // long.Parse requires a numeric field code; for example, code "12" matches a FeeItem
            // with FreeBase 12.
            var feeItem = DataView.dbCache.Items<FeeItem>()
                    .FirstOrDefault(m => m.Fee_ID == fee.ID && m.FreeBase == long.Parse(rate_dic.DIC_Code));

            if (e.IsGetData)
            {
                // A Fee without a matching FeeItem shows 0 instead of an empty cell.
                e.Value = feeItem?.Ratio ?? 0;
            }
            if (e.IsSetData)
            {
                // Unlike ValidateCell, this also records OldValue from the current FeeItem ratio;
                // the new value is not written back here.
                _CurrentEdit = FiledInFeeTemplateMid(e.Column.FieldName, out var ftm) ?
                            new CurrentEdit() { FieldName = e.Column.FieldName, NewValue = (decimal)e.Value, OldValue = feeItem?.Ratio ?? 0 } : null;
                Console.WriteLine(e.Value);
            }
        }

        void _bind_FeeTypeCmb()
        {
            // Must run after the columns are rebuilt, because it indexes Columns["Type"].
            ComboBoxEditSettings editSet = typeof(Fee).GetProperty("Type").GetCustomAttribute<MetaFieldObjectPropertieAttribute>()
                .ToComboBoxEditSettings(Container);

            (GridControl.Columns["Type"]).EditSettings = editSet;
        }

        public void Generate_Grid_Control()
        {
            this.LoadGridColumns();
            // The first two columns are left as they are. Every later column gets width 90,
            // filtering, the multiline header and a green data bar condition.
            this.GridControl.Columns.Skip(2).ToList().ForEach(c =>
            {
                c.FixedWidth = false;
                c.Width = 90;
                c.AllowColumnFiltering = DevExpress.Utils.DefaultBoolean.True;
                c.HeaderTemplate = XmlUtil.ResourceDictionaryFromUri<DataTemplate>(@"/ZALRIZA.App;component/Themes/Common.xaml", "MultilineHeaderTemplate");
                var format = new DataBarFormatCondition() { FieldName = c.FieldName, PredefinedFormatName = "GreenSolidDataBar" };
                GridControl.IView.FormatConditions.Add(format);
            });
        }

        /// <summary>
        /// 加载Grid表格
        /// </summary>
        IEnumerable<GridColumn> LoadGridColumns()
        {
            #region  Grid配置表格
            string xaml_gridcontrol = ModelTemplate.GetTemplate(typeof(Fee)).Grid;
            // The template grid only supplies column definitions; clearing it detaches them before
            // they are added to GridControl.
            GridControl grid_config = XmlUtil.Deserialize<GridControl>(xaml_gridcontrol);
            var col_new = grid_config.Columns.ToList();
            grid_config.Columns.Clear();
            #endregion

            #region 取费基数表格
            this.GridControl.Columns.Clear();
            // Joins the distinct FeeItem names for a code with "_", so the names A, B, A give
            // "A_B". The match uses FreeBase.ToString(), so a code written as "012" matches
            // nothing.
            Func<string, string> getUnionName = (dic) =>
                {
                    IEnumerable<string> names = this.dbCache.Items<FeeItem>()
                    .Where(m => m.FreeBase.ToString() == dic)
                    .Select(m => m.Name);
                    return string.Join("_", names.Distinct().ToArray());

                };
            var feeCols = DataView.dbCache.Items<FeeTemplateMid>()
                .OrderBy(m => m.ODR)
                .Select(f =>
                {
                    GridColumn col = new GridColumn
                    {
                        FieldName = f.DIC_Code,
                        Header = getUnionName(f.DIC_Code),
                        UnboundType = DevExpress.Data.UnboundColumnType.Decimal,
                        EditSettings = FieldAttributeExtesions.NewSpinEditSetting,
                        Visible = f.ShowColumn,
                    };
                    return col;
                }).ToList();
            #endregion

            #region 加入Grid中
            // The template must have at least two columns, or Insert throws. Template columns 0
            // and 1 stay first, the fee columns follow, then the rest of the template.
            int index = 2;
            feeCols.ForEach(m => { col_new.Insert(index, m); index++; });
            var set = col_new.ToList();

            set.ForEach(m =>
            {

                // Makes the display order equal to the position in the combined list.
                m.VisibleIndex = col_new.IndexOf(m);
                this.GridControl.Columns.Add(m); ;

            });
            #endregion

            return feeCols;
        }

        public void Revert()
        {
            // The revert runs only after the user confirms, and uses the configured deployment and
            // template IDs.
            Messagebox.MessageYesAction("将取消所有修改并恢复为初始取费数据，确认恢复吗？", () =>
            {
                dbProject.FeeTemplateManager.Revert(dbProject.PConfig.TemDeployMaster, dbProject.PConfig.FACTemplateID);
            });
        }

        public void Generate()
        {
            // BeginInit and EndInit bracket the whole reload.
            GridControl.BeginInit();
            DataView.Am.Clear();
            // The buffer is emptied and refilled with every cached Fee before the columns are
            // built.
            _DataCore.DataBuffer.Clear();
            _DataCore.LoadBuffer(DataView.dbCache.Items<Fee>());
            Generate_Grid_Control();
            _bind_FeeTypeCmb();
            // Recalculation runs after the data and columns are in place.
            CalOnce.CalculatesAll();
            GridControl.EndInit();
        }
    }
}
