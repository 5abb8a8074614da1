/*
 * Builds a page with two report trees, one for project ReportBody items and one for factor
 * FReportBody items, each with its own toolbar and CRUD component, plus a read-only image editor
 * for thumbnails. A 300 ms timer kept in the clicked element's Tag splits mouse presses on either
 * grid into single and double clicks. A single click shows the focused item's thumbnail, and a
 * double click cancels that timer and opens the report through ShowReportExcel. Neither command is
 * set here, and both are invoked with ?. so that an unset command does nothing.
 */
using System;
using Prism.Commands;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Ribbon;
using Module.ReportXlsx.Common;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.ViewModel;
using Unity;
using Unity.Resolution;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using FReportBody = ZALRIZA.AppBase.Model.FactorSetting.FReportBody;
using ReportBody = ZALRIZA.AppBase.Model.ReportBody;
using System.Windows;
using Module.ReportXlsx.Components.ReportExcelLink;
using AlriVik.Frame.Controls;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;



namespace Module.ReportXlsx.Components.ReportTree
{
    public class ReportTreePageViewModel : PageViewModel
    {
        TreeDataCore<ReportBody> ReportDataProject { get; set; }
        ReportDataCoreFactor ReportDataFactor { get; set; }
        public FrameReportAModelBase<ReportBody> FrameProjectTree { get; set; }
        public FrameReportAModelBase<FReportBody> FrameFactorTree { get; set; }
        public override FrameworkElement View
        {
            // Creates the view lazily on first read.
            get => _View ?? (_View = new ReportTreePage());
            set => _View = value;
        }
        public ReportTreePageViewModel(IUnityContainer Container) : base(Container)
        {
            ReportDataFactor = new ReportDataCoreFactor();
            ReportDataProject = new TreeDataCore<ReportBody>("工程报表");
            FrameProjectTree = new FrameReportAModelBase<ReportBody>(ReportDataProject).
                UseComponent(new ToolBarProjectReportTree(Container), new ReportAModelCRUD<ReportBody>(), Container) as FrameReportAModelBase<ReportBody>;
            // The factor toolbar receives FrameProjectTree, so the project frame has to be built
            // before this line.
            FrameFactorTree = new FrameReportAModelBase<FReportBody>(ReportDataFactor).
                UseComponent(new ToolBarFacotrReportTree(Container, FrameProjectTree), new ReportAModelCRUD<FReportBody>(), Container) as FrameReportAModelBase<FReportBody>;
            // Borderless, menu-less, read-only image display. A single click replaces its
            // EditValue with the focused item's Thumbnail.
            CardView = new ImageEdit()
            {
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                SnapsToDevicePixels = true,
                ShowMenu = false,
                IsReadOnly = true,
                EditMode = EditMode.InplaceInactive,
                ShowBorder = false
            };
            FrameProjectTree.GridControl.View.MouseDown += (s, e) =>
            {

                // With nothing focused the click is ignored, and no timer is started.
                if (FrameProjectTree.FocusedValue == null) return;
                var element = (FrameworkElement)s;
                if (e.ClickCount == 1)
                {
                    // One-shot timer that shows the thumbnail if no second click stops it first.
                    // For example, a click at 0 ms starts it, and a second press at 200 ms arrives
                    // with ClickCount 2 and stops it, so only the Excel view opens.
                    var tmr = new System.Timers.Timer(300);
                    tmr.AutoReset = false;
                    tmr.Elapsed += (o, ex) =>
                    {
                        // Elapsed runs off the UI thread, so the UI work is marshalled through the
                        // element's Dispatcher.
                        element.Dispatcher.Invoke(new Action(() =>
                        {
                            // The timer is read back from Tag, which holds the one most recently
                            // started on this element.
                            var t = (System.Timers.Timer)element.Tag;
                            t.Stop(); t.Dispose();
                            CardView.EditValue = FrameProjectTree.FocusedValue.Thumbnail;
                            ShowReportImg?.Execute();
                        }));
                    };
                    tmr.Start();
                    // Storing the timer in Tag lets the double-click branch find and cancel it.
                    element.Tag = tmr;

                }
                if (e.ClickCount > 1)
                {
                    // Acts only when a timer is in Tag. The Excel view then opens only for items
                    // whose IsReport is true.
                    if (element.Tag is System.Timers.Timer tmr)
                    {
                        tmr.Stop(); tmr.Dispose();
                        if (FrameProjectTree.FocusedValue.IsReport == true)
                        {
                            ShowReportExcel?.Execute(FrameProjectTree.FocusedValue);
                        }
                    }
                }

            };
            // Same click handling as the project tree, except that a double click also depends on
            // the report-manager flag.
            FrameFactorTree.GridControl.View.MouseDown += (s, e) =>
            {
                if (FrameFactorTree.FocusedValue == null) return;
                var element = (FrameworkElement)s;
                if (e.ClickCount == 1)
                {
                    var tmr = new System.Timers.Timer(300);
                    tmr.AutoReset = false;
                    tmr.Elapsed += (o, ex) =>
                    {
                        element.Dispatcher.Invoke(new Action(() =>
                        {
                            var t = (System.Timers.Timer)element.Tag;
                            t.Stop(); t.Dispose();
                            CardView.EditValue = FrameFactorTree.FocusedValue.Thumbnail;
                            ShowReportImg?.Execute();

                        }));
                    };
                    tmr.Start();
                    element.Tag = tmr;

                }
                if (e.ClickCount > 1)
                {
                    if (element.Tag is System.Timers.Timer tmr)
                    {
                        tmr.Stop(); tmr.Dispose();
                        // Users without IsRptManager get a message box instead of the Excel view.
                        if (EReportUnity.Instance.IsRptManager)
                        {
                            if (FrameFactorTree.FocusedValue.IsReport == true)
                            {
                                ShowReportExcel?.Execute(FrameFactorTree.FocusedValue);
                            }
                        }
                        else
                        {
                            Messagebox.MessageShow($"系统报表建议您添加到工程后在执行此操作！");

                        }

                    }
                }
            };
        }

        public ImageEdit CardView { get; set; }
        public DelegateCommand<ReportAModel> ShowReportExcel { get; set; }
        public DelegateCommand ShowReportImg { get; set; }
    }
}
