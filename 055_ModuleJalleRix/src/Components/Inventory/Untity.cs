/*
 * Static helpers for the inventory pages: open or reuse named docking panels, merge ShiGongFangFa
 * texts onto a detail, and apply price formatting to a grid. find_Reference_child works on the
 * InvManPage taken from the shared VmUnity instance, and AddTabelGroupItem receives its dock
 * manager and tabbed group as arguments. Both look the panel up by name and create it only when it
 * is missing. They then set its caption, restore its parent and activate it.
 */
using DevExpress.Xpf.Docking;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.Inventory
{
    public static class Untity
    {
        public const string FormulaColumn = "FormulaColumn";
        public static void find_Reference_child(string pageName, FrameworkElement view, string caption)
        {
            // The cast requires the page's view to be an InvManPage.
            var page = Common.VmUnity.Instance.InvManPageViewModel.View as InvManPage;
            var newPageLayout = DevexpressHelp.GetLayoutPanelByName(pageName, page.DockManager.LayoutRoot, page.DockManager);
            // When a panel with this name already exists, the view argument is not used and only
            // the caption is updated.
            if (newPageLayout == null)
            {
                newPageLayout = new LayoutPanel()
                {
                    Content = view,
                    Name = pageName,
                };
                page.tabbedGroup1.Add(newPageLayout);
                // A hidden tabbed group is docked at the bottom of lg1_lg11_lp1 so the new panel
                // can be seen.
                if (!page.tabbedGroup1.IsVisible)
                {
                    page.DockManager.DockController.Dock(
                        page.tabbedGroup1,
                        page.lg1_lg11_lp1,
                        DevExpress.Xpf.Layout.Core.DockType.Bottom);
                }
            }
            newPageLayout.Caption = caption;
            // The parent container is restored before Activate, so the panel is shown inside a
            // container that is not minimized.
            page.DockManager.DockController.Restore(newPageLayout?.Parent);
            page.DockManager.Activate(newPageLayout);
        }
        public static void AddTabelGroupItem(string pageName,DockLayoutManager DockManager,TabbedGroup tabbedGroup1,FrameworkElement view, string caption)
        {
            var newPageLayout = DevexpressHelp.GetLayoutPanelByName(pageName, DockManager.LayoutRoot, DockManager);
            if (newPageLayout == null)
            {
                // The new panel stays fixed in the tabbed group: it cannot be docked, dragged,
                // dropped or floated, and it has no caption or control buttons.
                newPageLayout = new LayoutPanel()
                {
                    Content = view,
                    Name = pageName,
                    AllowClose = true,
                    AllowDock=false,
                    AllowDrag=false,
                    AllowDrop=false,
                    AllowFloat=false,
                    ShowControlBox=false,
                    ShowCaption=false,
                    ShowCloseButton=false,
                    ShowMaximizeButton=false,
                    ShowMinimizeButton=false,
                    ShowPinButton=false,
                    ShowRestoreButton=false
                };
                tabbedGroup1.Add(newPageLayout);
            }
            newPageLayout.Caption = caption;
            DockManager.DockController.Restore(newPageLayout?.Parent);
            DockManager.Activate(newPageLayout);
        }
        public static string UpdateShiGongFangFa(this InvDetail inv, System.Collections.Generic.IEnumerable<InvFound> invFounds, params string[] concats)
        {
            // Each found item gives its ShiGongFangFa, the extra strings follow, and Distinct
            // drops repeats while keeping first-seen order. For example, founds "A","B","A" with
            // extra "C" give "A\rB\rC", which is stored on inv and returned.
            var source = invFounds.SelectMany(m => new string[] { m.ShiGongFangFa }).Concat(concats).Distinct();
            string sg = string.Join("\r", source.ToArray());
            inv.ShiGongFangFa = sg;
            return sg;
        }

        public static void DefaultFormatConitionto(GridControlBase GridControl, DbProject dbProject)
        {
            // Passes Price, DrivePrice and FixturePrice to AddFormatConitionto. The dbProject
            // parameter is not used here.
            GridControl.AddFormatConitionto("Price", "DrivePrice", "FixturePrice");
        }
    }
}
