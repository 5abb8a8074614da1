/*
 * Shows the fields of a report as a read-only tree and lets the user take a field out as a
 * brace-wrapped placeholder, by copying or by dragging. SetDataSource(EReport) stores the report
 * and asks the source manager for its field list, which becomes the grid's items. BinddingBar
 * wires the toolbar's expand, collapse and refresh commands; refresh reloads from the stored
 * report. A mouse press decides whether a drag may start, and a mouse move starts it. Both copy
 * and drag build their text through GetMField from the current item.
 */
using AlriVik.Frame;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using MahApps.Metro.IconPacks;
using Unity;
using Module.ReportXlsx.Common;
using Prism.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.Resource;
using V = ZALRIZA.AppBase.FrameCore.TreeViewModel<ZALRIZA.AppBase.Model.Report.FieldEnity>;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.App.Resource;
using ZALRIZA.App.Resource.Images;

namespace Module.ReportXlsx.Components.Configuration
{
    /// <summary>
    /// 报表字段菜单
    /// </summary>
    public class ReportFieldTreeViewModel : V
    {
        #region 构造与设置数据源
        public ReportFieldTreeViewModel(IUnityContainer Container) : base(Container)
        {
            // Node icons come from the nested ImageSelector. Editing and the row indicator are
            // turned off, and nodes start collapsed. Copying leaves out the column header.
            this.ViewTree.ShowNodeImages = true;
            this.ViewTree.NodeImageSelector = new ImageSelector();
            this.ViewTree.AllowEditing = false;
            this.ViewTree.IndicatorWidth = 0;
            this.ViewTree.AutoExpandAllNodes = false;
            this.GridControl.ClipboardCopyMode = ClipboardCopyMode.ExcludeHeader;

            // Preview events arrive before the tree's own handling, so the drag logic sees every
            // press and move, even over cells.
            this.ViewTree.PreviewMouseDown += _PreviewMouseDown;
            this.ViewTree.PreviewMouseMove += _PreviewMouseMove;

            // Replaces the grid's copy so the clipboard gets a placeholder instead of cell values.
            this.GridControl.CopyingToClipboard += Tree_CopyingToClipboard;



        }


        /// <summary>
        /// 选择模板与章节
        /// </summary>
        /// <param name="eReport"></param>
        public void SetDataSource(Module.ReportXlsx.Common.EReport eReport)
        {
            // A null report is ignored and the previous report and items stay. Refresh therefore
            // does nothing until a report has been set.
            if (eReport == null) return;
            _eReport = eReport;
            var soruce = EReportUnity.Instance.SourceManager.SourceFieldList(eReport);
            SetDataSource(soruce);
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="o"></param>
        public void SetDataSource(object o)
        {
            // Any object is accepted here, but Source and GetMField expect FieldEnity items.
            this.GridControl.ItemsSource = o;
        }


        /// <summary>
        /// 绑定工具栏
        /// </summary>
        public void BinddingBar()
        {
            // The toolbar's commands are only created here, so its buttons have no action until
            // this method is called.
            base.ToolBar.Do<ReportFieldTreeToolBar>(bar =>
            {
                bar.ExpandAll = new DelegateCommand(() => { this.ViewTree.ExpandAllNodes(); });
                bar.CollapseAllNodes = new DelegateCommand(() => { this.ViewTree.CollapseAllNodes(); });
                bar.UIRefreshCommand = new DelegateCommand(() => { this.SetDataSource(_eReport); });
            });
        }

        /// <summary>
        /// A null items source gives null; a sequence of another element type makes the cast throw.
        /// </summary>
        private IEnumerable<FieldEnity> Source => (IEnumerable<FieldEnity>)this.GridControl.ItemsSource;
        #endregion

        #region 复制
        /// <summary>
        /// 复制字段
        /// </summary>
        private void Tree_CopyingToClipboard(object sender, CopyingToClipboardEventArgs e)
        {
            // With no current cell nothing is handled, and the grid's own copy runs.
            if (this.GridControl.CurrentCellValue == null) return;
            Clipboard.Clear();
            var t = GetMField();

            // Marking the event handled keeps the grid from overwriting the placeholder with its
            // own copy of the cells.
            Clipboard.SetData(DataFormats.Text, t.ToString());
            e.Handled = true;
        }



        #region 拖动


        private string GetMField()
        {
            var r = this.GridControl.CurrentItem as FieldEnity;
            var name = r.Name;
            // The "{{{0}}}" format puts a literal brace on each side of the argument, so an
            // argument Total gives {Total}.
            return string.Format("{{{0}}}", r.Name.RemoveCurlyBraces());
        }



        private void _PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // A press with another button returns without touching startDrag.
            if (e.LeftButton != MouseButtonState.Pressed) return;
            //判断是不是点在节点上
            var hit = this.ViewTree.CalcHitInfo(e.OriginalSource as DependencyObject);
            var row = hit.InRow ? this.GridControl.GetRow(hit.RowHandle) as FieldEnity : null;
            // Only a hit inside a row whose field has a non-empty PID arms a drag. Every other
            // press disarms it.
            if (row != null && !string.IsNullOrEmpty(row.PID))
            {
                startDrag = true;
                return;
            }
            startDrag = false;
        }

        /// <summary>
        /// Position relative to the root element that the drag distance is measured from.
        /// </summary>
        private Point startPoint;
        private bool startDrag = false;

        private EReport _eReport;
        private void _PreviewMouseMove(object sender, MouseEventArgs e)
        {
            var currentPoint = e.GetPosition(null);
            if (this.GridControl.CurrentItem != null)
            {
                // The drag starts when the pointer is more than 1.0 unit away from startPoint on
                // either axis. For example, moving from (10,10) to (10,11.5) gives a Y gap of 1.5.
                if (startDrag && e.LeftButton == MouseButtonState.Pressed &&
                (Math.Abs(currentPoint.X - startPoint.X) > 1.0 ||
                Math.Abs(currentPoint.Y - startPoint.Y) > 1.0))
                {
                    // The flag is cleared first so only one drag starts per press. DoDragDrop
                    // carries the placeholder string and returns when the drop ends.
                    startDrag = false;
                    var t = GetMField();
                    System.Windows.DragDrop.DoDragDrop(this.ViewTree, t, DragDropEffects.Move);
                };
            }
            // While no drag is armed, the start point follows the pointer. Distance is therefore
            // measured from the last move before the press.
            if (!startDrag)
            {
                startPoint = e.GetPosition(null);
            }
        }
        #endregion

        #endregion

        #region image
        public class ImageSelector : TreeListNodeImageSelector
        {
            public override ImageSource Select(TreeListRowData rowData)
            {
                // Level-0 nodes get the tree icon and deeper nodes the preview icon. A row without
                // a node yields a null level, which is not equal to 0, so it also gets the preview
                // icon.
                if (rowData.Node?.Level == 0)
                {
                    return PackIconMaterialKind.TreeOutline.ToBitmapSource();
                }
                else
                    return ZyIconKind.Preview.ToBitmapSource();

            }
        }
        #endregion

    }
}
