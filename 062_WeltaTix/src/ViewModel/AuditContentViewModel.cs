/*
 * View model for the main audit window. Its constructor builds each panel view, gives it a view
 * model as DataContext, and registers the navigation and info view models with static services so
 * other code reaches those same instances. The window binds the panel properties, the navigation
 * toggle and width, the selected tab and a set of menu commands. Several of those commands call
 * App.auditApp directly, and some are enabled only while BaseCommand.IsOtherThanStartPageActive
 * allows it.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using WeltaTix.View;
using System.Media;
using System.Windows.Input;
using WeltaTix.Commands;

namespace WeltaTix.ViewModel
{
    /// <summary>
    /// The view model of the Audit UI (the main window)
    /// </summary>  
    partial class AuditContentViewModel : ViewModelBase
    {
        private UserControl navigationView = null;
        private NavigationViewModel navigationViewModel = null;
        private UserControl commandsView = null;
        private UserControl infoView = null;
        private UserControl viewManagerView = null;
        private UserControl editableDgdTemplatesView = null;
        private EditableDgdTemplatesViewModel editableDgdTemplatesViewModel = null;
        private Boolean isNavigationVisible = true;
        private GridLength navigationWidth = new GridLength(200);

        /// <summary>
        /// Creates a new AuditContentViewModel object
        /// </summary>
        public AuditContentViewModel()
        {
            // Entry and exit log lines bracket construction of all panels.
            Classes.Log.Msg("{4DD046C7-FBF4-4B44-86B3-8BCA8E6D0B47}", LogNetUnit.TLogLevel.ll_001, LogNetUnit.TLogType.lt_DelphiMethod, "=> new AuditContentViewModel");

            //Audit - View and ViewModel
            this.navigationView = new NavigationView();
            this.navigationViewModel = new NavigationViewModel();
            // The navigation view model is kept in a field and also published to
            // TNavigationViewServices, so other code works with the same instance.
            this.navigationView.DataContext = this.navigationViewModel;
            // Set NavigationViewService
            NavigationViewInterface.TNavigationViewServices.NavigationView = this.navigationViewModel;

            //Audit - CommandsView
            this.commandsView = new CommandsView();
            this.commandsView.DataContext = new CommandsViewModel();

            //Audit - InfoView
            this.infoView = new InfoView();
            // Stretching on both axes lets the info panel fill the whole cell it is given.
            this.infoView.HorizontalAlignment = HorizontalAlignment.Stretch;
            this.infoView.VerticalAlignment = VerticalAlignment.Stretch;
            // One InfoViewModel instance serves three roles: InfoViewService's view, the view
            // registered with TRegisterError, and the panel's DataContext.
            InfoViewModel infoViewModel = new InfoViewModel();
            // Set InfoViewService
            Classes.InfoViewService.Instance.InfoView = infoViewModel;
            // Set TRegisterFaults, Fatal error UI
            ErrorRegistrationUnit.TRegisterError.GetInstance().RegisterView(infoViewModel);
            this.infoView.DataContext = infoViewModel;

            //Audit - View and ViewModel (the content, when user select a row in the navigation panel)
            this.viewManagerView = new ViewManagerView();
            ViewManagerViewModel viewManagerViewModel = new ViewManagerViewModel();
            // viewManagerContent is an element declared in ViewManagerView's XAML. The cast is
            // needed because the field is typed UserControl, and the view model is given that
            // element as its ViewManager.
            viewManagerViewModel.ViewManager = ((ViewManagerView)this.viewManagerView).viewManagerContent;
            this.viewManagerView.DataContext = viewManagerViewModel;

            //Audit - View and ViewModel (the editable DGD templates)
            this.editableDgdTemplatesView = new EditableDgdTemplatesView();
            // The editable DGD templates view model is kept in a field, unlike the commands and
            // view manager view models, which live only as DataContext.
            this.editableDgdTemplatesViewModel = new EditableDgdTemplatesViewModel();
            this.editableDgdTemplatesView.DataContext = this.editableDgdTemplatesViewModel;

            Classes.Log.Msg("{D5499FE3-38F7-47BF-85EC-19DAD84954B1}", LogNetUnit.TLogLevel.ll_001, LogNetUnit.TLogType.lt_DelphiMethod, "new AuditContentViewModel =>");
        }

        //Audit
        public UserControl NavigationView
        {
            get { return this.navigationView; }
        }

        //Audit
        public UserControl CommandsView
        {
            get { return this.commandsView; }
        }

        //Audit
        public UserControl InfoView
        {
            get { return this.infoView; }
        }

        //Audit
        public UserControl ViewManagerView
        {
            get { return this.viewManagerView; }
        }

        //Audit
        public UserControl EditableDgdTemplatesView
        {
            get { return this.editableDgdTemplatesView; }
        }

        //Audit
        public Boolean IsNavigationVisible
        {
            get { return this.isNavigationVisible; }
            set
            {
                // Notifies only on a real change, and also raises NavigationWidth because that
                // getter depends on this flag.
                if (this.isNavigationVisible != value)
                {
                    this.isNavigationVisible = value;
                    this.NotifyPropertyChanged("IsNavigationVisible");
                    NotifyPropertyChanged("NavigationWidth");
                }
            }
        }

        /// <summary>
        /// Hides the navigation column by reporting zero width while keeping the stored width; for
        /// example, at 200, hiding reports 0 and showing reports 200 again. A width set while
        /// hidden is stored but still reported as 0 until the panel is shown.
        /// </summary>
        public GridLength NavigationWidth
        {
            get
            {
                if (this.isNavigationVisible)
                    return this.navigationWidth;
                else
                    return new GridLength(0);
            }
            set
            {
                if (this.navigationWidth != value)
                {
                    this.navigationWidth = value;
                    NotifyPropertyChanged("NavigationWidth");
                }
            }
        }

        //Audit - the main window's menu binds these (the Files menu; the other menus' commands follow it here)
        public ICommand CreateDocumentCommand { get; } = new CreateDocumentCommand();
        /// <summary>
        /// Open, Create and Exit get no enable check, unlike the commands given
        /// BaseCommand.IsOtherThanStartPageActive.
        /// </summary>
        public ICommand OpenDocumentCommand { get; } = new DelegateCommand(OpenDocument);
        /// <summary>
        /// Both save commands pass the active storage unit; the plain save asks IsClientTemplate
        /// for the second argument, while save as template always passes true.
        /// </summary>
        public ICommand SaveDocumentCommand { get; } = new DelegateCommand(() => App.auditApp.WriteAll(true, App.auditApp.IsClientTemplate(App.auditApp.ActiveStorageUnit), App.auditApp.ActiveStorageUnit, true), BaseCommand.IsOtherThanStartPageActive);
        public ICommand SaveAsTemplateCommand { get; } = new DelegateCommand(() => App.auditApp.WriteAll(true, true, App.auditApp.ActiveStorageUnit, true), BaseCommand.IsOtherThanStartPageActive);
        public ICommand CloseDocumentCommand { get; } = new DelegateCommand(CloseDocument, BaseCommand.IsOtherThanStartPageActive);
        public ICommand LockFileCommand { get; } = new LockFileCommand(Properties.Resources.Menu_Lock_File);
        public ICommand NewFinancialYearCommand { get; } = new DelegateCommand(() => App.auditApp.ConvertToNewFinancialYear(), BaseCommand.IsOtherThanStartPageActive);
        public ICommand MruFileCommand { get; } = new MruFileCommand(Properties.Resources.Menu_Recent_Files);
        public ICommand ExitCommand { get; } = new DelegateCommand(() => Application.Current.MainWindow.Close());

        /// <summary>Opens the audit file the user picks (the open document is closed first, as ReadAll asks).</summary>
        static void OpenDocument()
        {
            Microsoft.Win32.OpenFileDialog Dialog = new Microsoft.Win32.OpenFileDialog { Title = AuditAppRes.Properties.Resources.cFileDialogCaptionOpen, Filter = AuditAppRes.Properties.Resources.cFileOpenFilter };
            // ShowDialog returns true only when the user confirms a file; cancelling leaves the
            // current document as it is.
            if (Dialog.ShowDialog(Application.Current.MainWindow) == true)
                App.auditApp.ReadAll(Dialog.FileName);
        }

        /// <summary>Closes the open document when the user lets it go (a changed one is offered to be saved first).</summary>
        static void CloseDocument()
        {
            if (App.auditApp.OkToDeleteAll())
                App.auditApp.DeleteAll(true);
        }

        /// <summary>
        /// Gets or sets a value that indicates the currently visible
        /// tab based upon the tab index value
        /// </summary>
        private Int32 selectedTabIndex = 0;
        public Int32 SelectedTabIndex
        {
            get { return this.selectedTabIndex; }
            set
            {
                // Raises SelectedTabIndex only when the index changes, so selecting the current
                // tab again notifies nothing.
                if (this.selectedTabIndex != value)
                {
                    this.selectedTabIndex = value;
                    this.NotifyPropertyChanged("SelectedTabIndex");
                }
            }
        }
    }
}
