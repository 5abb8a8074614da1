/*
 * Runs a modal picker that lists inventory details with checkboxes, so the user can choose the
 * ones that will reference a given parent. Show creates the view model together with its toolbar
 * and sets Parnet. It loads all filtered rows, puts the parent's name into the toolbar search
 * text, and opens a form. The Apply command gathers the checked nodes and closes the form, and
 * Show then returns them. LoadSource loads rows asynchronously and then runs
 * IteratorIsCheckBoxEnabled, which decides which nodes can be checked. Both that step and the
 * Child source compare against Parnet, so Parnet must be set before any load. The toolbar commands
 * reload the rows and check or uncheck nodes.
 */
using DevExpress.Data.Filtering;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Unity;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Extensions;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;

namespace Module.JalleRix.Components.Inventory
{
    public class FindReferenceViewModel : TreeViewModel<InvDetail>
    {
        /// <summary>
        /// The detail being referenced. It is assigned in Show before the first LoadSource call.
        /// </summary>
        public InvDetail Parnet { get; set; }

        public FindReferenceViewModel(IUnityContainer Container) : base(Container)
        {
            this.Name = "清单引用";
            this.ShowCheckboxes = true;
            ViewTree.AllowEditing = false;
            // Applies the price format conditions shared through Untity to the Price, DrivePrice
            // and FixturePrice columns.
            Untity.DefaultFormatConitionto(this.GridControl, dbProject);
        }
        /// <summary>
        /// All takes the data service's filtered source. Child takes the project's leaf nodes,
        /// excluding the parent and keeping only the InvDetail type.
        /// </summary>
        public enum LoadWhat
        {
            All,
            Child
        }
        public void LoadSource(LoadWhat loadWhat)
        {
            // The first delegate builds the row list. The second works on the tree nodes, so
            // checkbox enabling and the filter refresh depend on those rows having been loaded.
            LoadAsync(
                 () => getSource(loadWhat).ToList(),
                 () =>
                 {
                     IteratorIsCheckBoxEnabled();
                     ViewTree.DoUpdateFilterGrid();
                 },
                 false);
        }
        IEnumerable<InvDetail> getSource(LoadWhat loadWhat)
        {
            IEnumerable<InvDetail> result = null;
            if (loadWhat == LoadWhat.All)
            {
                result = DataService.FilterSource.ToList();
            }
            else
            {
                result = dbProject.LastNode_In_GivenSet().
                    Where(m => m.ID != Parnet.ID && m.InvType == InvDetail.INVType.InvDetail).ToList();
            }
            return result;
        }
        public void BinddingBar()
        {
            this.ToolBar.Do((FindReferenceToolBar bar) =>
            {
                bar.CheckAll = new DelegateCommand(() =>
                {
                    CheckAllNodes();
                });
                bar.UnCheckAll = new DelegateCommand(() =>
                {
                    ViewTree.UncheckAllNodes();
                });
                bar.ShowAll = new DelegateCommand(() =>
                {
                    LoadSource(LoadWhat.All);
                });
                bar.ShowReferenceAll = new DelegateCommand(() =>
                {
                    LoadSource(LoadWhat.Child);
                });
            });
        }
        void IteratorIsCheckBoxEnabled()
        {
            // Collects the distinct IDs that any cached detail points to through Reference. A node
            // whose ID is in this set is already in use as a parent.
            var @referenceAry = dbProject.dbCache.Items<InvDetail>().Where(m => m.IsNotNullReference).Select(m => m.Reference).Distinct().ToArray();
            // visibleOnly is false, so collapsed and filtered-out nodes are also updated.
            var node = new TreeListNodeIterator(ViewTree.Nodes, visibleOnly: false);
            while (node.MoveNext())
            {
                // A node can be checked only if it has no children, has an empty FetchFeeID, is
                // not referenced by any cached detail and is not Parnet itself. A node with
                // non-InvDetail content is judged only by the children rule.
                var current = true;
                //1 如果有子集  
                if (node.Current.HasChildren)
                {
                    current = false;
                }
                //2 选择是父级，自身不能是子集
                //3 已经有主节点，那么不能选择
                if (node.Current.Content is InvDetail inv)
                {
                    current = current && string.IsNullOrEmpty(inv.FetchFeeID);
                    current = current && !referenceAry.Contains(inv.ID);
                    current = current && inv.ID != Parnet.ID;
                }
                node.Current.IsCheckBoxEnabled = current;
            }
        }

        /// <summary>
        /// Each node's IsChecked is set to its IsCheckBoxEnabled value, so disabled nodes end up
        /// unchecked and are not just skipped.
        /// </summary>
        void CheckAllNodes()
        {
            if (!string.IsNullOrEmpty(ViewTree.SearchString) && ViewTree.SearchResults.Count != 0)//如果是搜索方可以快速全部全选
            {
                // During an active search with hits, only the nodes in the search results are
                // changed. Otherwise every node in the tree is changed.
                foreach (KeyValuePair<int, object> kv in ViewTree.SearchResults)
                {
                    var node = ViewTree.GetNodeByRowHandle(kv.Key);
                    node.IsChecked = node.IsCheckBoxEnabled;
                }
            }
            else
            {
                var node = new TreeListNodeIterator(ViewTree.Nodes, visibleOnly: false);
                while (node.MoveNext())
                {
                    node.Current.IsChecked = node.Current.IsCheckBoxEnabled;
                }
            }
        }
        public static IEnumerable<InvDetail> Show(IUnityContainer Container, InvDetail parent)
        {
            // The using block disposes the view model after ShowDialog returns. By then result has
            // been filled through the Apply closure.
            using (var vm = Container.BarInPageFactor<FindReferenceViewModel, FindReferenceToolBar>(a =>
            {
                a.BinddingBar();
            }))
            {
                vm.Parnet = parent;
                vm.LoadSource(FindReferenceViewModel.LoadWhat.All);
                vm.ToolBar.Do((FindReferenceToolBar a) =>
                {
                    a.SearchText = parent.Name;
                });
                System.Console.WriteLine("FindReferenceViewModel" + vm.Config.ID);
                var result = new List<InvDetail>();
                var panel = new EditPanel(vm.VmFactor.View);
                panel.Caption = "勾选套用「" + parent.ItemNumber + "-" + parent.ItemCode + "-" + parent.Name + "」的清单";
                panel.CreateRCmd("应用", (dia) =>
                    {
                        result.Clear();
                        // IsChecked is nullable, and a null state counts as unchecked.
                        vm.ViewTree.IteratorNodes((item) =>
                        {
                            if (item.Current.IsChecked.HasValue)
                            {
                                if (item.Current.IsChecked.Value)
                                {
                                    result.Add(item.Current.Content as InvDetail);
                                }
                            }
                        });
                        // Returning without Close keeps the dialog open, so the user can correct
                        // an empty selection.
                        if (result.Count() == 0)
                        {
                            Messagebox.MessageShow("您未选择任何数据", MessageBoxImage.Warning);
                            return;
                        }
                        dia.Close();
                    });
                // A successful Apply closes the form at once, so closing with this command returns
                // the empty list.
                panel.CreateRCmd("关闭", (dia) =>
                    {
                        dia.Close();
                    });
                panel.ToForm(700, 900, System.Windows.ResizeMode.CanResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
                return result;
            }
        }
    }
}
