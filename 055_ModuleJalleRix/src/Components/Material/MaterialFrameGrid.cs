/*
 * Shows RcjMaterial rows in a DevExpress grid, plus formula-driven columns that are not fields of
 * the row type. ComponentInit wires the unbound-column handler and a cell-validation rule, sorts
 * by ID and adds icon formats. generate_MasterFormual_columns replaces the old formula columns
 * with new ones placed after Price. The unbound handler then reads and writes their values through
 * the project's MaterFormulaManage. The project database, toolbar and data source are all reached
 * through properties of the shared DataView.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;
using System.ComponentModel;
using DevExpress.Xpf.Grid;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture.Common;
using System.Windows;
using Module.JalleRix.Components.Universal.FlyoutConter;
using FlyoutFactor = Module.JalleRix.Components.Universal.FlyoutConter.FlyoutFactor;
using DevExpress.Xpf.Editors.Settings;

namespace Module.JalleRix.Components.Material
{
    /// <summary>
    /// 材料非规格综合信息框架视图基类
    /// </summary>
    public class MaterialFrameGrid : FrameGridViewModel<RcjMaterial>
    {
        /// <summary>
        /// 注册数据库
        /// </summary>
        public DbProject dbProject => DataView.DbBase as DbProject;

        public ToolBarMaterial _Bar => ToolBar as ToolBarMaterial;

        public MaterialFrameGrid(DbDataCore dataView) : base(dataView)
        {
        }

        public void BarStyle()
        {
            _Bar.BarStyle();
        }
        /// <summary>
        /// Built on first use and cached in _DataSource, so every caller shares one SourceGridView
        /// over DataView.DataBuffer.
        /// </summary>
        public override SourceCollection<object>.SourceView DataSource => _DataSource ?? (_DataSource = new SourceGridView(DataView.DataBuffer, this));
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);


            // The formula columns have an UnboundType and no backing property, so the grid asks
            // this handler for their values.
            GridControl.CustomUnboundColumnData += Grid_CustomUnboundColumnData;
            //公式相关的列更改的时候，将"是否主要材料"自动选中
            TableViewEx.ValidateCell += (s, e) =>
            {
                // Editing any formula-mapped column other than Price marks the focused material as
                // a main material. The inner check skips the assignment when the flag is already
                // true.
                if (e.Column.FieldName != "Price")  //除了单价
                {
                    if (dbProject.MaterFormulaManage
                                        .FormualMap.Select(m => m.Value.FieldName)
                                        .Contains(e.Column.FieldName))
                    {
                        if (FocusedValue.IsMainMaterial != true)
                        {
                            FocusedValue.IsMainMaterial = true;
                        }
                    }
                }
            };

            // Rows are sorted by ascending ID, and the refresh applies the sort to rows already
            // loaded.
            DataSource.SetItemSort<RcjMaterial>(m => m.ID, "ID", ListSortDirection.Ascending);
            DataSource.Refresh();
            //添加图标指示符
            GridControl.AddFormatIcon("Name", "主材", $"{nameof(RcjMaterial.IsMainMaterial)} = True");

            GridControl.AddFormatIcon("LimitPrice", "限", " LimitPrice !=0 ");

            //启用自定义的弹出菜单参数
            FlyoutFactor.UseFlyoutCoreRcjMaterial(this);
          
        }

        /// <summary>
        /// 动态绑定自定义列
        /// </summary>
        private void Grid_CustomUnboundColumnData(object sender, DevExpress.Xpf.Grid.GridColumnDataEventArgs e)
        {
            // The event gives a list-source index. It is turned into a row handle to fetch the
            // RollbackItem wrapping the RcjMaterial.
            int rowHandle = GridControl.GetRowHandleByListIndex(e.ListSourceRowIndex);
            RollbackItem item = GridControl.GetRow(rowHandle) as RollbackItem;
            if (e.IsGetData)
            {
                object r = dbProject.MaterFormulaManage.GetOrAddDynamicFiledValue(item.ItemValue<RcjMaterial>(), e.Column.FieldName);
                e.Value = r;
            }
            if (e.IsSetData)
            {
                // The edited value is cast straight to decimal, matching the Decimal unbound type
                // of these columns.
                dbProject.MaterFormulaManage.SetOrAddDynamicFiledValue(item.ItemValue<RcjMaterial>(), e.Column.FieldName, (decimal)e.Value);

            }
        }

        public void generate_MasterFormual_columns()
        {
            //删除存在的动态列
            foreach (var item in dbProject.MaterFormulaManage.query_RcjMaterialMasterFormual_exclude_price)
            {
                // Columns from the previous formula set are removed by field name before new ones
                // are added, so regenerating does not duplicate them.
                var col = GridControl.Columns
                     .FirstOrDefault(mm => mm.FieldName == item.FieldName);
                if (col != null)
                {
                    GridControl.Columns.Remove(col);
                }
            }

            //生成新的动态列
            var r = dbProject.MaterFormulaManage.GetUseFormulaItems(dbProject.MaterFormulaManage.Source, dbProject.PConfig.MaterialMasterCalculateFormula)
                .Values.Where(m => m.FieldName != "Price").Select(m => m).Select(m =>
                {
                    // Items that use a formula get a ∅ prefix in the header and are read-only. The
                    // others are spin editors the user types into.
                    var col = new GridColumn()
                    {
                        FieldName = m.FieldName,
                        UnboundType = DevExpress.Data.UnboundColumnType.Decimal,
                        EditSettings = FieldAttributeExtesions.NewSpinEditSetting,
                        Visible = m.Visible,
                        Header = m.UseFormula ? "∅" + m.Name : m.Name,
                        AllowEditing = m.UseFormula ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.True //使用公式的列不允许编辑
                    };
                    return col;
                });

            // New columns start right after Price. With Price at visible index 4 and three formula
            // items, they get indices 5, 6 and 7.
            var Start = GridControl.Columns.FirstOrDefault(mm => mm.FieldName == "Price").VisibleIndex + 1;
            for (int i = 0; i < r.Count(); i++)
            {
                var col = r.ElementAt(i);
                col.VisibleIndex = Start + i;
                GridControl.Columns.Add(col);
            }
        }

        /// <summary>
        /// 设置数据为空时的提示文字
        /// </summary>
        public void SetIndicatorMessage()
        {
            // 添加数据为空时，候选的提示
            IndicatorMessage = $"没有在 [{EnumUtil.GetEnumDescription(_Bar.MaterialFilter)}] 中 " +
                 $"{(_Bar.FilterUsed ? "找到用到的" : "的")}材料，您可以调整工具条中的过滤设置！";
        }



    }

}
