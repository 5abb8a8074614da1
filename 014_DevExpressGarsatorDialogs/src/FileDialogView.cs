/*
 * Hosts the file dialog's templated layout. When the template is applied, it looks up the toolbar,
 * folder tree, six item viewers and bottom bar by part name. It then puts the hidden-folder and
 * special-folder filters in front of the shell model's predefined filters and copies that list to
 * the folder tree. The same filter update runs whenever DialogController changes. The shell model
 * is reached only through DialogController, so with no controller the model step is skipped.
 */
namespace DevExpress.Xpf.Dialogs {
    using System.Windows;
    using System.Windows.Controls;
    using DevExpress.Mvvm.UI.Native;
    using DevExpress.Mvvm.Native;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Interop;
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// These attributes name the elements the template is expected to supply; OnApplyTemplate reads
    /// each with "as", so a missing or differently typed part ends up null.
    /// </summary>
    [TemplatePart(Name = PART_ToolBar, Type = typeof(DialogToolbarControl))]
    [TemplatePart(Name = PART_FoldersViewer, Type = typeof(DialogFoldersViewer))]
    [TemplatePart(Name = PART_DetailsItemsViewer, Type = typeof(DialogItemsViewer))]
    [TemplatePart(Name = PART_TilesItemsViewer, Type = typeof(DialogItemsViewer))]
    [TemplatePart(Name = PART_ListItemsViewer, Type = typeof(DialogItemsViewer))]
    [TemplatePart(Name = PART_ContentItemsViewer, Type = typeof(DialogItemsViewer))]
    [TemplatePart(Name = PART_SmallIconItemsViewer, Type = typeof(DialogItemsViewer))]
    [TemplatePart(Name = PART_IconItemsViewer, Type = typeof(DialogItemsViewer))]
    [TemplatePart(Name = PART_BottomBar, Type = typeof(DialogBottomBarControl))]
    class FileDialogView : Control {
        const string PART_ToolBar = "PART_ToolBar";
        const string PART_FoldersViewer = "PART_FoldersViewer";
        const string PART_DetailsItemsViewer = "PART_DetailsItemsViewer";
        const string PART_TilesItemsViewer = "PART_TilesItemsViewer";
        const string PART_ListItemsViewer = "PART_ListItemsViewer";
        const string PART_ContentItemsViewer = "PART_ContentItemsViewer";
        const string PART_SmallIconItemsViewer = "PART_SmallIconItemsViewer";
        const string PART_IconItemsViewer = "PART_IconItemsViewer";
        const string PART_BottomBar = "PART_BottomBar";

        public static readonly DependencyProperty DialogControllerProperty;

        /// <summary>
        /// Registers DialogController with a null default and a change callback that receives the
        /// old controller, and keys the default style to this type.
        /// </summary>
        static FileDialogView() {
            DependencyPropertyRegistrator<FileDialogView>
                .New()
                .Register(x => x.DialogController
                    , out DialogControllerProperty
                    , null
                    , (o, e) => o.OnDialogControllerChanged((FileDialogController)e.OldValue)
                )
                .OverrideDefaultStyleKey();
        }

        public FileDialogController DialogController {
            get { return (FileDialogController)GetValue(DialogControllerProperty); }
            set { SetValue(DialogControllerProperty, value); }
        }

        DialogToolbarControl Toolbar { get; set; }
        DialogFoldersViewer FoldersViewer { get; set; }
        DialogItemsViewer DetailsItemsViewer { get; set; }
        DialogItemsViewer TilesItemsViewer { get; set; }
        DialogItemsViewer ListItemsViewer { get; set; }
        DialogItemsViewer ContentItemsViewer { get; set; }
        DialogItemsViewer SmallIconItemsViewer { get; set; }
        DialogItemsViewer IconItemsViewer { get; set; }
        DialogBottomBarControl BottomBar { get; set; }
        /// <summary>
        /// Yields null while DialogController is null, which is why the filter update goes through
        /// Do and With instead of dereferencing it.
        /// </summary>
        DevExpress.Dialogs.Core.TreeViewModel ShellModel { get { return DialogController.With(x => x.ShellModel); } }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            Toolbar = GetTemplateChild(PART_ToolBar) as DialogToolbarControl;
            FoldersViewer = GetTemplateChild(PART_FoldersViewer) as DialogFoldersViewer;
            DetailsItemsViewer = GetTemplateChild(PART_DetailsItemsViewer) as DialogItemsViewer;
            TilesItemsViewer = GetTemplateChild(PART_TilesItemsViewer) as DialogItemsViewer;
            ListItemsViewer = GetTemplateChild(PART_ListItemsViewer) as DialogItemsViewer;
            ContentItemsViewer = GetTemplateChild(PART_ContentItemsViewer) as DialogItemsViewer;
            SmallIconItemsViewer = GetTemplateChild(PART_SmallIconItemsViewer) as DialogItemsViewer;
            IconItemsViewer = GetTemplateChild(PART_IconItemsViewer) as DialogItemsViewer;
            BottomBar = GetTemplateChild(PART_BottomBar) as DialogBottomBarControl;
            // Runs after every part is fetched because it writes to FoldersViewer; a controller
            // set before the template existed found no folder tree to update.
            UpdateDefaultFilters();
        }

        void UpdateDefaultFilters() {
            var filters = new DevExpress.Dialogs.Core.Base.Helpers.IFilterInfo[]{
                    DevExpress.Dialogs.Core.Base.Helpers.HiddenFoldersFilter.Filter,
                    DevExpress.Dialogs.Core.Base.Helpers.SpecialFoldersFilter.Filter };
            // Prepends the two filters to whatever the view controller already holds, treating
            // null as empty: an existing list [A] becomes [Hidden, Special, A], and a null list
            // becomes [Hidden, Special].
            ShellModel.Do(x => x.ViewController.PredefinedFilters = filters.Concat(x.ViewController.PredefinedFilters ?? new DevExpress.Dialogs.Core.Base.Helpers.IFilterInfo[0]).ToArray());
            // The folder tree receives the model's list after the prepend, so both use the same
            // array; with no controller the tree's Filters becomes null.
            FoldersViewer.Do((x) => x.Filters = ShellModel.With(model => model.ViewController.PredefinedFilters));
        }

        void OnDialogControllerChanged(DialogControllerBase oldValue) {
            UpdateDefaultFilters();
        }

        /// <summary>
        /// Clearing the controller first raises the change callback, which sets the folder tree's
        /// filters to null before the parts are disposed in template order.
        /// </summary>
        public void Dispose() {
            DialogController = null;
            Toolbar.Dispose();
            FoldersViewer.Dispose();
            DetailsItemsViewer.Dispose();
            TilesItemsViewer.Dispose();
            ListItemsViewer.Dispose();
            ContentItemsViewer.Dispose();
            SmallIconItemsViewer.Dispose();
            IconItemsViewer.Dispose();
            BottomBar.Dispose();
        }
    }
}
