/*
 * Toolbars for the DFS pages: one for the machine list under a station, plus electric, wind and
 * water station toolbars that each tie their direct-entry switch to one price-input flag in the
 * project config. The machine toolbar takes three things from its parent station frame: the
 * station kind, the focused station that new or pasted machines go under, and the focus changes
 * that re-enable its create command. Each station subclass keeps its switch in step with the
 * config by re-reading its flag on every config change.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Controls;

using Unity;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Utility;
using Prism.Commands;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Resource;
using AlriVik.Common.Attribute;

namespace Module.JalleRix.Components.DFS
{
    [ToolBar(Operations.DfsMachine, null, 1000)]
    public class ToolBarDfsMachine : DataBar
    {
        /// <summary>
        /// This is null if Frame is not a DfsMachineFrame, yet both accessors and all of
        /// ComponentInit rely on it.
        /// </summary>
        DfsStationFrame.DfsMachineFrame _Frame => Frame as DfsStationFrame.DfsMachineFrame;

        DfsStationFrame _ParentFrame => _Frame.ParentFrame;

        public override string Name { get => "电风水机械"; set => base.Name = value; }

        public ToolBarDfsMachine(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // The button label is built from the parent station kind's Description, so it follows
            // whichever station frame hosts this toolbar.
            DicBarItemAttribute[nameof(UICreateCommand)].Bar.Content = "添加供" + _ParentFrame.DSFType.DFSName() + "机械";

            // Create opens the chooser for the focused station's value. CanExecute is
            // FocusedRowNotNull and is re-queried whenever that property is raised, so the null
            // check inside only matters when Execute is called directly.
            UICreateCommand = new DelegateCommand(() =>
             {
                 if (_ParentFrame.FocusedRow == null)
                 { Messagebox.MessageShow("请先添加一个供应点！"); return; }
                 _ParentFrame.OpenChroseRcj(_ParentFrame.FocusedValue);
             }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
            // Paste has no CanExecute, so this focus check is what stops a paste that has no
            // target station.
            UIPastCommand = new DelegateCommand(() =>
              {
                  if (_ParentFrame.FocusedRow == null) { Messagebox.MessageShow("请选择一个供应点！"); return; }
                  CopyPastManager.Past_DfsMachine(_Frame, _ParentFrame.FocusedValue);
              });
            //监听左侧焦点改变
            _ParentFrame.Subscribe(() => _ParentFrame.FocusedRow, e => RaisePropertyChanged(nameof(FocusedRowNotNull)));
        }


        /// <summary>
        /// The parent-frame subscription at the end of ComponentInit raises this each time the
        /// station focus moves, which re-evaluates the create command. It is false when there is no
        /// parent frame.
        /// </summary>
        public bool FocusedRowNotNull => _ParentFrame?.FocusedRow != null;

    }
    /// <summary>
    /// Electric station toolbar, which rebinds Price and the switch; the switch reads and writes
    /// UseInputElectricPrice directly rather than choosing a flag by DSFType.
    /// </summary>
    public class ToolBarElectricStation : ToolBarStation
    {

        public override string Name { get => "电"; set => base.Name = value; }

        public ToolBarElectricStation(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";

            GetBarItem(nameof(UICreateCommand)).Content = "添加供电点";
            // On each config change the flag is re-read and assigned through the setter, which
            // writes it back, enables or disables the price box and reruns NotUseCalculateCommand.
            // The base ComponentInit adds its own subscription as well, so both run.
            ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.RxValueChanged
             .Subscribe(m =>
            {
                IsInputDfsPrice = ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputElectricPrice;

            });
        }
        [ToolBar(Operations.None, null, 1000, EditWidth = 100)]
        [AlriVik.Common.Attribute.Field(DisplayName = "电预算价", FieldControlType = AlriVik.Common.Attribute.FieldControlType.TextEdit)]
        public override decimal Price
        {
            get => _Price;
            set
            {
                // Each edit notifies the shared 500 ms DelayNotify, which later calls
                // ExecuteUserInputPriceCommand; that pushes Price only when direct entry is on.
                SetProperty(ref _Price, value, nameof(Price));
                DelayUserInputPriceCommand.Notify();
            }
        }
        [ToolBar(Operations.None, null, 1000, Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.ShopBasket)]
        [AlriVik.Common.Attribute.Field(DisplayName = "直接填写", FieldControlType = AlriVik.Common.Attribute.FieldControlType.ToggleSwitch)]
        public override bool IsInputDfsPrice
        {
            get => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputElectricPrice;
            set
            {
                ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputElectricPrice = value;
                DicBarItemAttribute[nameof(Price)].Bar.IsEnabled = value;
                RaisePropertyChanged(nameof(IsInputDfsPrice));
                // This stays null until ComponentInit assigns it, so an earlier config change only
                // updates the flag and the box state. With the switch off, it replaces Price with
                // the computed value.
                NotUseCalculateCommand?.Execute();
            }
        }
    }


    /// <summary>
    /// Wind variant of the electric toolbar above, bound to UseInputWindPrice.
    /// </summary>
    public class ToolBarWindStation : ToolBarStation
    {

        public override string Name { get => "风"; set => base.Name = value; }

        public ToolBarWindStation(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";

            GetBarItem(nameof(UICreateCommand)).Content = "添加供风电点";
            // Same config subscription as the electric toolbar, re-reading the wind flag.
            ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.RxValueChanged
                .Subscribe(m =>
                {
                    IsInputDfsPrice = ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWindPrice;

                });
        }
        [ToolBar(Operations.None, null, 1000, EditWidth = 100)]
        [AlriVik.Common.Attribute.Field(DisplayName = "风预算价", FieldControlType = AlriVik.Common.Attribute.FieldControlType.TextEdit)]
        public override decimal Price
        {
            get => _Price;
            set
            {
                SetProperty(ref _Price, value, nameof(Price));
                DelayUserInputPriceCommand.Notify();
            }
        }
        [ToolBar(Operations.None, null, 1000, Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.ShopBasket)]
        [AlriVik.Common.Attribute.Field(DisplayName = "直接填写", FieldControlType = AlriVik.Common.Attribute.FieldControlType.ToggleSwitch)]
        public override bool IsInputDfsPrice
        {
            get => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWindPrice;
            set
            {
                ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWindPrice = value;
                DicBarItemAttribute[nameof(Price)].Bar.IsEnabled = value;
                RaisePropertyChanged(nameof(IsInputDfsPrice));
                NotUseCalculateCommand?.Execute();
            }
        }
    }


    /// <summary>
    /// Water variant, bound to UseInputWaterPrice.
    /// </summary>
    public class ToolBarWaterStation : ToolBarStation
    {

        public override string Name { get => "水"; set => base.Name = value; }

        public ToolBarWaterStation(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";

            GetBarItem(nameof(UICreateCommand)).Content = "添加供水电点";
            ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.RxValueChanged
                .Subscribe(m =>
                {
                    IsInputDfsPrice = ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWaterPrice;

                });
        }
        [ToolBar(Operations.None, null, 1000, EditWidth = 100)]
        [AlriVik.Common.Attribute.Field(DisplayName = "水预算价", FieldControlType = AlriVik.Common.Attribute.FieldControlType.TextEdit)]
        public override decimal Price
        {
            get => _Price;
            set
            {
                SetProperty(ref _Price, value, nameof(Price));
                DelayUserInputPriceCommand.Notify();
            }
        }
        [ToolBar(Operations.None, null, 1000, Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.ShopBasket)]
        [AlriVik.Common.Attribute.Field(DisplayName = "直接填写", FieldControlType = AlriVik.Common.Attribute.FieldControlType.ToggleSwitch)]
        public override bool IsInputDfsPrice
        {
            get => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWaterPrice;
            set
            {
                ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWaterPrice = value;
                DicBarItemAttribute[nameof(Price)].Bar.IsEnabled = value;
                RaisePropertyChanged(nameof(IsInputDfsPrice));
                NotUseCalculateCommand?.Execute();
            }
        }
    }
}
