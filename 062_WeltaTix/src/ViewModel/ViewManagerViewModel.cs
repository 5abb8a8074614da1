namespace WeltaTix.ViewModel
{
    /// <summary>
    /// View model of the main window's view of the open document: its view manager is the main form's, which the units
    /// show their models in.
    /// </summary>
    class ViewManagerViewModel : ViewModelBase
    {
        private Controls.AuditViewManager viewManager;

        public Controls.AuditViewManager ViewManager
        {
            get { return viewManager; }
            set
            {
                viewManager = value;
                if (AuditAppUnit.Units.AuditAppUnit.NewMainForm != null)
                    AuditAppUnit.Units.AuditAppUnit.NewMainForm.ViewManager = value;
                NotifyPropertyChanged("ViewManager");
            }
        }
    }
}
