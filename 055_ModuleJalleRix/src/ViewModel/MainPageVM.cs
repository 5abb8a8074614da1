/*
 * Runs the main window of a project-editing application. A page view model binds toolbar commands
 * that create, open, save, copy, compact and compute a project. A left accordion menu opens one
 * document tab per entry. The project singleton's ProjectOpened event clears the open tabs,
 * reloads the shared view-model holder, records the path as a recent document and opens the
 * Inventory page. MainInit has to run after the constructor: it wires the toolbar, tab switching
 * and undo/redo keys, then initializes the project core with the Save command.
 * AccordionItemClickCommand maps each Aitem's DataClass to a page view model and wraps it in a
 * DocumentIdentPanel keyed by the item's Name.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Docking.Base;
using DevExpress.Xpf.Editors;
using Module.JalleRix.Common;
using Prism.Commands;
using Module.JalleRix.Main;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using Unity;
using System.Windows.Forms;
using System.IO;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Controls;
using AlriVik.Frame.Controls.Page;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.Shell.AppSetting;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Common;
using AlriVik.Infrastucture.Interface;
using ZALRIZA.App.Resource.Images;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Component.PConfigOpreate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;

namespace Module.JalleRix.ViewModel
{
    /// <summary>
    /// Left side is the accordion menu and right side is the document container. IsOpenProject
    /// decides whether the project-only toolbar commands can run.
    /// </summary>
    public class MainPageVM : PageRightLeftViewModel
    {
        /// <summary>
        /// Backing field for IsOpenProject. In this class it is set only in the ProjectOpened
        /// handler, and only to true.
        /// </summary>
        bool _IsOpenProject;
        public MainPageToolBar Bar { get; set; }
        /// <summary>
        /// Reads VmUnity.Instance on every access instead of caching it, so page lookups made after
        /// VmUnity.Reload use whatever holder Instance returns at that moment.
        /// </summary>
        private VmUnity _VmUnityInstance
        {
            get { return VmUnity.Instance; }
        }
        public ProjectBase projectBase => ProjectBase.Instance;
        public bool IsOpenProject { get => _IsOpenProject; set => SetProperty(ref _IsOpenProject, value); }
        /// <summary>
        /// Uses an "as" cast on the base class's leftBarViewModel, so it yields null if that field
        /// holds any other type.
        /// </summary>
        public AccordionBarViewModel LeftBarViewModel { get => leftBarViewModel as AccordionBarViewModel; set => leftBarViewModel = value; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainPageVM(IUnityContainer Container) : base(Container)
        {

            this.Config.Caption = "xxx工程";
            // A click on a recent-document entry passes its stored path to the same OpenProject
            // call that the Open button uses.
            this.projectBase.RecentDocumentHelp.ItemClick = f => this.projectBase.OpenProject(f);
            this.projectBase.ProjectOpened+= (s, e) =>
            {
                // The pages of the project before are closed, and built again over this one.
                DocumentContainer.Items.Clear();
                // Reload runs before the Inventory page is opened below, so the page view models
                // read through VmUnity.Instance afterwards come from the reloaded holder.
                VmUnity.Reload();
                this.projectBase.RecentDocumentHelp.Add(e.dbPath);
                // Raising this change re-evaluates the Save, Save As, project settings and
                // Calculate commands, which all observe IsOpenProject.
                this.IsOpenProject = true;
                // Selects the first item whose DataClass is Inventory, searching top-level items
                // and their children, so that every opened project lands on that page. The command
                // returns at once while no project is loaded, so ProjectOpened has to fire after
                // DbProject is set for the page to open.
                AccordionItemClickCommand.Execute(LeftBarViewModel.AccordionItems.Union
                    (LeftBarViewModel.AccordionItems.Where(m=>m.ChildItems!=null)
                   .SelectMany(m => m.ChildItems)).Cast<Aitem>().FirstOrDefault(p=>p.DataClass== DataClass.Inventory));
            };
        
        }

        #region 初始化
       

        /// <summary>
        /// Call once after the toolbar exists. Bar is assigned inside the toolbar callback and is
        /// then read by InitPro on the last line, so the callback must have run before that line.
        /// </summary>
        public void MainInit()
        {
            this.ToolBar = this.ToolBar.Do<MainPageToolBar>(bar =>
             {
                 this.Bar = this.ToolBar as MainPageToolBar;
                 // The save runs inside the wait box and is awaited. The command can execute only
                 // while IsOpenProject is true, and ObservesProperty refreshes that check when the
                 // property changes.
                 bar.btn_Save = new DelegateCommand(async () => { await Container.Resolve<IWaitBoxProvider>().ShowWaitBoxAsync(() => { this.projectBase.SaveProject(); }); }, () => this.IsOpenProject).ObservesProperty(() => this.IsOpenProject);
                 // Copies the open project database file to the chosen path. An existing target
                 // file is overwritten.
                 bar.btn_SaveAs = new DelegateCommand(() => AlriVik.Frame.Controls.FileDialog.SaveFileDialog("项目文件", "hs", (p) => { File.Copy(projectBase.DbProject.dbPath, p, true); }, ""), () => this.IsOpenProject).ObservesProperty(() => this.IsOpenProject);
                 // Opens the project settings dialog with the page's container, under the same
                 // IsOpenProject condition as Save.
                 bar.btn_OpenFmSettion = new DelegateCommand(() => ProjectConfigFactor.Dialog(base.Container), () => this.IsOpenProject).ObservesProperty(() => this.IsOpenProject);
                 // Recalculates all of the open project's values, and is enabled under the same
                 // condition as Save.
                 bar.Calculate = new DelegateCommand(() => CalOnce.CalculatesAll(), () => this.IsOpenProject).ObservesProperty(() => this.IsOpenProject);
                 bar.btn_NewProject = new DelegateCommand(() =>
                  {
                      // New and Open have no CanExecute condition, so they stay available while no
                      // project is open.
                      VmUnityFactor.NewCreateProVM.ShowCreateWindow();
                  });
                 bar.btn_OpenProject = new DelegateCommand(() =>
                 {
                     // Only files with the hs extension are offered, and browsing starts in the
                     // user's desktop folder.
                     System.Windows.Forms.OpenFileDialog _OpenFileDlg = new System.Windows.Forms.OpenFileDialog { Filter = "hs类型文件|*.hs" };
                     _OpenFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                     // If the dialog is cancelled, the current project stays as it is.
                     if (_OpenFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                     {
                         projectBase.OpenProject(_OpenFileDlg.FileName);
                     }
                 });
                 bar.UISearchCommand = new DelegateCommand(async () =>
                  {
                      // Tab identities are compared with accordion item names because every tab
                      // built in this class uses the item's Name as its Identity.
                      var opens = DocumentContainer.Items.Cast<DocumentIdentPanel>().Select(item => item.Identity.ToString());
                      // Only the top-level accordion items are searched, so tabs opened from child
                      // items such as the base price pages are not matched here.
                      LeftBarViewModel.AccordionItems.Cast<Aitem>().Where(aitem => opens.Contains(aitem.Name)).ToList().ForEach(async ait =>
                      {
                          this.Load(ait, Bar);
                      });
                  });
                 bar.btn_About = new DelegateCommand(() =>
                  {
                      // Wraps the About page in an edit panel and shows it as a modal window.
                      new EditPanel(new AboutPage()).ToForm().ShowDialog();
                  });
                 // These three commands start the same fixed web address through the shell's
                 // default handler.
                 bar.btn_OpenWebState = new DelegateCommand(() => System.Diagnostics.Process.Start("http://software.example/"));
                 bar.btn_Help = new DelegateCommand(() => System.Diagnostics.Process.Start("http://software.example/"));
                 bar.btn_Video = new DelegateCommand(() => System.Diagnostics.Process.Start("http://software.example/"));
                 // Only the file name part of the resource URI's path is passed to Process.Start,
                 // so the process is started by that bare name.
                 bar.btn_win32calc = new DelegateCommand(() => System.Diagnostics.Process.Start(System.IO.Path.GetFileName(ZyIconKindExtension.GetUri("Files", "calc.exe").AbsolutePath)));
                 // Calls ProjectBase's static DBVACUUM. Unlike the project commands above, it has
                 // no IsOpenProject condition.
                 bar.ZipProjectFile = new DelegateCommand(() => ProjectBase.DBVACUUM());
                 // Shows a fixed image in a modal window that is 400 by 270, cannot be resized and
                 // is centered on the screen, with the image editor's menu hidden.
                 bar.btn_QRCode = new DelegateCommand(() =>
                 new EditPanel(new ImageEdit() { ShowMenu = false, Source = ZyIconKindExtension.GetImageFile("3232454.jpg") }, 400, 270, System.Windows.ResizeMode.NoResize, System.Windows.WindowStartupLocation.CenterScreen).ToForm().ShowDialog()
                 );
                 // Puts the recent-documents submenu at index 3, which places it after the first
                 // three bar items present at this point.
                 bar.Items.Insert(3, this.projectBase.RecentDocumentHelp.BarSubItem);
                 // Resolves the shell from the container on each click and opens its application
                 // settings.
                 bar.btn_AppSetting = new DelegateCommand(() => this.Container.Resolve<BaseShell>().AppSetting());
             });
            // When the active tab changes, any grid editor still open in the tab being left is
            // committed before the other tab is shown.
            this.DocumentContainer.SelectedItemChanged += (s, e) =>
            {
                // On the first selection there is no previous tab, so there is nothing to commit.
                if (e.OldItem == null) return;
                foreach (var item in e.OldItem.GetElementsForType<GridControlBase>().Select(m => m.IView).OfType<DevExpress.Xpf.Grid.DataViewBase>())
                {
                    if (item.ActiveEditor == null) return;
                    item.CommitEditing();
                }
            };
            this.PageView.KeyDown += (s, e) =>
              {
                  // Undo and redo react only to the left Ctrl key. These handlers do nothing
                  // while no project is open.
                  if (e.Key == Key.Z && Keyboard.IsKeyDown(Key.LeftCtrl))
                  {
                      projectBase.DbProject?.Am.Undo();
                  }
                  if (e.Key == Key.Y && Keyboard.IsKeyDown(Key.LeftCtrl))
                  {
                      projectBase.DbProject?.Am.Redo();
                  }
              };

            // Hands the container and the Save command to the project core. This needs Bar to have
            // been set by the toolbar callback above.
            ProjectBase.Instance.InitPro(this.Container, Bar.btn_Save); //初始化核心


        }
        #endregion


        /// <summary>
        /// The command is created on first access and cached in _AccordionItemClick, so every later
        /// access returns the same instance.
        /// </summary>
        public override DelegateCommand<AccordionItem> AccordionItemClickCommand
        {
            get { return _AccordionItemClick ?? (_AccordionItemClick = new DelegateCommand<AccordionItem>((item) =>
              {

                  // With no project loaded, the user is asked to open one. The click is dropped
                  // either way, but a successful open raises ProjectOpened, which opens the
                  // Inventory page.
                  if(ProjectBase.Instance.DbProject == null)
                  {
                      if (DevExpress.Xpf.Core.DXMessageBox.Show("点击[是]打开已有项目。", "操作提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                          Bar.btn_OpenProject.Execute();
                      return;
                  }
                  var aitem = item as Aitem;
                  // Items that are not Aitem return here. Items whose DataClass has no case, such
                  // as the None group header, pass through the switch and do nothing.
                  if (aitem == null) return;
                  switch (aitem.DataClass)
                  {
                          
                      case DataClass.Inventory:
                          Create_PageFactor(aitem, _VmUnityInstance.InvManPageViewModel);
                          break;
                      case DataClass.Manual:
                          Create_PageFactor(aitem, _VmUnityInstance.ManualManPageViewModel);
                          break;
                      case DataClass.Material:
                          Create_PageFactor(aitem, _VmUnityInstance.MaterialManPageViewModel);
                          break;
                      case DataClass.BasePrice:
                          // Base prices use a frame from VmUnity instead of a page view model. The
                          // tab gets the frame as its DataContext and the frame's Content as its
                          // content, and Load is not called.
                          IfNotCreate(item.Name, () =>
                          {
                              FrameViewCore frame = VmUnity.Instance.RcjBasePriceFrame;
                              ((Aitem)item).DocumentPanelCaption = ((Aitem)item).Name;
                              DocumentIdentPanel document = new DocumentIdentPanel()
                              {
                                  Identity = ((Aitem)item).Name,
                                  Caption = ((Aitem)item).Name,
                                  DataContext = frame,
                                  Content = frame.Content,
                              };
                              return document;
                          });
                          break;
                      case DataClass.Machine:
                          Create_PageFactor(aitem, _VmUnityInstance.MachineManPageViewModel);
                          break;
                      case DataClass.Assort:
                          Create_PageFactor(aitem, _VmUnityInstance.AssortMainPageViewModel);
                          break;
                      case DataClass.Semi:
                          Create_PageFactor(aitem, _VmUnityInstance.SemiMainPageViewModel);
                          break;
                      case DataClass.DailyWork:
                          Create_PageFactor(aitem, _VmUnityInstance.DayWorkManPageViewModel);
                          break;
                      case DataClass.FoundCustom:
                          Create_PageFactor(aitem, _VmUnityInstance.FoundCustomMainPageViewModel);
                          break;
                        case DataClass.FactorSetting:
                            Create_PageFactor(aitem, _VmUnityInstance.FacTemplatePageViewModel);
                            break;
                        case DataClass.ProjectInfo:
                           // Project info and reports are built inside a wait box, with null
                           // passed as the second argument.
                           Container.Resolve<IWaitBoxProvider>().ShowWaitBox(()=> Create_PageFactor(aitem, _VmUnityInstance.ProjInfoPageViewModel),null);
                            break;
                      case DataClass.DFS:
                          Create_PageFactor(aitem, _VmUnityInstance.DFSMainPageViewModel);
                          break;
                      case DataClass.FetchFee:
                          Create_PageFactor(aitem, _VmUnityInstance.FeeManPageViewModel);
                          break;
                      case DataClass.Report:
                          Container.Resolve<IWaitBoxProvider>().ShowWaitBox(()=> Create_Report(aitem), null);
                          break;
                  }
              }));
            }
        }

        /// <summary>
        /// Unlike the click command, answering No here starts the new-project window instead of
        /// doing nothing.
        /// </summary>
        private void AllwasyOpenProject()
        {
            if (ProjectBase.Instance.DbProject == null)
            {
                if (DevExpress.Xpf.Core.DXMessageBox.Show("点击[是]打开已有项目。", "操作提示", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                    Bar.btn_OpenProject.Execute();
                else Bar.btn_NewProject.Execute();
            }
        }

        private void Create_Report(Aitem aitem)
        {
            // The report view model is resolved by the name "Page_Report" before IfNotCreate is
            // called, so it is resolved on every report click, whether or not the tab already
            // exists.
            AViewModel frame = Container.Resolve(typeof(AViewModel), "Page_Report") as AViewModel;
            IfNotCreate(aitem.Name, () =>
            {
                aitem.View = frame.View;
                aitem.DocumentPanelCaption = aitem.Name;
                // No DataContext is set on this tab, unlike the page tabs built in
                // Create_PageFactor.
                var document = new DocumentIdentPanel()
                {
                    Identity = aitem.Name,
                    Caption = aitem.Name,
                    Content = aitem.View
                };
                return document;
            });
        }
        /// <summary>
        /// The shared path for page entries: the view comes from the view model's VmFactor, the
        /// tab's DataContext is the page view model, and both Identity and Caption are the item's
        /// Name. Load runs afterwards whether the tab was just created or already existed.
        /// </summary>
        private void Create_PageFactor(Aitem item, AViewModel aViewModel)
        {
            IfNotCreate(item.Name, () =>
            {

                // The view is stored on the item before the tab is built, so item.View and the
                // tab's Content are the same element.
                item.View = aViewModel.VmFactor.View;
                item.DocumentPanelCaption = item.Name;
                var document = new DocumentIdentPanel()
                {
                    Identity = item.Name,
                    Caption = item.Name,
                    DataContext = aViewModel,
                    Content = item.View
                };
                return document;
            });

            Load(item, Bar);
        }

        private void Load(Aitem aitem, MainPageToolBar bar)
        {
            switch (aitem.DataClass)
            {
            }
        }
    }
    /// <summary>
    /// Property names act as item keys: the constructor looks up "sub_Wind" and "barSubItem4" by
    /// name, and Parent values name such properties.
    /// </summary>
    [ToolBar(Operations.MultiSelect)]
    public class MainPageToolBar : ViewModelToolBar
    {
        public override string Name { get => "工具条"; set => base.Name = value; }
        /// <summary>
        /// Adds the theme picker to the sub_Wind submenu and appends extra entries to barSubItem4.
        /// Both submenus are looked up right after the base constructor returns.
        /// </summary>
        public MainPageToolBar(IUnityContainer Container) : base(Container)
        {
            this.SearchTip = "请输入";
            var themesButton = new ThemesButtonItem();
            this.GetBarItem<BarSubItem>("sub_Wind").Items.Add(themesButton);
            Module.JalleRix.Common.EdiAdper.ThirdItemAdper.Append(this.GetBarItem<BarSubItem>("barSubItem4"));
        }

        [ToolBar(Operations.SingleSelect, DisplayName = "新建项目...", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = (MahApps.Metro.IconPacks.PackIconMaterialKind)2530)]
        public DelegateCommand btn_NewProject { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "打开项目...", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = (MahApps.Metro.IconPacks.PackIconMaterialKind)2527)]
        public DelegateCommand btn_OpenProject { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "保存", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.ContentSave)]
        public DelegateCommand btn_Save { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "另存为...", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.ContentSaveMove)]
        public DelegateCommand btn_SaveAs { get; set; }

        [ToolBar(Operations.SingleSelect, DisplayName = "项目设置", DisplayMode = BarItemDisplayMode.ContentAndGlyph, Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.SettingsApplications)]
        public DelegateCommand btn_OpenFmSettion { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "计算全部", Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.CalculagarreZont, DisplayMode = BarItemDisplayMode.ContentAndGlyph)]
        public DelegateCommand Calculate { get; set; }


        /// <summary>
        /// A submenu entry; btn_win32calc and ZipProjectFile name it as their Parent. MainInit
        /// assigns no command to this property, or to the other three submenu properties.
        /// </summary>
        [ToolBar(Operations.SingleSelect, DisplayName = "工具", Kind = (MahApps.Metro.IconPacks.PackIconMaterialKind)5341, DisplayMode = BarItemDisplayMode.ContentAndGlyph), Field(FieldControlType = FieldControlType.BarSubItem, DisplayName = "窗口")]
        public DelegateCommand barSubItem3 { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "计算器", Parent = "barSubItem3", Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.Calculator)]
        public DelegateCommand btn_win32calc { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "压缩项目", Parent = "barSubItem3", Kind = (MahApps.Metro.IconPacks.PackIconMaterialKind)5842)]
        public DelegateCommand ZipProjectFile { get; set; }

        /// <summary>
        /// Submenu that the constructor fills through ThirdItemAdper.Append.
        /// </summary>
        [ToolBar(Operations.SingleSelect, DisplayName = "电子标", Kind = (MahApps.Metro.IconPacks.PackIconMaterialKind)1638, DisplayMode = BarItemDisplayMode.ContentAndGlyph), Field(FieldControlType = FieldControlType.BarSubItem, DisplayName = "窗口")]
        public DelegateCommand barSubItem4 { get; set; }

        [ToolBar(Operations.SingleSelect, DisplayName = "窗口和主题"), Field(FieldControlType = FieldControlType.BarSubItem, DisplayName = "窗口")]
        public DelegateCommand sub_Wind { get; set; }

        /// <summary>
        /// Help submenu holding the manual, video, website and About entries.
        /// </summary>
        [ToolBar(Operations.SingleSelect, DisplayName = "帮助...", Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.Help, DisplayMode = BarItemDisplayMode.ContentAndGlyph), Field(FieldControlType = FieldControlType.BarSubItem)]
        public DelegateCommand barSubItem2 { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "使用手册", Parent = "barSubItem2", Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.Book)]
        public DelegateCommand btn_Help { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "视频教程", Parent = "barSubItem2")]
        public DelegateCommand btn_Video { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "进入官网", Parent = "barSubItem2", Kind = MahApps.Metro.IconPacks.PackIconMaterialKind.WebBox)]
        public DelegateCommand btn_OpenWebState { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "关于软件...", Parent = "barSubItem2")]
        public DelegateCommand btn_About { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "扫码入群...")]
        public DelegateCommand btn_QRCode { get; set; }
        [ToolBar(Operations.SingleSelect, DisplayName = "软件设置")]
        public DelegateCommand btn_AppSetting { get; set; }

    }

    /// <summary>
    /// Builds the left menu tree that MainPageVM reads through LeftBarViewModel.
    /// </summary>
    public class AccordionBarViewModel : AlriVik.Frame.Controls.Page.AccordionBarViewModel
    {
        public AccordionBarViewModel(IUnityContainer Container) : base(Container)
        {
        }

        /// <summary>
        /// The base price group gets child items from the private overload. When
        /// GlobalConsts.LoginAdmin is true at creation time, one FactorSetting item is added at the
        /// end.
        /// </summary>
        public override AccordionItem[] CreateItems()
        {
            var uri = new Uri("pack://application:,,,/AlriVik.Resource;component/IMG/MenuDefault_16x16.png");
            AccordionItem[] OldItems = new AccordionItem[] {
                    new Aitem(){Name = "项目信息", DisplayName = "项目信息", DataClass = DataClass.ProjectInfo, ShowInCollapsedMode = true },
                    new Aitem(){Name = "取费管理", DisplayName = "取费管理", DataClass = DataClass.FetchFee, ShowInCollapsedMode = true},
                    new Aitem(){Name = "基础单价", DisplayName = "基础单价", DataClass = DataClass.None, ShowInCollapsedMode = true}.Add(this.CreateItems(Name="")),
                    new Aitem(){Name = "清单管理", DisplayName = "清单管理", DataClass = DataClass.Inventory, ShowInCollapsedMode = true},
                    new Aitem(){Name = "计日工", DisplayName = "计日工", DataClass = DataClass.DailyWork, ShowInCollapsedMode = true},
                    new Aitem(){Name = "报表管理", DisplayName = "报表管理", DataClass = DataClass.Report, ShowInCollapsedMode = true},
                    new Aitem(){Name = "自编定额", DisplayName = "自编定额", DataClass = DataClass.FoundCustom, ShowInCollapsedMode = true},

            };
            if (GlobalConsts.LoginAdmin)
            {
                OldItems = OldItems.Concat(new AccordionItem[] {
                    new Aitem() {Name="出厂库",DisplayName="出厂库", DataClass= DataClass.FactorSetting, ShowInCollapsedMode = true }}).ToArray();

            }
            return OldItems;
        }

        /// <summary>
        /// Each child's Name is the prefix plus a fixed suffix. Each Name = ... argument also
        /// assigns this view model's Name property, so after the call that property holds the last
        /// child's name.
        /// </summary>
        private List<Aitem> CreateItems(string PName, bool showInCollapsedMode = false, object ico = null)
        {
            return new List<Aitem>(
                new Aitem[] {
                    CreateAitem(DataClass.Manual, Name = PName+"人工", "人工"),
                    CreateAitem(DataClass.Material, Name = PName+"材料", "材料"),
                    CreateAitem(DataClass.Machine, Name = PName+"机械", "机械"),
                    CreateAitem(DataClass.BasePrice, Name = PName+"费用", "费用"),
                    CreateAitem(DataClass.Assort, Name = PName+"混凝土", "混凝土"),
                    CreateAitem(DataClass.Semi, Name = PName+"中间单价", "中间单价"),
					CreateAitem(DataClass.DFS, Name = PName+"电风水", "电风水")
                }); ;
        }

        /// <summary>
        /// Every child gets the default 16x16 menu icon and a Filter that is null unless one is
        /// passed.
        /// </summary>
        private Aitem CreateAitem(DataClass dataClass, string Name, string DisplayName, string Filter = null)
        {
            var uri = new Uri("pack://application:,,,/AlriVik.Resource;component/IMG/MenuDefault_16x16.png");
            return new Aitem()
            {
                DataClass = dataClass,
                Name = Name,
                DisplayName = DisplayName,
                Filter = Filter,
                 Icon=uri
                
            };
        }
    }

    /// <summary>
    /// An accordion entry that also holds the state needed to open its tab: the DataClass used to
    /// pick the page, and the view and caption set when the tab is built.
    /// </summary>
    public class Aitem : AccordionItem
    {

        public DataClass DataClass { get; set; }
        public string Filter { get; set; }
        public object Tag { get; set; }
        /// <summary>
        /// Joins the enum name and Name; for example, DataClass.Manual with Name "人工" gives
        /// "Manual人工". It throws if Name is null.
        /// </summary>
        public string Identity { get=>DataClass.ToString()+Name.ToString(); }
        public string DocumentPanelCaption { get; set; }
        /// <summary>
        /// "new" hides the base View, so only code that holds an Aitem reference, as this file
        /// does, reads and writes this property.
        /// </summary>
        public new FrameworkElement View { get ; set ; }
        /// <summary>
        /// Stores the value in the base class's name field.
        /// </summary>
        public override string Name { get => name; set => name=value; }
    }
}
