/*
 * Backs the machine management page: a grid of RcjMachine rows with a detail grid under it, a
 * toolbar for each, and a filtered view collection. SourceGridView.Refresh filters the source
 * through CreateFilter using the toolbar's MachineFilter and sorts the result. It then edits its
 * own observable list in place, removing, adding and moving items instead of rebuilding it. The
 * page view model builds both frames, gives the detail frame the machine frame's Am, and wires the
 * config page's apply command to the machine calculation. Setting MachineFilter on the machine
 * toolbar triggers Refresh. The detail toolbar enables create and paste only while the machine
 * grid has a focused row.
 */
using ZALRIZA.AppBase.Model;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using Prism.Regions;
using Unity;
using Module.JalleRix.Common;

using System; using System.Collections; using System.Collections.Generic; using System.Linq; using System.Text; using System.Threading.Tasks; using System.Windows.Input; using System.Windows.Controls;
using DevExpress.Xpf.Docking;
using System.ComponentModel;
using ZALRIZA.AppBase.DataView;
using DevExpress.Xpf.Bars; 
using DevExpress.Xpf.Core; 
using MahApps.Metro.IconPacks;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo;
using static AlriVik.Frame.ViewModel.ToolBarAttribute;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Machine
{
    public class SourceGridView : SourceGridView<object>
    {
        /// <summary>
        /// Null when frameView is not a MachineGridFrame.
        /// </summary>
        MachineGridFrame _Frame => frameView as MachineGridFrame;
        public SourceGridView(IEnumerable<object> collection, FrameViewCore frameView) : base(collection, frameView) { }
        public override void Refresh() 
        {
            // A deferred refresh leaves the view untouched.
            if (UseDeferRefresh)
            {
                return;
            }
            // Both lists start null and are passed by ref, so CreateFilter builds each list on the
            // first item and reuses it for the rest of this pass.
            List<string> usedCodes = null, signalCodes = null;
            List<object> buf = SourceCollection.Where(m => CreateFilter(m,ref usedCodes, ref signalCodes)).ToList();
            buf = Sorting(buf).ToList();
            var view = this.ToList();
            // These queries are lazy; the ToList calls below take them before the view is changed.
            var removeItems = view.Where(f => !buf.Contains(f));
            var addItems = buf.Where(f => !view.Contains(f));
            removeItems.ToList().ForEach(m => this.Remove(m));
            addItems.ToList().ForEach(this.Add);
            view = this.ToList();
            // Each filtered item is paired with its index in buf, the target, and its index in the
            // view after the adds; only pairs whose indexes differ are visited. Example: buf
            // [A,B,C] and view [B,A,C] give A(0,1) and B(1,0). A is moved from 1 to 0, and B is
            // then already at 1 and is skipped.
            foreach (var target in buf.GroupJoin(view, s => s, b => b, (s, tem) => new { node = s, old_index = buf.IndexOf(s), new_index = view.IndexOf(s), }).Where(m => m.new_index != m.old_index).ToList())
            {
                // The index is read again because earlier moves shift positions.
                int oldIndex = this.IndexOf(target.node);
                if (oldIndex != target.old_index)
                {
                    this.Move(oldIndex, target.old_index);
                }
            }
            frameView.GridControl.RefreshData();
        }
        /// <summary>
        /// 创建筛选
        /// </summary>
        /// <param name="value"></param>
        /// <param name="usedCodes">已使用的机械code</param>
        /// <param name="signalCodes">各种过度表里的机械code</param>
        /// <returns></returns>
        public bool CreateFilter(object value,ref List<string> usedCodes,ref List<string> signalCodes)
        {
            bool filter = false;
            // A null Value is excluded; a value that is not an IItemViewModel makes this line
            // throw.
            RcjMachine machine = (RcjMachine)(value as IItemViewModel).Value;
            if (machine == null) { return filter; }
            var machineFilter = _Frame._Bar.MachineFilter;
            // 创建筛选
            if (usedCodes == null)
            {
                // Each list gets a leading "0" entry, then the distinct DetailCode values from
                // InvFoundItem, ProjAssortDetail and SemFoundItem. Together they make the set used
                // by the Used case.
                IEnumerable<string> invCodes= new string[] { "0" }.Concat(frameView.DataView.dbCache.Items<InvFoundItem>().Select(m=>m.DetailCode).Distinct());
                IEnumerable< string> assortCodes = new string[] { "0" }.Concat(frameView.DataView.dbCache.Items<ProjAssortDetail>().Select(m => m.DetailCode).Distinct());
                IEnumerable<string> semCodes = new string[] { "0" }.Concat(frameView.DataView.dbCache.Items<SemFoundItem>().Select(m => m.DetailCode).Distinct());
                usedCodes = invCodes.Concat(assortCodes).Concat(semCodes).ToList();
            }
            switch (machineFilter)
            {
                case MachineFilter.None:
                    filter = true;
                    break;
                case MachineFilter.Inventory:
                    // Built once per pass. The filter does not change during a pass, so only the
                    // Inventory or the Semi list is ever built.
                    signalCodes = signalCodes ?? new string[] { "0" }.Concat(frameView.DataView.dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct()).ToList() ;
                    filter = signalCodes.Contains(machine.ID);
                    break;
                case MachineFilter.Semi:
                    signalCodes = signalCodes ?? new string[] { "0" }.Concat(frameView.DataView.dbCache.Items<SemFoundItem>().Select(m => m.DetailCode).Distinct()).ToList();
                    filter = signalCodes.Contains(machine.ID);
                    break;
                case MachineFilter.DFS:
                    // Matches only names equal to one of the three listed strings.
                    filter = new string[] { "电", "风", "水" }.Contains(machine.Name);
                    break;
                case MachineFilter.User:
                    // User and Used return directly; machine IDs are compared against codes, not
                    // names.
                    return machine.ID.Contains("UJX");
                case MachineFilter.Used:
                    return usedCodes.Contains(machine.ID);
                default:
                    filter = true;
                    break;
            }
            return filter;
        }
    }

    /// <summary>
    /// 机械VM
    /// </summary>
    public class MachineManPageViewModel : PageViewModel
    {
        MachineConfigPageViewModel _VmMachineConfigPage = null;
        public FrameViewCore MachineFrame { get; set; }
        public FrameViewCore MachineDetailFrame { get; set; }
        /// <summary>
        /// Built on first access through the container's factory, which registers MachineConfigPage
        /// with this view model type; the constructor reads it, so it exists once construction
        /// ends.
        /// </summary>
        public MachineConfigPageViewModel VmMachineConfigPage => _VmMachineConfigPage ?? (_VmMachineConfigPage = Container.Factor<PageViewModelFactory, MachineConfigPageViewModel>(a => { a.Register<MachineConfigPage, MachineConfigPageViewModel>(); a.Combin(); }));

        public MachineManPageViewModel(Unity.IUnityContainer Container) : base(Container)
        {
            MachineFrame = new MachineGridFrame(VmUnity.Instance.RcjMachineDataCore).UseComponent(new ToolBarMachine(Container), new MachineCRUD(), Container);
            // The detail frame and its toolbar both get the machine frame, so detail rows follow
            // the machine grid's focus.
            MachineDetailFrame = new MachineDetailGridFrame(VmUnity.Instance.RcjMachineDetailDataCore) { _MachineFrame = MachineFrame as MachineGridFrame }.UseComponent(new ToolBarMachineDetail(Container, MachineFrame as MachineGridFrame), new MachineDetailCRUD(), Container);
            VmMachineConfigPage.ApplayArgsCommand = new DelegateCommand(() =>
            {
                CalOnce.Machine_CALL();
            });
            // The detail frame uses the same Am object as the machine frame.
            MachineDetailFrame.DataView.Am = MachineFrame.DataView.Am;
        }

        public override void Dispose()
        {
            MachineFrame.Dispose();
            MachineDetailFrame.Dispose();
        }
    }

    [ToolBar(Operations.Create | Operations.Update | Operations.Remove | Operations.Clear | Operations.IsFilter | Operations.Find | Operations.Cut | Operations.Past)]
    public class ToolBarMachine : DataBar
    {
        /// <summary>
        /// The getter returns a fixed label whatever the setter stores in the base.
        /// </summary>
        public override string Name
        {
            get { return "机械"; }
            set
            {
                base.Name = value;
            }
        }
        MachineGridFrame _Frame => Frame as MachineGridFrame;
        public ToolBarMachine(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
            //重定义新建
            GetBarItem("UICreateCommand").Content = "新建";
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            UICreateCommand = new DelegateCommand(() =>
            {
                _Frame.CRUD.Create(null);
                // After creating a row, the filter switches to User.
                MachineFilter = MachineFilter.User;
            });
            AddByFound = new DelegateCommand(() => {

                _Frame.OpenChroseRcj_AddByFound();
                // Adding from the library and pasting reset the filter to None.
                MachineFilter = MachineFilter.None;
            });
            CalculateMachine = new DelegateCommand(() =>
            {
                ZALRIZA.AppBase.Common.Calculate.CalOnce.Machine_CALL();
            });
            OpenRcjDestination = new DelegateCommand(() =>
            {
                RcjDestinationPageViewModel.ShowFrom(Container);
            });
            OpenBasePrice = new DelegateCommand(() =>
            {
                VmUnity.DialogBasePrice(ZALRIZA.AppBase.Common.GljType.机械);
            });
            UIPastCommand = new DelegateCommand(() =>
            {
                CopyPastManager.Past_RcjMachine(Frame, true);
                MachineFilter = MachineFilter.None;
            });
            // Non-empty text filters by name and reports "shown/total", e.g. 3 of 40 rows gives
            // "3/40". Empty text assigns the local old, which is null on that path, so any filter
            // is cleared.
            UISearchCommand = new DelegateCommand(async () =>
            {
                Predicate<object> old = null;
                if (!string.IsNullOrEmpty(SearchText))
                {
                    old=Frame.DataSource.Filter;
                    Frame.DataSource.SetItemFilter<RcjMachine>(m => m.Name.Contains(SearchText));
                    SerachResText = $"{Frame.DataSource.Count}/{Frame.DataSource.SourceCollection.Cast<object>().Count()}";
                }
                else
                {
                    Frame.DataSource.Filter = old;
                }
            });
        }
        [ToolBar(DisplayName = "从定额库补充", DisplayMode = BarItemDisplayMode.ContentAndGlyph,
            Kind = PackIconMaterialKind.PhoneMissed, ODR = 100.1)]
        public DelegateCommand AddByFound { set; get; }
        [ToolBar(DisplayName = "计算全部", DisplayMode = BarItemDisplayMode.ContentAndGlyph,
            Kind = PackIconMaterialKind.BabyCarriage)]
        public DelegateCommand CalculateMachine { set; get; }

        MachineFilter _MachineFilter = MachineFilter.None;
        [MetaField(typeof(MachineFilter), ValueMember = "EnumCode", DisplayName = "过滤",
            FieldControlType = FieldControlType.ComboBoxEdit, EnumMetaTo = MetaFieldAttribute.EnumMetaType.None)]
        [ToolBar(Kind = PackIconMaterialKind.SortAscending)]
        public MachineFilter MachineFilter
        {
            get
            {
                return _MachineFilter;
            }
            set
            {
                // Setting the same value returns early and skips the refresh.
                if (_MachineFilter == value)
                    return;
                SetProperty(ref _MachineFilter, value);
                // Reruns CreateFilter over the whole source with the new value.
                _Frame.DataSource.Refresh();
            }
        }
        [ToolBar(DisplayName = "机械费用...", DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand OpenBasePrice { set; get; }

        [ToolBar(DisplayName = "人材机去向...", DisplayMode = BarItemDisplayMode.ContentAndGlyph,
            Kind = PackIconMaterialKind.ArrowRight)]
        public DelegateCommand OpenRcjDestination { set; get; }
    }

    [ToolBar(Operations.Create | Operations.Update | Operations.Remove | Operations.Clear | Operations.IsFilter | Operations.Find|Operations.Past)]
    public class ToolBarMachineDetail : DataBar
    {
        /// <summary>
        /// The machine grid frame, not this toolbar's own Frame; it decides whether create and
        /// paste are enabled.
        /// </summary>
        MachineGridFrame _Frame;
        public override string Name
        {
            get { return "机械人材机"; }
            set
            {
                base.Name = value;
            }
        }
        public ToolBarMachineDetail(Unity.IUnityContainer Container,MachineGridFrame Frame) : base(Container)
        {
            SearchTip = "请输入";
            _Frame = Frame;
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            UICreateCommand = new DelegateCommand(() =>
            {
                Frame.CRUD.Create(null);
            }, () => _Frame.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);
            UIPastCommand = new DelegateCommand(() =>
            {
                // Pastes into the detail frame for the machine focused in the machine grid.
                CopyPastManager.Past_RcjMachineDetail(Frame,(Frame as MachineDetailGridFrame)._MachineFrame.FocusedValue);
            }, () => _Frame.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);
            // Each change of the machine grid's focused row raises FocusedRowNotNull, which makes
            // both commands recheck whether they can run.
            _Frame.Subscribe(() => _Frame.FocusedRow, e =>
              {
                  RaisePropertyChanged(nameof(FocusedRowNotNull));
              });
        }
    }
}
