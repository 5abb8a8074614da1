/*
 * Toolbar for the Excel link grid, with refresh, clear-all-links and move up/down buttons whose
 * actions go to the owning ReportLinkSheetFrameGrid and its GridCRUD component. The move buttons
 * are enabled only when GridIODRSort allows the move. They recheck this whenever FocusedRowNotNull
 * is raised, and ComponentInit raises it on every change of the frame's focused row.
 */
using System;
using AlriVik.Frame.ViewModel;
using Unity;
using System.Windows;
using AlriVik.Frame;
using Prism.Commands;
using ZALRIZA.AppBase.Model;
using System.ComponentModel;
using ZALRIZA.AppBase.DataView;
using DevExpress.Xpf.Bars;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    /// <summary>
    /// 关联管理器工具栏螺视图模型
    /// </summary>
    [ToolBar(Operations.Refresh)]
    public class LinkManagerToolBar : DataBar
    {
        /// <summary>
        /// Typed view of the owning frame; the as-cast yields null for any other frame type.
        /// </summary>
        ReportLinkSheetFrameGrid _Frame => Frame as ReportLinkSheetFrameGrid;
        GridCRUD _Crud => this.GetComponent<GridCRUD>();
        public override string Name { get => "Excel电子链接"; set
            {
                base.Name = value;
            }
    }
        public LinkManagerToolBar(IUnityContainer Container)
            :base(Container)
        {

        }

        public override void ComponentInit(params object[] args)
        {
            // Refresh empties the cached link sheets and loads the grid again through Reload.
            UIRefreshCommand = new DelegateCommand(() =>
            {
                _Frame.Reload();
            });
            base.ComponentInit(args);
            INotifyPropertyChangedEx.Subscribe<object>(Frame, () => Frame.FocusedRow, e => 
            {
                RaisePropertyChanged("FocusedRowNotNull");
            });
        }

        [ToolBar(Operations.None, "全不生成")]
        public DelegateCommand RemoveMapCommand => new DelegateCommand(() =>
        {
            _Frame.RemoveMap();
        });

        /// <summary>
        /// Expression-bodied, so every read returns a new command; ObservesProperty ties its
        /// CanExecute to the FocusedRowNotNull notification raised in ComponentInit.
        /// </summary>
        [ToolBar(Operations.None, "上移")]
        public DelegateCommand UpCommand => new DelegateCommand(() =>
        {
            _Crud.OdrdeUp();
            FocusedRowChanged();
        }, () => _Crud.GridIODRSort.CanOdrdeUp()).ObservesProperty(() => FocusedRowNotNull);

        [ToolBar(Operations.None, "下移")]
        public DelegateCommand DownCommand => new DelegateCommand(() =>
        {
            _Crud.OdrdeDown();
            FocusedRowChanged();
        }, () => _Crud.GridIODRSort.CanOdrdeDown()).ObservesProperty(() => FocusedRowNotNull);
    }
}
