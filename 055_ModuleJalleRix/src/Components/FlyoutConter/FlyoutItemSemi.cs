/*
 * Flyout item for semi-finished resources that builds a univalent frame and a foundation frame,
 * shows them in a SemiPage, and can open a foundation analysis tab from the foundation toolbar.
 * The page is bound to this item, and the analysis tab goes into that page's dock manager, so the
 * command needs the page that RefContent creates.
 */
using ZALRIZA.AppBase.Model;
using DevExpress.Xpf.Editors.Flyout;
using Module.JalleRix.Components.Inventory;
using Module.JalleRix.Components.Universal.FlyoutConter;
using Module.JalleRix.Components.Semi;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Layout.Core;
using Prism.Commands;
using Unity;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Controls;

namespace Module.JalleRix.Components.FlyoutConter
{
    public class FlyoutItemSemi : FlyoutItemBase
    {
        public FrameViewCore SemiUnivaFrame { get; set; }
        public SemFoundationFrameGrid SemiFoundFrame { get; set; }
        SemiPage _Page { get; set; }


        public FlyoutItemSemi(IUnityContainer container) : base(container)
        {
            // Each frame is wired with its own toolbar and CRUD component, both built from the
            // container passed in.
            SemiUnivaFrame = new SemiUnivalentFrame(VmUnity.Instance.SemiUnivalentData)
              .UseComponent(new ToolBarSemiUnivalent(container), new SemiUnivalentCRUD(), container);

            // The foundation frame gets the univalent frame as FSemi in its initializer, before
            // its components are attached.
            SemiFoundFrame = new SemFoundationFrameGrid(VmUnity.Instance.SemFoundData)
            {
                FSemi = SemiUnivaFrame as SemiUnivalentFrame
            }.UseComponent(new ToolBarSemiFoundation(container), new SemFoundationCRUD(), container) as SemFoundationFrameGrid;

            // The toolbar's ShowCalculateView command is set to one that opens the analysis tab
            // for the focused foundation row.
            SemiFoundFrame.GetComponent<ToolBarSemiFoundation>().ShowCalculateView = new DelegateCommand(() =>
            {
                LoadFoundCalView();
            });
        }

        void LoadFoundCalView()
        {
            // One tab serves every foundation row, since they share the analysis view; the
            // caption uses the focused row's name.
            Untity.AddTabelGroupItem("FFoundFormula", _Page.DockManager,
                _Page.tabbedGroup1, SemiFoundFrame.FFoundFormula.Content, $"「{SemiFoundFrame.FocusedValue.Name}」的单价分析");
            SemiFoundFrame.FFoundFormula.Load(SemiFoundFrame.FocusedRow, false);
        }


        public override FrameworkElement RefContent
        {
            get
            {
                // Each read builds a new page and stores it in _Page, which LoadFoundCalView uses
                // for its dock manager and tab group.
                _Page = new SemiPage() { DataContext = this, };
                return _Page;
            }
        }
        protected override void _initFlyout(FrameworkElement Target, string id)
        {
            Flyout.Width = 1200;
            Flyout.Height = 500;
            var semiItem = SemiUnivaFrame.DataView.BufferTo<SemiUnivalent>(m => m.ID == id).FirstOrDefault();
            SemiUnivaFrame.SetFocused(semiItem.Item1);
        }

        public override void Dispose()
        {
            // Both frames built in the constructor are disposed.
            SemiUnivaFrame.Dispose();
            SemiFoundFrame.Dispose();
        }
    }
}
