/*
 * Connects the toolbar template parts (breadcrumb, search box, help and new folder buttons, view
 * mode chooser) to the shell model of the assigned FileDialogController. Applying the template
 * fetches and subscribes the parts. Changing the controller moves the CurrentFolderChanged
 * subscription to the new model, reloads the breadcrumb and refreshes the button states.
 * Navigation runs both ways: a new breadcrumb item becomes the navigation controller's current
 * folder, and folder changes move the breadcrumb. Folder objects that the breadcrumb drops from
 * its history, its path box or collapsed nodes are disposed here.
 */
namespace DevExpress.Xpf.Dialogs {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Dialogs.Core.Base.Helpers;
    using DevExpress.Dialogs.Core.Collections;
    using DevExpress.Dialogs.Core.Items;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.Dialogs.Controls;

    using DevExpress.Mvvm.Native;
    using Core = DevExpress.Dialogs.Core;

    [TemplatePart(Name = PART_BreadCrumb, Type = typeof(BreadCrumbControl))]
    [TemplatePart(Name = PART_Search, Type = typeof(DialogSearchControl))]
    [TemplatePart(Name = PART_HelpButton, Type = typeof(BarButtonItem))]
    [TemplatePart(Name = PART_MakeNewFolderButton, Type = typeof(BarButtonItem))]
    [TemplatePart(Name = PART_ViewModeChooser, Type = typeof(ViewModeChooser))]
    class DialogToolbarControl : Control {
        const string PART_BreadCrumb = "PART_BreadCrumb";
        const string PART_Search = "PART_Search";
        const string PART_HelpButton = "PART_HelpButton";
        const string PART_MakeNewFolderButton = "PART_MakeNewFolderButton";
        const string PART_ViewModeChooser = "PART_ViewModeChooser";

        public static readonly DependencyProperty DialogControllerProperty;

        static DialogToolbarControl() {
            DependencyPropertyRegistrator<DialogToolbarControl>.New()
                .Register(x => x.DialogController, out DialogControllerProperty, null,
                          (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue)).OverrideDefaultStyleKey();
        }

        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }

        BreadCrumbControl BreadCrumbControl { get; set; }
        DialogSearchControl SearchControl { get; set; }
        BarButtonItem MakeNewFolderButton { get; set; }
        BarButtonItem HelpButton { get; set; }
        ViewModeChooser ViewModeChooser { get; set; }
        Core.TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }

        public override void OnApplyTemplate() {
            // Detaches from the parts of the previous template before they are replaced, so old
            // parts stop calling these handlers.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            // Parts are fetched with "as", so a missing or differently typed part becomes null and
            // is skipped by the Do calls and the null checks below.
            BreadCrumbControl = GetTemplateChild(PART_BreadCrumb) as BreadCrumbControl;
            SearchControl = GetTemplateChild(PART_Search) as DialogSearchControl;
            MakeNewFolderButton = GetTemplateChild(PART_MakeNewFolderButton) as BarButtonItem;
            HelpButton = GetTemplateChild(PART_HelpButton) as BarButtonItem;
            this.ViewModeChooser = GetTemplateChild(PART_ViewModeChooser) as ViewModeChooser;

            SubscribeEvents();

            // The template can be applied after the controller is set, so the same setup also runs
            // here; whichever of the two comes last finds both the parts and the controller
            // present.
            InitializeBreadCrumb();
            UpdateHelpButton();
        }

        void SubscribeEvents() {
            MakeNewFolderButton.Do(x => x.ItemClick += MakeNewFolder);
            HelpButton.Do(x => x.ItemClick += RequestHelp);
            BreadCrumbControl.Do(x => {
                x.WrongPathTyped += OnWrongPathTyped;
                x.CurrentItemChanged += OnBreadCrumbCurrentItemChanged;
                x.PathBoxSourceItemChanged += OnBreadCrumbPathBoxSourceItemChanged;
                x.PathBoxSourceChanged += OnBreadCrumbPathBoxSourceChanged;
                x.HistoryChanged += OnBreadCrumbHistoryChanged;
                x.NodeCollapsed += OnBreadCrumbNodeCollapsed;
            });
        }
        void UnsubscribeEvents() {
            MakeNewFolderButton.Do(x => x.ItemClick -= MakeNewFolder);
            HelpButton.Do(x => x.ItemClick -= RequestHelp);
            BreadCrumbControl.Do(x => {
                x.WrongPathTyped -= OnWrongPathTyped;
                x.CurrentItemChanged -= OnBreadCrumbCurrentItemChanged;
                x.PathBoxSourceItemChanged -= OnBreadCrumbPathBoxSourceItemChanged;
                x.HistoryChanged -= OnBreadCrumbHistoryChanged;
                x.NodeCollapsed -= OnBreadCrumbNodeCollapsed;
            });
        }

        void OnDialogControllerChanged(FileDialogController oldValue) {
            oldValue.Do(x => { UnsubscribeShellModelEvents(x.ShellModel); });
            // When the property is set to null, only the unsubscribe above runs, and the
            // breadcrumb keeps its old adapter and item.
            DialogController.Do(x => {
                SubscribeShellModelEvents(x.ShellModel);
                InitializeBreadCrumb();
                UpdateCanMakeNewFolder();
                UpdateHelpButton();
            });
        }
        void UpdateHelpButton() {
            if(HelpButton == null || DialogController == null) {
                return;
            }
            // Hides the help button whenever the controller's ShowHelp is false.
            HelpButton.IsVisible = DialogController.ShowHelp;
        }

        void SubscribeShellModelEvents(Core.TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged += OnCurrentFolderChanged);
        }

        void UnsubscribeShellModelEvents(Core.TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged -= OnCurrentFolderChanged);
        }
        void OnCurrentFolderChanged(object sender, EventArgs e) {
            UpdateBreadCrumb();
            UpdateCanMakeNewFolder();
        }

        void InitializeBreadCrumb() {
            if(BreadCrumbControl == null || DialogController == null) {
                return;
            }
            // The adapter is rooted at the first root folder; First throws if RootFolders is
            // empty.
            BreadCrumbControl.DataAdapter =
                new ShellBreadCrumbDataAdapter(ShellModel.RootFolders.First());
            BreadCrumbControl.CurrentItem = ShellModel.NavigationController.CurrentFolder;

            // Clearing before copying makes the breadcrumb's typed paths match the current
            // navigation controller instead of adding to a previous controller's list.
            BreadCrumbControl.TypedPaths.Clear();
            ShellModel.NavigationController.TypedPaths.ForEach(x => BreadCrumbControl.TypedPaths.Add(x));
        }
        void UpdateBreadCrumb() {
            BreadCrumbControl.CurrentItem = ShellModel.NavigationController.CurrentFolder;
        }
        void OnBreadCrumbCurrentItemChanged(object sender, BreadCrumbCurrentItemChangedEventArgs e) {
            // Without a controller there is no navigation target, so breadcrumb moves are ignored.
            if(ShellModel == null) {
                return;
            }
            ShellModel.NavigationController.CurrentFolder = (IShellObjectFolder)BreadCrumbControl.CurrentItem;
        }
        void OnBreadCrumbHistoryChanged(object sender, BreadCrumbHistoryChangedEventArgs e) {
            // OldHistory is null on the first history change, so there is nothing to release.
            if(e.OldHistory == null) {
                return;
            }
            // Disposes each folder that left the history, for example old history A, B, C and new
            // history A, B, D disposes only C's folder; Contains uses the items' default equality.
            e.OldHistory.Where(x => !e.NewHistory.Contains(x))
                .ForEach(x => ((IShellObjectFolder)x.Node.Data).Dispose());
        }
        void OnBreadCrumbPathBoxSourceItemChanged(object sender, BreadCrumbPathBoxSourceItemChangedEventArgs e) {
            // The path box item that was replaced is disposed; if there was none, nothing happens.
            e.OldSourceItem.Do(x => ((IShellObjectFolder)x).Dispose());
        }
        void OnBreadCrumbPathBoxSourceChanged(object sender, BreadCrumbPathBoxSourceChangedEventArgs e) {
            // The replaced source is released; nothing happens unless it supports disposing its
            // items.
            DisposeChildrenDataSource(e.OldSource as ISupportDisposeItemsCollection<IShellObjectFolder>);
        }

        void OnWrongPathTyped(object sender, BreadCrumbWrongPathEventArgs e) {
            // The error message uses the messages provider of the folder currently shown, so the
            // breadcrumb's current item must be an IShellObjectFolder.
            MessageBoxHelper.ShowWrongPathMessageBox(((IShellObjectFolder)BreadCrumbControl.CurrentItem).MessagesProvider, e.WrongPath);
        }

        void OnBreadCrumbNodeCollapsed(object sender, BreadCrumbNodeCollapsedEventArgs e) {
            // Releases a collapsed node's loaded children, if its data source supports disposing
            // its items.
            DisposeChildrenDataSource(e.Node.ChildrenDataSource as ISupportDisposeItemsCollection<IShellObjectFolder>);
        }
        void DisposeChildrenDataSource(ISupportDisposeItemsCollection<IShellObjectFolder> dataSource) {
            dataSource.Do(x => x.Dispose());
        }

        void UpdateCanMakeNewFolder() {
            if(MakeNewFolderButton == null) {
                return;
            }
            // Return gives false when there is no shell model, so the button is disabled until a
            // controller is assigned.
            MakeNewFolderButton.IsEnabled = ShellModel
                .Return(x => x.NavigationController.CurrentFolder.CanCreateNewFolder, () => false);
        }
        void MakeNewFolder(object sender, RoutedEventArgs e) {
            // The new folder is created in the current folder first, and the result is then handed
            // to the controller with the FileBrowser rename context.
            ShellModel.Do(x => DialogController.RequestMakeNewFolder(NewFolderRenameContext.FileBrowser, x.NavigationController.CurrentFolder.CreateNewFolder()));
        }
        void RequestHelp(object sender, RoutedEventArgs e) {
            DialogController.Do(x => x.RequestHelp());
        }

        public void Dispose() {
            // Clears the breadcrumb item before the child controls and the controller are
            // released.
            BreadCrumbControl.Do(x => x.CurrentItem = null);
            SearchControl.Do(x => x.Dispose());
            this.ViewModeChooser.Do(x => x.Dispose());
            // Setting the property to null runs OnDialogControllerChanged, which unsubscribes from
            // the old shell model.
            DialogController = null;
        }
    }
}
