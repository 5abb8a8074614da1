/*
 * Lets the user build named groups of materials in a modal dialog and returns them as a
 * group-name-to-material-ID dictionary. ShowPage creates the view model, wraps its view in an
 * EditPanel with apply and close commands, calls LoadSource with the incoming dictionary, and then
 * shows the dialog. LoadSource turns each dictionary entry into a MaterialGroup of RcjAmount rows
 * and fills the material grid. Double-clicking a material adds it to the current group,
 * double-clicking a group item removes it, and commands add, remove and reorder groups.
 * CreateFilter rebuilds the material grid's filter from the filter bar value and the FilterUsed
 * toggle.
 */
using DevExpress.Xpf.Grid;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture.Common;
using RcjMaterial = ZALRIZA.AppBase.Model.WandH.RcjMaterial;
using RcjMachineDetail = ZALRIZA.AppBase.Model.WandH.RcjMachineDetail;
using ProjAssortDetail = ZALRIZA.AppBase.Model.WandH.ProjAssortDetail;
using SemFoundItem = ZALRIZA.AppBase.Model.SemFoundItem;
using AlriVik.Infrastucture.Interface;

namespace Module.ReportXlsx.Common.Data.Pages
{
    public class SourceInvFeeFormulaMaterialPageViewModel : PageViewModel
    {
        /// <summary>
        /// Flipped by UsedMaterialCommand. While true, CreateFilter ANDs an extra condition onto
        /// the grid filter that keeps only IDs found in the four detail caches.
        /// </summary>
        bool FilterUsed = false;
        DelegateCommand _SeachCommand;
        DelegateCommand _UsedMaterialCommand;
        DelegateCommand _AddGroupCommand;
        DelegateCommand _RemoveGroupCommand;
        DelegateCommand _UpGroupCommand;
        DelegateCommand _DownGroupCommand;
        /// <summary>
        /// The view is cast with `as`, so this is null if View was set to a different element type.
        /// The constructor's first access creates the page through the lazy View getter.
        /// </summary>
        public SourceInvFeeFormulaMaterialPage Page
        {
            get
            {
                return (this as IViewModel).View as SourceInvFeeFormulaMaterialPage;
            }
        }
        /// <summary>
        /// Maps group name to material IDs, as passed to LoadSource; a null argument is replaced by
        /// an empty dictionary.
        /// </summary>
        public Dictionary<string, List<string>> EndUserMaterials { get; set; }
        MaterialGroup _CurrentGroup;
        public MaterialGroup CurrentGroup
        {
            get
            {
                return _CurrentGroup;
            }
            set
            {
                SetProperty(ref _CurrentGroup, value);
                // The group grid's binding may set this after the grid's CurrentItemChanged has run.
                RaisePropertyChanged(nameof(GroupItems));
            }
        }
        FrameworkElement _View;
        public override FrameworkElement View
        {
            get
            {
                // The page is created on first access, so the constructor's grid setup and later
                // Page calls all act on that same instance unless View is reassigned.
                return _View ?? (_View = new SourceInvFeeFormulaMaterialPage());
            }
            set
            {
                _View = value;
            }
        }

        /// <summary>
        /// This is null while no group is selected. It is re-raised by the CurrentGroup setter and
        /// by the groups grid's CurrentItemChanged handler.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<RcjAmount> GroupItems
        {
            get
            {
                return CurrentGroup?.GroupItems;
            }
        }
        public System.Collections.ObjectModel.ObservableCollection<MaterialGroup> Groups { get; set; }
            = new System.Collections.ObjectModel.ObservableCollection<MaterialGroup>();
        public IEnumerable<RcjMaterial> Materials { get; set; }
        public IQueryable MaterilFilters { get; set; }
        = EnumUtil.EnumToEnumCodeName(typeof(MaterialFilter));
        public SourceInvFeeFormulaMaterialPageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            // Both grids are read-only, so group contents change only through the double-click
            // handlers below.
            Page._GridGroupItems.ViewTable.AllowEditing = false;
            Page._GridMaterial.ViewTable.AllowEditing = false;
            Page._GridMaterial.ViewTable.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            Page._GridMaterial.MouseDoubleClick += (s, e) =>
              {
                  // Only Code and Name are copied here, unlike ConvertDataSource, which also
                  // copies Unit. Each double-click adds a new row, so a material clicked twice
                  // appears twice.
                  if (Page._GridMaterial.CurrentItem is RcjMaterial cur && CurrentGroup != null)
                  {
                      CurrentGroup.GroupItems.Add(new RcjAmount { Code = cur.ID, Name = cur.Name });
                  }
              };
            Page._GridGroupItems.MouseDoubleClick += (s, e) =>
            {
                if (Page._GridGroupItems.CurrentItem is RcjAmount cur)
                {
                    CurrentGroup.GroupItems.Remove(cur);
                }
            };
            // Raises both properties so that bindings to the selected group and to its item list
            // refresh whenever the grid's current row moves.
            Page._GridGroups.CurrentItemChanged += (s, e) =>
            {
                RaisePropertyChanged("CurrentGroup");
                RaisePropertyChanged("GroupItems");
            };

        }
        public DelegateCommand SeachCommand
        {
            get
            {
                return _SeachCommand ?? (_SeachCommand = new DelegateCommand(delegate ()
                {
                    Page._GridMaterial.View.ShowSearchPanel(true);
                }));
            }
        }
        public DelegateCommand UsedMaterialCommand
        {
            get
            {
                return _UsedMaterialCommand ?? (_UsedMaterialCommand = new DelegateCommand(delegate ()
                {
                    // Each run flips the flag and rebuilds the whole filter, so pressing twice
                    // returns to the filter-bar condition alone.
                    FilterUsed = !FilterUsed;
                    CreateFilter();
                }));
            }
        }
        public DelegateCommand AddGroupCommand
        {
            get
            {
                return _AddGroupCommand ?? (_AddGroupCommand = new DelegateCommand(delegate ()
                {
                    // Every new group gets the same placeholder name. The apply command rejects
                    // duplicate names, so two unrenamed new groups block apply.
                    Groups.Add(new MaterialGroup { Name = "请输入名称" });
                }));
            }
        }
        public DelegateCommand RemoveGroupCommand
        {
            get
            {
                return _RemoveGroupCommand ?? (_RemoveGroupCommand = new DelegateCommand(delegate ()
                {
                    // Removes the row selected in the groups grid. With no selection the argument
                    // is null and nothing is removed.
                    Groups.Remove(Page._GridGroups.SelectedItem as MaterialGroup);
                }));
            }
        }
        public DelegateCommand UpGroupCommand
        {
            get
            {
                return _UpGroupCommand ?? (_UpGroupCommand = new DelegateCommand(delegate ()
                {
                    Odrer(CurrentGroup, true);

                }));
            }
        }
        public DelegateCommand DownGroupCommand
        {
            get
            {
                return _DownGroupCommand ?? (_DownGroupCommand = new DelegateCommand(delegate ()
                {
                    Odrer(CurrentGroup, false);
                }));
            }
        }
        /// <summary>
        /// Builds the groups before loading materials, then attaches the filter-bar handler before
        /// setting EditValue, so the assignment to None can run CreateFilter through that handler.
        /// It finally selects the first group, or null if there are none.
        /// </summary>
        public void LoadSource(Dictionary<string, List<string>> data)
        {
            EndUserMaterials = data ?? new Dictionary<string, List<string>>();
            ConvertDataSource();
            Materials = dbCache.Items<RcjMaterial>().Select(f => f);
            // The view got its data context before this load, so its grid re-reads the list.
            RaisePropertyChanged(nameof(Materials));
            Page._barMaterialFilter.EditValueChanged += (s, e) =>
              {
                  CreateFilter();
              };
            Page._barMaterialFilter.EditValue = MaterialFilter.None;
            CurrentGroup = Groups.FirstOrDefault();
        }
        void ConvertDataSource()
        {
            // Each entry becomes one group, in dictionary order. Rows follow cache order, not list
            // order. IDs missing from the cache are dropped, and duplicate IDs in a list give one
            // row. Example: {"A": ["m2","m1","x"]} with m1 and m2 cached gives group A with rows
            // m1 and m2.
            foreach (var item in EndUserMaterials)
            {
                var data = dbCache.Items<RcjMaterial>().Where(f => item.Value.ToArray().Contains(f.ID)).Select(f =>
                 new RcjAmount { Code = f.ID, Name = f.Name, Unit = f.Unit });

                var cur = new MaterialGroup { Name = item.Key };
                cur.GroupItems.AddRange(data);
                Groups.Add(cur);
            }
        }
        /// <summary>
        /// Reads the filter bar value, treating null as None, and sets the grid filter for the
        /// chosen case. If FilterUsed is set, it then joins "1=1", the current filter and the
        /// used-ID condition with "and", skipping empty parts. Example: with no base filter, the
        /// result is "1=1 and &lt;used-ID condition&gt;".
        /// </summary>
        void CreateFilter()
        {
            var filter = MaterialFilter.None;
            if (Page._barMaterialFilter.EditValue != null)
                filter = (MaterialFilter)Page._barMaterialFilter.EditValue;
            // Each ID list starts with "0", so it has at least one element even when its cache is
            // empty.
            var Inv = new string[] { "0" }.Concat(dbProject.dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct());
            var Mac = new string[] { "0" }.Concat(dbProject.dbCache.Items<RcjMachineDetail>().Select(m => m.DetailCode).Distinct());
            var Ass = new string[] { "0" }.Concat(dbProject.dbCache.Items<ProjAssortDetail>().Select(m => m.DetailCode).Distinct());
            var Semi = new string[] { "0" }.Concat(dbProject.dbCache.Items<SemFoundItem>().Select(m => m.DetailCode).Distinct());
            switch (filter)
            {
                case MaterialFilter.None:
                    Page._GridMaterial.CreateExpression("");
                    break;
                case MaterialFilter.Inventory:
                    Page._GridMaterial.ExpressionSomethingIn("ID in", Inv);
                    break;
                case MaterialFilter.Machine:
                    Page._GridMaterial.ExpressionSomethingIn("ID in", Mac);
                    break;
                case MaterialFilter.Assort:
                    Page._GridMaterial.ExpressionSomethingIn("ID in", Ass);
                    break;
                case MaterialFilter.Semi:
                    Page._GridMaterial.ExpressionSomethingIn("ID in", Semi);
                    break;
                case MaterialFilter.PiceNotZerro:
                    Page._GridMaterial.CreateExpression($"Price >0");
                    break;
                case MaterialFilter.IsMainMaterial:
                    Page._GridMaterial.CreateExpression("IsMainMaterial = True");
                    break;
                case MaterialFilter.MasterGive:
                    Page._GridMaterial.CreateExpression($"MasterGive = True");
                    break;
                case MaterialFilter.DFS:
                    // Unlike the other "in" filters, this one matches on Name rather than ID.
                    Page._GridMaterial.ExpressionSomethingIn("Name in", new string[] { "电", "风", "水" });
                    break;
                case MaterialFilter.User:
                    // Keeps materials whose ID starts with 'UCL'.
                    Page._GridMaterial.CreateExpression($"StartsWith ([{nameof(RcjMaterial.ID)}], 'UCL')");
                    break;
                default:
                    Page._GridMaterial.CreateExpression("");
                    break;
            }
            if (FilterUsed)
            {
                // Built with the static helper as a string rather than applied to the grid, so it
                // can be ANDed with the filter the switch just set.
                var c = GridExtension.ExpressionSomethingIn("ID in", Inv.Concat(Mac).Concat(Ass).Concat(Semi));
                Page._GridMaterial.FilterString = string.Join(" and ", new string[] { "1=1", Page._GridMaterial.FilterString, c }.Where(m => !string.IsNullOrEmpty(m)));
            }
        }
        /// <summary>
        /// Swaps cur with its neighbour through the indexer, so the collection raises replace
        /// notifications. It does nothing for null, for moving up at index 0, or for moving down at
        /// the last index. Example: [A,B,C] moving B up gives [B,A,C]. cur is expected to be in
        /// Groups.
        /// </summary>
        void Odrer(MaterialGroup cur, bool isUp)
        {
            if (cur == null) return;
            var idx = Groups.IndexOf(cur);
            MaterialGroup upCur;
            if (isUp)
            {
                if (idx == 0) return;
                upCur = Groups[idx - 1];
                Groups[idx - 1] = cur;
                Groups[idx] = upCur;
            }
            else
            {
                if (idx == Groups.Count - 1) return;
                var dowCur = Groups[idx + 1];
                Groups[idx + 1] = cur;
                Groups[idx] = dowCur;
            }

        } 
        /// <summary>
        /// Returns the data argument unchanged unless apply passes validation, in which case the
        /// lambda reassigns the captured EndUserMaterials before the dialog closes. Example: groups
        /// A[m1,m2] and B[] give {"A":["m1","m2"],"B":[]}.
        /// </summary>
        public static Dictionary<string, List<string>> ShowPage(Unity.IUnityContainer Container, Dictionary<string, List<string>> data)
        {
            var EndUserMaterials = data;
            SourceInvFeeFormulaMaterialPageViewModel vm = new SourceInvFeeFormulaMaterialPageViewModel(Container);
            vm.View.DataContext = vm;
            var editFrom = new EditPanel(vm.View) { Caption = "汇总材料" };
            editFrom.CreateRCmd("应用", dia =>
            {
                // A count of 2 or more means some name is shared by several groups. This check
                // runs first, so the GroupBy below never merges groups.
                if(vm.Groups.GroupBy(m=>m.Name).Any(m=>m.Count()>=2) )
                {
                    Messagebox.MessageShow("分组名称不能重复",System.Windows.MessageBoxImage.Hand);
                    return;
                }
                // Also catches groups whose Name is null.
                if (vm.Groups.GroupBy(m => m.Name).Any(m => string.IsNullOrEmpty(m.Key)))
                {
                    Messagebox.MessageShow("分组名称不能为空", System.Windows.MessageBoxImage.Hand);
                    return;
                }
                EndUserMaterials = vm.Groups.GroupBy(m => m.Name)
                .ToDictionary(m => m.Key, m1 => m1.SelectMany(m2 => m2.GroupItems.Select(m3 => m3.Code)).ToList());
                editFrom.Close();
            });
            editFrom.CreateRCmd("关闭", dia =>
            {
                editFrom.Close();
            });
            // Loaded after the commands are set up and before the dialog is shown.
            vm.LoadSource(data);
            editFrom.ToForm(800, 1000, System.Windows.ResizeMode.CanResize).ShowDialog();
            return EndUserMaterials;
        }

    }
    /// <summary>
    /// GroupItems starts as an empty collection, so adding items to a new group never meets null.
    /// </summary>
    public class MaterialGroup
    {
        public string Name { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<RcjAmount> GroupItems { get; set; }= new System.Collections.ObjectModel.ObservableCollection<RcjAmount>();
    }
    /// <summary>
    /// Each value selects one branch in CreateFilter; any other value clears the filter like None.
    /// </summary>
    public enum MaterialFilter
    {
        [System.ComponentModel.Description("全部")]
        None,
        [System.ComponentModel.Description("清单")]
        Inventory,
        [System.ComponentModel.Description("机械")]
        Machine,
        [System.ComponentModel.Description("混凝土")]
        Assort,
        [System.ComponentModel.Description("中间单价")]
        Semi,
        [System.ComponentModel.Description("有单价")]
        PiceNotZerro,
        [System.ComponentModel.Description("主材")]
        IsMainMaterial,
        [System.ComponentModel.Description("业主供材")]
        MasterGive,
        [System.ComponentModel.Description("电风水")]
        DFS,
        [System.ComponentModel.Description("我添加的")]
        User,

    }
}
