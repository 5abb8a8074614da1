/*
 * Drives the report page by switching the bound ReportExplorer content between the report tree's
 * card view and the Excel report body view. The tree, body and page views are created lazily on
 * first access and then cached. The constructor gives the body view the page's property grid,
 * makes itself the page's DataContext, and hands the tree two commands: one shows the card view,
 * the other loads the chosen row into the body view and shows that. The private changeView helpers
 * make the same choice from a row's IsReport flag.
 */
using Module.ReportXlsx.Components.ReportBodyView;
using Module.ReportXlsx.Components.ReportTree;
using Prism.Commands;
using System.Windows;
using Unity;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Extensions;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.ViewModel;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Printing;
using DevExpress.Xpf.Spreadsheet;
using Module.ReportXlsx.Common;
using Module.ReportXlsx.Common.Control;
using ReportBody = ZALRIZA.AppBase.Model.ReportBody;

namespace Module.ReportXlsx.Main
{
    internal class ReportPlaceholder
    {
    }
    public class MainPageViewModel : AViewModel
    {
        public DbProject dbProject
        {
            get { return ProjectBase.DbProject; }
        }

        protected DbCache dbCache
        {
            get { return ProjectBase.Instance.DbProject.dbCache; }
        }



        protected ProjectBase ProjectBase
        {
            get { return ProjectBase.Instance; }
        }


        ReportBodyPageViewModel _excel;
        public ReportBodyPageViewModel ReportView
        {
            get
            {
                // Built once through the container factory together with its toolbar type; every
                // later read returns this cached instance.
                return _excel ?? (_excel = Container.BarInPageFactor<ReportBodyPageViewModel, ReportBodyToolBar>(null));
            }
        }

        ReportTreePageViewModel _treeBar;
        public ReportTreePageViewModel ReportTree
        {
            get
            {
                return _treeBar ?? (_treeBar = VmUnityFactor.Instance.NewReportTreePageViewModel);
            }

        }
        MainPage _page;
        public override FrameworkElement View
        {
            get
            {
                return _page ?? (_page = new MainPage());
            }

        }

        FrameworkElement _FrameworkElement;
        public FrameworkElement ReportExplorer
        {
            get { return _FrameworkElement; }
            set
            {
                if (_FrameworkElement == value)
                    return;
                SetProperty(ref _FrameworkElement, value, () => this.ReportExplorer);
            }
        }
      

        /// <summary>
        /// Field initializers run before the constructor body, so this grid already exists when it
        /// is handed to ReportView.
        /// </summary>
        public PropertyGridViewModel PropertyGrid { get; } = VmUnityFactor.Instance.NewPropertyGrid;



        public MainPageViewModel(IUnityContainer Container) : base(Container)
        {
            var b = EReportUnity.Instance.CurrentGroup;
            // Reading ReportView here creates the body view, which then uses this page's single
            // property grid instance.
            ReportView.VmPGrid = PropertyGrid;


            // Reading View creates the page on first access, so its bindings resolve against this
            // view model.
            View.DataContext = this;

            ReportTree.ShowReportImg = new DelegateCommand(() => ReportExplorer = ReportTree.CardView);
            ReportTree.ShowReportExcel = new DelegateCommand<ReportAModel>(row =>
            {
                // The row is assigned before the content switches so the view appears with the
                // selected report loaded.
                ReportView.ReportBody = row;
                ReportExplorer = ReportView.VmFactor.View;
            });

        }


        /// <summary>
        /// At most one helper acts: a null or non-report row shows the card view, while a report
        /// row (IsReport true) loads the body view.
        /// </summary>
        private void changeView(ReportBody row)
        {
            open_Folder(row);

            open_ReoportBody(row);
        }

        private void open_Folder(ReportBody row)
        {
            if (row != null && row.IsReport)
            {
                return;
            }

            ReportExplorer = ReportTree.CardView;


        }

        private void open_ReoportBody(ReportBody row)
        {
            if (row == null || !row.IsReport)
                return;
            ReportView.ReportBody = row;

            ReportExplorer = ReportView.VmFactor.View;
        }
    }
}
