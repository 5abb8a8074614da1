/*
 * Shows a library of foundation rows as a tree and lets a toolbar pick which library file to load.
 * When composition completes, the toolbar's file picker gets a command. That command opens the
 * matching file as a DbFoundAdv, stores it on the project and reloads the tree. Assigning the
 * project's configured library name right after that triggers the first load. Double-clicking a
 * leaf row raises FoundChroseEventU with that row and the current library, while double-clicking a
 * tree row toggles its expansion.
 */
using Unity;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Foundation;
using Prism.Commands;
using ZALRIZA.AppBase.Component.FoundAdv;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Notify;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace Module.JalleRix.Components.Foundation
{
    public class FoundAdvTreeViewModel : TreeViewModel<UFoundationTreeUnionRation>
    {
        public TreeViewEx TreeViewEx => ViewTree;

        public ZALRIZA.AppBase.Component.FoundAdv.FoundDllManager FoundAdvSource { get; set; }

        private FoundAdvToolBar _bar => ToolBar as FoundAdvToolBar;

        public event EventHandler<FoundAdvChroseArgs> FoundChroseEventU;

        public FoundAdvTreeViewModel(IUnityContainer Container) : base(Container)
        {

            // Editing is off and nodes start collapsed. LoadLibrary later opens just the top level.
            this.UseTreeNode = false;
            this.TreeViewEx.AllowEditing = false;
            this.TreeViewEx.AutoExpandAllNodes = false;
            this.FoundAdvSource = Container.Resolve<ZALRIZA.AppBase.Component.FoundAdv.FoundDllManager>();

            CombinComplete += (s, e) =>
            {
                this.ToolBar.Do<FoundAdvToolBar>(ac =>
                {
                    ac.SelectFoundAdvChanged = new DelegateCommand(async () =>
                    {
                        // The toolbar value is a file Code; if no entry in FoundDllFiles has it,
                        // nothing changes and the library already loaded stays.
                        var a = this.FoundAdvSource.FoundDllFiles.FirstOrDefault(m => m.Code == ac.SelectFoundAdvFile);
                        if (a == null) return;
                        // The new library replaces the project's DbFoundAdv, so later double-click
                        // events carry this library too.
                        this.dbProject.DbFoundAdv = new DbFoundAdv(a.Path);
                        LoadLibrary(this.dbProject.DbFoundAdv);
                    });
                    // Must come after the command is assigned: the setter runs
                    // SelectFoundAdvChanged through a null-conditional call, so before assignment
                    // nothing would load.
                    ac.SelectFoundAdvFile = dbProject.PConfig.FoundationDBName;
                });

            };
            CurrentDoubleClickCommand = new DelegateCommand<object>((object o) =>
            {
                // With no argument or no focused row, the focused node is expanded fully instead.
                if (o == null || this.FocusedRow == null)
                {
                    TreeViewEx.FocusedNode.ExpandAll();
                    return;
                }
                //具体条目
                if (this.FocusedRow.Type != "Tree")
                {
                    FoundChroseEventU?.Invoke(this, FoundAdvChroseArgs.Create(this.FocusedRow, dbProject.DbFoundAdv));
                }
                else if (TreeViewEx.FocusedNode.IsExpanded)
                {
                    // Tree rows toggle: an open node collapses with all its children, a closed one
                    // expands with all of them.
                    TreeViewEx.FocusedNode.CollapseAll();
                    return;
                }
                else
                {
                    TreeViewEx.FocusedNode.ExpandAll();
                    return;
                }
            });

            NotifyExtensions.UnListeningSelf(this);
        }

        public async void LoadLibrary(DbFoundAdv adv)
        {
            // Rows are sorted by ODR, and the load is awaited so ExpandToLevel(0) runs on the new
            // nodes and opens only the top level.
            await this.LoadAsync(() => adv.UFoundationTreeUnionRation.OrderBy(m => m.ODR).ToList(), true);
            TreeViewEx.ExpandToLevel(0);

        }

    }

    [ToolBar(Operations.Search, null, ODR: 1000)]
    public class FoundAdvToolBar : ViewModelToolBar
    {
        public override string Name { get => "定额"; set => base.Name = value; }
        public FoundAdvToolBar(IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";
        }

        public DelegateCommand SelectFoundAdvChanged { get; set; }

        private string selectFoundAdvFile;

        /// <summary>
        /// The value stored here is a file Code, the same key the tree's change command matches
        /// against FoundDllFiles.
        /// </summary>
        [MetaFieldObjectPropertie(typeof(ZALRIZA.AppBase.Component.FoundAdv.FoundDllManager), PropertyName = "FoundDllFiles", ValueMember = "Code", DisplayMember = "Name")]
        [ToolBar(Operations.None, null, ODR: 1000, DisplayName = "库", EditWidth = 250)]
        public string SelectFoundAdvFile
        {
            get => selectFoundAdvFile;
            // Every assignment, even of the same value, runs SelectFoundAdvChanged and so reopens
            // the library, then echoes the value to the console.
            set
            {
                selectFoundAdvFile = value;
                SelectFoundAdvChanged?.Execute();
                System.Console.WriteLine(value);
            }
        }

    }
}
