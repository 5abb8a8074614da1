/*
 * Builds a two-part page. On construction it resolves an optional left navigation bar view model
 * registered as LeftBar, makes that view model the bar view's data context, and sends AccordionBar
 * item clicks to AccordionItemClickCommand. The bar view goes into a new PageRightLeft. On the
 * right side, IfNotCreate finds a document by its identity, or creates and adds one, and then
 * selects it.
 */
using System;
using System.Linq;
using System.Windows;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Interface;
using DevExpress.Xpf.Docking;
using Prism.Commands;
using Unity;

namespace AlriVik.Frame.Controls.Page
{
    /// <summary>
    /// 左右页面视图模型：左边是导航栏（AccordionBarViewModel），右边是点击导航项打开的文档组
    /// </summary>
    public class PageRightLeftViewModel : PageViewModel, IViewRegionRegistration
    {
        /// <summary>主窗体中放页面的区域</summary>
        public const string REGION_MAIN = "RegionMain";
        /// <summary>工厂注册左边导航栏视图模型所用的名称</summary>
        public const string LeftBarName = "LeftBar";

        protected AViewModel leftBarViewModel;
        protected DelegateCommand<AccordionItem> _AccordionItemClick;

        public PageRightLeftViewModel(IUnityContainer Container) : base(Container)
        {
            // Without a LeftBar registration the field stays null and the page is built without a
            // bar.
            if (Container.IsRegistered<AViewModel>(LeftBarName))
                leftBarViewModel = Container.Resolve<AViewModel>(LeftBarName);
            var page = new PageRightLeft();
            if (leftBarViewModel?.View != null)
            {
                // The bar lists the bar view model's items; a click runs this page's command.
                leftBarViewModel.View.DataContext = leftBarViewModel;
                if (leftBarViewModel.View is AccordionBar bar)
                    bar.AccordionItemClickCommand = AccordionItemClickCommand;
                page.AccordionBar = leftBarViewModel.View;
            }
            this.View = page;
        }

        public virtual string RegionName => REGION_MAIN;

        /// <summary>点击导航项的命令（派生类按项打开页面）</summary>
        public virtual DelegateCommand<AccordionItem> AccordionItemClickCommand
        {
            // The constructor reads this virtual property, so an override in a derived class
            // supplies the command the bar uses. The default command is created once and ignores
            // clicks.
            get { return _AccordionItemClick ?? (_AccordionItemClick = new DelegateCommand<AccordionItem>(item => { })); }
        }

        /// <summary>页面视图</summary>
        public PageRightLeft PageView => View as PageRightLeft;

        /// <summary>右边的文档组</summary>
        public DocumentGroup DocumentContainer => PageView?.DocumentContainer;

        /// <summary>
        /// 文档组中没有该标识的文档时由create建一个加入；然后选中该文档
        /// </summary>
        protected DocumentIdentPanel IfNotCreate(string identity, Func<DocumentIdentPanel> create)
        {
            var document = DocumentContainer.Items.OfType<DocumentIdentPanel>().FirstOrDefault(m => Equals(m.Identity, identity));
            if (document == null)
            {
                document = create();
                // When create returns null, nothing is added or selected and the caller gets null.
                if (document == null) return null;
                DocumentContainer.Items.Add(document);
            }
            DocumentContainer.SelectedTabIndex = DocumentContainer.Items.IndexOf(document);
            return document;
        }
    }
}
