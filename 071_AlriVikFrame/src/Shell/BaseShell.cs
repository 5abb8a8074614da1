/*
 * Loads the main window from the XAML at ShellUri and looks up its menu, toolbars, status bar,
 * document group and flyout by element name, so the XAML must use those names or the properties
 * stay null. The region manager is attached to the window so that regions declared in it can be
 * found. SignIn gates startup on an optional login, and ShowRegionView and GetLayoutPanelByName
 * work on the loaded window. AppSetting opens a modal settings window whose pages are saved when
 * it closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors.Flyout;
using Prism.Regions;
using Unity;
using AlriVik.Frame.Interface;
using AlriVik.Frame.UserManager;
using AlriVik.Infrastucture.Interface;
using Application = System.Windows.Application;

namespace AlriVik.Frame
{
    /// <summary>
    /// 默认外壳：主窗体取自ShellUri指向的xaml，按名称取其菜单、工具条、状态栏、文档组与浮出面板
    /// </summary>
    public class BaseShell : IShell
    {
        /// <summary> 外壳xaml的地址，如 pack://application:,,,/程序集;component/Themes/Shell.xaml </summary>
        public static string ShellUri { get; set; }

        public const string REGION_APPSETPAGE = "REGION_APPSETPAGE";

        public BaseShell(IUnityContainer Container, IRegionManager RegionManager)
        {
            this.Container = Container;
            this.RegionManager = RegionManager;
            // ShellUri must be set before a BaseShell is built, since a null string makes the Uri
            // constructor throw; the pack URI is reduced to its path because LoadComponent takes a
            // relative URI.
            MainWindow = (DXWindow)Application.LoadComponent(ToComponentUri(ShellUri));
            // The as casts leave a property null when the element is missing or of another type,
            // rather than throwing.
            MenuBarContainer = MainWindow.FindName(nameof(MenuBarContainer)) as BarContainerControl;
            MainMenu = MainWindow.FindName(nameof(MainMenu)) as MainMenuControl;
            ToolBar = MainWindow.FindName(nameof(ToolBar)) as ToolBarControl;
            StatusBar = MainWindow.FindName(nameof(StatusBar)) as StatusBarControl;
            DocumentGroup = MainWindow.FindName(nameof(DocumentGroup)) as DocumentGroup;
            ShellFlyout = MainWindow.FindName(nameof(ShellFlyout)) as FlyoutControl;
            Prism.Regions.RegionManager.SetRegionManager(MainWindow, RegionManager);
        }

        /// <summary>
        /// 登录（模块建首页之前调用）：登录视图模型与用户管理都已注册时显示登录；登录未成功则退出程序并返回false
        /// </summary>
        public bool SignIn()
        {
            // With no login view model or no user manager registered, sign-in is skipped and
            // counts as success.
            if (!Container.IsRegistered<IUserLoginViewModel>() || !Container.IsRegistered<IUserManager>()) return true;
            if (Container.Resolve<IUserLoginViewModel>().ShowDialog() == DialogResult.OK) return true;
            // Any result other than OK shuts the application down; callers should stop building
            // pages when false comes back.
            Application.Current.Shutdown();
            return false;
        }

        public IUnityContainer Container { get; }

        public IRegionManager RegionManager { get; }

        public DXWindow MainWindow { get; set; }

        public BarContainerControl MenuBarContainer { get; set; }

        public MainMenuControl MainMenu { get; set; }

        public ToolBarControl ToolBar { get; set; }

        public StatusBarControl StatusBar { get; set; }

        public DocumentGroup DocumentGroup { get; set; }

        public FlyoutControl ShellFlyout { get; set; }

        /// <summary> 主窗体的停靠布局（名为DockLayoutManager） </summary>
        public DockLayoutManager DockLayoutManager => MainWindow.FindName(nameof(DockLayoutManager)) as DockLayoutManager;

        /// <summary> 停靠布局中名称（或其视图的名称）为name的布局项，没有时为null </summary>
        public BaseLayoutItem GetLayoutPanelByName(string name) => FindLayoutItem(DockLayoutManager?.LayoutRoot, name);

        /// <summary>
        /// Depth-first search: an item matches by its own name or by the name of its content
        /// element. Groups are searched child by child, so the first match in that order wins; a
        /// null root gives null.
        /// </summary>
        private static BaseLayoutItem FindLayoutItem(BaseLayoutItem item, string name)
        {
            if (item == null) return null;
            if (item.Name == name || (item.Content as FrameworkElement)?.Name == name) return item;
            if (item is DevExpress.Xpf.Docking.LayoutGroup group)
                foreach (var child in group.Items)
                {
                    var found = FindLayoutItem(child, name);
                    if (found != null) return found;
                }
            return null;
        }

        /// <summary> 把视图模型的视图加入区域 </summary>
        public void ShowRegionView(string regionName, IViewModel viewModel) => RegionManager.AddToRegion(regionName, viewModel.View);

        /// <summary> 打开设置窗体，其文档组为REGION_APPSETPAGE区域；关闭时保存各页（页或其数据上下文为IConfigViewModel时执行其SaveCommand） </summary>
        public void AppSetting()
        {
            var pages = new DocumentGroup();
            Prism.Regions.RegionManager.SetRegionManager(pages, RegionManager);
            // Naming the group REGION_APPSETPAGE under the shell's region manager is what lets
            // settings pages be placed in it by region name.
            Prism.Regions.RegionManager.SetRegionName(pages, REGION_APPSETPAGE);
            var window = new ThemedWindow
            {
                Title = "设置",
                Owner = MainWindow,
                Width = 800,
                Height = 600,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Content = new DockLayoutManager { LayoutRoot = pages }
            };
            window.Closed += (s, e) =>
            {
                // Each page is tried first as an IConfigViewModel itself, then through its
                // DataContext; pages that are neither are skipped.
                foreach (var page in pages.Items)
                    ((page as IConfigViewModel) ?? page.DataContext as IConfigViewModel)?.SaveCommand.Execute(null);
            };
            // ShowDialog blocks until the window closes, so the Closed handler has saved the pages
            // before AppSetting returns.
            window.ShowDialog();
        }

        /// <summary> pack://application:,,,/x;component/y 转为 LoadComponent 所需的 /x;component/y </summary>
        private static Uri ToComponentUri(string uri)
        {
            var parsed = new Uri(uri, UriKind.RelativeOrAbsolute);
            return parsed.IsAbsoluteUri ? new Uri(parsed.AbsolutePath, UriKind.Relative) : parsed;
        }
    }
}
