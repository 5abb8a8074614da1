/*
 * Turns a combined set of XBRL preparation error flags into a list of Swedish header and message
 * pairs for an error dialog to display. The constructor reads the company's id number, creates the
 * empty collection and fills it at once by testing each flag in a fixed order. Each set flag adds
 * exactly one entry. CloseAndReturnValue stores a result and raises CloseRequest, so whoever
 * listens to that event can close the view and read ReturnedOnClose.
 */
using System;
using System.Collections.ObjectModel;
using BaseAppStorageUnit;
using BvBasicInformationUnit;
using BvExportXbrlUnit;
using WeltaTix.Commands;
using WeltaTix.ViewModel;

namespace WeltaTix.Dialogs.XbrlDialogs
{
    public class XbrlPreparingErrorsViewModel : ViewModelBase
    {
        private ObservableCollection<XbrlPreparingError> xbrlPreparingErrors;
        private readonly TBaseAppStorageUnit baseAppStorageUnit;
        private TBvExportXbrl _bvExportXbrl;
        /// <summary>
        /// A flags value: several errors can be set together, and each one that is set yields one
        /// entry in the list.
        /// </summary>
        private TXbrlErrors _delphiErrors;
        private readonly string companyIdNo;

        public XbrlPreparingErrorsViewModel(TBaseAppStorageUnit baseAppStorageUnit,
                                            TXbrlErrors delphiErrors,
                                            TBvBasicInformation bvBasicInformation,
                                            TBvExportXbrl bvExportXbrl)
        {
            // The company id is read once here, so the xeCompanyDontExistAtBV message shows the number as it
            // stood when the dialog opened.
            companyIdNo = CompDataUnit.TCompData.GetCompanyIdNo(baseAppStorageUnit);
            this.baseAppStorageUnit = baseAppStorageUnit;

            this._bvExportXbrl = bvExportXbrl;
            this._delphiErrors = delphiErrors;

            // The collection must exist before FillDialogWithErrors runs, because that method adds
            // to this field directly.
            xbrlPreparingErrors = new ObservableCollection<XbrlPreparingError>();
            
            FillDialogWithErrors();
        }

        /// <summary>
        /// Replacing the collection notifies bindings. Entries added by FillDialogWithErrors always
        /// go into whichever collection the field holds at that moment.
        /// </summary>
        public ObservableCollection<XbrlPreparingError> XbrlPreparingErrors
        {
            get { return xbrlPreparingErrors; }
            set
            {
                xbrlPreparingErrors = value;
                NotifyPropertyChanged("XbrlPreparingErrors");
            }
        }

        /// <summary>
        /// Entries appear in the order of these checks, not in flag value order. For example, if
        /// both xeNoConnectionWithBV and xeAuditFileNotSaved are set, the connection message comes
        /// first. With no flag set, the list stays empty. The list is never cleared, so calling
        /// this method again appends a second copy of every matching entry.
        /// </summary>
        internal void FillDialogWithErrors()
        {
            if (_delphiErrors.HasFlag(TXbrlErrors.xeNoConnectionWithBV)){
                xbrlPreparingErrors.Add(new XbrlPreparingError()
                {
                    ErrorText = "Kan inte etablera kontakt med Bolagsverket. " +
                                "Bolagsverkets tjänst kan tillfälligtvis vara nere, " +
                                "eller koppling till nätverk saknas",
                    ErrorHeader = "Kan inte etablera kontakt med Bolagsverket"
                });
            }

            if (_delphiErrors.HasFlag(TXbrlErrors.xeAuditFileNotSaved))
            {
                xbrlPreparingErrors.Add(new XbrlPreparingError()
                {
                    ErrorText = "Revisionsfilen måste först lagras innan digital inlämning kan ske",
                    ErrorHeader = "Revisionsfilen är inte lagrad"
                });
            }
            
            if (_delphiErrors.HasFlag(TXbrlErrors.xeCompanySSNIsWrong))
            {
                xbrlPreparingErrors.Add(new XbrlPreparingError()
                {
                    ErrorText =
                        "Hämtning av grunduppgifter från Bolagsverket kan inte göras då organisationsnumret på sidan Bolagsuppgifter inte är giltigt",
                    ErrorHeader = "Organisationsnumret på sidan Bolagsuppgifter är inte giltigt"
                });
            }

            if (_delphiErrors.HasFlag(TXbrlErrors.xeCompanyDontExistAtBV))
            {
                xbrlPreparingErrors.Add(new XbrlPreparingError()
                {
                    ErrorText = string.Format("Fel vid hämtning av grunduppgifter. Organisationsnumret {0} finns inte registrerat hos Bolagsverket.", companyIdNo),
                    ErrorHeader = "Fel vid hämtning av grunduppgifter."
                });
            }

            if (_delphiErrors.HasFlag(TXbrlErrors.xeAuditReportSignatureDateMissing))
            {
                xbrlPreparingErrors.Add(new XbrlPreparingError()
                {
                    ErrorText = "Underskrift, ort eller datum för revisionsberättelsen saknas. Kontrollera även att det inte finns en tom rad efter sista namnunderskriften.\r\n\r\n" +
                                "OBS! Bolagsverket kräver att datum finns vid digital inlämning. Du kan alltså inte ha en text med hänvisning till elektronisk underskrift.",
                    ErrorHeader = "Underskrift, ort eller datum för underskrift av revisionsberättelsen saknas"
                });
            }

            if (_delphiErrors.HasFlag(TXbrlErrors.xeAuditReportUnconnected))
            {
                xbrlPreparingErrors.Add(new XbrlPreparingError()
                {
                    ErrorText =
                        "När Revisionsberättelsen är upplåst för redigering kan inte en kopia genereras i HTML för att skickas in till Bolagsverket.",
                    ErrorHeader = "Revisionsberättelsen är upplåst för redigering"
                });
            }

            if (_delphiErrors.HasFlag(TXbrlErrors.xeOldAuditReport))
            {
                xbrlPreparingErrors.Add(new XbrlPreparingError()
                {
                    ErrorText =
                        "För att kunna skapa en digital revisionsberättelse måste den allra senaste ordbehandlingsmallen användas",
                    ErrorHeader = "Revisionsberättelsen är skapad i en för gammal ordbehandlingsmall"
                });
            }
        }

        /// <summary>
        /// The value is stored before the event fires, so a CloseRequest handler can already read
        /// it from ReturnedOnClose. With no subscriber, only the value is stored.
        /// </summary>
        public void CloseAndReturnValue(object returnValue)
        {
            returnedOnClose = returnValue;
            if (CloseRequest != null)
            {
                CloseRequest(this, new EventArgs());
            }
        }

        private Func<bool> canBeClosed;

        public Func<bool> CanBeClosed
        {
            get { return canBeClosed; }
            set { canBeClosed = value; }
        }

        private Action performOnClose;
        public Action PerformOnClose
        {
            get { return performOnClose; }
            set { performOnClose = value; }
        }

        private object returnedOnClose;
        public object ReturnedOnClose
        {
            get { return returnedOnClose; }
            set { returnedOnClose = value; }
        }

        public event EventHandler CloseRequest;
        /// <summary>
        /// Plain data for one row of the error list. Neither property raises change notification,
        /// so values set after binding will not refresh the view.
        /// </summary>
        public class XbrlPreparingError
        {
            public string ErrorHeader { get; set; }
            public string ErrorText { get; set; }
        }

    }
}
