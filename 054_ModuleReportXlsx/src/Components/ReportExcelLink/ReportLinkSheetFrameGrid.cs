/*
 * Grid view model for the Excel link sheets, each tying one report to a sheet name, link type and
 * order. Loading first syncs the cached sheets with the current reports, then fills the grid
 * sorted by ODR. The layout puts the toolbar above a LinkManagerPage, and a read-only ImageEdit
 * shows the thumbnail of the focused row's report.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.DataView;
using System.Windows.Controls;
using System.Windows;
using DevExpress.Xpf.Editors;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Common;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase.Model;
using System.Linq.Expressions;
using System.ComponentModel;
using AlriVik.Frame;
using DevExpress.Xpf.Grid;
using ZALRIZA.App.Resource;
using ZALRIZA.AppBase;
using Grid = System.Windows.Controls.Grid;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    /// <summary>
    /// 电子链接-Grid视图
    /// </summary>
    public class ReportLinkSheetFrameGrid : FrameGridViewModel<ReportLinkSheet>
    {
        /// <summary>
        /// 数据视图
        /// </summary>
        GridDataCore<ReportLinkSheet> _dataView
        {
            get
            {
                return this.GetComponent<GridDataCore<ReportLinkSheet>>();
            }
        }

        /// <summary>
        /// 构造
        /// </summary>
        public ReportLinkSheetFrameGrid()
            :base(new GridDataCore<ReportLinkSheet>("电子链接"))
        {
            // Inactive in-place, read-only, with no menu or border, the editor only displays the
            // thumbnail set by _updateImage.
            var imageEdit = new ImageEdit() 
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                SnapsToDevicePixels = true,
                ShowMenu = false, 
                IsReadOnly = true, 
                EditMode = EditMode.InplaceInactive, 
                ShowBorder = false,
            };
            ImageEdit = imageEdit;
        }

        /// <summary>
        ///  缩略图
        /// </summary>
        public ImageEdit ImageEdit { get; set; }

        protected override System.Windows.FrameworkElement ContentLayout(FrameViewCore fvcore)
        {
            var linkManager = new LinkManagerPage();
            var grid = new Grid();
            // Row 0 takes the toolbar's own height; row 1 gets the remaining space for the link
            // page.
            grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            fvcore.ToolBar?.Bar.SetValue(Grid.RowProperty, 0);
            linkManager.SetValue(Grid.RowProperty, 1);
            grid.Children.Add(linkManager);
            // The toolbar is optional; without one, the auto-sized row 0 stays empty and takes no
            // height.
            if (fvcore.ToolBar?.Bar != null)
            {
                grid.Children.Add(fvcore.ToolBar?.Bar);
            }
            grid.DataContext = fvcore;
            fvcore.Content = grid;
            return grid;
        }

        /// <summary>
        /// 更新缩略图
        /// </summary>
        /// <param name="rid"></param>
        void _updateImage(string rid)
        {
            var rpt = dbProject.dbCache.Item<ReportBody>(rid); 
            ImageEdit.EditValue = rpt?.Thumbnail;
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            TableViewEx.CellValueChanging += (s, e) =>
            {
            };
            // Each change of the focused row reloads the thumbnail; a null row passes a null id,
            // and a null report clears the image.
            INotifyPropertyChangedEx.Subscribe<ReportLinkSheet>(this, () => FocusedRow, e => 
            {
                _updateImage(e?.ReportID);
            });
            Load();
        }

        public void Load()
        {
            // The cache is synced before the buffer is rebuilt, so sheets removed or added there
            // show up in this load.
            CreateSource();
            DataView.DataBuffer.Clear();
            DataSource.SetItemSort<ReportLinkSheet>(m => m.ODR, "ODR", System.ComponentModel.ListSortDirection.Ascending);
            _dataView.LoadBuffer();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Reload()
        {
            // Drops the cached ReportLinkSheet items, keyed by the type's full name, before
            // loading again.
            dbProject.dbCache.ClearItem(typeof(ReportLinkSheet).FullName);
            Load();
        }



        /// <summary>
        /// 取消生成Map
        /// </summary>
        public void RemoveMap()
        {
            if (SelectedItemValues.Count() == 0)
            {
                Messagebox.MessageShow("请选择数据！", System.Windows.MessageBoxImage.Hand);
                return;
            }
            SelectedItemValues.ToList().ForEach(m => m.LinkType = LinkType.NotLink);
            GridControl.RefreshData();
        }

        /// <summary>
        /// 新建一个数据集香
        /// </summary>
        public void CreateSource()
        {
            
            // link_ids is deferred and first read while newrref is built, before any add. rref
            // lists sheets whose report no longer exists; newrref makes a sheet for each IsReport
            // report without one, copying its link type, name and order. Example: with sheets for
            // reports A and X, and reports A, B (a report) and C (not), X's sheet goes, B gets a
            // sheet and C is skipped.
            var link_ids = dbProject.dbCache.Items<ReportLinkSheet>().Select(m => m.ReportID);
            //2019-9-11:将无效表删除
            var rref = dbProject.dbCache.Items<ReportLinkSheet>().Where(
                f => !dbProject.dbCache.ItemKeys<ReportBody>().Contains(f.ReportID)).ToList();
            //2019-9-11:添加映射关联新表
            var newrref = dbProject.dbCache.Items<ReportBody>()
                .Where(f => f.IsReport && !link_ids.Contains(f.ID)).Select(f => new ReportLinkSheet()
                {
                    ID = GenerateCode.GuidMumber,
                    LinkType = f.LinkType, 
                    SheetName = f.Name,
                    ReportID = f.ID,
                    ODR = f.ODR
                }).ToList();



            // The let clause copies each report's LinkType onto its joined sheet as a side effect;
            // the query is deferred, so this happens only when the empty loop below enumerates it,
            // after the removals and adds.
            var resource = from a in dbProject.dbCache.Items<ReportLinkSheet>()
                           join b in dbProject.dbCache.Items<ReportBody>() on a.ReportID equals b.ID
                           let linkType = a.LinkType = b.LinkType
                           select a;

            foreach (var item in rref)
            {
                dbProject.dbCache.Remove(item);
            }
            foreach (var item in newrref)
            {
                dbProject.dbCache.Add(item);
            }
            // Enumerating is all that is needed: it runs the let assignment for every sheet that
            // still has a report, including the ones just added.
            foreach (var item in resource)
            {
            }
          
        }
    }
}
