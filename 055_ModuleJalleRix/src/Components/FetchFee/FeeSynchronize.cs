/*
 * Shows a modal grid of fees to pick as sync targets for a named source, and returns whether Apply
 * closed it together with the checked rows. Every row starts checked, and buttons check or uncheck
 * all rows at once. Apply does nothing unless at least one row is checked. Close empties the row
 * list, so it returns no rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.EditForm;
using DevExpress.Xpf.Grid;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeSynchronize
    {
        public List<syncMap> Source { get; private set; }
        public GridControl grid = new GridControl();

        public FeeSynchronize(IEnumerable<ZALRIZA.AppBase.Model.WandH.Fee> soure)
        {
            this.grid.Columns.Add(new GridColumn() { FieldName = "check", Header = "选择", Width = 50, AllowEditing = DevExpress.Utils.DefaultBoolean.True });
            this.grid.Columns.Add(new GridColumn() { FieldName = "name", Header = "名称", Width = 150, AllowEditing = DevExpress.Utils.DefaultBoolean.False });
            this.grid.Columns.Add(new GridColumn() { FieldName = "radio", Header = "不同步费率值", Width = 150, AllowEditing = DevExpress.Utils.DefaultBoolean.True });
            this.grid.View = new TableView() { ShowCheckBoxSelectorColumn = true, AllowEditing = false, CheckBoxSelectorColumnWidth = 200, ShowGroupPanel = false };
            // Rows start with check and radio both true; radio is bound to the column headed
            // 不同步费率值.
            this.Source = soure.Select(m => new syncMap() { check = true, id = m.ID, name = m.Name, radio = true }).ToList();
            this.grid.ItemsSource = this.Source;
        }
        /// <summary>
        /// 显示对话框
        /// </summary>
        /// <returns>确定返回true，勾选项</returns>
        public static (bool issave, IEnumerable<syncMap> values) ShowDialog(IEnumerable<ZALRIZA.AppBase.Model.WandH.Fee> soure, string sourceName)
        {
            var fy = new FeeSynchronize(soure);
            // syncMap raises no change notifications, so the grid is refreshed by hand after the
            // bulk change.
            Action<bool> docheck = b =>
            {
                fy.Source.ForEach(m => m.check = b);
                fy.grid.RefreshData();
            };
            var editFrom = new EditPanel(fy.grid)
            {
                Caption = "将" + sourceName + "同步至(勾选)"
            };
            editFrom.CreateLCmd("全选", (dia) => docheck(true));
            editFrom.CreateLCmd("全不选", (dia) => docheck(false));

            // With nothing checked the dialog stays open; otherwise DialogResult is set before
            // closing.
            editFrom.CreateRCmd("应用", (dia) => { if (!fy.Source.Any(m => m.check)) return; editFrom.DialogResult = true; dia.Close(); });
            // Clearing the rows makes the returned set empty, and DialogResult stays unset.
            editFrom.CreateRCmd("关闭", (dia) => { fy.Source.Clear(); dia.Close(); });

			editFrom.ToForm(500, 400, ResizeMode.NoResize, WindowStartupLocation.CenterScreen).ShowDialog();
            // An unset DialogResult counts as false, so closing the window gives (false, no rows).
            return (editFrom.DialogResult ?? false, fy.Source.Any(m => m.check) ? fy.Source.Where(m => m.check) : Enumerable.Empty<syncMap>());
        }
        #region MyRegion
        /// <summary>
        /// One grid row per fee; id is the Fee.ID, and the lowercase names match the grid's
        /// FieldName bindings.
        /// </summary>
        public class syncMap
        {
            public bool check { get; set; }
            public bool radio { get; set; }
            public string id { get; set; }
            public string name { get; set; }
        }
        #endregion
    }
}
