/*
 * Toolbar for the fee-detail tree in FeeItemFrameTree. It can create a root node, add a child
 * under the focused node, remove the selected rows, customize item numbering and run the frame's
 * SynchronizeAction. Editing goes through the frame's CRUD cast to FeeItemCRUD, which yields null
 * for any other CRUD type.
 */
using System.Linq;
using Unity;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Prism.Commands;
using DevExpress.Xpf.Spreadsheet;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using MahApps.Metro.IconPacks;
using Newtonsoft.Json;
namespace Module.JalleRix.Components.FetchFee
{
    [ToolBar(Operations.Node |Operations.Edit)]

    public class ToolBarFeeItem : TreeToolBar
    {
        private new FeeItemFrameTree _Frame { get { return Frame as FeeItemFrameTree; } }
        FeeItemCRUD _CRUD { get { return _Frame.CRUD as FeeItemCRUD; } }
        public override string Name { get => "取费明细"; set => base.Name = value; }
        
        public ToolBarFeeItem(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // Raising FocusedRowNotNull on focus changes makes the child and remove commands
            // re-query CanExecute. Those commands test Frame.FocusedRow directly.
            Frame.SubscribeListeners<RollbackItem>(() => Frame.FocusedRow, e =>
            {
                //触发事件
                RaisePropertyChanged("FocusedRowNotNull");
            });

            UICreateCommand = new DelegateCommand(() =>
            {
                // Root creation has no focus condition, so it stays enabled with no row focused.
                _CRUD.CreateNode();
            });
            CreateChildCommand = new DelegateCommand(() =>
            {
                _CRUD.CreateChild(_Frame.FocusedNode,null);
            }, () => Frame.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);
            
            UIRemoveCommand = new DelegateCommand(() =>
            {
                // All selected rows are removed, not only the focused one.
                _CRUD.Removes(Frame.SelectedItems.Cast<RollbackItem>().ToList(), true);
            }, () => Frame.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);

            CustomizeItemNumber = new DelegateCommand(() =>
              {
                  _Frame.CustomizeItemNumber();
              });
        }
        /// <summary>
        /// 同步取费明细
        /// </summary>
        [ToolBar(Operations.Node, DisplayName = "同步取费明细")]
        public DelegateCommand Synchronize
        {
            get
            {
                // A new command is built on every read. When the frame has no SynchronizeAction,
                // invoking it does nothing.
                return new DelegateCommand(() =>
                {
                    _Frame.SynchronizeAction?.Invoke();
                });
            }
        }
        /// <summary>
        /// 自定义序号
        /// </summary>
        [ToolBar(Operations.Node, DisplayName = "自定义序号...")]
        public DelegateCommand CustomizeItemNumber { get; set; }

    }
}
