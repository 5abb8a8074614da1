/*
 * View model for the header that builds signature-row and help-text panel view models over one
 * shared model. It also offers a command that toggles whether the help text is expanded. The
 * expanded flag starts from the options value read when the object is created, and each toggle
 * writes the new value back to the options.
 */
using System.Windows.Input;
using OptionsUnit;
using WeltaTix.Commands;
using WeltaTix.Controls.Helpers;
using WeltaTix.Controls.Panels.ViewModel;
using WeltaTix.Model;
using WeltaTix.ViewModel;

namespace WeltaTix.Controls.Containers.Headers.ViewModel
{
    public class HelpTextAndSignatureHeaderVM : ViewModelBase
    {
       
        public HelpTextAndSignatureHeaderVM(TMdBase modelBase)
        {
            ModelBase = modelBase;
            SignatureRowPanelVM = new SignatureRowPanelVM(ModelBase);
            HelpTextPanelVM = new HelpTextPanelVM(ModelBase);
            _toggleExpanded=new DelegateCommand(ToggleExpandedExecute, CanToggleExpandedExecute );
        }

        private bool CanToggleExpandedExecute()
        {
            // The toggle is refused while IsLocked is true.
            return !IsLocked;
        }

        private void ToggleExpandedExecute()
        {
            HelpTextExpanded = !HelpTextExpanded;
            // This runs after the property setter has changed the field, so the options receive
            // the new value.
            TOptions.GetInstance().SetMaxTopFrame(_helpTextExpanded);
        }

        private ICommand _toggleExpanded;
        /// <summary>
        /// Field initializers run before the constructor body, so the flag already holds the
        /// options value when the command is built.
        /// </summary>
        private bool _helpTextExpanded = TOptions.GetInstance().GetMaxTopFrame();

        public ICommand ToggleExpanded
        {
            get { return _toggleExpanded; }
            set
            {
                _toggleExpanded = value;
            }
        }

        public SignatureRowPanelVM SignatureRowPanelVM { get; set; }

        public HelpTextPanelVM HelpTextPanelVM { get; set; }

        public bool HelpTextExpanded
        {
            get { return _helpTextExpanded; }
            set
            {
                _helpTextExpanded = value;
                NotifyPropertyChanged("HelpTextExpanded");
                
               
            }
        }
    }
}
