/*
 * Toolbar for a FeeFormula tree view. It offers an Excel export of the grid and commands to expand
 * or collapse every tree node.
 */
using System;
using Unity;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;
using Prism.Commands;
using DevExpress.Xpf.Spreadsheet;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FactorSetting;
using AlriVik.Frame;
using AlriVik.Frame.ViewModel;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using Newtonsoft.Json;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using DevExpress.Xpf.Docking;

namespace Module.JalleRix.Components.FetchFee
{
    [ToolBar(Operations.Node|Operations.Expand|Operations.Print)]
    public class ToolBarCalculateTree : DataBar
    {

        /// <summary>
        /// This hides the base _Frame. The as-cast yields null when Frame is not a
        /// FrameTreeViewModel&lt;FeeFormula&gt;.
        /// </summary>
        private new FrameTreeViewModel<FeeFormula> _Frame
        {
            get { return Frame as FrameTreeViewModel<FeeFormula>; }
        }

        public override string Name { get => "单价分析"; set => base.Name = value; }
        
        public ToolBarCalculateTree(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            UIExportCommand = new DelegateCommand(() =>
            {
                // Export is enabled only while a row is focused and is re-checked whenever
                // FocusedRowNotNull changes. The suggested file name holds the current time with
                // hyphens, since colons are not allowed in Windows file names.
                FileDialog.SaveFileDialog("Excel", "xlsx", path =>
                      Frame.GridControl.View.ExportToXlsx(path), $"文件导出 {DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss")}");
            }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
            

        }
        [ToolBar(Operations.Node, DisplayName = "展开全部")]
        public DelegateCommand ExpandAll { get { return new DelegateCommand(() => {_Frame.TreeViewEx.ExpandAllNodes();});} }

        [ToolBar(Operations.Node, DisplayName = "折叠全部")]
        public DelegateCommand CollapseAll { get { return new DelegateCommand(() => { _Frame.TreeViewEx.CollapseAllNodes(); }); } }
    }
}
