/*
 * Builds a material budget price formula editor from an expression editor paired with a tree grid
 * of formula rows for the current template. It wires toolbar commands to add, remove, show or
 * hide, revert and switch templates, and opens a modal child editor for each row's own formula.
 * The template id lives on the shared dbProject.MaterFormulaManage, and QueryFormuals re-reads the
 * cache through it on every enumeration. As a result, template switching, reloading and validation
 * all see the current rows. The constructor must run VmEditCreate before the toolbar wiring,
 * because every command reads VmTree.
 */
using ZALRIZA.AppBase;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.FrameCore;
using Unity;
using AlriVik.Frame;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.FrameCore.Controls;
using ZALRIZA.AppBase.Extensions;
using DevExpress.Xpf.Editors.Settings;
using AlriVik.Frame.Controls;
using System.Linq;
using AlriVik.Frame.EditForm;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System;
using ZALRIZA.AppBase.Common.Calculate;
using Module.JalleRix.Common;
using Prism.Commands;
using System.Reflection;
using ZALRIZA.AppBase.Common;
using System.Windows;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Material
{
    /// <summary>
    /// 材料单位预算价格 页面控制器
    /// </summary>
    public class MaterialFormulaEditorPageViewModel : PageViewModel, IDisposable
    {
        /// <summary>
        /// Assigned once in the constructor from the mode-0 result of VmEditCreate.
        /// </summary>
        private ExpressionEditorPageViewModel _VmEditPage;
        /// <summary>
        /// 公式编辑页面模式
        /// </summary>
        public ExpressionEditorPageViewModel VmEditPage
        {
            get { return _VmEditPage; }
        }
        /// <summary>
        /// The tree of formula rows. Its focused row drives canDelete, removal and the child
        /// formula dialog.
        /// </summary>
        private TreeViewModel<RcjMaterialMasterFormual> _VmTree;
        /// <summary>
        /// 表格区视图模式
        /// </summary>
        private TreeViewModel<RcjMaterialMasterFormual> VmTree
        {
            get { return _VmTree; }
        }
        /// <summary>
        /// 页面主视图为表达试编辑器
        /// </summary>
        public override System.Windows.FrameworkElement View
        {
            // The page shows the expression editor, and the tree is embedded in it as its
            // SourceView (set in VmEditCreate).
            get { return VmEditPage.View; }
        }

        /// <summary>
        /// Kept on the shared project manager rather than here, so setting it changes which rows
        /// QueryFormuals yields for every reader of MaterFormulaManage.
        /// </summary>
        string Tid { get => dbProject.MaterFormulaManage.Tid; set => dbProject.MaterFormulaManage.Tid = value; }

        /// <summary>
        /// 当前模板公式列表
        /// </summary>
        public IEnumerable<RcjMaterialMasterFormual> QueryFormuals
        {
            // Deferred query: each enumeration filters the cache again, so rows added, removed or
            // moved to another template show up without rebuilding this property.
            get => dbCache.Items<RcjMaterialMasterFormual>().Where(m => m.Template_ID == Tid).OrderBy(m => m.ODR);
        }

        public MaterialFormulaEditorPageViewModel(IUnityContainer Container) : base(Container)
        {
            // Mode 0 builds the main editor with the full column set. Its starting formula comes
            // from the project configuration.
            var vm = VmEditCreate(0, this.QueryFormuals, "材料预算价格", dbProject.PConfig.MaterialMasterCalculateFormula);
            _VmEditPage = vm.Item1;
            _VmTree = vm.Item2;
            //绑定page事件
            VmTree.ToolBar.Do<ToolBarMaterialFormula>(bar => 
            {
                // New rows get EndUser = true so their Name stays editable, because
                // showMasterEditor cancels Name edits only when EndUser is false. They also start
                // hidden and not using a formula.
                bar.UICreateCommand = new DelegateCommand(() =>
                {
                    VmTree.Create(new RcjMaterialMasterFormual()
                    {
                        Template_ID = this.Tid,
                        FieldName = GenerateCode.GuidMumber,
                        Name = "请输入名称",
                        Visible = false,
                        UseFormula = false,
                        EndUser = true,
                    });
                });
                bar.UIRemoveCommand = new DelegateCommand(() =>
                {
                    // Removal is refused when the focused row's FieldName equals, ignoring case,
                    // the name of any public property of RcjMaterial. The same test backs
                    // canDelete, so the button is normally disabled for such rows already.
                    if (typeof(RcjMaterial).GetProperties().Select(m => m.Name.ToLower()).Contains(this.VmTree.FocusedRow.FieldName.ToLower()))
                    {
                        Messagebox.MessageShow("系统数据无法删除", MessageBoxImage.Exclamation);
                        return;
                    }
                    VmTree.Remove();
                },()=>canDelete).ObservesProperty(()=>canDelete);
                bar.VisibleAllHidden = new DelegateCommand(() => 
                {
                    changedShowItems(ShowType.VisibleAllHidden);
                });
                bar.VisibleAllInput = new DelegateCommand(() => 
                {
                    changedShowItems(ShowType.VisibleAllInput);
                });
                bar.VisibleAllShow = new DelegateCommand(() => 
                {
                    changedShowItems(ShowType.VisibleAllShow);
                });
                bar.Revert = new DelegateCommand(() =>
                {
                    // The reverted rows replace the tree contents, and the main formula is reset
                    // to the first row's Name. First throws if the revert returns no rows.
                    var li_pic = this.dbProject.MaterFormulaManage.RevertTemplate(dbProject, Tid);
                    VmTree.Load(() => li_pic.ToList(), false);
                    VmEditPage.Formula = li_pic.First().Name;
                });
                // Tid must be set before reloading, because QueryFormuals filters on it. First
                // throws when the new template has no rows.
                bar.TemplateChange = new DelegateCommand<string>(v => 
                {
                    Tid = v;
                    VmTree.Load(() => QueryFormuals.OrderBy(m => m.ODR).ToList(), false);
                    VmEditPage.Formula = QueryFormuals.First().Name;
                });
                bar.Help = new DelegateCommand(() => 
                {
                    HelpKey.主材计算公式.ShowHelp();
                });
            });
            // Raising the canDelete notification makes the remove command, through
            // ObservesProperty, query its CanExecute again whenever the focused row changes.
            VmTree.CurrentItemChangedCommand = new DelegateCommand<DevExpress.Xpf.Grid.CurrentItemChangedEventArgs>(o => 
            {
                base.RaisePropertyChanged("canDelete");
            });
            // Marks the Name cells of rows whose EndUser is false, the same rows for which
            // showMasterEditor cancels editing of Name.
            vm.Item2.GridControl.AddFormatIcon("Name", "∅", "EndUser = False");
        }

        /// <summary>
        /// 当前行是否可删除
        /// </summary>
        public bool canDelete
        {
            get { 
                // With no focused row, this returns false, which keeps the remove command
                // disabled.
                if (this.VmTree.FocusedRow != null)
                {
                   return  !typeof(RcjMaterial).GetProperties().Select(m => m.Name.ToLower()).Contains(this.VmTree.FocusedRow?.FieldName.ToLower());
                }
                return false;
            }
        }

        #region "功能"

        /// <summary>
        /// 编辑界面生成器
        /// </summary>
        /// <param name="mod">0->root,1->child</param>
        /// <param name="source">ItemSource</param>
        /// <param name="ResultName"></param>
        /// <param name="Formula"></param>
        private (ExpressionEditorPageViewModel, TreeViewModel<RcjMaterialMasterFormual>) VmEditCreate(int mod, IEnumerable<RcjMaterialMasterFormual> source, string ResultName, string Formula)
        {
            // Creates the editor view model through the page factory after registering the page
            // and view-model pair. Every call yields a new pair, which MaterialExpressChild relies
            // on for its dialog.
            var _vmForm = base.Container.Factor<PageViewModelFactory, ExpressionEditorPageViewModel>(a =>
            {
                a.Register<ExpressionEditorPage, ExpressionEditorPageViewModel>();
                a.Combin();
            });
            // Tree view model hosting a ToolBarMaterialFormula; the child mode collapses this
            // toolbar afterwards.
            var _vmTree = base.Container.BarInPageFactor<TreeViewModel<RcjMaterialMasterFormual>, ToolBarMaterialFormula>();
            var tree = _vmTree.GridControl as ZALRIZA.AppBase.FrameCore.Controls.Tree;
            tree.SelectionMode = DevExpress.Xpf.Grid.MultiSelectMode.Row;
            // Mode 0 shows the full formula table. Any other value yields a plain list of names
            // used as operands.
            if (mod == 0)
            {
                tree.ColumnsSource = new List<DevExpress.Xpf.Grid.GridColumn>()
                {
                    new DevExpress.Xpf.Grid.GridColumn{FieldName="Name",Header="名称",Width=130},
                    new DevExpress.Xpf.Grid.GridColumn{FieldName="Formula",Header="计算公式",Width=300,EditSettings=new ButtonEditSettings()},
                    new DevExpress.Xpf.Grid.GridColumn{FieldName="Visible",Header="显示列",Width=60,HeaderToolTip="未使用的工式此选项无效"},
                    new DevExpress.Xpf.Grid.GridColumn{FieldName="UseFormula",Header="使用公式",Width=100},
                };
                // The Formula cell's button opens the child dialog for the focused row, which
                // calls VmEditCreate again with mode 1.
                tree.ColumnEditSettings<ButtonEditSettings>("Formula").DefaultButtonClick += (s, e) => 
                {
                    MaterialExpressChild(_vmTree.FocusedRow);
                };
                tree.Columns["UseFormula"].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                tree.Columns["Visible"].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                tree.Columns["Name"].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                tree.Columns["Formula"].AllowEditing = DevExpress.Utils.DefaultBoolean.False;
                tree.ViewTree.ShowingEditor += (s, e) =>
                {
                    // Setting e.Cancel to true suppresses the editor. For example, the Visible
                    // cell on the row whose FieldName is "Price" is cancelled, and so is the Name
                    // cell on a row with EndUser false.
                    e.Cancel = showMasterEditor(e.Column.FieldName, tree.CurrentItem as RcjMaterialMasterFormual);
                };
            }
            else
            {
                // In child mode only names are listed, because the rows serve as operands to
                // insert.
                tree.ColumnsSource = new List<DevExpress.Xpf.Grid.GridColumn>()
                {
                    new DevExpress.Xpf.Grid.GridColumn{FieldName="Name",Header="名称",Width=300},
                };
            }
            // Double-clicking appends the focused row's Name to the formula, so formulas refer to
            // other rows by Name. check later resolves those names against all_names.
            tree.CurrentDoubleClickCommand = new DelegateCommand<object>(o =>
            {
                _vmForm.AppendSormula(_vmTree.FocusedRow.Name);
            });
            //不可编辑
            _vmTree.ViewTree.AllowEditing = false;
            // The tree's view becomes the editor's source panel, which is how the grid appears
            // inside the editor page.
            _vmForm.SourceView = _vmTree.VmFactor.View;
            _vmForm.ResultName = ResultName;
            _vmForm.Formula = Formula;
            // Adds a symbol button labelled and inserting the same text.
            _vmForm.SymbolButtonsAppend("材料原价", "材料原价");

            // Materialises source into a list at this moment. Later changes to the cache show only
            // after another Load or refresh.
            _vmTree.Load(() => source.ToList(), false);

            return (_vmForm, _vmTree);
        }

        /// <summary>
        /// 公式详细编辑
        /// </summary>
        /// <param name="master"></param>
        public void MaterialExpressChild(RcjMaterialMasterFormual master)
        {
            // Leaves the edited row out of the operand list by Name. Every row sharing that name
            // is dropped too.
            var ll_t = QueryFormuals.Where(m => m.Name != master.Name);
            var (Vmchild, tchild) = VmEditCreate(1, ll_t, $"{master.Name}计算公式", master.Formula);

            // The child tree hides its toolbar, so the dialog offers no add, remove or template
            // commands.
            tchild.ToolBar.Bar.Visibility = System.Windows.Visibility.Collapsed;
            var ep = new EditPanel(Vmchild.VmFactor.View) { Caption = Vmchild.ResultName };
            // Apply copies the child formula onto the row, commits any pending grid edit and
            // refreshes. On an exception the message is shown and the dialog stays open, so the
            // user can correct the formula.
            ep.CreateRCmd("应用", dia => 
            {
                try
                {
                    master.Formula = Vmchild.Formula;
                    VmTree.ViewTree.CommitEditing();
                    VmTree.RefreshData();
                }
                catch (Exception ex)
                {
                    Messagebox.MessageShow(ex.Message, MessageBoxImage.Error);
                    return;
                }
                dia.Close();
            });
            // Closing without Apply leaves master.Formula unchanged, because the child edits live
            // only in Vmchild.
            ep.CreateRCmd("关闭", dia =>
            {
                dia.Close();
            });

            // Modal, fixed 600 by 420 window. The call returns once Apply or Close shuts it.
            ep.ToForm(600, 420, resizeMode: System.Windows.ResizeMode.NoResize).ShowDialog();
        }

        /// <summary>
        /// 公式验证
        /// </summary>
        /// <returns>所有验证是否全部通过</returns>
        public bool check()
        {
            // Before validating, rows that GetUseFormulaItems returns for the main formula are
            // marked UseFormula if they have a non-blank formula. This change stays even when a
            // later check fails. The checks then run in order, and the first failure shows its
            // message and returns false.
            foreach (var item in dbProject.MaterFormulaManage.GetUseFormulaItems(QueryFormuals, VmEditPage.Formula)
                .Select(m => m.Value).Where(m => !string.IsNullOrWhiteSpace(m.Formula) && !m.UseFormula))
            {
                item.UseFormula = true;
            }
            if (string.IsNullOrWhiteSpace(VmEditPage.Formula))
            {
                Messagebox.MessageShow("材料预算价格不能为空", MessageBoxImage.Error);
                return false;
            }
            // Snapshot of row names, used by the final check that operands exist.
            var all_names = QueryFormuals.Select(m => m.Name).ToArray();
            if (QueryFormuals.Where(m => string.IsNullOrWhiteSpace(m.Name)).Select(m => m).Count() != 0)
            {
                Messagebox.MessageShow("公式名称不能为空", MessageBoxImage.Error);
                return false;
            }
            // Groups by Name and fails when any group has more than one row. For example, names A,
            // B, A give counts 2 and 1, so one group fails.
            if (QueryFormuals.GroupBy(m => m.Name).Select(m =>  m.Count() == 1).Where(m => !m).Count() != 0)
            {
                Messagebox.MessageShow("公式名称不能重复", MessageBoxImage.Error);
                return false;
            }
            //检查计算项目是否全部计算正确
            var ll_rlt = QueryFormuals.Where(m => m.UseFormula && string.IsNullOrWhiteSpace(m.Formula)).Select(m => m);
            if (ll_rlt.Count() != 0)
            {
                Messagebox.MessageShow($"以下公式不正确(勾选使用公式但公式为空)：\r\n{string.Join("\r\n", ll_rlt.Select(m => m.Name ?? ""))}", MessageBoxImage.Error);
                return false;
            }
            // Each used formula is converted to placeholder form and checked. The failing rows are
            // listed as Name:FlatFormula.
            var ll_factor = QueryFormuals.Where(m => m.UseFormula && !CalculateExtensions.PlaceholderCheck(CalculateExtensions.FormulaToPlaceholder(m.Formula))).Select(m=>m);
            if (ll_factor.Count() != 0)
            {
                Messagebox.MessageShow($"以下公式不正确(无法正确计算)：\r\n{string.Join("\r\n", ll_factor.Select(m => $"{m.Name}:{m.FlatFormula}"))}", MessageBoxImage.Error);
                return false;
            }
            //检查所有公式计算选项是否存在
            var ll_allchecks = QueryFormuals.Where(m => m.UseFormula).Select(m => m.Formula.SplitOperationIgnoreNumber()).SelectMany(m => m).Distinct().Where(m => !all_names.Contains(m));
            // Collects the tokens SplitOperationIgnoreNumber yields from every used formula,
            // removes duplicates, and reports any token that is not the name of a row in the
            // template.
            if (ll_allchecks.Count() != 0)
            {
                Messagebox.MessageShow($"以下公式不正确(找不到计算项)：\r\n{string.Join("\r\n", ll_allchecks.Select(m => m))}", MessageBoxImage.Error);
                return false;
            }
            // Refreshes so that the UseFormula flags set at the start appear in the grid.
            VmTree.RefreshData();
            return true;
        }

        /// <summary>
        /// Splits the formula on + - * / ( ). For example, "A+(B*2)" yields "A", "", "B", "2", "".
        /// Remove deletes only the first empty string, and the loop skips the rest. A token that is
        /// a row name passes. Any other non-empty token, such as "2" when no row has that name,
        /// finds no row and throws.
        /// </summary>
        public void CheckFormula(IEnumerable<RcjMaterialMasterFormual> lsff, string Formula)
        {
            List<string> editer = Regex.Split(Formula, @"\+|\-|\*|\/|\(|\)").ToList();
            var allname = lsff.Select(m => m.Name).Distinct();
            editer.Remove("");
            foreach (var x in editer)
            {
                if (!string.IsNullOrEmpty(x))
                {
                    if (!allname.Contains(x))
                    {
                        var item = lsff.Where(m => m.Name == x).FirstOrDefault();
                        if (item == null)
                        {
                            throw new Exception($"无法找到{x}");
                        }
                        CheckFormula(lsff, item.Formula);
                    }
                }
            }
            System.Console.WriteLine("-------------------------------------");
        }

        /// <summary>
        /// 过滤子页面公式编辑器
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="CurrentItem"></param>
        /// <returns></returns>
        private bool showMasterEditor(string FieldName,RcjMaterialMasterFormual CurrentItem)
        {
            // Returns true to cancel the editor. Visible is locked on the "Price" row, and Name is
            // locked on rows whose EndUser is false.
            if (FieldName == "Visible" && CurrentItem.FieldName=="Price")
            {
                return true;
            }
            if (FieldName == "Name" && CurrentItem.EndUser==false)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region"显示的"
        /// <summary>
        /// 显示模式
        /// </summary>
        public enum ShowType
        {
            /// <summary>
            /// The three modes are all shown, all hidden, and shown only for rows that feed the
            /// main formula as plain inputs.
            /// </summary>
            VisibleAllShow,
            VisibleAllHidden,
            VisibleAllInput
        }
        /// <summary>
        /// 改变显示状态
        /// </summary>
        public void changedShowItems(ShowType showType)
        { 
            //除了材料巫中价
            var indateitems = QueryFormuals.Where(m => m.FieldName != "Price").ToList();
            // Every row except "Price" is first set hidden, so each mode starts from the same
            // state, and the "Price" row's visibility is never changed here. VisibleAllInput then
            // shows only the rows GetUseFormulaItems returns for the main formula that do not use
            // a formula themselves.
            foreach (var item in indateitems)
            {
                item.Visible = false;
            }
            switch (showType)
            {
                case ShowType.VisibleAllHidden:
                    foreach (var item in indateitems)
                    {
                        item.Visible = false;
                    }
                    break;
                case ShowType.VisibleAllShow:
                    foreach (var item in indateitems)
                    {
                        item.Visible = true;
                    }
                    break;
                case ShowType.VisibleAllInput:
                    foreach (var item in dbProject.MaterFormulaManage.GetUseFormulaItems(QueryFormuals, VmEditPage.Formula)
                        .Select(m => m.Value).Where(m => m.FieldName != "Price" && !m.UseFormula).ToList())
                    {
                        item.Visible = true;
                    }
                    break;
                default:
                    break;
            }
            //重新加载数据源
            ((DevExpress.Xpf.Grid.DataControlBase)this.VmTree.GridControl).RefreshData();
        }
        #endregion

        #region"Destory"
        /// <summary>
        /// Releases only the tree view model; the null-conditional call tolerates a missing tree.
        /// </summary>
        public void Dispose()
        {
            this.VmTree?.Dispose();
        }
        #endregion
    }
}
