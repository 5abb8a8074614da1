/*
 * Hosts the folder browser dialog. From the template it takes a description box, folder tree,
 * new-folder button and buttons panel. It shows or hides the button and description according to
 * controller settings, and limits the tree with the hidden- and archive-folder filters. A
 * controller change moves the CurrentFolderChanged subscription from the old shell model to the
 * new one and refreshes the view. After each folder change, the new-folder button is enabled only
 * if that folder can create subfolders.
 */
namespace DevExpress.Xpf.Dialogs {
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Mvvm.Native;
    using System.Linq.Expressions;
    using System.Windows.Interop;
    using System;
    using DevExpress.Dialogs.Core;
    using DevExpress.Dialogs.Core.Base.Helpers;
    using DevExpress.Xpf.Editors;


    [TemplatePart(Name = PART_DescriptionBlock, Type = typeof(TextEdit))]
    [TemplatePart(Name = PART_FoldersViewer, Type = typeof(DialogFoldersViewer))]
    [TemplatePart(Name = PART_NewFolderButton, Type = typeof(Button))]
    [TemplatePart(Name = PART_ButtonsPanel, Type = typeof(DialogButtonsPanelBase))]
    class FolderBrowserDialogView : Control {
        const string PART_DescriptionBlock = "PART_DescriptionBlock";
        const string PART_FoldersViewer = "PART_FoldersViewer";
        const string PART_NewFolderButton = "PART_NewFolderButton";
        const string PART_ButtonsPanel = "PART_ButtonsPanel";

        public static readonly DependencyProperty DialogControllerProperty;

        static FolderBrowserDialogView() {
            DependencyPropertyRegistrator<FolderBrowserDialogView>
                .New()
                .Register(x => x.DialogController
                    , out DialogControllerProperty
                    , null
                    , (o, e) => o.OnDialogControllerChanged((FolderBrowserDialogController)e.OldValue)
                )
                .OverrideDefaultStyleKey();
        }

        public FolderBrowserDialogController DialogController {
            get { return (FolderBrowserDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }
        TextEdit DescriptionBlock { get; set; }  
        DialogFoldersViewer FoldersViewer { get; set; }
        Button NewFolder { get; set; }
        DialogButtonsPanelBase ButtonsPanel { get; set; }
        TreeViewModel ShellModel { get { return  DialogController.With(x => x.ShellModel); } }

        public override void OnApplyTemplate() {
            // Detaches the click handler from the previous template's button before the property
            // is overwritten, so an old button cannot keep calling MakeNewFolder; on the first
            // call NewFolder is still null and Do skips it.
            UnsubscribeEvents();
            base.OnApplyTemplate();
            DescriptionBlock = GetTemplateChild(PART_DescriptionBlock) as TextEdit;
            FoldersViewer = GetTemplateChild(PART_FoldersViewer) as DialogFoldersViewer;
            NewFolder = GetTemplateChild(PART_NewFolderButton) as Button;
            ButtonsPanel = GetTemplateChild(PART_ButtonsPanel) as DialogButtonsPanelBase;
            // UpdateView returns early when no controller is set; the controller change callback
            // repeats it once one arrives.
            UpdateView(); 
            UpdateComponentsProperties();
            SubscribeEvents();
        }

        void SubscribeEvents() {
            NewFolder.Do(x => x.Click += MakeNewFolder);
        }
        void UnsubscribeEvents() {
            NewFolder.Do(x => x.Click -= MakeNewFolder);
        }

        void UpdateView() {
            if (DialogController == null) return;
            // Collapsed rather than Hidden, so a suppressed button takes no layout space.
            NewFolder.Do(x => x.Visibility = DialogController.ShowNewFolderButton ? Visibility.Visible : Visibility.Collapsed);
            DescriptionBlock.Do(x => {
                x.Text = DialogController.Description;
                // Visibility is based on the text just assigned, so a null or empty Description
                // collapses the box.
                x.Visibility = string.IsNullOrEmpty(DescriptionBlock.Text) ? Visibility.Collapsed : Visibility.Visible;
            });
        }

        void UpdateComponentsProperties() {
            // A fresh two-filter array replaces the tree's filters on every call.
            FoldersViewer.Do(x => x.Filters = new IFilterInfo[]{
                    HiddenFoldersFilter.Filter, ArchiveFoldersFilter.Filter});
        }

        void OnDialogControllerChanged(FolderBrowserDialogController oldValue) {
            // Unhooks the discarded controller's shell model so its folder changes no longer
            // toggle this view's button.
            oldValue.Do(x => UnsubscribeShellModelEvents(x.ShellModel));
            // The refresh and the new subscription happen only when the new controller has a shell
            // model; setting the controller to null only unsubscribes.
            ShellModel.Do(model => {
                UpdateView();
                UpdateComponentsProperties();
                SubscribeShellModelEvents(model);
            });
        }
        
        void SubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged += OnCurrentFolderChanged);
        }
        void UnsubscribeShellModelEvents(TreeViewModel model) {
            model.Do(x => x.NavigationController.CurrentFolderChanged -= OnCurrentFolderChanged);
        }


        void OnCurrentFolderChanged(object sender, EventArgs e) {
            // The current folder is read through DialogController when the event fires, not taken
            // from the sender.
            NewFolder.Do(x => x.IsEnabled = DialogController.ShellModel.NavigationController.CurrentFolder.CanCreateNewFolder);
        }
        void MakeNewFolder(object sender, RoutedEventArgs e) {
            // Creates the new folder in the current folder first, then passes it to the controller
            // with the FolderBrowser context; nothing happens while no controller is set.
            DialogController.Do(x => x.RequestMakeNewFolder(NewFolderRenameContext.FolderBrowser, x.ShellModel.NavigationController.CurrentFolder.CreateNewFolder()));
        }
        
        public void Dispose() {
            // Clearing the controller runs the change callback, which unsubscribes from the old
            // shell model before the parts are disposed.
            DialogController = null;
            FoldersViewer.Dispose();
            ButtonsPanel.Dispose();
        }

    }
}
