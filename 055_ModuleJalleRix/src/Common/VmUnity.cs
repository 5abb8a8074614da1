/*
 * Holds one shared set of data cores for the open project and hands out the frames and pages built
 * over them. The constructor creates every data core, then fills the four stored frames from their
 * New* getters. The other New* getters build a fresh frame or page on every read, while the page
 * getters without New build through the container's PageViewModelFactory once and cache the result
 * in a backing field. Instance creates the object lazily from ModelFactory.StaticContainer, and
 * Reload disposes the properties typed as DbDataCore and clears Instance so that the next read
 * starts over.
 */
using System.Linq;
using ToolBarFee = Module.JalleRix.Components.FetchFee.ToolBarFee;
using ToolBarFeeItem = Module.JalleRix.Components.FetchFee.ToolBarFeeItem;
using FeeItemCRUD = Module.JalleRix.Components.FetchFee.FeeItemCRUD;
using Unity;
using DevExpress.Xpf.Core;
using Prism.Mvvm;
using Prism.Ioc;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using Module.JalleRix.Components.Chrose;
using System.ComponentModel;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DataView;
using AlriVik.Frame.EditForm;
using Module.JalleRix.Components.Material;
using Module.JalleRix.Components.Manual;
using Module.JalleRix.Components.BasePrice;
using ZALRIZA.AppBase.Common;
using Module.JalleRix.Components.DayWork;
using Module.JalleRix.Components.FetchFee;
using ZALRIZA.AppBase.Model.FactorSetting;
using Module.JalleRix.Components.DFS;
using Module.JalleRix.Components.FoundCustom;
using ZALRIZA.AppBase.Extensions;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using Module.JalleRix.Components.Semi;
using Module.JalleRix.Components.Assort;
using Module.JalleRix.Components.Inventory;
using Module.JalleRix.Components.FacTemplate;
using Module.JalleRix.Components.ProjInfo;
using Module.JalleRix.Components.Machine;
using Module.JalleRix.Components.Foundation;
using ZALRIZA.AppBase.Model;

namespace Module.JalleRix.Common
{
    public class VmUnity
    {
        /// <summary>
        /// Null until Instance is first read, and null again after Reload; only that getter fills
        /// it.
        /// </summary>
        static VmUnity _instance;
        /// <summary>
        /// On the first read, or the first read after Reload, builds the object with
        /// ModelFactory.StaticContainer; later reads return that same object until Reload clears
        /// the field.
        /// </summary>
        public static VmUnity Instance => _instance ?? (_instance = new VmUnity(ModelFactory.StaticContainer));

        /// <summary>
        /// Drops the pages of the project opened before, their data views no longer listening, so that the next read of
        /// Instance builds them over the project now open.
        /// </summary>
        public static void Reload()
        {
            // Nothing has been built since the last reload, so there is nothing to dispose and the
            // field stays null.
            if (_instance == null) return;
            // GetProperties() with no arguments returns only the public properties, and the filter
            // tests each declared type before GetValue runs, so only getters of properties typed
            // as DbDataCore, or a type derived from it, are called here; the ?. skips any that
            // return null.
            foreach (var data in typeof(VmUnity).GetProperties().Where(p => typeof(DbDataCore).IsAssignableFrom(p.PropertyType)))
                (data.GetValue(_instance) as DbDataCore)?.Dispose();
            // Cleared only after the loop, because the loop reads the old instance through this
            // field.
            _instance = null;
        }
        /// <summary>
        /// Read by the toolbars and by the page view model factories; it is set once, in the
        /// constructor.
        /// </summary>
        IUnityContainer Container;

        /// <summary>
        /// Builds every data core before the stored frames, because the New* getters pass those
        /// data core properties to the frames and would hand them null if they ran earlier.
        /// </summary>
        public VmUnity(IUnityContainer Container)
        {
            // Keep the container stored before anything that reads it. The frame getters read it
            // when they run, and the four frame assignments at the end of this constructor run them.
            this.Container = Container;

            // Each data core is created once per instance here, and every frame or dialog this
            // object builds for that kind of row is given that same object.
            RcjMaterialData = new GridDataCore<RcjMaterial>("材料");
            RcjMaterialTransportData = new GridDataCore<RcjMaterialTransport>("材料运杂费");
            RcjManualData = new GridDataCore<RcjManual>("人工");
            RcjBasePriceData = new GridDataCore<RcjBasePrice>("基础费用");
            RcjMachineDataCore = new GridDataCore<RcjMachine>("机械");
            RcjMachineDetailDataCore = new GridDataCore<RcjMachineDetail>("机械明细");
            RcjDayWorkData = new GridDataCore<RcjDayWork>("计日工");
            FeeItemData = new TreeDataCore<FeeItem>("取费明细");
            FeeData = new GridDataCore<Fee>("取费条目");
            ProjAssortDataCore = new GridDataCore<ProjAssort>("配合比");
            ProjAssortDetailDataCore = new GridDataCore<ProjAssortDetail>("配合比细");
            AssortConvertData = new GridDataCore<AssortConvert>("配合比换算");
            SemiUnivalentData = new GridDataCore<SemiUnivalent>("中间单价");
            SemFoundData = new GridDataCore<SemFound>("中间单价定额");
            SemFoundItemData = new GridDataCore<SemFoundItem>("中间单价定额明细");
            // The only data core here that receives two more arguments, DbFoundCustom.Instance and
            // true, beside its string.
            FCFoundationData = new GridDataCore<FCFoundation>("自编定额", DbFoundCustom.Instance, true);
            // The station captions are built from the MMMSA member's description (电, 风, 水) followed by "站点".
            RCJD_Station = new GridDataCore<DfsStation>($"{MMMSA.Electric.DFSName()}{"站点"}");
            RCJF_Station = new GridDataCore<DfsStation>($"{MMMSA.Wind.DFSName()}{"站点"}");
            RCJS_Station = new GridDataCore<DfsStation>($"{MMMSA.Water.DFSName()}{"站点"}");
            // Named from fixed text, unlike the three station cores above, whose strings are built
            // from a MMMSA member.
            RCJD_Machine = new GridDataCore<DfsMachine>($"{"电风水"}{"机械"}");
            // These four keep the one frame each New* getter built at construction; reading the
            // New* getter again later yields a different frame over the same data core, and the
            // public setters let a caller replace a stored frame.
            RcjBasePriceFrame = NewRcjBasePriceFrame;
            RcjDayWorkFrame = NewRcjDayWorkFrame;
            FeeItemFrame = NewFeeItemFrame;
            FeeFrame = NewFeeFrame;
        }

        #region Data
        /// <summary>
        /// 材料数据  乘以工程量之前的
        /// </summary>
        public GridDataCore<RcjMaterial> RcjMaterialData { get; private set; }
        /// <summary>
        /// 材料运杂费 乘以工程量之前的
        /// </summary>
        public GridDataCore<RcjMaterialTransport> RcjMaterialTransportData { get; private set; }
        /// <summary>
        /// 人工数据：  乘以工程量之前的
        /// </summary>
        public GridDataCore<RcjManual> RcjManualData { get; private set; }
        /// <summary>
        /// 基数费用数据   乘以工程量之前的
        /// </summary>
        public GridDataCore<RcjBasePrice> RcjBasePriceData { get; private set; }
        /// <summary>
        /// 机械数据   乘以工程量之前的
        /// </summary>
        public GridDataCore<RcjMachine> RcjMachineDataCore { get; set; }
        /// <summary>
        /// 机械明细数据   乘以工程量之前的
        /// </summary>
        public GridDataCore<RcjMachineDetail> RcjMachineDetailDataCore { get; set; }
        /// <summary>
        /// 计日工数据   乘以工程量之前的
        /// </summary>
        public GridDataCore<RcjDayWork> RcjDayWorkData { get; private set; }
        /// <summary>
        /// The three station data cores are the ones handed to the electric, wind and water station
        /// frames below.
        /// </summary>
        public GridDataCore<DfsStation> RCJD_Station { get; set; }
        public GridDataCore<DfsStation> RCJF_Station { get; set; }
        public GridDataCore<DfsStation> RCJS_Station { get; set; }
        public GridDataCore<DfsMachine> RCJD_Machine { get; set; }
        #endregion


        #region Frame
        /// <summary>
        /// 配合比换算 Data
        /// </summary>
        public GridDataCore<AssortConvert> AssortConvertData { get; set; }
        /// <summary>
        /// 材料Frame
        /// </summary>
        public FrameViewCore NewRcjMaterialFrame => new MaterialFrameGrid(RcjMaterialData).UseComponent(new ToolBarMaterial(Container), new MaterialCRUD(), Container);
        /// <summary>
        /// 人工Frame
        /// </summary>
        public FrameViewCore NewRcjManualFrame => new RcjManualFrameGrid(RcjManualData).UseComponent(new ToolBarManual(Container), new RcjManualCRUD(), Container);
        /// <summary>
        /// 基础费用Frame
        /// </summary>
        public FrameViewCore RcjBasePriceFrame { get; set; }
        /// <summary>
        /// Each read builds and wires a new frame; DialogBasePrice relies on this to change a
        /// frame's filter and toolbar without touching RcjBasePriceFrame.
        /// </summary>
        public FrameViewCore NewRcjBasePriceFrame => new RcjBasePriceFrameGrid(RcjBasePriceData).UseComponent(new ToolBarBasePrice(Container), new GridCRUD(), Container);
        /// <summary>
        /// Opens the base price grid as a modal window that lists only rows of the given GljType.
        /// </summary>
        public static void DialogBasePrice(GljType gljType)
        {
            // A fresh frame from the shared instance, not the stored RcjBasePriceFrame, so the
            // filter and hidden toolbar set below belong to this dialog alone.
            var gridViewModel = Instance.NewRcjBasePriceFrame;
            var panel = new EditPanel(gridViewModel.Content);
            // Keeps a row only when it is an ObservableWrapper whose Value is an RcjBasePrice of
            // the requested GljType; every other object, including a wrapper around another row
            // type, is hidden. Example: with two rows of type A and one of type B, calling with A
            // shows the two A rows.
            gridViewModel.DataSource.Filter = m =>
            {
                if (m is ObservableWrapper item)
                {
                    if (item.Value is RcjBasePrice order)
                    {
                        return order.GljType == gljType;
                    }
                }
                return false;
            };
            // The dialog therefore shows the grid content without the toolbar's commands.
            gridViewModel.ToolBar.Bar.Visibility = System.Windows.Visibility.Collapsed;
            // Wraps the frame's content in an edit panel, turns that into a centered window of
            // fixed size with resizing off, and shows it with ShowDialog.
            panel.ToForm(400, 800, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ShowDialog();
        }
        /// <summary>
        /// 计日工Frame
        /// </summary>
        public FrameViewCore RcjDayWorkFrame { get; set; }
        /// <summary>
        /// Each read builds a new day work frame over the shared RcjDayWorkData.
        /// </summary>
        public FrameViewCore NewRcjDayWorkFrame => new RcjDayWorkFrameGrid(RcjDayWorkData).UseComponent(new ToolBarDayWork(Container), new RcjDayWorkCRUD(), Container);
        /// <summary>
        /// 取费明细Frame
        /// </summary>
        public FeeItemFrameTree FeeItemFrame { get; set; }
        /// <summary>
        /// The as cast gives null rather than throwing if UseComponent returns something that is
        /// not a FeeItemFrameTree.
        /// </summary>
        public FeeItemFrameTree NewFeeItemFrame => new FeeItemFrameTree(FeeItemData).UseComponent(new ToolBarFeeItem(Container), new FeeItemCRUD(), Container) as FeeItemFrameTree;
        /// <summary>
        /// 取费Frame
        /// </summary>
        public FrameViewCore FeeFrame { get; set; }
        /// <summary>
        /// Each read builds a new FeeViewModel over the shared FeeData.
        /// </summary>
        public FrameViewCore NewFeeFrame => new FeeViewModel(FeeData).UseComponent(new ToolBarFee(Container), new FeeCRUD(), Container);
        /// <summary>
        /// 配合比配置信息选择 pmv
        /// </summary>
        public GridDataCore<ProjAssort> ProjAssortDataCore { get; private set; }
        /// <summary>
        /// 配合比设置gridm明细级 Code
        /// </summary>
        public GridDataCore<ProjAssortDetail> ProjAssortDetailDataCore { get; private set; }
        /// <summary>
        /// 取费设置条目内容
        /// </summary>
        public GridDataCore<Fee> FeeData { get; private set; }
        /// <summary>
        /// 取费设置分层逻辑
        /// </summary>
        public TreeDataCore<FeeItem> FeeItemData { get; private set; }
        /// <summary>
        /// 电费设置
        /// </summary>
        public DfsStationFrame NewVmElectricStation => new DfsStationFrame(MMMSA.Electric, RCJD_Station).UseComponent(new ToolBarStation(Container), new DfsStationCRUD(), ModelFactory.StaticContainer) as DfsStationFrame;
        /// <summary>
        /// 风费设置
        /// </summary>
        public DfsStationFrame NewVmWindStation => new DfsStationFrame(MMMSA.Wind, RCJF_Station).UseComponent(new ToolBarStation(Container), new DfsStationCRUD(), ModelFactory.StaticContainer) as DfsStationFrame;
        /// <summary>
        /// 水费设置
        /// </summary>
        public DfsStationFrame NewVmWaterStation => new DfsStationFrame(MMMSA.Water, RCJS_Station).UseComponent(new ToolBarStation(Container), new DfsStationCRUD(), ModelFactory.StaticContainer) as DfsStationFrame;

        /// <summary>
        /// 中间结果
        /// </summary>
        public GridDataCore<SemiUnivalent> SemiUnivalentData { get; private set; }
        /// <summary>
        /// 中间定额
        /// </summary>
        public GridDataCore<SemFound> SemFoundData { get; set; }
        /// <summary>
        /// 中间定额明细
        /// </summary>
        public GridDataCore<SemFoundItem> SemFoundItemData { get; set; }
        /// <summary>
        ///  自编定额
        /// </summary>
        public GridDataCore<FCFoundation> FCFoundationData { get; private set; }
        /// <summary>
        /// Cache for the inventory page; filled on first read and kept until Reload drops this
        /// instance.
        /// </summary>
        InvPageViewModel _InvManPageViewModel;
        public InvPageViewModel InvManPageViewModel
        {
            get
            {
                // The callback registers the view model and then its view, and calls Combin last;
                // every page factory in this class follows that same order.
                return _InvManPageViewModel ?? (_InvManPageViewModel = Container.Factor<PageViewModelFactory, InvPageViewModel>(a =>
                {
                    a.Register<InvPageViewModel>();
                    a.RegisterView<InvManPage>();
                    a.Combin();
                }));
            }
        }

        ManualManPageViewModel _ManualManPageViewModel;


        /// <summary>
        /// Caches the first NewManualManPageViewModel; later reads return that object, while
        /// reading NewManualManPageViewModel directly builds another one each time.
        /// </summary>
        public ManualManPageViewModel ManualManPageViewModel => _ManualManPageViewModel ?? (_ManualManPageViewModel = NewManualManPageViewModel);
        /// <summary>
        /// No caching: each read runs the factory and returns a new page view model.
        /// </summary>
        public ManualManPageViewModel NewManualManPageViewModel
        {
            get
            {
                return Container.Factor<PageViewModelFactory, ManualManPageViewModel>(a =>
                {
                    a.Register<ManualManPageViewModel>();
                    a.RegisterView<ManualManPage>();
                    a.Combin();
                });
            }

        }
        /// <summary>
        /// Backing field for the cached material page; the machine, semi, assort and DFS pages
        /// below use the same pairing of a cached getter and a New getter.
        /// </summary>
        Components.Material.MaterialManPageViewModel _MaterialManPageViewModel;
        /// <summary>
        /// 材料一览
        /// </summary>
        public Components.Material.MaterialManPageViewModel MaterialManPageViewModel => _MaterialManPageViewModel ?? (_MaterialManPageViewModel = NewMaterialManPageViewModel);
        /// <summary>
        /// 材料一览
        /// </summary>
        public Components.Material.MaterialManPageViewModel NewMaterialManPageViewModel
        {
            get
            {
                return Container.Factor<PageViewModelFactory, Components.Material.MaterialManPageViewModel>(a =>
                {
                    a.Register<Components.Material.MaterialManPageViewModel>();
                    a.RegisterView<Components.Material.MaterialManPage>();
                    a.Combin();
                });
            }
        }
        /// <summary>
        /// Cache behind MachineManPageViewModel, filled from NewMachineManPageViewModel on first
        /// read.
        /// </summary>
        MachineManPageViewModel _MachineViewModel;
        /// <summary>
        /// 机械一览
        /// </summary>
        public MachineManPageViewModel MachineManPageViewModel => _MachineViewModel ?? (_MachineViewModel = NewMachineManPageViewModel);
        /// <summary>
        /// 机械一览
        /// </summary>
        public MachineManPageViewModel NewMachineManPageViewModel
        {
            get
            {
                return Container.Factor<PageViewModelFactory, MachineManPageViewModel>(a =>
                {
                    a.Register<MachineManPageViewModel>();
                    a.RegisterView<Components.Machine.MachineManPage>();
                    a.Combin();
                });
            }
        }
        /// <summary>
        /// Cache behind SemiMainPageViewModel; it stays set until Reload drops the whole instance.
        /// </summary>
        SemiMainPageViewModel _SemiMainPageViewModel;
        /// <summary>
        /// 中间结果章节
        /// </summary>
        public SemiMainPageViewModel SemiMainPageViewModel => _SemiMainPageViewModel ?? (_SemiMainPageViewModel = NewSemiMainPageViewModel);
        /// <summary>
        /// 中间结果章节
        /// </summary>
        public SemiMainPageViewModel NewSemiMainPageViewModel
        {
            get
            {
                return Container.Factor<PageViewModelFactory, SemiMainPageViewModel>(a =>
                {
                    a.Register<SemiMainPageViewModel>();
                    a.RegisterView<SemiMainPage>();
                    a.Combin();
                });
            }
        }
        AssortMainPageViewModel _AssortMainPageViewModel;
        /// <summary>
        /// 配合比章节
        /// </summary>
        public AssortMainPageViewModel AssortMainPageViewModel => _AssortMainPageViewModel ?? (_AssortMainPageViewModel = NewAssortMainPageViewModel);
        /// <summary>
        /// 配合比章节
        /// </summary>
        public AssortMainPageViewModel NewAssortMainPageViewModel
        {
            get
            {
                return Container.Factor<PageViewModelFactory, AssortMainPageViewModel>(a =>
                {
                    a.Register<AssortMainPageViewModel>();
                    a.RegisterView<AssortMainPage>();
                    a.Combin();
                });
            }
        }
        /// <summary>
        /// Cache behind DFSMainPageViewModel; the station frames that page may show come from the
        /// separate NewVm*Station getters.
        /// </summary>
        DFSMainPageViewModel _DFSMainPageViewModel;
        /// <summary>
        /// 电风水
        /// </summary>
        public DFSMainPageViewModel DFSMainPageViewModel => _DFSMainPageViewModel ?? (_DFSMainPageViewModel = NewDFSMainPageViewModel);
        /// <summary>
        /// 电风水
        /// </summary>
        public DFSMainPageViewModel NewDFSMainPageViewModel
        {
            get
            {
                return Container.Factor<PageViewModelFactory, DFSMainPageViewModel>(a =>
                {
                    a.Register<DFSMainPageViewModel>();
                    a.RegisterView<DFSMainPage>();
                    a.Combin();
                });
            }
        }

        /// <summary>
        /// From here on the pages have no New getter, so each cached page is the only one of its
        /// type this object hands out until Reload.
        /// </summary>
        ProjInfoPageViewModel _ProjInfoPageViewModel;

        public ProjInfoPageViewModel ProjInfoPageViewModel => _ProjInfoPageViewModel ?? (_ProjInfoPageViewModel = Container.Factor<PageViewModelFactory, ProjInfoPageViewModel>(a =>
        {
            a.Register<ProjInfoPageViewModel>();
            a.RegisterView<ProjInfoPage>();
            a.Combin();
        }));

        DayWorkManPageViewModel _DayWorkManPageViewModel;
        /// <summary>
        /// Built once, through the same register, register view and Combin steps as the pages
        /// above.
        /// </summary>
        public DayWorkManPageViewModel DayWorkManPageViewModel => _DayWorkManPageViewModel ?? (_DayWorkManPageViewModel = Container.Factor<PageViewModelFactory, DayWorkManPageViewModel>(a =>
        {
            a.Register<DayWorkManPageViewModel>();
            a.RegisterView<DayWorkManPage>();
            a.Combin();
        }));

        FeeManPageViewModel _FeeManPageViewModel;
        public FeeManPageViewModel FeeManPageViewModel => _FeeManPageViewModel ?? (_FeeManPageViewModel = Container.Factor<PageViewModelFactory, FeeManPageViewModel>(a =>
        {
            a.Register<FeeManPageViewModel>();
            a.RegisterView<FeeManPage>();
            a.Combin();
        }));

        FeeConfigurationPageViewModel _FeeConfigurationPageViewModel;
        public FeeConfigurationPageViewModel FeeConfigurationPageViewModel => _FeeConfigurationPageViewModel ?? (_FeeConfigurationPageViewModel = Container.Factor<PageViewModelFactory, FeeConfigurationPageViewModel>(a =>
        {
            a.Register<FeeConfigurationPageViewModel>();
            a.RegisterView<FeeConfigurationPage>();
            a.Combin();
        }));

        FoundCustomMainPageViewModel _FoundCustomMainPageViewModel;
        public FoundCustomMainPageViewModel FoundCustomMainPageViewModel => _FoundCustomMainPageViewModel ?? (_FoundCustomMainPageViewModel = Container.Factor<PageViewModelFactory, FoundCustomMainPageViewModel>(a =>
        {
            a.Register<FoundCustomMainPageViewModel>();
            a.RegisterView<FoundCustomMainPage>();
            a.Combin();
        }));

        FacTemplatePageViewModel _FacTemplatePageViewModel;
        public FacTemplatePageViewModel FacTemplatePageViewModel => _FacTemplatePageViewModel ?? (_FacTemplatePageViewModel = Container.Factor<PageViewModelFactory, FacTemplatePageViewModel>(a =>
        {
            a.Register<FacTemplatePageViewModel>();
            a.RegisterView<FacTemplatePage>();
            a.Combin();
        }));

        /// <summary>
        /// Cache behind GVM, which holds a FoundChroseDialogPageViewModel built once per instance.
        /// </summary>
        FoundChroseDialogPageViewModel _GVM;
        public FoundChroseDialogPageViewModel GVM => _GVM ?? (_GVM = Container.Factor<PageViewModelFactory, FoundChroseDialogPageViewModel>(a =>
        {
            a.Register<FoundChroseDialogPageViewModel>();
            a.RegisterView<FoundChroseDialogPage>();
            a.Combin();
        }));
        #endregion
    }
}
