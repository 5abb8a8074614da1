/*
 * Adapts the frame's grid and page view models to this application and composes their views.
 * TreeViewModel turns the data service's grid into an ID/PID tree, fills the tree toolbar's
 * ordering and expand commands, and maps Ctrl+arrow, Ctrl+N and F5 to those toolbar commands.
 * PageViewModel and ExcelViewModel add shortcuts to the project singleton's database and cache,
 * plus a mapper resolved once from the container. ToolBarInPageViewModelFactory stacks a resolved
 * toolbar above the view model's view in a two-row grid and points every DataContext at the view
 * model. The PConfigFactorExtensions methods resolve a view model and bind its view to it.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Unity;
using Unity.Resolution;
using Grid = System.Windows.Controls.Grid;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Infrastucture.Utility;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model;

namespace ZALRIZA.AppBase.FrameCore
{
    #region TreeViewModel 

    /// <summary>
    /// UI模型
    /// </summary>
    public class TreeViewModel<T> : GridViewModel<T> where T : IModel, IIdPid, new()
    {
        public bool UseTreeNode { get; set; } = true;

        /// <summary>
        /// AllowEditing, AutoExpandAllNodes, ShowCheckboxes and AllowRecursiveNodeChecking store
        /// nothing themselves and forward to ViewTree, so they need GridControl's view to be a
        /// TreeViewEx.
        /// </summary>
        public bool AllowEditing
        {
            get { return ViewTree.AllowEditing; }
            set { ViewTree.AllowEditing = value; }
        }

        public bool AutoExpandAllNodes
        {
            get { return ViewTree.AutoExpandAllNodes; }
            set { ViewTree.AutoExpandAllNodes = value; }
        }
        public bool ShowCheckboxes
        {
            get { return ViewTree.ShowCheckboxes; }
            set { ViewTree.ShowCheckboxes = value; }
        }
        public bool AllowRecursiveNodeChecking
        {
            get { return ViewTree.AllowRecursiveNodeChecking; }
            set { ViewTree.AllowRecursiveNodeChecking = value; }
        }
        /// <summary>
        /// 控制器
        /// </summary>
        public override GridControlBase GridControl
        {
            // The control is created through DataService.CreateView on the first read and cached.
            // The setter ignores null, raises change notification through SetProperty and also
            // makes the control the View.
            get { return _dataControl ?? (_dataControl = DataService.CreateView() as GridControlBase); }
            set
            {
                if (value == null) return;
                SetProperty(ref _dataControl, value);
                View = value;
            }
        }
        /// <summary>
        /// The "as" cast yields null when the control's view is not a TreeViewEx.
        /// </summary>
        public TreeViewEx ViewTree => GridControl.View as TreeViewEx;

        /// <summary>
        /// After the base binding, tree commands are attached only when the toolbar is a
        /// TreeToolBar. Expand1 just collapses. Expand2 to Expand4 collapse first, so a deeper
        /// earlier expansion is reset, then open levels 0, 1 and 2; Expand3, for example, always
        /// shows exactly two levels below the collapsed roots.
        /// </summary>
        public override void BindingBar()
        {
            base.BindingBar();
            ToolBar?.DoF<AVToolBar>(bar =>
            {
                if (bar is TreeToolBar tree)
                {
                    tree.OrderUp = new DelegateCommand(() => this.OrderUp());
                    tree.OrderDown = new DelegateCommand(() => this.OrderDown());
                    tree.LiveUPCommand = new DelegateCommand(() => this.LiveUp());
                    tree.LiveDownCommand = new DelegateCommand(() => this.LiveDown());
                    tree.Expand1 = new DelegateCommand(() =>
                    {
                        ViewTree.CollapseAllNodes();
                    });
                    tree.Expand2 = new DelegateCommand(() =>
                    {
                        ViewTree.CollapseAllNodes();
                        ViewTree.ExpandToLevel(0);
                    });
                    tree.Expand3 = new DelegateCommand(() =>
                    {
                        ViewTree.CollapseAllNodes();
                        ViewTree.ExpandToLevel(1);
                    });
                    tree.Expand4 = new DelegateCommand(() =>
                    {
                        ViewTree.CollapseAllNodes();
                        ViewTree.ExpandToLevel(2);
                    });
                    tree.ExpandAll = new DelegateCommand(() => { ViewTree.ExpandAllNodes(); });
                }
                return bar;
            });
        }

        /// <summary>
        /// Sets up the tree view as soon as the base constructor returns. At that point View must
        /// already hold a GridControlBase whose view is a TreeViewEx, or the cast below fails.
        /// </summary>
        public TreeViewModel(Unity.IUnityContainer Container, IDataService<T> DataService) : base(Container, DataService)
        {
            var TreeViewEx = ((GridControlBase)View).View as TreeViewEx;
            // Nodes are linked by the "ID" and "PID" fields, which IIdPid requires T to provide.
            TreeViewEx.KeyFieldName = "ID";
            TreeViewEx.ParentFieldName = "PID";
            TreeViewEx.SearchPanelHighlightResults = true;
            // ParentBranch filtering keeps the ancestors of matching rows, and
            // ExpandNodesOnFiltering opens them so matches stay visible.
            TreeViewEx.FilterMode = TreeListFilterMode.ParentBranch;
            TreeViewEx.ExpandNodesOnFiltering = true;

            // Each hotkey reads ToolBar when the key is pressed, so it works even though
            // BindingBar assigns the commands later. If the toolbar is not a TreeToolBar or a
            // command is unset, the key does nothing. Only the left Ctrl key counts as the
            // modifier.
            GridControl.HotkeyMonitor.Add(k => Keyboard.IsKeyDown(Key.LeftCtrl) && k == Key.Up, () =>
            {
                (ToolBar as TreeToolBar)?.OrderUp?.Execute();
            });

            GridControl.HotkeyMonitor.Add(k => Keyboard.IsKeyDown(Key.LeftCtrl) && k == Key.Down, () =>
            {
                (ToolBar as TreeToolBar)?.OrderDown?.Execute();
            });

            GridControl.HotkeyMonitor.Add(k => Keyboard.IsKeyDown(Key.LeftCtrl) && k == Key.Left, () =>
            {
                (ToolBar as TreeToolBar)?.LiveUPCommand?.Execute();
            });

            GridControl.HotkeyMonitor.Add(k => Keyboard.IsKeyDown(Key.LeftCtrl) && k == Key.Right, () =>
            {
                (ToolBar as TreeToolBar)?.LiveDownCommand?.Execute();
            });

            GridControl.HotkeyMonitor.Add(k => Keyboard.IsKeyDown(Key.LeftCtrl) && k == Key.N, () =>
            {
                (ToolBar as TreeToolBar)?.UICreateCommand?.Execute();
            });

            // F5 needs no modifier and refreshes through the toolbar's command.
            GridControl.HotkeyMonitor.Add(k => k == Key.F5, () =>
            {
                (ToolBar as TreeToolBar)?.UIRefreshCommand?.Execute();
            });
        }

        /// <summary>
        /// Passes a null data service on to the other constructor.
        /// </summary>
        public TreeViewModel(Unity.IUnityContainer Container) : this(Container, null) { }
    }
    #endregion

    /// <summary>
    /// UI服务扩展
    /// </summary>
    public static class GridViewModelExtensions
    {
        /// <summary>
        /// A null row gives 0, which cannot be told apart from the index of the first row.
        /// </summary>
        public static int IndexOf<T>(this GridViewModel<T> vm, T row) where T : IModel, new()
        {
            if (row != null)
                return vm.DataSource.IndexOf(row);
            else
                return 0;
        }
        public static BaseDataService<T> GetDsServe<T>(this GridViewModel<T> vm) where T : class, IModel, new() => vm.DataService;
    }

    /// <summary>
    /// The project, database and cache members are plain pass-throughs to ProjectBase.Instance. The
    /// mapper is resolved on first use and then reused. Dispose does nothing here and exists for
    /// subclasses to override.
    /// </summary>
    public class PageViewModel : AlriVik.Frame.ViewModel.PageViewModel, IDisposable
    {
        protected ProjectBase ProjectBase => ProjectBase.Instance;
        public ZALRIZA.AppBase.DbCore.DbProject dbProject => ProjectBase.DbProject;
        protected Common.Cache.DbCache dbCache => ProjectBase.Instance.DbProject.dbCache;
        private AutoMapper.IMapper _Mapper;
        protected AutoMapper.IMapper Mapper => _Mapper ?? (_Mapper = Container.Resolve<AutoMapper.IMapper>());
        public PageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
        }
        public virtual void Dispose()
        {
        }
    }
    /// <summary>
    /// 加载配置视图页
    /// </summary>
    public class EditValuePageViewModel<T> : PageViewModel where T : IModel,new()
    {
        /// <summary>
        /// 编辑属性
        /// </summary>
        public EditValue<T> EditValue { get; set; }
        /// <summary>
        /// 加载的模板
        /// </summary>
        public string TemplateLyaout { get; set; }
        public override FrameworkElement View
        {
            // The layout is built on first read, binding to the path "EditValue.RefsheValue" with
            // TemplateLyaout. TemplateLyaout must therefore be set before View is first read;
            // later changes do not rebuild it.
            get => _View ?? (_View = EditPanel.ToDataLayout<T>(Container, $"{nameof(EditValue)}.{nameof(EditValue.RefsheValue)}", TemplateLyaout)); set => _View = value;
        }

        protected DelegateCommand<object> _ConfigChangedCommand;
        public virtual DelegateCommand<object> ConfigChangedCommand { get => _ConfigChangedCommand; set => _ConfigChangedCommand = value; }
        public EditValuePageViewModel(IUnityContainer Container) : base(Container)
        {
            // EditValue comes from the container, so EditValue<T> must be resolvable there.
            EditValue = Container.Resolve<EditValue<T>>();
        }
    }

    /// <summary>
    /// Gives the Excel view model the same project, database, cache and mapper shortcuts as
    /// PageViewModel.
    /// </summary>
    public class ExcelViewModel : AlriVik.Frame.ViewModel.ExcelViewModel
    {
        protected ProjectBase ProjectBase => ProjectBase.Instance;
        public ZALRIZA.AppBase.DbCore.DbProject dbProject => ProjectBase.DbProject;
        protected Common.Cache.DbCache dbCache => ProjectBase.Instance.DbProject.dbCache;
        private AutoMapper.IMapper _Mapper;
        protected AutoMapper.IMapper Mapper => _Mapper ?? (_Mapper = Container.Resolve<AutoMapper.IMapper>());
        public ExcelViewModel(Unity.IUnityContainer Container) : base(Container)
        {
        }
    }

    /// <summary>
    /// View 工厂
    /// </summary>
    public class ToolBarInPageViewModelFactory<TViewModel> : ViewModelFactory where TViewModel : class, IViewModel
    {
        public ToolBarInPageViewModelFactory(IUnityContainer Container) : base(Container) { }
        /// <summary>
        /// 组合项
        /// </summary>
        public override IViewModelFactor Combin<T>(Action<T> action = null)
        {
            Grid grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition()
            {
                Height = GridLength.Auto
            });
            grid.RowDefinitions.Add(new RowDefinition());
            var Toolbar = Container.Resolve<IVBar>();
            grid.Children.Add(Toolbar.Bar);
            Toolbar.Bar?.SetValue(Grid.RowProperty, 0);
            if (Container.IsRegistered<IDataService>())
            {
                DataService = this.Container.Resolve<IDataService>();
                ViewModel = this.Container.Resolve<IViewModel>(new ParameterOverrides { { "Container", Container }, { "DataService", DataService } }.Cast<ResolverOverride>().ToArray());
                DataService.ViewModel = ViewModel;
            }
            else
            {
                ViewModel = this.Container.Resolve<IViewModel>();
            }
            if (ViewModel is IGridViewModel iGrid)
            {
                DataService = iGrid.GetDataService() as IDataService;
                DataService.ViewModel = ViewModel;
            }
            ViewModel.StatusBar = Container.Resolve<ToolBarControl>("StatusBar");
            ViewModel.ToolBar = Toolbar;
            // The view model's own view is used first. The container's "View" is only the
            // fallback, and the DataContext line below is set on whichever view is used.
            FrameworkElement ViewElement = (ViewModel.View != null) ? ViewModel.View : Container.Resolve<FrameworkElement>("View");
            ViewElement?.SetValue(Grid.RowProperty, 1);
            grid.Children.Add(ViewElement);
            View = grid;
            ViewModel.VmFactor = this;
            ViewModel.StatusBar.DataContext = ViewModel;
            ViewElement.DataContext = ViewModel;
            View.DataContext = ViewModel;

            doActionCombinComplete<T>(action);
            return this;
        }

        /// <summary>
        /// Combin resolves IViewModel, and this mapping is what makes that resolution produce
        /// TViewModel.
        /// </summary>
        public virtual IViewModelFactor Register()
        {
            Container.RegisterType<IViewModel, TViewModel>();
            return this;
        }
    };

    public static class PConfigFactorExtensions
    {
        /// <summary>
        /// Resolves the view model, including its constructor dependencies, and makes it the
        /// DataContext of its own view.
        /// </summary>
        public static ViewModel PConfigFactorCombin<ViewModel>(this IUnityContainer Container)
           where ViewModel : class, IViewModel
        {
            ViewModel vm = Container.Resolve<ViewModel>();
            vm.View.DataContext = vm;
            return vm;
        }
        public static EditValuePageViewModel<T> PConfigFactorCombin<ViewModel, T>(this IUnityContainer Container, string ViewTemplatePath)
            where ViewModel : class, IViewModel where T : class, IModel, new()
        {

            // With the "as" cast, the result is null when the resolved type is not an
            // EditValuePageViewModel<T>.
            EditValuePageViewModel<T> vm = Container.Resolve<ViewModel>() as EditValuePageViewModel<T>;
            // This assignment has to come before the vm.View read below, because that first read
            // builds the layout from TemplateLyaout.
            vm.TemplateLyaout = ViewTemplatePath;
            vm.View.DataContext = vm;
            return vm;
        }
    }
}
