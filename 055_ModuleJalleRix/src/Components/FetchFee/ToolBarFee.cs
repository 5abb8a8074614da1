/*
 * Toolbar for the fee view. It offers revert, synchronizing fee details through FeeCRUD, help,
 * opening the fee-formula dialog, and creating a fee. The commands are built in ComponentInit, so
 * they stay null until it runs. Several of them are enabled only while FocusedRowNotNull holds,
 * and that is refreshed from a subscription to the frame's focused row.
 */
using System;
using Unity;
using System.IO;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Prism.Commands;
using DevExpress.Xpf.Grid;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame;
using AlriVik.Frame.ViewModel;
using MahApps.Metro.IconPacks;
using AlriVik.Common.Attribute;

namespace Module.JalleRix.Components.FetchFee
{
    [ToolBar(Operations.Tree | Operations.Edit | Operations.Search| Operations.Deploy | Operations.Node)]

    public class ToolBarFee : DataBar
    {
        private new FeeViewModel _Frame { get { return Frame as FeeViewModel; } }

        /// <summary>
        /// The component is resolved through GetComponent on every access, not cached.
        /// </summary>
        private FeeCRUD feeCRUD { get { return this.GetComponent<FeeCRUD>(); } }

        public override string Name { get => "取费"; set => base.Name = value; }

        public ToolBarFee(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            ///恢复初始化
            btn_Revert = new DelegateCommand(() =>
               {
                   _Frame.Revert();
               });
            ///同步
            Synchronize = new DelegateCommand(() =>
            {
                feeCRUD.Synchronize();
             }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
             
            ///使用说明
            UIHelpCommand = new DelegateCommand(() =>
            {
                HelpKey.取费管理.ShowHelp();
            });

            ///取费写入
            OpenFeeItem = new DelegateCommand(() =>
            {
                // The dialog opens for the focused fee and is handed the Synchronize command
                // object itself.
                FeeItemFrameTree.ShowDialog(_Frame.FocusedValue,Synchronize);
            }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
            // Create is called with null and is enabled only while a row is focused.
            UICreateCommand = new DelegateCommand(() => { feeCRUD.Create(null); }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);

            // A row double-click calls Execute directly, without consulting CanExecute.
            _Frame.GridControl.RowDoubleClick += (s, e) => { OpenFeeItem?.Execute(); };

            // Raising FocusedRowNotNull when the focused row changes lets every command that
            // observes that property re-evaluate whether it can run.
            Frame.Subscribe(() => Frame.FocusedRow, e =>
            {
                //触发事件
                RaisePropertyChanged("FocusedRowNotNull");
            });
        }

        /// <summary>
        /// 写入取费公式取费
        /// </summary>
        [ToolBar(Operations.Node, DisplayName = "编辑取费公式", ODR = 100)]
        public DelegateCommand OpenFeeItem { get; set; }

        /// <summary>
        /// 同步取费明细
        /// </summary>
        [ToolBar(Operations.Node, DisplayName = "同步取费明细")]
        public DelegateCommand Synchronize { get; set; }

        /// <summary>
        /// 恢复初始化
        /// </summary>
        [ToolBar(Operations.Node, DisplayName = "恢复初始化")]
        public DelegateCommand btn_Revert { get; set; }

        [ToolBar(Operations.Node, Kind = PackIconMaterialKind.AlphaDCircleOutline, Tip = "勾选后，所有费率统一修改")]
        [Field(DisplayName = "费率批量修改", FieldControlType = FieldControlType.ToggleSwitch)]
        public bool ShowConfirmBox { get; set; }
    }
}
