/*
 * Drives a three-level master/detail editor for intermediate unit prices: a grid of SemiUnivalent
 * records, a grid of SemFound norms filtered to the focused SemiUnivalent, and a grid of
 * SemFoundItem entries filtered to the focused norm, plus two formula trees. The page view model
 * builds the top and norm frames, routes norm picks from the two foundation trees into
 * SemiViewModelFoundConvertEx, and loads the custom tree. SemFoundationFrameGrid needs FSemi set
 * before its ComponentInit, which builds the child frames, shares FSemi's DataView.Am with them
 * and chains focus-change subscriptions so each level refreshes the one below. The CRUD classes
 * fill default values into new rows, and the toolbars expose commands whose enabled state follows
 * the focused rows.
 */
using ZALRIZA.AppBase;
using System;
using System.IO;
using System.Linq;
using AlriVik.Frame.ViewModel;
using System.ComponentModel;
using DevExpress.Xpf.Docking.Base;
using System.Collections.Generic;
using Prism.Commands;
using DevExpress.Mvvm;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.Settings;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Controls;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Component;
using ZALRIZA.AppBase.DataView;
using DevExpress.Mvvm.Native;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Common.Calculate;
using Unity;
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using System.Windows;
using AlriVik.Frame;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Universal;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Module.JalleRix.Components.FoundCustom;
using Module.JalleRix.Components.Foundation;
using Module.JalleRix.Components.FetchFee;
using Module.JalleRix.Components.Chrose;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;
using ZALRIZA.AppBase.Model;


namespace Module.JalleRix.Components.Semi
{
    /// <summary>
    /// 项目管理器-页面视图,GridControl
    /// 一般信息,多条目
    /// </summary>
    public class SemiMainPageViewModel : PageViewModel
    {

        /// <summary>
        /// Backing fields for the lazily created tree view models below; each is built on first
        /// read and reused afterwards.
        /// </summary>
        private FrameFCFoundationTree _VmFoundCustomTree;
        private FoundAdvTreeViewModel _VmFoundAdv;


        /// <summary>
        /// The first read happens in the constructor, so the custom tree exists and has its handler
        /// attached before LoadSourceFor runs.
        /// </summary>
        public FrameFCFoundationTree VmFoundCustomTree => _VmFoundCustomTree ?? (_VmFoundCustomTree = FrameFCFoundationTree.NewFoundCustomTree(Container));
        public FoundAdvTreeViewModel VmFoundAdv => _VmFoundAdv ?? (_VmFoundAdv = VmUnityFactor.NewFoundAdvTreeViewModel);



        /// <summary>
        /// Typed as FrameViewCore, so the code casts back to SemiUnivalentFrame or
        /// SemFoundationFrameGrid wherever it needs the concrete members.
        /// </summary>
        public FrameViewCore SemiUnivaFrame { set; get; }
        public FrameViewCore SemiFoundFrame { set; get; }

        public TreeDataCore<FeeFormula> InvFormula { set; get; }

        /// <summary>
        /// The order matters: the top frame is built first because the norm frame takes it as
        /// FSemi, and the event handlers refer to both frames.
        /// </summary>
        public SemiMainPageViewModel(IUnityContainer Container) : base(Container)
        {
            SemiUnivaFrame = new SemiUnivalentFrame(VmUnity.Instance.SemiUnivalentData).UseComponent(new ToolBarSemiUnivalent(Container), new SemiUnivalentCRUD(), Container);

            // FSemi is set in the object initializer, before UseComponent runs, because the norm
            // frame's ComponentInit dereferences FSemi to copy its Am and to filter and subscribe.
            SemiFoundFrame = new SemFoundationFrameGrid(VmUnity.Instance.SemFoundData) { FSemi = SemiUnivaFrame as SemiUnivalentFrame }.UseComponent(new ToolBarSemiFoundation(Container), new SemFoundationCRUD(), Container);

            // A norm chosen in the advanced tree is converted into rows of the norm grid under the
            // focused SemiUnivalent.
            VmFoundAdv.FoundChroseEventU += (s, e) =>
            {
                SemiViewModelFoundConvertEx.FoundFromFoundAdv(SemiUnivaFrame as SemiUnivalentFrame, SemiFoundFrame as SemFoundationFrameGrid, e); ;
            };

            // Same conversion for picks from the custom tree, through the FoundFromCastum path.
            VmFoundCustomTree.FoundChroseEventU += (s, e) =>
            {
                SemiViewModelFoundConvertEx.FoundFromCastum(SemiUnivaFrame as SemiUnivalentFrame, SemiFoundFrame as SemFoundationFrameGrid, e);
            };

            // Loads the custom tree's data only after its pick handler is attached.
            VmFoundCustomTree.LoadSourceFor();
            // Resets focus on the top grid once both frames and all handlers are wired.
            SemiUnivaFrame.SetFocused(null);
        }
    }

    /// <summary>
    /// 中间单价框架
    /// </summary>
    public class SemiUnivalentFrame : FrameGridViewModel<SemiUnivalent>
    {

        /// <summary>
        /// Null when the data view's DbBase is not a DbProject; SemiUnivalentCRUD and OpenChroseRcj
        /// dereference it without a check.
        /// </summary>
        public DbProject dbProject => DataView.DbBase as DbProject;
        public ToolBarSemiUnivalent _Bar => ToolBar as ToolBarSemiUnivalent;

        public SemiUnivalentFrame(DbDataCore dataView) : base(dataView)
        {

        }

        /// <summary>
        /// Sets the grid caption and orders the top-level records by ID ascending after the base
        /// setup.
        /// </summary>
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            Config.Caption = "中间单价";

            DataSource.SetItemSort<SemiUnivalent>((m) => m.ID, "ID", ListSortDirection.Ascending);
        }
    }

    /// <summary>
    /// 中间单价定额框架----主页面
    /// </summary>
    public class SemFoundationFrameGrid : FrameGridViewModel<SemFound>
    {
        /// <summary>
        /// The parent frame; it must be assigned before ComponentInit, because filtering, new-row
        /// defaults and command states all read its focused row.
        /// </summary>
        public SemiUnivalentFrame FSemi { set; get; }

        /// <summary>
        /// 人材机---子页面
        /// </summary>
        public FrameViewCore SemiFoundItemFrame { set; get; }
        /// <summary>
        /// 计算公式--子页面-综合单价(校准量)
        /// </summary>
        public FrameViewCore FormulaFrame { set; get; }
        /// <summary>
        /// 计算公式--子页面-定额单价(核定量)
        /// </summary>
        public FrameViewCore FFoundFormula { set; get; }
        public SemFoundationFrameGrid(DbDataCore dataView) : base(dataView)
        {

        }
        /// <summary>
        /// Builds the item grid and the two formula trees, then wires filters and subscriptions so
        /// focus changes cascade from FSemi to this grid and on to the items.
        /// </summary>
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // The item toolbar gets a back-reference to this frame so that its add and replace
            // commands can call OpenChroseRcj.
            SemiFoundItemFrame = new FrameGridViewModel<SemFoundItem>(VmUnity.Instance.SemFoundItemData).UseComponent(
                new ToolBarSemiFoundItem(Container) { FrameGridInvFound = this },
                new GridCRUD(),
                Container);

            // Each formula frame gets its own TreeDataCore, so the combined-price and the
            // norm-price analyses keep separate trees.
            FormulaFrame = new FeeFormulaFrame(new TreeDataCore<FeeFormula>("中间单价综合单价分析", false)).UseComponent(
                new ToolBarCalculateTree(Container), Container);

            FFoundFormula = new FeeFormulaFrame(new TreeDataCore<FeeFormula>("中间单价定额单价分析", false)).UseComponent(
                new ToolBarCalculateTree(Container), Container);

            // All four frames share FSemi's Am; OpenChroseRcj opens its undo transaction on this
            // same object, so the removal and the inserts on the item grid form one transaction.
            DataView.Am = FSemi.DataView.Am;
            SemiFoundItemFrame.DataView.Am = FSemi.DataView.Am;
            FormulaFrame.DataView.Am = FSemi.DataView.Am;
            FFoundFormula.DataView.Am = FSemi.DataView.Am;

            // The ellipsis button in the Name column runs the same replace command as the toolbar
            // button, acting on the focused item.
            SemiFoundItemFrame.GridControl.ColumnEditSettings<ButtonEditSettings>("Name").DefaultButtonClick += (s, e) =>
            {
                (SemiFoundItemFrame.ToolBar as ToolBarSemiFoundItem).btn_ReplaceRCJ.Execute();
            };




            // Shows only norms of the focused SemiUnivalent; with no parent focused,
            // FocusedValue?.ID is null and the comparison is made against null.
            DataSource.SetItemFilter<SemFound>((m) => m.SEM_Semi_ID == FSemi.FocusedValue?.ID);

            // Items are filtered to the focused norm in the same way.
            SemiFoundItemFrame.DataSource.SetItemFilter<SemFoundItem>((m) => m.SEM_Semi_Found_ID == FocusedValue?.ID);

            // Two sorts are registered, GljType first and then DetailCode.
            SemiFoundItemFrame.DataSource.SetItemSort<SemFoundItem>((m) => m.GljType, "GljType", System.ComponentModel.ListSortDirection.Ascending);

            SemiFoundItemFrame.DataSource.SetItemSort<SemFoundItem>((m) => m.DetailCode, "DetailCode", System.ComponentModel.ListSortDirection.Ascending);

            // When the parent's focus changes, the norm list is re-filtered, its focus is cleared,
            // and the combined analysis is loaded for the parent row, not for a norm.
            FSemi.Subscribe<RollbackItem>(() => FSemi.FocusedRow, (e) =>
            {
                DataSource.Refresh();

                SetFocused(null);

                FormulaFrame.Load(FSemi.FocusedRow, false);
            });

            // When the norm focus changes, the item grid is re-filtered and its focus is cleared.
            this.Subscribe<SemFound>(() => this.FocusedRow, (e) =>
            {
                SemiFoundItemFrame.DataSource.Refresh();
                SemiFoundItemFrame.SetFocused(null);
            });

            // Adds format conditions to the Amount column here and the Price column of the item
            // grid, then applies the limit-price formatting to the item grid.
            GridControl.AddFormatConitionto("Amount");
            SemiFoundItemFrame.GridControl.AddFormatConitionto("Price");
            FormatConitiontos.LimitPricet_InvSemiDetail(SemiFoundItemFrame.GridControl);
            

            // Attaches flyout behaviour to the item grid.
            FlyoutFactor.UseFlyoutCore(SemiFoundItemFrame);
        }

        /// <summary>
        /// Opens the unit-price analysis tab, one for all norms since they share its view, and
        /// loads the focused norm's analysis into it under that norm's name; needs a focused norm.
        /// </summary>
        public void FFoundFormulaContent()
        {
            SemiMainPage Root = VmUnity.Instance.SemiMainPageViewModel.View as SemiMainPage;
            Components.Inventory.Untity.AddTabelGroupItem(
                    "FFoundFormula",
                    Root.DockManager,
                    Root.tabbedGroup1,
                    FFoundFormula.Content,
                    "「" + this.FocusedValue.Name + "」的单价分析");

            FFoundFormula.Load(this.FocusedRow, false);
        }

        /// <summary>
        /// With null, adds resources picked in a dialog to the focused norm; with an item, replaces
        /// that item by the picked resources. Both modes need a focused norm, since each new item's
        /// SEM_Semi_Found_ID is read from this.FocusedRow.
        /// </summary>
        public void OpenChroseRcj(RollbackItem foucsedFoundItem = null)
        {
            SemFoundItem SemFoundItem = foucsedFoundItem != null ? foucsedFoundItem.ItemValue<SemFoundItem>() : null;
            using (var dialogViewModel = VmUnityFactor.NewChroseRcj)
            {
                var CRUD = SemiFoundItemFrame.CRUD as GridCRUD;

                // The category preselected in the dialog is the fixed default when adding, and is
                // derived from the old item's DetailCode when replacing.
                var defaultType = MMMSA.辅助工日;
                bool ok = false;
                var mapaType = SemFoundItem == null ? defaultType : SemFoundItem.DetailCode.GetRowMMMSA();

                // Groups the removal of the old item and the creation of the new ones into a
                // single transaction on the shared Am.
                using (ZALRIZA.Undo.Transaction.Create(DataView.Am, false))
                {
                    //弹框显示
                    if (SemFoundItem != null)
                    {
                        // In replace mode the dialog opens with the old item's name; the old row
                        // is removed only if the user confirms.
                        ok = dialogViewModel.OpenChroseRcj(mapaType, null, null, true, SemFoundItem.Name);

                        //替换操作删除旧的
                        if (ok) CRUD.Remove(foucsedFoundItem, false, true);
                    }
                    else
                    {
                        ok = dialogViewModel.OpenChroseRcj(defaultType, null, null, true, "");
                    }

                    if (ok)
                    {
                        // Maps the dialog's chosen data into new SemFoundItem models.
                        var rcjs = dbProject.Map<List<SemFoundItem>>(dialogViewModel.ChroseData);
                        rcjs.ForEach(m =>
                        {
                            m.SEM_Semi_Found_ID = this.FocusedRow.ItemValue<SemFound>().ID;

                            // A replacement carries over the old item's FAmount and ChangeFormula;
                            // when adding, FAmount is 0 and ChangeFormula is null.
                            m.FAmount = SemFoundItem?.FAmount ?? 0;

                            m.ChangeFormula = SemFoundItem?.ChangeFormula;
                        });

                        // Each model is wrapped as a RollbackItem by the item grid's DataView, and
                        // all of them are created through the grid's CRUD in one call.
                        var RCJsell = rcjs.Select(m => SemiFoundItemFrame.DataView.CreateItem(m) as IItemViewModel).Cast<RollbackItem>();
                        var RcjList = RCJsell.ToList();

                        CRUD.Creates(RcjList);
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the item grid and the combined-formula frame after the base cleanup.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            SemiFoundItemFrame.Dispose();

            FormulaFrame.Dispose();
        }
    }


    #region CRUD

    /// <summary>
    /// Gives new top-level records a unit, a placeholder name, and a fee ID taken from the
    /// project's FreeNoFree template, or null when that template is absent.
    /// </summary>
    public class SemiUnivalentCRUD : GridCRUD
    {
        SemiUnivalentFrame _Frame => GetComponent<SemiUnivalentFrame>();

        protected override RollbackItem NewRow()
        {
            SemiUnivalent Model = new SemiUnivalent()
            {
                Unit = "m³",
                Name = "请输入名称",
                FetchFeeID = _Frame.dbProject.FeeTemplateManager.FreeNoFree?.DIC_Code
            };
            return ModalToIitem(Model);
        }
    }

    /// <summary>
    /// Gives new norms a fresh GUID, a project-generated code, an Amount of 1 and the focused
    /// parent's ID. FSemi.FocusedValue is dereferenced, so a parent must be focused; the norm
    /// toolbar's create command is enabled only then.
    /// </summary>
    public class SemFoundationCRUD : GridCRUD
    {
        SemFoundationFrameGrid _Frame => Frame as SemFoundationFrameGrid;
        //子类重写NewRow方法
        protected override RollbackItem NewRow()
        {
            //为子包的new模型，个性化赋值完成
            SemFound Model = new SemFound()
            {
                ID = GenerateCode.GuidMumber,//新建的ID
                FoundationCode = _Frame.dbProject.NewID<SemFound>(),
                SEM_Semi_ID = _Frame.FSemi.FocusedValue.ID,
                Amount = 1,
                Unit = "100m³"
            };

            //返回赋值后的父模型
            return DataView.CreateItem(Model) as RollbackItem;
        }
    }

    /// <summary>
    /// Builds a new row with the same defaults as SemFoundationCRUD and wraps it through
    /// ModalToIitem rather than DataView.CreateItem.
    /// </summary>
    public class SemFoundItemCRUD : GridCRUD
    {
        SemFoundationFrameGrid _Frame => Frame as SemFoundationFrameGrid;
        //子类重写NewRow方法
        protected override RollbackItem NewRow()
        {
            //为子包的new模型，个性化赋值完成
            SemFound Model = new SemFound()
            {
                ID = GenerateCode.GuidMumber,//新建的ID
                FoundationCode = _Frame.dbProject.NewID<SemFound>(),
                SEM_Semi_ID = _Frame.FSemi.FocusedValue.ID,
                Amount = 1,
                Unit = "100m³"
            };

            //为父类NEW的Model赋值---ModalToIitem已封装好
            return ModalToIitem(Model);
        }
    }

    #endregion


    #region ToolUI



    /// <summary>
    /// Toolbar of the top grid; the attribute flags pick which standard operations it shows.
    /// </summary>
    [ToolBarAttribute(Operations.打开 | Operations.Create | Operations.数据库 | Operations.计算器 | Operations.Print | Operations.样式 )]
    public class ToolBarSemiUnivalent : DataBar
    {
        public SemFoundationFrameGrid _Frame => Frame as SemFoundationFrameGrid;

        public override string Name { get => "中间单价"; set => base.Name = value; }
        public ToolBarSemiUnivalent(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
            GetBarItem("UICreateCommand").Content = "新建";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Paste inserts copied SemiUnivalent records into this toolbar's frame.
            UIPastCommand = new DelegateCommand(() => CopyPastManager.Past_SemiUnivalent(this.Frame));
        }

        /// <summary>
        /// Copies the current selection and pastes it right away, so a single click duplicates it;
        /// each read of the property returns a new command.
        /// </summary>
        [ToolBar(DisplayName = "复制新建", ODR = 100.11)]
        public DelegateCommand btn_CopyCreate => new DelegateCommand(() =>
        {
            UICopyCommand?.Execute();

            CopyPastManager.Past_SemiUnivalent(this.Frame);
        });

        /// <summary>
        /// Runs CalOnce.Semi_CALL, the calculation over all records.
        /// </summary>
        [ToolBar(DisplayName = "计算全部", Kind = PackIconMaterialKind.Animation, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand btn_Calculate => new DelegateCommand(CalOnce.Semi_CALL);


        [ToolBar(DisplayName = "人材机去向...", Kind = PackIconMaterialKind.ShareVariant, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand OpenRcjDestination => new DelegateCommand(() =>
        {
            RcjDestinationPageViewModel.ShowFrom(Container);
        });
    }



    /// <summary>
    /// Toolbar of the norm grid; its commands depend on both the parent's and this grid's focused
    /// row.
    /// </summary>
    [ToolBarAttribute(Operations.打开 | Operations.Create | Operations.Remove | Operations.计算器 | Operations.带选中行)]
    public class ToolBarSemiFoundation : DataBar
    {
        public SemFoundationFrameGrid _Frame => Frame as SemFoundationFrameGrid;

        public override string Name { get => "定额"; set => base.Name = value; }

        public ToolBarSemiFoundation(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";

            GetBarItem("UICreateCommand").Content = "新建";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Paste inserts the copied norms under the focused parent record.
            UIPastCommand = new DelegateCommand(() => CopyPastManager.Past_SemFound(Frame, _Frame.FSemi.FocusedValue, false, false));

            // Create is enabled only while a parent is focused and is re-checked when
            // FSemi.FocusedRow raises a change.
            UICreateCommand = new DelegateCommand(() =>
              {
                  _Frame.CRUD.Create();
              }, () => _Frame.FSemi.FocusedRow != null).ObservesProperty(() => _Frame.FSemi.FocusedRow);

            // Opens the norm unit-price analysis, enabled while a norm is focused; the
            // subscription below raises HasFocusedRow so the state refreshes.
            ShowCalculateView = new DelegateCommand(() =>
              {
                  _Frame.FFoundFormulaContent();
              }, () => HasFocusedRow).ObservesProperty(() => HasFocusedRow);

            // On focus changes it raises HasParentRow so OpenFoundDialog re-evaluates whether it
            // can run.
            _Frame.FSemi.Subscribe<SemiUnivalent>(() => Frame.FocusedRow, (e) =>
            {
                RaisePropertyChanged(nameof(HasParentRow));
            });

            _Frame.Subscribe<SemFound>(() => _Frame.FocusedRow, (e) =>
            {
                RaisePropertyChanged(nameof(HasFocusedRow));
            });
        }

        public bool HasFocusedRow => Frame.FocusedRow != null;
        public bool HasParentRow => _Frame.FSemi.FocusedRow != null;

        /// <summary>
        /// Opens the advanced norm dialog with null event arguments, so the conversion runs without
        /// a preselected pick; it needs a focused parent.
        /// </summary>
        [ToolBar(DisplayName = "添加定额...", Tip = "点击后打开定额选择窗口，从窗口中选择定额并插入，您也可以从侧边栏定额树中双击插入", Kind = PackIconMaterialKind.AlphaQBox, DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 99)]
        public DelegateCommand OpenFoundDialog => new DelegateCommand(() =>
        {
            SemiViewModelFoundConvertEx.FoundFromFoundAdv(this._Frame.FSemi, this._Frame, null);
        }, () => HasParentRow).ObservesProperty(() => HasParentRow);



        [ToolBar(DisplayName = "定额单价分析", Tip = "查看指定定额的单价分析", Kind = PackIconMaterialKind.ShareVariant, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand ShowCalculateView { get; set; }
    }







    /// <summary>
    /// Toolbar of the item grid; FrameGridInvFound, set when the grid is built, is the norm frame
    /// that owns it.
    /// </summary>
    [ToolBarAttribute(Operations.打开 | Operations.Create | Operations.Remove | Operations.计算器 | Operations.样式 | Operations.带选中行)]
    public class ToolBarSemiFoundItem : DataBar
    {
        public SemFoundationFrameGrid FrameGridInvFound { set; get; }

        public override string Name { get => "定额明细"; set => base.Name = value; }

        public ToolBarSemiFoundItem(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
            GetBarItem("UICreateCommand").Content = "添加人材机";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Add runs OpenChroseRcj in add mode; it is enabled only while a norm is focused and
            // is re-checked when FocusedRowNotNull is raised by the subscription below.
            UICreateCommand = new DelegateCommand(() =>
              {
                  FrameGridInvFound.OpenChroseRcj(null);
              }, () => FrameGridInvFound.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);

            // Replace passes the focused item row, so OpenChroseRcj runs in replace mode; it is
            // enabled only while an item is focused.
            btn_ReplaceRCJ = new DelegateCommand(() =>
              {
                  FrameGridInvFound.OpenChroseRcj(Frame.FocusedRow);
              }, () => HasFocusedRow).ObservesProperty(() => HasFocusedRow);

            // Paste inserts copied items under the focused norm and, like Add, needs one to be
            // focused.
            UIPastCommand = new DelegateCommand(() => CopyPastManager.Past_SemFoundItem(Frame, FrameGridInvFound.FocusedValue), () => FrameGridInvFound.FocusedRow != null)
                .ObservesProperty(() => FocusedRowNotNull);




            // Each norm focus change raises FocusedRowNotNull, which the add and paste commands
            // observe.
            FrameGridInvFound.Subscribe<object>(() => FrameGridInvFound.FocusedRow, (e) =>
            {
                RaisePropertyChanged(nameof(FocusedRowNotNull));
            });

            // Each item focus change raises HasFocusedRow for the replace command.
            Frame.Subscribe<SemFoundItem>(() => Frame.FocusedRow, (e) =>
            {
                RaisePropertyChanged(nameof(HasFocusedRow));
            });
        }


        public bool HasFocusedRow => Frame.FocusedRow != null;


        [ToolBar(DisplayName = "替换人材机", DisplayMode = BarItemDisplayMode.ContentAndGlyph, ODR = 100.1)]
        public DelegateCommand btn_ReplaceRCJ { get; set; }

        
    }
    #endregion
}
