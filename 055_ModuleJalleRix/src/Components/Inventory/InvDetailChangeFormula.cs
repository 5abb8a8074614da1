/*
 * Adds an editable "量计算式" column to the inventory tree grid that shows each row's change formula
 * with referenced item ids swapped for their key codes, and turns typed key codes back into ids
 * when the value is stored. getValue produces the display text and setValue the stored text. The
 * unbound-column handler, the cell check and the dialog all go through this pair. The cell check
 * and the dialog's apply step both validate on a cloned row before anything is kept. The dialog
 * lists the focused row's siblings so that their key codes can be inserted by double click.
 */
using AlriVik.Infrastucture.Utility;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using Module.JalleRix.Common;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ZALRIZA.Undo;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using InvDetail = ZALRIZA.AppBase.Model.WandH.InvDetail;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 构件编辑结果地方
    /// </summary>
    public class InvDetailChangeFormula
    {
        /// <summary>
        /// Owning frame. Every property below reads through it, so it must be set before the column
        /// or the handlers are used.
        /// </summary>
        FrameTreeInvDetail InvFrame;


        #region utils

        #region 变量
        protected DbProject dbProject => InvFrame.dbProject;
        protected ZALRIZA.AppBase.Common.Cache.DbCache dbCache => dbProject.dbCache;
        protected Unity.IUnityContainer Container => InvFrame.Container;
        private InvDetail FocusedRow => InvFrame.FocusedValue;
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="frameTree"></param>
        public InvDetailChangeFormula(FrameTreeInvDetail frameTree)
        {
            // Stored first because column creation and both handlers reach the grid and the cache
            // through InvFrame.
            InvFrame = frameTree;
            Generate_FormualField_columns();
            InvFrame.TreeViewEx.ValidateCell += CheckFormual;
            InvFrame.TreeViewEx.CustomUnboundColumnData += ViewTree_CustomUnboundColumnData;
        }
        /// <summary>
        /// 计算式合法检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckFormual(object sender, TreeListCellValidationEventArgs e)
        {
            // Only the formula column is checked, and a null value is accepted without any check.
            if (e.Column.FieldName == "FormulaColumn" && e.Value != null)
            {
                var tg = e.Row as RollbackItem;
                // Validation runs on a clone because setValue writes the formula into the item it
                // is given; the grid row stays unchanged if the value is rejected.
                var inv = (tg?.ItemValue<InvDetail>()).Clone<InvDetail>();
                // The raw text is set first so that HasA is judged on what was typed. Without
                // references no further check is made and the cell stays valid.
                inv.ChangeFormula = e.Value.ToString();
                if (inv.HasA)
                {
                    inv.ChangeFormula = setValue(inv, e.Value.ToString());
                    var superFormula = InvDetailClaExpress.CreateSuperFormula(inv);
                    InvDetailClaExpress.CheckFormula(inv, dbCache, superFormula);
                    // Error carries the message from building and checking the formula, and an
                    // empty message marks the cell valid.
                    e.SetError(superFormula.Error);
                    e.IsValid = string.IsNullOrEmpty(superFormula.Error);
                }

            }
        }
        /// <summary>
        /// 变更公式列
        /// </summary>
        private void Generate_FormualField_columns()
        {
            ButtonEditSettings buttonEditSet = new ButtonEditSettings();
            // Unbound string column, so its values come only from ViewTree_CustomUnboundColumnData
            // rather than from a property of the row.
            var gridColumn = new GridColumn()
            {
                FieldName = "FormulaColumn",
                UnboundType = DevExpress.Data.UnboundColumnType.String,
                EditSettings = buttonEditSet,
                Header = "量计算式",
                VisibleIndex = 3
            };
            InvFrame.GridControl.Columns.Add(gridColumn);
            // The button opens the formula dialog, which works on the frame's focused row.
            buttonEditSet.DefaultButtonClick += (s, e) => { OpenChangeFormula(); };
        }

        /// <summary>
        /// 处理表中变更公式数据显示和编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ViewTree_CustomUnboundColumnData(object sender, TreeListUnboundColumnDataEventArgs e)
        {
            var tg = (e.Node.Content as RollbackItem);
            InvDetail inv = tg?.ItemValue<InvDetail>();
            if (e.IsGetData)
            {
                // Display text, with ids replaced by key codes.
                e.Value = getValue(inv);
            }
            if (e.IsSetData)
            {
                // A cleared cell (null) is stored as "*1", passed through setValue like any typed
                // text.
                inv.ChangeFormula = setValue(inv, (e.Value?.ToString() ?? "*1").ToString());
            }
        }

        /// <summary>
        /// 获取变量
        /// </summary>
        /// <param name="inv"></param>
        /// <returns></returns>
        private string getValue(InvDetail inv)
        {
            // A null formula is returned as null.
            if (inv.ChangeFormula != null)
            {
                IEnumerable<string> _ids = InvDetailClaExpress.GetIds(inv.ChangeFormula);
                string _str = inv.ChangeFormula;
                foreach (var id in _ids)
                {
                    // NoA(id) gives the cache key for the id. If no item is found, kc is null, and
                    // string.Replace with null deletes the id from the displayed text.
                    var kc = dbCache.Item<InvDetail>(InvDetailClaExpress.NoA(id))?.KeyCode;
                    _str = _str.Replace(id, kc);
                }
                return _str;
            }
            else
                return inv.ChangeFormula;
        }

        /// <summary>
        /// 缓存替换
        /// </summary>
        /// <param name="value"></param>
        private string setValue(InvDetail inv, string value)
        {
            // Codes are looked up in lower case; a code missing from KeyCodeMap is left as typed,
            // so the formula check reports it as a missing reference. When references are present,
            // the item's formula is also set directly, not only returned.
            if (InvDetailClaExpress.StrHasA(value))
            {
                // Each id found in the typed text is swapped for UseA of the matching item's ID,
                // the reverse of getValue.
                var lstvalues = InvDetailClaExpress.GetIds(value);
                string t = value;
                foreach (var m in lstvalues)
                {
                    var gid = m.ToLower();
                    if (InvDetailClaExpress.KeyCodeMap.TryGetValue(gid, out var referencedItem))
                        t = t.SafeReplace(m, InvDetailClaExpress.UseA(referencedItem.ID));
                }
                inv.ChangeFormula = t;
                return t;
            }
            else
                return value;
        }

        /// <summary>
        /// 打开公式编辑
        /// </summary>
        public void OpenChangeFormula()
        {
            #region 创建窗口
            // Expression editor page and its view model, built through the container.
            var _vmForm = Container.Factor<PageViewModelFactory, ExpressionEditorPageViewModel>(a => {
                a.Register<ExpressionEditorPage, ExpressionEditorPageViewModel>();
                a.Combin();
            });

            // After "sum(:)" is inserted, the caret moves two characters left. Counted from the
            // end of the inserted text, that puts it between "(" and ":".
            Action<string, TextEdit> symb = (str, te) =>
            {
                if (str == "sum(:)") te.SelectionStart -= 2;
            };
            using (var _vmTree = Container.Factor<GridViewModelFactory, TreeViewModel<InvDetail>>(a => a.Combin()))
            {
                // 选中时双击公式框自动按照关键字填写，过滤同层构件
                _vmTree.ViewTree.AllowEditing = false;
                // Double-clicking a row in the picker appends that row's key code to the formula
                // being edited.
                _vmTree.CurrentDoubleClickCommand = new DelegateCommand<object>((o) => { _vmForm.AppendSormula(_vmTree.FocusedRow.KeyCode); });
                _vmForm.SourceView = _vmTree.VmFactor.View;
                _vmForm.ResultName = InvFrame.FocusedValue.Name;
                // The editor starts from the display form, so the user edits key codes, not ids.
                _vmForm.Formula = getValue(InvFrame.FocusedValue);
                _vmForm.SymbolButtonsAppend("sum", "sum(:)", symb);

                // Picker rows are those at the focused row's Level, without the row itself,
                // ordered by ODR.
                var datasource = InvFrame.DataView.ValueTo<InvDetail>().Where(m => m.Level == FocusedRow.Level && m.ID != FocusedRow.ID).OrderBy(m => m.ODR).ToList();
                _vmTree.Load(() => datasource.ToList());
            }
            // The caption is the focused row's name followed by "量计算式".
            var edit = new EditPanel(_vmForm.VmFactor.View) { Caption = FocusedRow.Name + "量计算式" };

            edit.CreateRCmd("应用", dia =>
            {
                try
                {
                    // The edited formula is checked on a copy of the row, as the cell check does,
                    // before it is applied; an error leaves the dialog open and the row unchanged.
                    var inv = FocusedRow.Clone<InvDetail>();
                    inv.ChangeFormula = setValue(inv, _vmForm.Formula);
                    var super = InvDetailClaExpress.CreateSuperFormula(inv);
                    if (!string.IsNullOrEmpty(super.Error))
                    {
                        Messagebox.MessageShow(super.Error, MessageBoxImage.Hand);
                        return;
                    }
                    // The translated formula is copied onto the real row only after a clean check.
                    // Editing is then committed and the project recalculates the item.
                    FocusedRow.ChangeFormula = inv.ChangeFormula;
                    InvFrame.GridControl.View.CommitEditing();
                    dbProject.UpdateCalculateItem(FocusedRow);
                    dia.Close();
                }
                catch (Exception ex)
                {
                    // Any exception is shown in a message box and the dialog stays open.
                    Messagebox.MessageShow(ex.Message, MessageBoxImage.Hand);
                }
            });
            edit.CreateRCmd("关闭", dia =>
            {
                dia.Close();
            });
            // Fixed-size 800 by 720 modal window; ShowDialog returns only when the dialog closes.
            edit.ToForm(800, 720, ResizeMode.NoResize, WindowStartupLocation.CenterScreen).ShowDialog();
            #endregion
        }
        #endregion
    }
}
