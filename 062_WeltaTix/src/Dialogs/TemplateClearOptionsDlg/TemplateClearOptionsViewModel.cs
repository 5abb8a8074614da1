/*
 * Exposes the fields of a TRemFileOptions object as bindable properties for the template clear
 * options dialog. Each getter reads the wrapped object and each setter writes into it. Each setter
 * then raises a change notification under the view model's own property name, even when the value
 * did not change. As a result, the object passed to the constructor already holds the user's edits
 * when the dialog closes.
 */
using RemFileOptionsUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.TemplateClearOptionsDlg
{
    public class TemplateClearOptionsViewModel : ViewModelBase
    {
        /// <summary>
        /// This is the caller's instance, held by reference. TemplateClearOptionsDlg.Execute
        /// serializes this same object when the user presses OK.
        /// </summary>
        TRemFileOptions options;

        public TemplateClearOptionsViewModel(TRemFileOptions options)
        {
            this.options = options;
        }

        public bool ClearNotesOnAuditSteps
        {
            get { return options.ClearNotesOnAuditSteps; }
            set { options.ClearNotesOnAuditSteps = value;
                NotifyPropertyChanged("ClearNotesOnAuditSteps");
            }
        }

        /// <summary>
        /// The view model property is spelled with a lowercase 'p', while the wrapped member is
        /// ClearStatusOnWorkPapers. The notification must use the view model's spelling, because
        /// that is the name bindings listen for.
        /// </summary>
        public bool ClearStatusOnWorkpapers
        {
            get { return options.ClearStatusOnWorkPapers; }
            set { options.ClearStatusOnWorkPapers = value;
                NotifyPropertyChanged("ClearStatusOnWorkpapers"); 
            }
        }

        public bool ClearAttachments
        {
            get { return options.ClearAttachments; }
            set { options.ClearAttachments = value; NotifyPropertyChanged("ClearAttachments"); }
        }

        public bool ClearNotConnectedWpFiles
        {
            get { return options.ClearNotConnectedWpFiles; }
            set { options.ClearNotConnectedWpFiles = value; NotifyPropertyChanged("ClearNotConnectedWpFiles"); }
        }

        public bool ClearSigning
        {
            get { return options.ClearSigning; }
            set { options.ClearSigning = value; NotifyPropertyChanged("ClearSigning"); }
        }

        public bool ClearToPm
        {
            get { return options.ClearToPm; }
            set { options.ClearToPm = value; NotifyPropertyChanged("ClearToPm"); }
        }

        public bool ClearCheckList
        {
            get { return options.ClearCheckList; }
            set { options.ClearCheckList = value; NotifyPropertyChanged("ClearCheckList"); }
        }

        /// <summary>
        /// Description is the only text property here; every other property is a flag.
        /// </summary>
        public string Description
        {
            get { return options.Description; }
            set { options.Description = value; NotifyPropertyChanged("Description"); }
        }

        /// <summary>
        /// The two inherent risk flags are stored and set independently, and neither setter touches
        /// the other flag.
        /// </summary>
        public bool ClearInherentRisk_IfNotSR
        {
            get { return options.ClearInherentRisk_IfNotSR; }
            set 
            { options.ClearInherentRisk_IfNotSR = value;
                NotifyPropertyChanged("ClearInherentRisk_IfNotSR");
            }
        }

        public bool ClearInherentRisk_IfSR
        {
            get { return options.ClearInherentRisk_IfSR; }
            set
            {
                options.ClearInherentRisk_IfSR = value;
                NotifyPropertyChanged("ClearInherentRisk_IfSR");
            }
        }

        public bool ClearControlRisk
        {
            get { return options.ClearControlRisk; }
            set { options.ClearControlRisk = value;
                NotifyPropertyChanged("ClearControlRisk");
            }
        }
    }
}
