/*
 * Base toolbar for a station list, with a budget price box and a direct-entry switch. The switch's
 * state lives in the project config, one flag per station kind, picked by the frame's DSFType.
 * With the switch on, price edits go through a 500 ms DelayNotify to
 * DFSMaterialManager.DfsUnionMaterial; with it off, NotUseCalculateCommand overwrites Price with
 * CalOnce.DFS_CALL for the kind. ComponentInit wires the commands and a config subscription that
 * pushes each change back through the switch setter.
 */
using System;
using System.Reactive.Linq;
using System.Windows;
using Unity;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Utility;

namespace Module.JalleRix.Components.DFS
{
    [ToolBar(Operations.MMSAS, null, 1000)]
    public class ToolBarStation : DataBar
    {
        DelayNotify delayNotify;
        DfsStationFrame _Frame => Frame as DfsStationFrame;
        public override string Name { get => "电风水"; set => base.Name = value; }
        /// <summary>
        /// Created on first use and then reused, so all edits share one delay. The callback goes
        /// through ExecuteUserInputPriceCommand, so the switch is checked when the delay fires, not
        /// when the edit is made.
        /// </summary>
        protected DelayNotify DelayUserInputPriceCommand => delayNotify ?? (delayNotify = new DelayNotify(TimeSpan.FromMilliseconds(500), true, () => { ExecuteUserInputPriceCommand(); }));

        public ToolBarStation(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            DicBarItemAttribute[nameof(UICreateCommand)].Bar.Content = "添加供" + _Frame.DSFType.DFSName() + "站点";
            DicBarItemAttribute[nameof(Price)].Bar.Content = _Frame.DSFType.DFSName() + "预算价";

            UIPastCommand = new Prism.Commands.DelegateCommand(() =>
           {
               if (_Frame.FocusedRow == null) { Messagebox.MessageShow("请选择一个供应点！"); return; }
               CopyPastManager.Past_DfsStation(_Frame, _Frame.DSFType);
           });
            // Example: with the switch off, if DFS_CALL returns 3.5, Price becomes 3.5 and
            // notifies the delay, but when the delay fires the switch is still off, so nothing is
            // pushed to the material manager.
            NotUseCalculateCommand = new Prism.Commands.DelegateCommand(() =>
            {
                if (!IsInputDfsPrice)
                {
                    Price = CalOnce.DFS_CALL(_Frame.DSFType);
                }
            });
            //价格输入
            UserInputPriceCommand = new Prism.Commands.DelegateCommand(() =>
            {
                _Frame.dbProject.DFSMaterialManager.DfsUnionMaterial(_Frame.DSFType, Price);
            });
            //综合价的 单价计算方法改变
            ProjectBase.Instance.DbProject.PConfig.RxValueChanged
             .Subscribe(m =>
            {
                // Any DSFType other than the three kinds leaves the switch untouched.
                switch (_Frame.DSFType)
                {
                    case MMMSA.Electric: IsInputDfsPrice = ProjectBase.Instance.DbProject.PConfig.UseInputElectricPrice; break;
                    case MMMSA.Wind: IsInputDfsPrice = ProjectBase.Instance.DbProject.PConfig.UseInputWindPrice; break;
                    case MMMSA.Water: IsInputDfsPrice = ProjectBase.Instance.DbProject.PConfig.UseInputWaterPrice; break;
                    default: break;
                }
            });
        }
        public Prism.Commands.DelegateCommand NotUseCalculateCommand { get; set; }
        public Prism.Commands.DelegateCommand UserInputPriceCommand { get; set; }
        protected void ExecuteUserInputPriceCommand()
        {
            // Gate for the delayed callback; UserInputPriceCommand is null before ComponentInit,
            // hence the ?. call.
            if (IsInputDfsPrice)
                UserInputPriceCommand?.Execute();
        }

        /// <summary>
        /// ComponentInit replaces this bar item's label with the frame kind's name followed by 预算价.
        /// </summary>
        [ToolBar(Operations.None, null, 1000, EditWidth = 100)]
        [AlriVik.Common.Attribute.Field(DisplayName = "水预算价", FieldControlType = AlriVik.Common.Attribute.FieldControlType.TextEdit)]
        public virtual decimal Price
        {
            get => _Price;
            set
            {
                SetProperty(ref _Price, value, nameof(Price));
                DelayUserInputPriceCommand.Notify();
            }
        }
        protected decimal _Price;
        [ToolBar(Operations.None, null, 1000, Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.ShopBasket)]
        [AlriVik.Common.Attribute.Field(DisplayName = "直接填写", FieldControlType = AlriVik.Common.Attribute.FieldControlType.ToggleSwitch)]
        public virtual bool IsInputDfsPrice
        {
            get => GetCofigUseInput;
            set
            {
                // The flag is stored first, so NotUseCalculateCommand, which runs last, sees the
                // new value; turning the switch off recomputes Price at once.
                SetCofigUseInput(value);
                DicBarItemAttribute[nameof(Price)].Bar.IsEnabled = value;
                RaisePropertyChanged(nameof(IsInputDfsPrice));
                NotUseCalculateCommand?.Execute();
            }
        }


        /// <summary>
        /// Unknown kinds read as false, so such a frame behaves as calculated pricing.
        /// </summary>
        bool GetCofigUseInput
        {
            get
            {
                switch (_Frame.DSFType)
                {
                    case MMMSA.Electric: return ProjectBase.Instance.DbProject.PConfig.UseInputElectricPrice;
                    case MMMSA.Wind: return ProjectBase.Instance.DbProject.PConfig.UseInputWindPrice;
                    case MMMSA.Water: return ProjectBase.Instance.DbProject.PConfig.UseInputWaterPrice;

                    default: return false;
                }

            }
        }

        /// <summary>
        /// Unknown kinds are not stored, so for them the switch cannot stay on.
        /// </summary>
        private void SetCofigUseInput(bool value)
        {
            switch (_Frame.DSFType)
            {
                case MMMSA.Electric: ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputElectricPrice = value; break;
                case MMMSA.Wind: ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWindPrice = value; break;
                case MMMSA.Water: ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig.UseInputWaterPrice = value; break;
                default: break;
            }

        }
    }


}
